/*
 * Holds a context's numeric id and name.
 */
namespace Welrevio.BO.Tag
{
    public class TagContext
    {
        public int Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}

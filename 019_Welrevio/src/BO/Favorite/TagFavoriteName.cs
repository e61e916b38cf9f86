/*
 * Pairs a name with a PlcObjectFilterType value, such as Favorite or Tag.
 */
using Welrevio.BO.PlcObject;

namespace Welrevio.BO.Favorite
{
    public class TagFavoriteName
    {
        public string Name
        {
            get;
            set;
        }

        public PlcObjectFilterType FilterType
        {
            get;
            set;
        }
    }
}

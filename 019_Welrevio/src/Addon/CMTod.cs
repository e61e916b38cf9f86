/*
 * Defines the CMTod class, which holds one public string constant.
 */
namespace Welrevio.Addon
{
    public class CMTod
    {
        public const string CMTodTagName = "CMTODTAGNAME";
    }
}

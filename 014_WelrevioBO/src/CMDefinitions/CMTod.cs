/*
 * Defines one shared string constant so callers use the same tag-name key.
 */
namespace Welrevio.BO.CMDefinitions
{
    public class CMTod
    {
        public const string CMTodTagName = "CMTODTAGNAME";
    }
}

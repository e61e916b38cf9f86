/*
 * Has the same names and values as GridSearchMode, member for member.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum GridSearchTool
    {
        UNDEFINED = -1,
        NONE = 0,
        SIMPLE = 1,
        ROW_FILTER = 2,
    }
}

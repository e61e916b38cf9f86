/*
 * Four grouping interfaces; NONE is first at 0 and so is the default.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum GroupingInterface
    {
        NONE,
        CLIENT_SIDE_GROUPING,
        EXTERNAL_GRID_GROUPING,
        SUB_GRID_GROUPING
    }
}

/*
 * Kinds of row filter columns; the value 2 is skipped, so ADVANCED is 3.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum CustomGridRowFilterColumnFilterType
    {
        UNDEFINED = -1,
        HEADING = 0,
        DIALOG = 1,
        ADVANCED = 3
    }
}

/*
 * jqGrid summary kinds; NONE is 0, then SUM through MAX take 1 to 5.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum jqGridSummaryType
    {
        NONE,
        SUM,
        COUNT,
        AVG,
        MIN,
        MAX
    }
}

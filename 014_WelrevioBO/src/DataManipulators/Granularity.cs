/*
 * Mixed-case names alias the upper-case ones (Raw = NONE = 0). MONTH has no alias, and Minute and
 * Snapshot follow at 7 and 8.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum Granularity
    {
        UNDEFINED = -1,
        NONE = 0,
        HOUR = 1,
        DAY = 2,
        WEEK = 3,
        MONTH = 4,
        YEAR = 5,
        WHOLE_PERIOD = 6,
        Other = UNDEFINED,
        Raw = NONE,
        Hour = HOUR,
        Day = DAY,
        Week = WEEK,
        Year = YEAR,
        Minute = 7,
        Snapshot = 8
    }
}

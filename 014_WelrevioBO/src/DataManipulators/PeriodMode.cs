/*
 * Period modes run from -1 to 4. UNKNOWN aliases UNDEFINED, and RANGE aliases PERIOD (1).
 */
namespace Welrevio.BO.DataManipulators
{
    public enum PeriodMode
    {
        UNDEFINED = -1,
        SNAPSHOT = 0,
        PERIOD = 1,
        SNAPSHOT_PERIOD = 2,
        PERIOD_GRANULARITY = 3,
        SNAPSHOT_PERIOD_GRANULARITY = 4,
        UNKNOWN = UNDEFINED,
        RANGE = PERIOD,
    }
}

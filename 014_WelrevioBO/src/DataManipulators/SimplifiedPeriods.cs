/*
 * Twelve preset periods numbered 0 to 11 in order: four previous, four current, then four spans
 * whose names state that they include today.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum SimplifiedPeriods
    {
        PREVIOUS_DAY,
        PREVIOUS_WEEK,
        PREVIOUS_MONTH,
        PREVIOUS_YEAR,
        CURRENT_DAY,
        CURRENT_WEEK,
        CURRENT_MONTH,
        CURRENT_YEAR,
        LAST_DAY_007_INCLUDES_TODAY,
        LAST_DAY_030_INCLUDES_TODAY,
        LAST_MONTH_003_INCLUDES_TODAY,
        LAST_MONTH_012_INCLUDES_TODAY
    }
}

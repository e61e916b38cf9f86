/*
 * Five offset units, Hour to Year, numbered 0 to 4.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum TimeOffsetUnit
    {
        Hour,
        Day,
        Week,
        Month,
        Year
    }
}

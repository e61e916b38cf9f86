/*
 * Three lower-case search input kinds, numbered 0 to 2.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum SearchType
    {
        text,
        select,
        datepicker
    }
}

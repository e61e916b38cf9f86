/*
 * Four sort value kinds, INT through TEXT, numbered 0 to 3.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum SortType
    {
        INT,
        FLOAT,
        DATE,
        TEXT
    }
}

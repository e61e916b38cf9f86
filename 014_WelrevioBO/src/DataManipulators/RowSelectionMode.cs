/*
 * Row selection modes; SINGLE is 0 and so the default value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum RowSelectionMode
    {
        UNDEFINED = -1,
        SINGLE = 0,
        MULTIPLE = 1
    }
}

/*
 * Response destinations are numbered -1 to 5, with NONE at 0 as the default.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum ResponseDestination
    {
        UNDEFINED = -1,
        NONE = 0,
        POP_UP = 1,
        NEW_TAB = 2,
        MESSAGE = 3,
        NEW_WINDOW = 4,
        NEW_WINDOW_URL = 5
    }
}

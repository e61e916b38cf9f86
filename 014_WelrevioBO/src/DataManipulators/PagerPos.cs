/*
 * Pager alignment; center is 0 and thus the default value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum PagerPos
    {
        center,
        left,
        right
    }
}

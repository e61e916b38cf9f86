/*
 * Record alignment; center is 0 and thus the default value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum RecordPos
    {
        center,
        left,
        right
    }
}

/*
 * Two path kinds; relative is 0 and thus the default value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum PathType
    {
        relative,
        absolute
    }
}

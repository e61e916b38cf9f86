/*
 * One loading method, STANDARD (0), plus UNDEFINED at -1.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum GridDataLoadingMethod
    {
        UNDEFINED = -1,
        STANDARD = 0
    }
}

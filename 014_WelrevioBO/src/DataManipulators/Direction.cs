/*
 * Two orientations: vertical is 0 and horizontal is 1, by declaration order.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum Direction
    {
        vertical,
        horizontal
    }
}

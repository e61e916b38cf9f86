/*
 * Two positions; TOP is 0, so it is the default value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum NewEventGridPosition
    {
        TOP,
        BOTTOM
    }
}

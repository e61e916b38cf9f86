/*
 * Three lower-case UI loading states, numbered 0 to 2 by declaration order.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum LoadUi
    {
        enable,
        disable,
        block
    }
}

/*
 * Five arithmetic operations, numbered 0 to 4 in declaration order.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum Operation
    {
        Addition,
        Substraction,
        Multiplication,
        Division,
        Exponent
    }
}

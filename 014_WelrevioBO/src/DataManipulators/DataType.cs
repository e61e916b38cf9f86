/*
 * Six lower-case data kinds, numbered 0 to 5 in declaration order.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum DataType
    {
        json,
        xml,
        jsonp,
        clientSide,
        array,
        local
    }
}

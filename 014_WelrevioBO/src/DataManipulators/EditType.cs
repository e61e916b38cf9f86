/*
 * Nine lower-case edit kinds, numbered 0 to 8 in declaration order.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum EditType
    {
        text,
        textarea,
        checkbox,
        password,
        button,
        image,
        file,
        select,
        custom
    }
}

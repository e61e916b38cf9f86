/*
 * Column formatter kinds numbered consecutively from UNDEFINED (-1) to PLAIN_DATE (20), with no
 * aliases; every value is explicit, so reordering the lines changes no number.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum Formatters
    {
        UNDEFINED = -1,
        INTEGER = 0,
        NUMBER = 1,
        CURRENCY = 2,
        DATE = 3,
        EMAIL = 4,
        LINK = 5,
        SHOWLINK = 6,
        CHECKBOX = 7,
        SELECT = 8,
        DURATION = 9,
        ICON = 10,
        SELECT_APPLICATION = 11,
        SELECT_OBJECT_GROUP = 12,
        SELECT_OBJECT_TYPE = 13,
        SELECT_USER = 14,
        SELECT_LOG_TYPE = 15,
        FLOAT = 16,
        FLOAT_0 = 17,
        FLOAT_0_3 = 18,
        LONG = 19,
        PLAIN_DATE = 20
    }
}

/*
 * Lists the data type codes of BACnet property values; besides the application codes it adds
 * DOUBLE (5), STRING (99) and the negative codes COMPLEX and MULTIPLE_TYPE, with NULL at 0.
 */
using System.Linq;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    //copied from BACnet.Core.BACnetApplicationDataType
    public enum BACnetDataType
    {
        BOOLEAN = 1,
        UNSIGNED = 2,
        SIGNED = 3,
        REAL = 4,
        DOUBLE = 5, //not in original enum
        OCTET_STRING = 6,
        CHARACTER_STRING = 7,
        BIT_STRING = 8,
        ENUMERATED = 9,
        DATE = 10,
        TIME = 11,
        BACNET_OBJECT_INSTANCE = 12,
        BACNET_DATE_TIME = 13,
        BACNET_TIMER_VALUE = 14,
        NULL = 0, // and RESERVED_USE
        OBJECT_ID_AND_NAME = 17,
        BACNET_ERROR = 18,
        COMPLEX = -1,
        MULTIPLE_TYPE=-2,
        STRING = 99
    };
}

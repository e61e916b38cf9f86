/*
 * Extension methods classifying BACnetDataType values; each is a plain switch, so any code not
 * listed, including casts of unknown integers, yields false.
 */
namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public static class BACnetDataTypeOperations
    {

        /// <summary>
        /// True for UNSIGNED, SIGNED, REAL and DOUBLE only; BOOLEAN and ENUMERATED count as
        /// non-numeric.
        /// </summary>
        public static bool IsNumeric(this BACnetDataType self)
        {
            switch(self)
            {
                case BACnetDataType.UNSIGNED:
                case BACnetDataType.SIGNED:
                case BACnetDataType.REAL:
                case BACnetDataType.DOUBLE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for BOOLEAN, the four numeric types, ENUMERATED and STRING (99); CHARACTER_STRING
        /// (7) and every date, time, bit-string or structured type return false.
        /// </summary>
        public static bool IsSupported(this BACnetDataType self)
        {
            switch (self)
            {
                case BACnetDataType.BOOLEAN:
                case BACnetDataType.UNSIGNED:
                case BACnetDataType.SIGNED:
                case BACnetDataType.REAL:
                case BACnetDataType.DOUBLE:
                case BACnetDataType.ENUMERATED:
                case BACnetDataType.STRING:
                    return true;
                default:
                    return false;
            }
        }
    }
}

/*
 * Extension methods grouping BACnetPropertyType values; any value not listed in a switch falls
 * through to false.
 */
namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public static class BACnetPropertyTypeOperations
    {
        /// <summary>
        /// True for six properties: alarm value, alarm values, fault values, feedback value,
        /// present value and relinquish default.
        /// </summary>
        public static bool IsStateFul(this BACnetPropertyType self)
        {
            switch(self)
            {
                case BACnetPropertyType.ALARM_VALUE:
                case BACnetPropertyType.ALARM_VALUES:
                case BACnetPropertyType.FAULT_VALUES:
                case BACnetPropertyType.FEEDBACK_VALUE:
                case BACnetPropertyType.PRESENT_VALUE:
                case BACnetPropertyType.RELINQUISH_DEFAULT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only PRIORITY_ARRAY counts as commandable.
        /// </summary>
        public static bool IsCommandable(this BACnetPropertyType self)
        {
            switch (self)
            {
                case BACnetPropertyType.PRIORITY_ARRAY:
                    return true;
            }
            return false;
        }
    }
}

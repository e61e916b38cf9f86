/*
 * A data contract enum of six recurrence kinds numbered 1 to 6; since none uses 0, an unset field
 * matches no member.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP
{
    [DataContract]
    public enum EOPRecurrenceType
    {
        [EnumMember]
        DAY_COUNT = 1,
        [EnumMember]
        DAY_BASED = 2,
        [EnumMember]
        SPECIAL_DAY_COUNT = 3,
        [EnumMember]
        ALARM = 4,
        [EnumMember]
        WEEKDAYS_WEEKENDS = 5,
        [EnumMember]
        MANUAL = 6
    }
}

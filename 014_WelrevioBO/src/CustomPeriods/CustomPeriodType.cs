/*
 * Custom period kinds, a data contract serialized by member name and numbered 1 to 6.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomPeriods
{
    /// <summary>
    /// Represents possible types of custom periods.
    /// </summary>
    [DataContract()]
    public enum CustomPeriodType
    {
        [EnumMember()]
        ABSOLUTE = 1,
        [EnumMember()]
        RELATIVE = 2,
        /// <summary>
        /// Value 3, equal to ABSOLUTE | RELATIVE bitwise.
        /// </summary>
        [EnumMember()]
        MIX = 3,
        [EnumMember()]
        MONTHLY = 4,
        [EnumMember()]
        ENUMERATION = 5,
        [EnumMember()]
        CALENDAR = 6
    }
}

/*
 * A flags set of event causes, stored as a uint and exposed as a data contract. Every member
 * except the zero one is a single bit, so causes combine with |; for example, CM_START_ALERT |
 * CM_ACK_ALERT is 0x3.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Events
{
    [Flags]
    [DataContract]
    public enum Cause : uint
    {
        /// <summary>
        /// Zero means no bits are set, so HasFlag with this member is always true; test for it by
        /// equality instead.
        /// </summary>
        [EnumMember]
        CM_NULL_ALERT = 0x00000000,
        [EnumMember]
        CM_START_ALERT = 0x00000001,
        [EnumMember]
        CM_ACK_ALERT = 0x00000002,
        [EnumMember]
        CM_END_ALERT = 0x00000004,
        [EnumMember]
        CM_TEXT_ALERT = 0x00000008,
        [EnumMember]
        CM_OPEN_ALERT = 0x00000010,
        [EnumMember]
        CM_CANCELED_ALERT = 0x00000020,
        [EnumMember]
        CM_RESTART_ALERT = 0x00000040,
        [EnumMember]
        CM_ALARM_STATE_0 = 0x00000080,
        [EnumMember]
        CM_ALARM_STATE_1 = 0x00000100,
        [EnumMember]
        CM_ALARM_COMMENT = 0x00000200,
        [EnumMember]
        CM_HANDLER_NAME = 0x00000400,
        [EnumMember]
        CM_ACK_END_ALERT = 0x00000800,
        [EnumMember]
        CM_ZONE_ALERT = 0x00001000
    }
}

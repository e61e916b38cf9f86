/*
 * Flag set in which each named value is a single distinct bit from 0x1 to 0x1000, so several can
 * be combined with bitwise OR and tested with AND.
 */
using System;

namespace Welrevio.Apps.Viewer.EventSummary.Models
{
	[Flags]
    public enum AcknowledgeType
    {
        /// <summary>
        /// Zero sets no bit, so HasFlag(NONE) is true for every value; compare to NONE by equality
        /// instead.
        /// </summary>
        NONE = 0x00,
        CM_START_ALERT = 0x00000001,
        CM_ACK_ALERT = 0x00000002,
        CM_END_ALERT = 0x00000004,
        CM_TEXT_ALERT = 0x00000008,
        CM_OPEN_ALERT = 0x00000010,
        CM_CANCELED_ALERT = 0x00000020,
        CM_RESTART_ALERT = 0x00000040,
        CM_ALARM_STATE_0 = 0x00000080,
        CM_ALARM_STATE_1 = 0x00000100,
        CM_ALARM_COMMENT = 0x00000200,
        CM_HANDLER_NAME = 0x00000400,
        CM_ACK_END_ALERT = 0x00000800,
        CM_ZONE_ALERT = 0x00001000
    }
}

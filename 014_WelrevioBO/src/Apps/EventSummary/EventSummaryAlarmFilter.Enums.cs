using System;

namespace Welrevio.BO.Apps.EventSummary
{
    /// <summary>
    /// Defines inclusive values.
    /// </summary>
    [Flags]
    public enum EventSummaryAlarmFilterStatusType
    {
        IGNORE = 0,
        INCLUDE = 1,
        EXCLUDE = 2,
        IGNORE2 = 4,
    }

    /// <summary>
    /// This defines the flag for selecting all non online alarms or all online alarms.
    /// </summary>
    public enum EventSummaryAlarmFilterOnline
    {
        NONE = 0,
        ONLINE = 1,
        OFFLINE = 2,
        Online = ONLINE,
        Offline = OFFLINE
    }
}

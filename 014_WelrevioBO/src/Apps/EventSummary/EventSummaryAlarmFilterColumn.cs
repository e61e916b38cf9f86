using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Apps.EventSummary
{
    /// <summary>
    /// this class represents an EventSummaryAlarmFilterColumn
    /// </summary>
    public class EventSummaryAlarmFilterColumn
    {
        public EventSummaryAlarmFilterColumn()
        {
        }
    }
}

/*
 * Picks which acknowledge buttons to show from an EventSummaryConfigure.
 */
using Welrevio.BO.Apps.EventSummary;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public static class AcknowledgeButtonSetExtension
    {
        public static AcknowledgeButtonSet GetButtonSet(this EventSummaryConfigure c)
        {
            // Alarm end management is checked first, so it wins when both options are on; with
            // neither on, the result is None.
            if (c.AllowAlarmEndManagement)
                return AcknowledgeButtonSet.AcknowledgeType;

            if (c.AllowUserDefinedStatus)
                return AcknowledgeButtonSet.AlarmState;

            return AcknowledgeButtonSet.None;
        }
    }
}

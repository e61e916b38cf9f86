/*
 * Holds an EventSummaryConfigure and its ID. The ID starts at -1 rather than 0, and the options
 * are a new default instance.
 */
using Welrevio.BO.Apps.EventSummary;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class ConfigureData
    {
        public ConfigureData()
        {
            ID = -1;
            ConfigureOptions = new EventSummaryConfigure();
            OnloadExecution = false;
        }

        public int ID { get; set; }
        public EventSummaryConfigure ConfigureOptions { get; set; }
        public bool OnloadExecution { get; set; }
    }
}

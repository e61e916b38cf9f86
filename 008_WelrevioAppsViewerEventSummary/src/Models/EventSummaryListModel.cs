/*
 * App page model listing event summary settings, with the list created empty at construction.
 */
using System.Collections.Generic;
using Welrevio.Web.Framework.Models.App;

namespace Welrevio.Apps.Viewer.EventSummary.Models
{
    public class EventSummaryListModel: BaseModelApp
    {   
        public EventSummaryListModel()
        {
            EventSummaries = new List<EventSummarySettings>();
        }

        public List<EventSummarySettings> EventSummaries { get; set; }
    }
}

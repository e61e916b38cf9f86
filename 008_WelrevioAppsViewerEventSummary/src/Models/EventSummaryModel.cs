/*
 * App page model for one event summary grid. GridColumns starts empty and Settings stays null
 * until set.
 */
using System.Collections.Generic;
using Welrevio.Web.Framework.Models.App;
using MvcJqGrid;

namespace Welrevio.Apps.Viewer.EventSummary.Models
{
    public class EventSummaryModel: BaseModelApp
    {   
        public EventSummaryModel()
        {
            GridColumns = new List<Column>();
        }

        public List<Column> GridColumns { get; set; }
        public EventSummarySettings Settings { get; set; }
    }
}

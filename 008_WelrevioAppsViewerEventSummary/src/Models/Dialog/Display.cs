/*
 * Model for the display settings dialog: font, column list, zebra rows, colors, auto refresh, live
 * events and grid sizing and sorting options. The constructor creates ActionData, both colors and
 * AutoRefresh; FontName and strColumnList start null.
 */
using Welrevio.Apps.Viewer.CustomGrid.Models;
using Welrevio.BO.Apps.EventSummary;
using Welrevio.BO.CustomGrids;
using Welrevio.BO.DataManipulators;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class Display
    {
        public Display()
        {
            ActionData = new ActionData();
            TextColor = new EventSummaryConfigureColor();
            BackgroundColor = new EventSummaryConfigureColor();
            AutoRefresh = new CustomGridAutoRefresh();
        }

        public ActionData ActionData { get; set; }
        public int ID { get; set; }
        public bool CustomFontActivated { get; set; }
        public string FontName { get; set; }
        public int FontSize { get; set; }
        public string strColumnList { get; set; }
        public bool Zebra { get; set; }
        public EventSummaryConfigureColor TextColor { get; set; }
        public EventSummaryConfigureColor BackgroundColor { get; set; }
        public CustomGridAutoRefresh AutoRefresh { get; set; }
        public bool ListenLiveEvents { get; set; }
        public NewEventGridPosition NewEventPosition { get; set; }
        public bool ScrollToNewEventPosition { get; set; }
        public bool AllowModifySorting { get; set; }
        public bool AllowFieldSizing { get; set; }
        public bool AllowFieldAutoSizing { get; set; }

        /// <summary>
        /// Takes only the text and background colors from the configuration; every other property
        /// keeps its current value.
        /// </summary>
        public void SetConfigureFrom(EventSummaryConfigure configure)
        {
            TextColor = configure.TextColor;
            BackgroundColor = configure.BackgroundColor;
        }
    }
}

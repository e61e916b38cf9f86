/*
 * View model for the display dialog. The strings start empty and ActionData and AutoRefresh are
 * created at construction.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Welrevio.Apps.Viewer.CustomGrid.Models;
using Welrevio.BO.CustomGrids;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{   
    public class DisplayView
    {
        public DisplayView()
        {
            ControlID = string.Empty;
            LanguageCode = string.Empty;
            ActionData = new ActionData();
            AutoRefresh = new CustomGridAutoRefresh();
        }

        public string ControlID { get; set; }
        public string LanguageCode { get; set; }
        public ActionData ActionData { get; set; }
        public CustomGridAutoRefresh AutoRefresh { get; set; }
        /// <summary>
        /// The three select lists are not created in the constructor and stay null until a caller
        /// fills them.
        /// </summary>
        public List<SelectListItem> NewEventPositionList { get; set; }
        public List<SelectListItem> NumberOfRowsPerPage { get; set; }
        public List<SelectListItem> Accessibility { get; set; }
    }
}

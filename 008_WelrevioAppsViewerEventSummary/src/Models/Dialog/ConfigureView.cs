/*
 * View model for the configure dialog. The strings start empty and ActionData is created, but
 * GridDataLoadingMethod stays null until a caller fills it.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Welrevio.Apps.Viewer.CustomGrid.Models;

namespace Welrevio.Apps.Viewer.EventSummary.Models.Dialog
{
    public class ConfigureView
    {
        public ConfigureView()
        {
            ControlID = string.Empty;
            LanguageCode = string.Empty;
            ActionData = new ActionData();
        }
        
        public string ControlID { get; set; }
        public string LanguageCode { get; set; }
        public ActionData ActionData { get; set; }
        public List<SelectListItem> GridDataLoadingMethod { get; set; }
    }
}

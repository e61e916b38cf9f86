/*
 * Holds one tab's saved settings, as exchanged by GetConfiguration and SaveConfiguration: the tab
 * id, an event summary name, filters and the number of decimal places for values.
 */
using System.Collections.Generic;

namespace Welrevio.BO.PlcObject
{
    public class PlcObjectConfiguration
    {
        /// <summary>
        /// Starts Filters as an empty list and EventSummaryName as an empty string, so a new
        /// instance has neither as null.
        /// </summary>
        public PlcObjectConfiguration()
        {
            Filters = new List<PlcObjectFilter>();
            EventSummaryName = string.Empty;
        }

        public int TabID
        { get; set; }

        public string EventSummaryName
        { get; set; }

        public List<PlcObjectFilter> Filters
        {
            get;
            set;
        }

        public int ValueDecimalPlaces
        {
            get;
            set;
        }
    }
}

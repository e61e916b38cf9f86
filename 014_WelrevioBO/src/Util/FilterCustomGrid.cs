/*
 * Holds what one custom grid request runs with: the report settings of FilterReport plus the grid
 * it asks for (by identifier or customized instance), the control and grid that show it, the
 * application, the time zone its dates are shown in, the row filters and the plug-in that feeds it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Welrevio.BO.CustomGrids;

namespace Welrevio.BO.Util
{
    public class FilterCustomGrid : FilterReport
    {
        /// <summary>
        /// The grid on the page; live event batches are kept per grid.
        /// </summary>
        public string GridID { get; set; }

        public int CustomGridInstanceID { get; set; }

        /// <summary>
        /// The control on the page; the resources held for it are released by this key.
        /// </summary>
        public Guid ControlID { get; set; }

        public int? ApplicationID { get; set; }

        /// <summary>
        /// The ID of the custom grid definition, as text.
        /// </summary>
        public string CustomGridIdentifier { get; set; }

        /// <summary>
        /// The TimeZoneInfo ID the dates are shown in.
        /// </summary>
        public string TimeZoneName { get; set; }

        /// <summary>
        /// Set by the service from the user and CultureInfoLCID.
        /// </summary>
        public CultureInfo CultureInfo { get; set; }

        public List<CustomGridRowFilter> RowFilters { get; set; }

        public string FunctionDrivenDatasource { get; set; }
    }
}

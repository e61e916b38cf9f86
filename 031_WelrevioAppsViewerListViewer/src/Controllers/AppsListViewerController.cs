/*
 * Serves the list viewer app's pages and JSON endpoints. Each action opens a CMServiceClient,
 * applies credentials inside an OperationContextScope, then reads or writes configuration, user
 * settings, filters or tag values. GetCachedRows pages through the service's objects and
 * FormatPlcObjectRow turns each one into a 16-cell grid row laid out by the static _cols index.
 * FilterObjectList then removes rows that fail the query, sorts them and cuts out the requested
 * page. BACnet rows go out with blank status cells; GetBACnetProperties later fills them and marks
 * failing rows "EX" instead of removing them.
 */
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.Apps.Viewer.ListViewer.CMService;
using Welrevio.Apps.Viewer.ListViewer.Models;
using Welrevio.Apps.Viewer.ListViewer.Models.ListViewer;
using Welrevio.Apps.Viewer.ListViewer.Services;
using Welrevio.BO;
using Welrevio.BO.Applications;
using Welrevio.BO.Util;
using Welrevio.Utilities;
using Welrevio.Web.Framework;
using Welrevio.Web.Framework.Controllers;
using Welrevio.Web.Framework.Controllers.App;
using Welrevio.Web.Framework.Filters;
using Welrevio.Web.Framework.Localization;
using Welrevio.Web.Framework.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Mvc;

namespace Welrevio.Apps.Viewer.ListViewer.Controllers
{
    [MaestroExceptionFilter]
    public class AppsListViewerController : AbstractAppController
    {
        private static Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Maps each grid column name to its cell index in a JQGrid.Row. It is filled once by the
        /// static constructor and only read afterwards, so every request shares it.
        /// FormatPlcObjectRow appends cells in exactly this order, and the filter, sort, export and
        /// BACnet code index cells through this map, so adding or reordering a column means
        /// changing both together.
        /// </summary>
        private static Dictionary<string, int> _cols = new Dictionary<string, int>();
        private readonly ServiceListViewer _service;

        /// <summary>
        /// The indexes run 0 to 15 with no gaps. They must match the append order in
        /// FormatPlcObjectRow, where cell 15 (colFiltered) holds the "IN" or "EX" marker.
        /// </summary>
        static AppsListViewerController()
        {
            _cols.Add("colId", 0);
            _cols.Add("colProtected", 1);
            _cols.Add("colObjectType", 2);
            _cols.Add("colStation", 3);
            _cols.Add("colName", 4);
            _cols.Add("colDescription", 5);
            _cols.Add("colValue", 6);
            _cols.Add("colInAlarm", 7);
            _cols.Add("colInFault", 8);
            _cols.Add("colOvr", 9);
            _cols.Add("colOOS", 10);
            _cols.Add("colTrend", 11);
            _cols.Add("colSchedule", 12);
            _cols.Add("colOffline", 13);
            _cols.Add("colDriverName", 14);
            _cols.Add("colFiltered", 15); //last
        }

        /// <summary>
        /// Sets view flags and script URLs on every construction, so every action of this
        /// controller sees them in ViewData.
        /// </summary>
        public AppsListViewerController()
        {
            _service = new ServiceListViewer();

            // Desktop hosting clears the layout but sets UseLayout to "true", and Standalone sets
            // UseLayout to "false". Any other application type sets neither flag.
            if (EngineContext.Current.Application.TypeApplication == TypeApplication.Desktop)
            {
                ViewData["Layout"] = null;
                ViewData["UseLayout"] = "true";
            }
            else if (EngineContext.Current.Application.TypeApplication == TypeApplication.Standalone)
            {
                ViewData["UseLayout"] = "false";
            }
            // The three scripts are embedded resources, and WebResourceHelper turns each resource
            // name into a URL the view can reference.
            ViewData["ListViewer.js"] = WebResourceHelper.GetResourceUrl<AppsListViewerController>("Welrevio.Apps.Viewer.ListViewer.Scripts.ListViewer.js");
            ViewData["Index.js"] = WebResourceHelper.GetResourceUrl<AppsListViewerController>("Welrevio.Apps.Viewer.ListViewer.Scripts.Index.js");
            ViewData["welrevio.jqGrid.extra.js"] = WebResourceHelper.GetResourceUrl<AppsListViewerController>("Welrevio.Apps.Viewer.ListViewer.Scripts.welrevio.jqGrid.extra.js");
        }

        #region Miscellaneous Methods


        /// <summary>
        /// Turns the object type into the text shown in colObjectType, for example Setpoint gives
        /// "Set point" and None gives an empty string. Any enum value without a case throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetPlcObjectType(PlcObject item)
        {
            switch (item.Type)
            {
                case PlcObjectType.None:
                    return "";

                case PlcObjectType.Setpoint:
                    return "Set point";

                case PlcObjectType.AnalogValue:
                    return "Analog Value";

                case PlcObjectType.Measure:
                    return "Measure";

                case PlcObjectType.ControlPoint:
                    return "Control point";
            }
            throw new ArgumentOutOfRangeException("missing case");
        }

        /// <summary>
        /// Builds the colSchedule cell from the concrete scheduler type. BACnet, Zp2400 and Zp3600
        /// schedulers with a non-empty Guid become an HTML link whose text is True; everything else
        /// becomes "False". When bIncludeHyperlinks is false, any link is reduced to plain "True".
        /// </summary>
        private string GetScheduleType(PlcObject item, bool bIncludeHyperlinks = false)
        {
            string sSchedule = string.Empty;
            // Exact type comparisons are used, so a subclass of one of these scheduler types
            // matches none of the branches and ends up as "False".
            if (item.Schedule.GetType() == typeof(BacNetTimeScheduler))
            {
                sSchedule = string.Format("<a href='/CMWebScheduler/bacnet/BACnetSchedulePage.asp?device={0}&schedule={1}' target='_blank'>True</a>",
                    ((BacNetTimeScheduler)item.Schedule).Device,
                    ((BacNetTimeScheduler)item.Schedule).Schedule);
            }
            // Every query parameter is copied straight from the scheduler's own properties into
            // the link, in the same order as the format placeholders 0 to 10.
            if (item.Schedule.GetType() == typeof(Zp2400TimeScheduler))
            {
                sSchedule = string.Format("<a href='/zp2400/Station.aspx?SERVER={0}&US={1}&MFA={2}&VPI={3}&TEL={4}&WRITE={5}&ANSW0={6}&ANSW1={7}&ANSW2={8}&ANSW3={9}&ANSW4={10}' target='_blank'>True</a>",
                    ((Zp2400TimeScheduler)item.Schedule).Server,
                    ((Zp2400TimeScheduler)item.Schedule).US,
                    ((Zp2400TimeScheduler)item.Schedule).MFA,
                    ((Zp2400TimeScheduler)item.Schedule).VPI,
                    ((Zp2400TimeScheduler)item.Schedule).TEL,
                    ((Zp2400TimeScheduler)item.Schedule).WRITE,
                    ((Zp2400TimeScheduler)item.Schedule).ANSW0,
                    ((Zp2400TimeScheduler)item.Schedule).ANSW1,
                    ((Zp2400TimeScheduler)item.Schedule).ANSW2,
                    ((Zp2400TimeScheduler)item.Schedule).ANSW3,
                    ((Zp2400TimeScheduler)item.Schedule).ANSW4);
            }
            // A Zp3600 scheduler only gets a link when its Guid differs from Guid.Empty; an empty
            // Guid gives "False".
            if (item.Schedule.GetType() == typeof(Zp3600TimeScheduler))
            {
                if (((Zp3600TimeScheduler)item.Schedule).Guid.ToString() != Guid.Empty.ToString())
                {
                    sSchedule = string.Format("<a href='/zp3600/TpL.aspx?f=6&id={0}' target='_blank'>True</a>",
                    ((Zp3600TimeScheduler)item.Schedule).Guid.ToString());
                }
                else
                {
                    sSchedule = "False";
                }
            }
            // A plain TimeScheduler always gives "False". So does any scheduler type that none of
            // the branches above handled, because sSchedule is still empty for it.
            if (item.Schedule.GetType() == typeof(TimeScheduler) || sSchedule == string.Empty)
            {
                sSchedule = "False";
            }
            // At this point sSchedule is either a link or "False", so it has at least two
            // characters and Substring(0, 2) cannot run past its end.
            if (!bIncludeHyperlinks && sSchedule.ToLower().Substring(0, 2) == "<a")
            {
                sSchedule = "True";
            }
            return sSchedule;
        }

        /// <summary>
        /// Normalises a schedule cell to the plain text "True" or "False" for the CSV export,
        /// whether the cell holds a link or plain text.
        /// </summary>
        private string GetScheduleValueAsString(string colStr)
        {
            if (GetScheduleValue(colStr) == false)
            {
                return "False";
            }
            return "True";
        }

        /// <summary>
        /// Accepts both forms of schedule cell. Plain text is true only when it equals "True"
        /// exactly. A cell starting with "&lt;a" is true when it contains "&gt;True&lt;", which
        /// matches the link text written by GetScheduleType.
        /// </summary>
        private bool GetScheduleValue(string colStr)
        {
            // two types of formats
            Func<string, bool> funcIsTrue = (s) => s == "True";
            // The length check keeps Substring(0, 2) from throwing on a one-character or empty
            // cell.
            if (colStr.Length > 1 && colStr.Substring(0, 2) == "<a")
            {
                funcIsTrue = (s) => s.Contains(">True<");
            }
            if (funcIsTrue(colStr))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rounds a single numeric string; text that does not parse as a double comes back
        /// unchanged. For example, "3.14159" with 2 places gives "3.14", while "n/a" stays "n/a".
        /// The result is formatted with the current culture.
        /// </summary>
        private string RoundNumber1(string number, int decimalPlaces)
        {
            double valNumber;
            if (!double.TryParse(number, out valNumber))
            {
                return number;
            }

            // Math.Round uses banker's rounding by default, so 2.5 with 0 places gives "2".
            return Math.Round(valNumber, decimalPlaces).ToString();
        }

        /// <summary>
        /// Rounds the displayed value to the configured number of decimal places. It also handles
        /// values written as "number (text)" by rounding only the number and keeping the bracketed
        /// part. Null or empty input gives an empty string.
        /// </summary>
        private string RoundNumber(string number, int decimalPlaces)
        {
            if (string.IsNullOrEmpty(number))
            {
                return string.Empty;
            }
            // Math.Round only accepts 0 to 15 digits, so any other count returns the value as it
            // is instead of throwing.
            if (decimalPlaces > 15 || decimalPlaces < 0)
            {
                return number;
            }
            // check for <value agreed> pattern
            // indicator has value (agreed)
            Regex r = new Regex(@"([^(]*)\(([^)]*)\)");
            // Regex.Split keeps captured groups in its result. For "12.3456 (42)" the whole string
            // matches and the pieces are "", "12.3456 ", "42" and "". A string without parentheses
            // yields a single piece.
            string[] pieces = r.Split(number);

            // Four pieces with empty ends means the whole value was one "number (text)" match. For
            // "12.3456 (42)" with 2 places, the trailing space in the number piece is allowed by
            // double.TryParse, giving "12.35 (42)".
            if (4 == pieces.Length && string.IsNullOrEmpty(pieces[0]) && string.IsNullOrEmpty(pieces[3]))
            {
                var valueString = string.Format("{0} ({1})", RoundNumber1(pieces[1], decimalPlaces), pieces[2]);
                return valueString;
            }
            return RoundNumber1(number, decimalPlaces);
        }

        /// <summary>
        /// Builds one grid row holding cells 0 to 15 in _cols order. For BACnet objects, unless
        /// includeBACnet is set, only the identity, text and value cells are filled; the status
        /// cells are left blank for the later GetBACnetProperties call to supply. The last cell
        /// starts as "IN", meaning the row is included.
        /// </summary>
        private JQGrid.Row FormatPlcObjectRow(
            PlcObjectConfiguration configure,
            PlcObject item,
            bool bIncludeHyperlinks = false,
            bool includeBACnet = false)
        {
            JQGrid.Row row = new JQGrid.Row();
            row.id = (int)item.Id;
            row.cell.Add(item.Id.ToString());
            row.cell.Add(item.IsProtected.ToString());


            // The non-BACnet path and the BACnet-with-properties path produce identical layouts:
            // type, station, name, description, rounded value, the five flags, schedule and
            // offline (cells 2 to 13).
            if (includeBACnet || !IsBacnet(item))
            {
                var stackobjType = GetPlcObjectType(item);

                row.cell.Add(stackobjType);
                row.cell.Add(item.Station.ToString());
                row.cell.Add(item.Name.ToString());
                row.cell.Add(item.Description.ToString());
                {
                    string value2 = RoundNumber(item.Value, configure.ValueDecimalPlaces);
                    row.cell.Add(value2);
                }
                row.cell.Add(item.InAlarm.ToString());
                row.cell.Add(item.InFault.ToString());
                row.cell.Add(item.Overridden.ToString());
                row.cell.Add(item.OOS.ToString());
                row.cell.Add(item.Trend.ToString());
                string stackSchedule = GetScheduleType(item, bIncludeHyperlinks);
                row.cell.Add(stackSchedule);
                row.cell.Add(item.Offline.ToString());
            }
            else
            {
                // BACnet requested
                row.cell.Add("?");
                row.cell.Add(item.Station.ToString());
                row.cell.Add(item.Name.ToString());
                row.cell.Add(item.Description.ToString());
                {
                    string value2 = RoundNumber(item.Value, configure.ValueDecimalPlaces);
                    row.cell.Add(value2);
                }
                // Seven empty strings fill cells 7 to 13 (alarm through offline). The BACnet
                // filter variants treat an empty cell on a BACnet row as not yet known and never
                // exclude on it.
                row.cell.Add("");
                row.cell.Add("");
                row.cell.Add("");
                row.cell.Add("");
                row.cell.Add("");
                row.cell.Add("");
                row.cell.Add("");
            }

            // Cell 14 holds the driver name, which IsBacnet(JQGrid.Row) reads back later to tell
            // BACnet rows apart. Cell 15 is the filter marker.
            row.cell.Add(item.DriverName);
            row.cell.Add("IN"); // flag to indicate to include

            return row;
        }


        /// <summary>
        /// An object counts as BACnet only when its driver name equals this exact, case-sensitive
        /// string.
        /// </summary>
        private bool IsBacnet(PlcObject item) => item.DriverName == "VPIWNBCN";

        /// <summary>
        /// The row form reads the driver name from cell 14, so it only works on rows laid out by
        /// FormatPlcObjectRow.
        /// </summary>
        private bool IsBacnet(JQGrid.Row item) => item.cell[_cols["colDriverName"]].ToString() == "VPIWNBCN";



        /// <summary>
        /// Returns true when a row should be excluded because a boolean column does not match the
        /// predicate. "0" asks for False and "1" asks for True. A missing or empty predicate, or
        /// any other value, excludes nothing.
        /// </summary>
        private bool FilterExcludeBoolStandard(SortedDictionary<string, string> predicates, JQGrid.Row sourceRow, string col)
        {
            string value = string.Empty;

            if (!predicates.TryGetValue(col, out value))
            {
                // no entry to search for
                return false;
            }
            if (string.IsNullOrEmpty(value))
            {
                // empty requirement
                return false;
            }
            // Compares against the literal text "True" or "False" as written by bool.ToString. A
            // blank or link-formatted cell matches neither, so it is never excluded here.
            var colValue = sourceRow.cell[_cols[col]];
            // For example, with colInAlarm=0 a row whose alarm cell is "True" is dropped, and a
            // row with "False" is kept.
            if (value == "0" && colValue.ToString() == "True")
            {
                // missing objects
                return true;
            }
            if (value == "1" && colValue.ToString() == "False")
            {
                // missing objects
                return true;
            }
            return false;
        }


        /// <summary>
        /// Same "0"/"1" rule as FilterExcludeBoolStandard, with two differences. A BACnet row whose
        /// cell is still empty is kept. Link-formatted cells are judged by their "&gt;True&lt;" or
        /// "&gt;False&lt;" text, so it also fits the schedule column.
        /// </summary>
        private bool FilterExcludeBoolBACnet(SortedDictionary<string, string> predicates, JQGrid.Row sourceRow, string col)
        {
            string value = string.Empty;

            if (!predicates.TryGetValue(col, out value))
            {
                // no entry to search for
                return false;
            }
            if (string.IsNullOrEmpty(value))
            {
                // empty requirement
                return false;
            }
            var colValue = sourceRow.cell[_cols[col]];
            // Only BACnet rows are let through on an empty cell. A non-BACnet row with an empty
            // cell falls through and, matching neither form, is not excluded either.
            if (IsBacnet(sourceRow) && string.IsNullOrEmpty(colValue))
            {
                return false;
            }

            var colValueAsStr = colValue.ToString();
            // two types of formats
            Func<string, bool> funcIsTrue = (s) => s == "True";
            Func<string, bool> funcIsFalse = (s) => s == "False";
            // A cell starting with "<a" is a schedule link from GetScheduleType, so the checks
            // look for the link text instead of comparing the whole cell.
            if (colValueAsStr.Length > 1 && colValueAsStr.Substring(0, 2) == "<a")
            {
                funcIsTrue = (s) => s.Contains(">True<");
                funcIsFalse = (s) => s.Contains(">False<");
            }

            if (value == "0" && funcIsTrue(colValueAsStr))
            {
                // missing objects
                return true;
            }
            if (value == "1" && funcIsFalse(colValueAsStr))
            {
                // missing objects
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when a text column fails the wildcard predicate. Both the cell and the
        /// pattern are lowercased first, so the match ignores case; the matching rules themselves
        /// belong to WildCardExpression.
        /// </summary>
        private bool FilterExcludeTextStandard(SortedDictionary<string, string> predicates, JQGrid.Row sourceRow, string col)
        {
            string value = string.Empty;

            if (!predicates.TryGetValue(col, out value))
            {
                // no entry to search for
                return false;
            }
            if (string.IsNullOrEmpty(value))
            {
                // empty requirement
                return false;
            }
            var colValue = sourceRow.cell[_cols[col]];
            // An empty cell is still tested against the pattern here, so it is excluded whenever
            // the pattern does not match it.
            if (WildCardExpression.IsMatch(colValue.ToLower(), value.ToLower()) == false)
            {
                // missing objects
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same wildcard test as FilterExcludeTextStandard, except that a BACnet row with an empty
        /// cell is kept. That cell is only filled once the BACnet properties have been read.
        /// </summary>
        private bool FilterExcludeTextBACnet(SortedDictionary<string, string> predicates, JQGrid.Row sourceRow, string col)
        {
            string value = string.Empty;

            if (!predicates.TryGetValue(col, out value))
            {
                // no entry to search for
                return false;
            }
            if (string.IsNullOrEmpty(value))
            {
                // empty requirement
                return false;
            }

            var colValue = sourceRow.cell[_cols[col]];
            if (IsBacnet(sourceRow) && string.IsNullOrEmpty(colValue))
            {
                // dont filter as not evaluated yet
                return false;
            }

            if (WildCardExpression.IsMatch(colValue.ToLower(), value.ToLower()) == false)
            {
                // missing objects
                return true;
            }
            return false;
        }








        /// <summary>
        /// Parses the query, optionally saves the tab's column filter and sort settings, then
        /// filters, sorts and pages the rows. The grid passed in is changed in place. The standard
        /// pass removes failing rows; the BACnet pass keeps all rows and marks failing ones "EX" in
        /// colFiltered. The result is a new JQGrid holding only the requested page.
        /// </summary>
        private JQGrid FilterObjectList(JQGrid jqGrid, string filterQuery, int tabId = -1, string sidx = "", string sord = "", int page = 1, int npage = 1, int rows = int.MaxValue, bool isBACnetPass = false)
        {
            List<GridColumn> lstFilter = new List<GridColumn>();
            SortedDictionary<string, string> predicates = new SortedDictionary<string, string>();

            if (!string.IsNullOrEmpty(filterQuery))
            {
                // The query has the form "colName=pump*&colInAlarm=1". It is split on "&" with
                // empty parts dropped, and each part is then split on "=".
                string[] arrFilter = filterQuery.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strFilter in arrFilter)
                {
                    string[] strCol = strFilter.Split(new string[] { "=" }, StringSplitOptions.None);
                    // If a column appears twice, the later value wins in predicates, but lstFilter
                    // keeps both entries for the saved column settings.
                    predicates[strCol[0]] = strCol[1];
                    lstFilter.Add(new GridColumn() { Name = strCol[0], Filter = strCol[1], SortDirection = "" });
                }
            }

            #region Update Grid Columns
            // A negative tabId (as used by GetBACnetProperties) skips saving column settings
            // entirely.
            if (tabId >= 0)
            {
                // update grid column settings
                if (!string.IsNullOrEmpty(sidx))
                {
                    // The sort column gets the sort direction on its existing filter entry. If it
                    // has no filter, it is added with an empty filter so the direction is still
                    // stored.
                    IEnumerable<GridColumn> gcToSort = lstFilter.Where(c => c.Name == sidx);
                    if (gcToSort.Count() > 0)
                    {
                        gcToSort.First().SortDirection = sord;
                    }
                    else
                    {
                        lstFilter.Add(new GridColumn() { Name = sidx, Filter = "", SortDirection = sord });
                    }
                }
                // SetCredentials is called inside the OperationContextScope, so whatever it
                // attaches to the current operation context applies to UpdateGridColumnList in the
                // same block.
                using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
                using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
                {
                    ServiceListViewer.GetManager().SetCredentials(_CMService);
                    _CMService.UpdateGridColumnList(tabId, lstFilter.ToArray());
                }
            }
            #endregion

            #region Filter Setup
            // objGrid is the same instance as jqGrid, not a copy, so the removals and "EX" marks
            // below are visible to the caller's grid.
            JQGrid objGrid = jqGrid;

            if (predicates.Count > 0)
            {
                // Without any predicates, no row is removed or marked, and only sorting and paging
                // apply.
                for (int i = 0; i < objGrid.rows.Count; i++)
                {
                    // In the standard pass, every row is checked on protected, station, name,
                    // description and value. The status columns are checked only on non-BACnet
                    // rows, because BACnet rows still have blank status cells. The schedule column
                    // uses the BACnet variant because it may hold a link. In the BACnet pass, only
                    // the status columns are checked, and failing rows are marked "EX" rather than
                    // removed.
                    JQGrid.Row sourceRow = objGrid.rows[i];
                    // dont exclude bacnet devices
                    if (isBACnetPass == false &&
                    //protected yes / no     
                    (
                    FilterExcludeBoolStandard(predicates, sourceRow, "colProtected") ||
                    FilterExcludeTextStandard(predicates, sourceRow, "colStation") ||
                    FilterExcludeTextStandard(predicates, sourceRow, "colName") ||
                    FilterExcludeTextStandard(predicates, sourceRow, "colDescription") ||
                    FilterExcludeTextStandard(predicates, sourceRow, "colValue") ||
                    (
                        false == IsBacnet(sourceRow) &&
                        (
                            FilterExcludeTextStandard(predicates, sourceRow, "colObjectType") ||
                            FilterExcludeBoolStandard(predicates, sourceRow, "colInAlarm") ||
                            FilterExcludeBoolStandard(predicates, sourceRow, "colInFault") ||
                            FilterExcludeBoolStandard(predicates, sourceRow, "colOvr") ||
                            FilterExcludeBoolStandard(predicates, sourceRow, "colOOS") ||
                            FilterExcludeBoolStandard(predicates, sourceRow, "colTrend") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colSchedule") ||
                            FilterExcludeBoolStandard(predicates, sourceRow, "colOffline")
                        )
                    )
                    )
                    )
                    {
                        // missing objects
                        objGrid.rows.RemoveAt(i);
                        // RemoveAt shifts the following rows down by one, so the index is stepped
                        // back to examine the row that moved into position i.
                        i--;
                    }
                    else if (isBACnetPass &&
                        (
                            FilterExcludeTextBACnet(predicates, sourceRow, "colObjectType") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colInAlarm") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colInFault") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colOvr") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colOOS") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colTrend") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colSchedule") ||
                            FilterExcludeBoolBACnet(predicates, sourceRow, "colOffline")
                        )
                    )
                    {
                        // missing objects
                        sourceRow.cell[_cols["colFiltered"]] = "EX";
                    }
                }
            }




            #endregion
            // temp solution with take-skip
            JQGrid page01 = new JQGrid();

            // The request covers npage pages of rows each, starting at page. For example, page=3,
            // rows=50 and npage=2 give iSkip=100 and iTake=100. With the defaults (page 1, npage
            // 1, rows int.MaxValue), the whole list is returned.
            int iSkip = (page - 1) * rows;
            int iTake = rows * npage;
            // Sorting only happens for a column name known to _cols. Any sord other than "asc"
            // sorts descending.
            if (string.IsNullOrEmpty(sidx) || !_cols.ContainsKey(sidx))
            {
                page01.rows.AddRange(objGrid.rows.Skip(iSkip).Take(iTake));
            }
            else if (sord == "asc")
            {
                page01.rows.AddRange(objGrid.rows.OrderBy(x => GetSortValue(sidx, x)).Skip(iSkip).Take(iTake));
            }
            else
            {
                page01.rows.AddRange(objGrid.rows.OrderByDescending(x => GetSortValue(sidx, x)).Skip(iSkip).Take(iTake));
            }
            page01.page = page;
            // total is the number of iTake-sized pages, rounded up. For example, 230 remaining
            // rows with iTake=100 give 2 plus 1 for the remainder, so 3. records counts the rows
            // left after filtering, not only those on this page.
            page01.total = objGrid.rows.Count / iTake;
            if (objGrid.rows.Count % iTake > 0)
            {
                page01.total += 1;
            }
            page01.records = objGrid.rows.Count;
            page01.lastRecId = objGrid.lastRecId;
            return page01;

        }

        #region num_Grid_Col_Sort
        /// <summary>
        /// Returns the key used to sort rows by one column. Values in colValue that parse as
        /// numbers are zero-padded to a fixed width so that string ordering follows numeric
        /// ordering. Every other column, and any value that does not parse, sorts by its raw text.
        /// </summary>
        private string GetSortValue(string sidx, JQGrid.Row row)
        {
            var value = row.cell[_cols[sidx]].ToString();
            try
            {
                // check if dealing with number
                // pad numbers so they sort
                // issues if negative numbers :(
                // character ^ will sort.
                if ("colValue" == sidx)
                {
                    Double val = 0;
                    // For example, 5 becomes "0000000000000005.0000000000000000" and 12.5 becomes
                    // "0000000000000012.5000000000000000", so 5 sorts before 12.5. As raw strings,
                    // "12.5" would sort before "5".
                    if (Double.TryParse(value, out val))
                    {
                        // pad is in ascii
                        var sortValue = val.ToString("0000000000000000.0000000000000000");
                        return sortValue;
                    }

                }

                return value;
            }
            catch (Exception err)
            {
                AbstractMaestroController.Logger.ErrorException("Formating Number for sort", err);
            }
            return value;
        }

        #endregion

        #endregion

        #region Post Actions

        // MUST NOT HAVE HttpPostAttribute as its often called with just query parameters

        // On app load
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public override ActionResult Load(int? id)
        {
            // Renders the main view for one list viewer instance. Tab names and the auto-refresh
            // setting come from the user's settings on the service.
            ListViewerModel model = new ListViewerModel();
            model.Context = AppEnvironment.Context;
            model.Environment = Environment;
            model.AppContainerID = AppEnvironment.AppContainerID;
            // For example, an app container "c1" with id 7 gives "c1ListViewer7", and with no id
            // gives "c1ListViewerempty", so each instance on a page gets its own control id.
            model.ControlID = AppEnvironment.AppContainerID + "ListViewer" + (!id.HasValue ? "empty" : id.Value.ToString());

            // Sets ModulePath to the PLC objects module before the view is rendered.
            ModulePath = AbstractAppController.ModuleTypes.PlcObjects;

            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                // The PlcObjectView permission is checked before any settings or web root are
                // read.
                _CMService.DemandPermission(Permission.PlcObjectView);

                UserSetting settings = _CMService.GetUserSettings();

                // The service's web root is passed to the view as a path with a leading slash.
                ViewBag.DocPath = string.Format("/{0}", _CMService.GetWebRoot());

                


                // Ten fixed tab name slots are passed to the view one by one; PrintInformationGet
                // uses the same tabId 1 to 10 mapping.
                ViewBag.AutoRefresh = settings.AutoRefresh;

                ViewBag.Tab1 = settings.Tab1;
                ViewBag.Tab2 = settings.Tab2;
                ViewBag.Tab3 = settings.Tab3;
                ViewBag.Tab4 = settings.Tab4;
                ViewBag.Tab5 = settings.Tab5;
                ViewBag.Tab6 = settings.Tab6;
                ViewBag.Tab7 = settings.Tab7;
                ViewBag.Tab8 = settings.Tab8;
                ViewBag.Tab9 = settings.Tab9;
                ViewBag.Tab10 = settings.Tab10;

            }

            // The print helper script is served from the site's own Scripts folder, not from the
            // embedded resources used in the constructor.
            ViewData["CustomGridPrint.js"] = this.Url.Content("~/Scripts/module/CustomGridPrint.js"); // helpers

            return View("Welrevio.Apps.Viewer.ListViewer.Views.AppsListViewer.Index", model);
        }

        

        /// <summary>
        /// Renders the configuration view; no service call is made here.
        /// </summary>
        [Authorize]
        public ActionResult Configuration()
        {
            return View("Welrevio.Apps.Viewer.ListViewer.Views.AppsListViewer.Configuration");
        }

        #endregion

        #region Export
        /// <summary>
        /// Quotes a CSV field only when it contains a comma, a double quote, CR or LF, and doubles
        /// any quotes inside it. For example, say "hi", becomes "say ""hi"",". A null cell comes
        /// back as null, and StreamWriter.Write writes nothing for it.
        /// </summary>
        private static string CsvEscape(string cell)
        {
            if (cell != null && (cell.Contains(",") || cell.Contains("\"") || cell.Contains("\n") || cell.Contains("\r")))
            {
                return "\"" + cell.Replace("\"", "\"\"") + "\"";
            }
            return cell;
        }

        /// <summary>
        /// Writes the export as CSV into a MemoryStream and returns it as a file download named
        /// ListViewer.csv. The writer is deliberately left open because FileStreamResult reads the
        /// stream after this method has returned.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        [Authorize]
        private FileStreamResult ReturnAsCsv(Export exportData)
        {
            // Send HTTP headers to browser to specify filename
            Response.AddHeader("Content-Disposition",
                                 "attachment; filename=ListViewer.csv");

            // Send HTTP headers to specify MIME type
            Response.ContentType = "text/plain";

            // Send CSV data to response
            StreamWriter writer = new StreamWriter(new MemoryStream());

            //Write Header
            string comma = "";
            // Header column 0 is skipped, so the first exported header is taken from index 1.
            for (int h = 1; h < exportData.Headers.Count(); h++) // start from one to skip the environment
            {
                writer.Write(comma + exportData.Headers[h]);
                comma = ",";
            }
            writer.WriteLine();

            foreach (var row in exportData.Rows)
            {
                comma = "";
                // Each row's cells are written from index 1, and the loop stops before the final
                // cell.
                for (int i = 1; i < (row.Cells.Count() - 1); i++) // start from one to skip the environment
                {
                    var cell = row.Cells[i];
                    writer.Write(comma + CsvEscape(cell));
                    comma = ",";
                }
                writer.WriteLine();
            }

            // Flushing pushes the buffered text into the MemoryStream, and rewinding it lets
            // FileStreamResult read from the start; without these steps the download would be
            // empty or cut short.
            writer.Flush();
            writer.BaseStream.Seek(0, SeekOrigin.Begin);

            return new FileStreamResult(writer.BaseStream, "text/csv");
        }

        /// <summary>
        /// Checks the export permission, then URL-decodes and deserializes the posted grid data,
        /// rewrites its schedule column to plain "True" or "False", and streams it back as CSV.
        /// </summary>
        [Authorize]
        public FileStreamResult Export(int tabId, string exportDataEncoded)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                // The permission check is the only service call here; the service client is
                // disposed before the export data is even decoded.
                _CMService.DemandPermission(Permission.PlcObjectExport);
            }
            // The decoded text is handed to BOUtil.Deserialize as is, and its format is whatever
            // that helper expects.
            var base64Data = Server.UrlDecode(exportDataEncoded);
            Export exportData = BOUtil.Deserialize<Export>(base64Data);

            // convert schedule column to "False" or "True" as string
            var idxSchedule = _cols["colSchedule"];
            // The schedule column is found through _cols, so exported rows must carry their cells
            // in the same order as the grid rows.
            for (int i = 0; i < exportData.Rows.Count(); i++)
            {
                exportData.Rows[i].Cells[idxSchedule] = GetScheduleValueAsString(exportData.Rows[i].Cells[idxSchedule]);
            }
            return ReturnAsCsv(exportData);
        }

        #endregion

        /// <summary>
        /// Returns the service's event list as JSON, allowing GET requests.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult GetEventList()
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                var data = _CMService.GetEventList();

                return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        #region Show Image
        /// <summary>
        /// Opens the named image. When the request is addressed to this machine, the service is
        /// asked to open a window itself and an empty string is returned. Otherwise, a URL to the
        /// web template page is returned for the browser to open.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult ShowImage(string name)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                _CMService.DemandPermission(Permission.ShowImage);
                
                var userIp = this.HttpContext.Request.Url.Host; // localhost
                if (userIp == "127.0.0.1" || userIp == "localhost")
                {
                    // the service can launch a window
                    // workaround to avoid modifying a bunch of model or cs or Welrevio.Service projects
                    _CMService.ShowWindow(WindowType.Image, name);
                    return new JsonResult() { Data = string.Empty, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                // client (server only) requested to open a window
                // bit hacky but oh well
                // the web site might not be remote to the service
                var webroot = _CMService.GetWebRoot();
                // For example, web root "cm" and name "Plant" give
                // "/cm/template.html?file=~Plant.rci".
                return new JsonResult() { Data = "/" + webroot + "/template.html?file=~" + name + ".rci", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }
        #endregion

        /// <summary>
        /// Opens the event summary configured for the tab, in the same two ways as ShowImage but
        /// with the ".rces" extension. A tab without an event summary gets a localized
        /// NO_EVENT_SUMMARY_DEFINED result instead.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult ShowAnnunciator(int tabId)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                _CMService.DemandPermission(Permission.ShowEventViewer);
                var config = _CMService.GetConfiguration(tabId);
                // An empty EventSummaryName stops here, before any window is opened or URL is
                // built.
                if (string.IsNullOrEmpty(config.EventSummaryName))
                {
                    return new JsonResult() { Data = new ResultInfo(CommonResultCode.None, Localize.GetString("NO_EVENT_SUMMARY_DEFINED"), "NO_EVENT_SUMMARY_DEFINED"), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                var userIp = this.HttpContext.Request.Url.Host; // localhost
                if (userIp == "127.0.0.1" || userIp == "localhost")
                {
                    // the service can launch a window
                    // workaround to avoid modifying a bunch of model or cs or Welrevio.Service projects
                    _CMService.ShowWindow(WindowType.Annunciator, config.EventSummaryName);
                    return new JsonResult() { Data = string.Empty, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }

                // client (server only) requested to open a window
                // bit hacky but oh well
                // the web site might not be remote to the service
                var webroot = _CMService.GetWebRoot();
                // For example, web root "cm" and summary "Boilers" give
                // "/cm/template.html?file=~Boilers.rces".
                return new JsonResult() { Data = "/" + webroot + "/template.html?file=~" + config.EventSummaryName + ".rces", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        #region Filters

        /// <summary>
        /// Collects every available filter for the tab, paging through the service in batches of
        /// 5000. The count gathered so far is used as the next offset, and the loop stops at the
        /// first empty batch.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        [Authorize]
        public JsonResult GetAvailableFilters(int tabId, bool bIncludeFilter, bool bIncludeContext, bool bIncludeTag, bool bIncludeFavorite)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                const int batchSize = 5000;

                List<PlcObjectFilter> lstFilters = new List<PlcObjectFilter>();
                // The limit bounds the loop to at most 65537 non-empty batches. Reaching it ends
                // the loop quietly and returns whatever has been collected, unlike GetCachedRows,
                // which throws.
                int limit = 65536;
                do
                {
                    // The offset is lstFilters.Count(), so it only moves forward if the service
                    // returns batches in a stable order.
                    var batch = _CMService.GetAvailableFilters(
                        tabId,
                        bIncludeFilter,
                        bIncludeContext,
                        bIncludeTag,
                        bIncludeFavorite,
                        lstFilters.Count(),
                        batchSize);

                    if (batch.Count() == 0)
                    {
                        // exit
                        break;
                    }
                    lstFilters.AddRange(batch);
                    // safetynet
                    limit--;
                } while (limit >= 0);

                return new LargeJsonResult() { Data = lstFilters, JsonRequestBehavior = JsonRequestBehavior.AllowGet }; ;
            }
        }


        /// <summary>
        /// Returns the filters stored under one favorite name, as the service provides them.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        [Authorize]
        public JsonResult GetFavoritesFilters(string favoriteName)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                var data = _CMService.GetFavoritesFilters(favoriteName);
                return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet }; ;
            }
        }
        #endregion

        #region Get Actions
        /// <summary>
        /// Returns the stored configuration for the tab; FormatPlcObjectRow takes its
        /// ValueDecimalPlaces from this same configuration.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult GetConfiguration(int tabId)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                var data = _CMService.GetConfiguration(tabId);
                return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Builds the print header: a fixed template name, the tab's name from the user settings,
        /// and a comma-separated list of the filter types the tab's configuration uses.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult PrintInformationGet(int tabId)
        {
            Print info = new Print();

            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                _CMService.DemandPermission(Permission.PlcObjectPrint);

                info.TemplateName = "List Viewer";

                UserSetting settings = _CMService.GetUserSettings();
                // Only tabs 1 to 10 have a name slot; any other tabId throws
                // InvalidOperationException after the print permission has been checked.
                switch (tabId)
                {
                    case 1:
                        info.InstanceName = settings.Tab1;
                        break;

                    case 2:
                        info.InstanceName = settings.Tab2;
                        break;

                    case 3:
                        info.InstanceName = settings.Tab3;
                        break;

                    case 4:
                        info.InstanceName = settings.Tab4;
                        break;

                    case 5:
                        info.InstanceName = settings.Tab5;
                        break;

                    case 6:
                        info.InstanceName = settings.Tab6;
                        break;

                    case 7:
                        info.InstanceName = settings.Tab7;
                        break;

                    case 8:
                        info.InstanceName = settings.Tab8;
                        break;

                    case 9:
                        info.InstanceName = settings.Tab9;
                        break;

                    case 10:
                        info.InstanceName = settings.Tab10;
                        break;

                    default:
                        throw new InvalidOperationException("Missing case");
                }

                // Filters are grouped by type, so each type appears once, in the order of its enum
                // value. For example, two Tag filters and one Context filter give the two names
                // "Contexts" and "Non-System Tags", in whichever order those enum values sort.
                var config = _CMService.GetConfiguration(tabId);
                var q = from f in config.Filters
                        group f by f.FilterType into g
                        orderby g.Key
                        select g.Key;

                // The delimiter is empty before the first name and ", " after it, so the list has
                // no leading separator.
                string options = string.Empty;
                string delimiter = string.Empty;
                foreach (var item in q)
                {
                    switch (item)
                    {
                        case PlcObjectFilterType.Context:
                            options += delimiter + "Contexts";
                            delimiter = ", ";
                            break;

                        case PlcObjectFilterType.Favorite:
                            options += delimiter + "Favorites";
                            delimiter = ", ";
                            break;

                        case PlcObjectFilterType.Filter:
                            options += delimiter + "Tag Filters";
                            delimiter = ", ";
                            break;

                        case PlcObjectFilterType.SystemTag:
                            options += delimiter + "System Tags";
                            delimiter = ", ";
                            break;

                        case PlcObjectFilterType.Tag:
                            options += delimiter + "Non-System Tags";
                            delimiter = ", ";
                            break;

                        default:
                            throw new InvalidOperationException("Missing case");
                    }
                }
                info.FilterOptions = options;
            }
            return new JsonResult() { Data = info, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Wraps the tab's saved grid columns in an object with a ColumnList property, which is the
        /// shape the client reads.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult GetTabMetaData(int tabId)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);

                var data = new { ColumnList = _CMService.GetGridColumnList(tabId) };

                return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }
        #endregion

        #region Set Actions

        /// <summary>
        /// Saves the tab configuration posted by the client and returns an Ok result.
        /// </summary>
        [Authorize]
        [AcceptVerbs(HttpVerbs.Post)]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult SaveConfiguration(PlcObjectConfiguration config)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                // A configuration posted without filters is sent to the service with an empty
                // array instead of null.
                if (config.Filters == null)
                {
                    config.Filters = new PlcObjectFilter[0];
                }
                _CMService.SaveConfiguration(config);
            }

            return new JsonResult() { Data = new ResultInfo(CommonResultCode.Ok) };
        }

        /// <summary>
        /// Passes the posted favorite straight to the service and returns an Ok result.
        /// </summary>
        [Authorize]
        [AcceptVerbs(HttpVerbs.Post)]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult SaveFavoriteConfiguration(PlcObjectFavorite favorite)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                _CMService.SaveFavoriteConfiguration(favorite);
            }

            return new JsonResult() { Data = new ResultInfo(CommonResultCode.Ok) };
        }

        #endregion

        /// <summary>
        /// Stores the posted user settings, including the ten tab names that Load and
        /// PrintInformationGet read back.
        /// </summary>
        [Authorize]
        [AcceptVerbs(HttpVerbs.Post)]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult SetUserSettings(UserSetting userSetting)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                _CMService.SetUserSettings(userSetting);
            }

            return new JsonResult() { Data = new ResultInfo(CommonResultCode.Ok) };
        }

        /// <summary>
        /// Asks the service whether a favorite name already exists and returns the plain boolean as
        /// JSON.
        /// </summary>
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult CheckFavoriteName(string favoritename)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                bool exists = _CMService.CheckFavoriteName(favoritename);

                return Json(exists, JsonRequestBehavior.AllowGet);
            }
        }


        /// <summary>
        /// Returns the tag's current value as text; the int id is cast to uint for the service
        /// call.
        /// </summary>
        [AuthorizeAttribute]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult GetTagValueAsString(int tagId)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                var txt = _CMService.GetTagValueAsString((uint)tagId);
                return new JsonResult() { Data = txt, JsonRequestBehavior = JsonRequestBehavior.AllowGet }; ;
            }
        }

        /// <summary>
        /// Checks the TagValueUpdate permission through the service client, then performs the write
        /// through the ServiceListViewer manager once that client has been disposed.
        /// </summary>
        [Authorize]
        [AcceptVerbs(HttpVerbs.Post)]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult PutTagValueFromString(uint tagId, string value)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                _CMService.DemandPermission(Permission.TagValueUpdate);
            }
            // The write goes through the manager, not through the CMServiceClient that checked the
            // permission.
            ServiceListViewer.GetManager().PutTagValueFromString(tagId, value);
            return new JsonResult() { Data = new ResultInfo(CommonResultCode.Ok) };
        }

        public void DiagLogProfile(string message, TimeSpan dateTime)
        {
        }

        // generate all rows except bacnet
        private JQGrid GetCachedRows(int tabId, uint batchStart = 0, uint batchSizeReq = 1000, bool print = false, bool refresh = false)
        {
            // Builds a grid row for every object the tab's tag filter selects. The objects are
            // fetched in batches, and each batch starts one past the id of the last row received,
            // so the service is expected to return objects in ascending id order. BACnet objects
            // come back with blank status cells.
            var tagFilterDef = ServiceListViewer.GetManager().GetTagFilterDef(tabId);
            JQGrid cachedRows;
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);

                cachedRows = new JQGrid();
                // For example, batchStart 0 gives lastRecId -1, so the first request starts at id
                // 0. If that batch ends at id 731, the next request starts at 732.
                cachedRows.lastRecId = (int)batchStart - 1;

                // Whatever batch size the caller passed is replaced here, so every request asks
                // for up to 50000 objects.
                batchSizeReq = 50000;
                // The counter is checked after each non-empty batch. The 65538th non-empty batch
                // throws CMException instead of looping on.
                int limit = 65536;
                while (true)
                {
                    DateTime startPartTime = DateTime.Now;
                    var objects = _CMService.GetObjectsList(
                        tabId,
                        tagFilterDef,
                        (uint)(cachedRows.lastRecId + 1),
                        batchSizeReq);
                    if (objects.Count() == 0)
                    {
                        // exit
                        break;
                    }

                    // check for safetynet
                    if (limit-- < 0)
                    {
                        throw new CMException("Too many loops");
                    }
                    TimeSpan deltaPartTime = DateTime.Now - startPartTime;
                    DiagLogProfile("GetObjectsList. ", deltaPartTime);
                    DateTime deltaPartTime2Start = DateTime.Now;
                    // The configuration is fetched again for every batch, and its
                    // ValueDecimalPlaces sets the rounding of the value cells.
                    var configure = _CMService.GetConfiguration(tabId);
                    foreach (var item in objects)
                    {
                        // With print false, !print makes the schedule cells links;
                        // FilterExcludeBoolBACnet understands that form.
                        var row = FormatPlcObjectRow(configure, item, !print);
                        cachedRows.rows.Add(row);
                        cachedRows.lastRecId = row.id;
                    }
                    TimeSpan deltaPartTime2 = DateTime.Now - deltaPartTime2Start;
                    DiagLogProfile("FormatPlcObjectRow. ", deltaPartTime2);
                }
            }

            return cachedRows;
        }

        /// <summary>
        /// Main data endpoint for the grid. It rebuilds the full row list from the service on every
        /// call, then filters, sorts and pages it in memory. The column filter and sort settings
        /// are saved for the tab as a side effect.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult GetObjectsList(int tabId, uint batchStart = 0, uint batchSizeReq = 1000, string filterQuery = "", bool includeMetadata = false, bool print = false, string sidx = "", string sord = "desc", int page = 1, int npage = 1, int rows = int.MaxValue)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                DateTime loop01 = DateTime.Now;
                // print and refresh are passed as false whatever the request said, so the rows
                // always carry schedule links.
                var jqGrid = GetCachedRows(tabId, batchStart, batchSizeReq, false, false);
                TimeSpan deltaPartTime10 = DateTime.Now - loop01;
                DiagLogProfile($"loop01End. ", deltaPartTime10);

                DateTime loop02 = DateTime.Now;
                // The standard pass removes rows that fail the query. BACnet rows are judged only
                // on the columns they already have, and their status columns are left for
                // GetBACnetProperties.
                jqGrid = FilterObjectList(jqGrid, filterQuery, tabId, sidx, sord, page, npage, rows, false);
                jqGrid.requestedTabId = tabId;
                TimeSpan deltaPartTime20 = DateTime.Now - loop02;
                DiagLogProfile($"loop02End. ", deltaPartTime20);
                JsonResult jqResults = new LargeJsonResult() { Data = jqGrid, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                return jqResults;
            }
        }

        // post due to the serialized list of items
        // no log activate
        // no caching data back to the browser
        //
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        [HttpPost]
        public JsonResult GetBACnetProperties(int tabId, List<uint> tagIdList, string filterQuery = "")
        {
            // With no ids, the result is returned with no data and no service call is made.
            if (tagIdList == null || tagIdList.Count == 0)
            {
                return new JsonResult() {JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                var jqGrid = new JQGrid();
                jqGrid.lastRecId = 0;
                // Fetches the full properties for the listed BACnet tags, which fill the status
                // cells left blank by GetCachedRows.
                var objects = _CMService.GetBACnetProperties(tagIdList.ToArray());
                var configure = _CMService.GetConfiguration(tabId);
                foreach (var item in objects)
                {
                    bool _print = true;
                    bool _includeBACnet = true;

                    // includeBACnet forces the full row layout for these BACnet objects. The true
                    // _print value is passed as bIncludeHyperlinks, so schedule cells stay links.
                    var row = FormatPlcObjectRow(configure, item, _print, _includeBACnet);
                    jqGrid.rows.Add(row);
                    jqGrid.lastRecId = row.id;
                }
                bool isBACnetPass = true;
                // tabId -1 skips saving column settings, and page 1 with int.MaxValue rows returns
                // every row unsorted. The BACnet pass marks failing rows "EX" instead of removing
                // them.
                var finalGrid = FilterObjectList(jqGrid, filterQuery, -1, "", "", 1, 1, int.MaxValue, isBACnetPass);
                finalGrid.requestedTabId = tabId;
                return new JsonResult() { Data = finalGrid, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }


        /// <summary>
        /// Returns the service's image list for one tag as JSON.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult GetImageListForTag(uint tagId)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                var arrData = _CMService.GetImageListForTag(tagId);
                return new JsonResult() { Data = arrData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Passes the value to the ServiceListViewer manager with no service client or permission
        /// check here, and returns an Ok result.
        /// </summary>
        [Authorize]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.None)]
        public JsonResult SetCMTodTagNameValue(string value)
        {
            ServiceListViewer.GetManager().SetCMTodTagNameValue(value);
            return new JsonResult() { Data = new ResultInfo(CommonResultCode.Ok) };
        }

        private JsonResult UpdateBACnetProperties(int tabId, List<uint> tagIdList, JQGrid newD, bool print = false)
        {
            using (var _CMService = new CMServiceClient("BasicHttpBinding_ICMService"))
            using (var scop = new OperationContextScope((IContextChannel)_CMService.InnerChannel))
            {
                ServiceListViewer.GetManager().SetCredentials(_CMService);
                
                var objects = _CMService.GetBACnetProperties(tagIdList.ToArray());
                var configure = _CMService.GetConfiguration(tabId);

                foreach (var item in objects)
                {
                    var objRow = FormatPlcObjectRow(configure, item, !print);
                    
                    var rows = newD.rows.Where(r => r.id == objRow.id);
                    if (rows.Count() == 0)
                    {
                        // this shouldnt happen
                        continue;
                    }
                    var row = rows.FirstOrDefault();
                    row.cell[_cols["colObjectType"]] = objRow.cell[_cols["colObjectType"]];
                    row.cell[_cols["colInAlarm"]] = objRow.cell[_cols["colInAlarm"]];
                    row.cell[_cols["colInFault"]] = objRow.cell[_cols["colInFault"]];
                    row.cell[_cols["colOvr"]] = objRow.cell[_cols["colOvr"]];
                    row.cell[_cols["colOOS"]] = objRow.cell[_cols["colOOS"]];
                    row.cell[_cols["colSchedule"]] = objRow.cell[_cols["colSchedule"]];
                    row.cell[_cols["colOffline"]] = objRow.cell[_cols["colOffline"]];
                }

            }
            return new JsonResult() { Data = new ResultInfo(CommonResultCode.Ok) };
        }
    }
}

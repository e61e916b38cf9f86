/*
 * Supplies a custom-grid datasource that returns event log entries for a period chosen in the
 * grid's saved custom period. GetResults builds the period from JSON, evaluates the selected
 * period into start and end dates, and fetches the user's entries for that range. It then maps the
 * grid's sort column name to a property name, sorts and pages through GridResultInfo, and
 * serializes each row after enriching it with ObjectEventLogEntryReport.ConvertFrom. GetProperties
 * describes that same report type.
 */
namespace Welrevio.CGPlugins.EventLog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    using Welrevio.BO.Applications;
    using Welrevio.BO.CustomGrids;
    using Welrevio.BO.DataManipulators;
    using Welrevio.BO.Localization;
    using Welrevio.BO.Objects;
    using Welrevio.BO.UI.Grid;
    using Welrevio.BO.Util;
    using BLLCore;
    using BLLCustomGrid;

    /// <summary>
    /// MEF exports the class as an IBLLCustomGridFunctionsDatasource, with EventLog as its Name
    /// metadata.
    /// </summary>
    [ExportMetadata("Name", "EventLog")]                   
    [Export(typeof(IBLLCustomGridFunctionsDatasource))]    
    public class EventLog : IBLLCustomGridFunctionsDatasource
    {
        public Dictionary<String, String> GetProperties()
        {
            // Describes the report subclass rather than ObjectEventLogEntry, so the added display
            // fields that GetResults serializes are included.
            return BOUtil.GetProperties(typeof(ObjectEventLogEntryReport));
        }

		/// <summary>
		/// Returns a map from row position ("0", "1", …) to a serialized report. Returns null when
		/// no period is defined or the page is empty; the totals are set only when a period exists.
		/// </summary>
		public Dictionary<String, String> GetResults(FilterCustomGrid filterCustomGrid, ref UInt32 totalRecords, ref UInt32 totalPages, ref CustomGrid customGrid)
        {
            Dictionary<String, String> _test = new Dictionary<string,string>();

BO.CustomPeriods.CustomPeriod xx = BO.Util.CustomPeriodHelper.BuildFromJSON(customGrid.CustomGridCustomizableParameters.CustomPeriod, DateTime.Now);

            if (xx != null && xx.Periods != null && xx.Periods.Count > 0)
            {
                // EvaluationPeriodIndex picks one of the parsed periods. Element 0 is the start
                // and element 1 the end, and both are read with .Value below.
                DateTime?[] filterEvaluated = BO.Util.CustomPeriodHelper.EvaluateToDateTime(xx.Periods[filterCustomGrid.EvaluationPeriodIndex], xx.Selections, DateTime.Now);

                Int32? timeOutMilliseconds = default(Int32?);
                Dictionary<Int64, List<String>> contextObject;
                // Runs before the columns are read; customGrid is passed by ref, so this analysis
                // may change it.
                BLLCustomGridManager.GetManager().ContextObjectsAnalysis( filterCustomGrid.UserGuid, filterCustomGrid.ApplicationID, filterCustomGrid.ContextObjects, ref customGrid, out contextObject, out timeOutMilliseconds);

                var objEventLogEntry = BLLManager.GetManager().GetEventLogEntries(filterCustomGrid.UserGuid, filterEvaluated[0].Value, filterEvaluated[1].Value, filterCustomGrid.TimezoneId, null);
                var cl = customGrid.CustomGridColumns;
                // The grid sends a column name, which is matched here against the custom grid's
                // columns.
                var sortColumn = cl.Where(e => e.Name == filterCustomGrid.GridSettings.SortColumn).FirstOrDefault();
                if (sortColumn != null)
                {
                    int sortColumnID = sortColumn.ID;
                    // Turns the column into a property name, using the first row model's cell
                    // whose ColumnModel equals the column ID. For example, a column with ID 3
                    // sorts by the PropertyFromReturnedType of the cell with ColumnModel 3. If no
                    // column name matches, the sort column stays as sent.
                    filterCustomGrid.GridSettings.SortColumn = customGrid.CustomGridRowsModel[0].CustomGridCellsData.Where(z => z.ColumnModel == sortColumnID).FirstOrDefault().PropertyFromReturnedType;
                }
                
                // Sorting and paging happen here; ResultArray holds only the requested page.
                var grid = GridResultInfo<ObjectEventLogEntry>.CreateGridResultInfo(objEventLogEntry, filterCustomGrid.GridSettings);

                totalRecords = grid.TotalRecords;
                totalPages = grid.TotalPages;

                Int32 index = 0;
                // Keys restart at 0 for each page.
                foreach (ObjectEventLogEntry myRec in grid.ResultArray)
                {
                    _test.Add(index.ToString(), Welrevio.BO.Util.BOUtil.Serialize(ObjectEventLogEntryReport.ConvertFrom(myRec, filterCustomGrid.TimeZoneName, filterCustomGrid.LanguageId)));
                    index++;
                }
            }
       
            if (_test.Count <= 0)
                return null;
            else
                return _test;
        }

        /// <summary>
        /// Holds no events, so there is nothing to stop.
        /// </summary>
        public void StopEvents(Guid controlId)
        { }

        /// <summary>
        /// Adds display fields resolved from the IDs stored on a log entry.
        /// </summary>
        public class ObjectEventLogEntryReport : ObjectEventLogEntry
        {
            public String ObjectTypeName
            { get; set; }
            public String ObjectTypeDescription
            { get; set; }
            public Int32? ObjectTypeIcon
            { get; set; }
            public String ObjectInstanceName
            { get; set; }
            public Int32? ObjectInstanceIcon
            { get; set; }
            public String TimeZoneName
            { get; set; }
            public String UserName
            { get; set; }
            public String LogTypeName
            { get; set; }

            public static ObjectEventLogEntryReport ConvertFrom(ObjectEventLogEntry e, String timeZoneName, Int32 languageID)
            {
                ObjectInstanceBase obj = null;
                ObjectType objType = null;
                Application app = null;

                // For grid refresh and action entries, ObjectInstanceID is looked up as an object
                // instance. For logon and logoff entries, the same ID is looked up as an
                // application. Other log types resolve neither, so their instance name stays
                // empty.
                switch (e.LogType)
                {
                    case EntryType.GRID_REFRESH_START:
                    case EntryType.GRID_REFRESH_END:
                    case EntryType.ACTION_START:
                    case EntryType.ACTION_END:
                        obj = BLLManager.GetManager().GetObjectInstanceBase(e.ObjectInstanceID, languageID);
                        break;
                    case EntryType.SYSTEM_LOGOFF:
                    case EntryType.APPLICATION_LOGOFF:
                    case EntryType.APPLICATION_LOGON:
                    case EntryType.SYSTEM_LOGON:
                        app = BLLManager.GetManager().GetApplication(e.ObjectInstanceID);
                        break;
                }
                
                // The object type is looked up for every entry, whatever its log type.
                objType = BLLManager.GetManager().GetObjectType(e.ObjectTypeID);
                
                // The instance name comes from the object first, then the application, and is
                // otherwise empty; the icon comes only from an object. The entry's TimezoneID must
                // match a listed time zone, because [0] on an empty list throws.
                return new ObjectEventLogEntryReport
                {
                    ActionName = e.ActionName,
                    ActionSource = e.ActionSource,
                    Comment = e.Comment,
                    LogType = e.LogType,
                    LogTypeName = Enum.GetName(typeof(EntryType), e.LogType),
                    ObjectInstanceID = e.ObjectInstanceID,
                    ObjectInstanceName = obj != null ? obj.Name : app != null ? app.Name : String.Empty,
                    ObjectInstanceIcon = obj != null ? obj.IconID: default(Int32?),
                    ObjectTypeID = e.ObjectTypeID,
                    ObjectTypeName = objType != null ? objType.Name : String.Empty,
                    ObjectTypeDescription = objType != null ? objType.Description : String.Empty,
                    ObjectTypeIcon = objType != null ? objType.IconID : default(Int32?),
                    SerializedEntity = e.SerializedEntity,
                    SerializedParameters = e.SerializedParameters,
                    StatusID = e.StatusID,
                    Timestamp = e.Timestamp.ToLocalTime(timeZoneName),
                    TimezoneID = e.TimezoneID,
                    TimeZoneName = BLLManager.GetManager().GetTimeZones().Where(x => x.ID == e.TimezoneID).Select(x => x.DisplayName).ToList()[0],
                    UserID = e.UserID,
                    UserName = BLLCacheNameManager.Instance.Get(EntityType.User, e.UserID, languageID),
                    VersionID = e.VersionID
                };
            }
        }
    }
}

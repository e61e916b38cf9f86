/*
 * Reads the archived history of object properties on behalf of a user. Each public method checks
 * read permission on the object through isObjectAuthorizedForUser, finds the archived object
 * property for the object and property, and asks the archive manager in BLLData for raw,
 * aggregated, string or summary values by that archived property's ID. The grid and paging methods
 * wrap the result in a GridResultInfo, with pages of 1000 rows. BLLData is built once, on first
 * use, from the standard archive databases that have a matching connection string, and is then
 * used by every call.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Welrevio.BLLArchive;
using Welrevio.BO;
using Welrevio.BO.Archiving;
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Data;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Event;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Security;
using Welrevio.BO.Tag;
using Welrevio.BO.UI.Grid;
using Welrevio.DAL;
using Welrevio.Utilities;
using System.Transactions;

#endregion Using

namespace Welrevio.BLLCore
{
	public sealed partial class BLLManager
	{
        #region Private Properties

        /// <summary>
        /// Built on the first read and cached in _bLLDataHistory, so later changes to the archive
        /// databases or connection strings do not reach it. Each match of a standard archive
        /// database to a connection string becomes one config with that connection string, the
        /// DBPath app setting and no start or end date; databases with no match are left out.
        /// </summary>
        private static BLLArchiveManager BLLData
        {
            get
            {
                if (_bLLDataHistory == null)
                {
                    List<Welrevio.BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig> configs = new List<Welrevio.BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig>();
                    ConnectionStringSettingsCollection connectionStrings = ConfigurationManager.ConnectionStrings;
                    string dbPath = ConfigurationManager.AppSettings["DBPath"];
                    IObjectDao objectDao = DaoFactory.GetObjectDao((string)null);
                    ArchiveDatabase[] archiveDatabases = objectDao.GetArchiveDatabases();

                    // Only databases of type Standard are considered; the other types get no
                    // config here.
                    foreach (ArchiveDatabase archiveDatabase in archiveDatabases.Where(db => db.Type == ArchiveDatabase.ArchiveType.Standard))
                    {
                        foreach (ConnectionStringSettings setting in connectionStrings)
                        {
                            // Names are compared in lower case and trimmed, so a database named "
                            // Archive1" matches a connection string named "archive1".
                            if (setting.Name.ToLower().Trim().Equals(archiveDatabase.Name.ToLower().Trim()))
                            {
                                configs.Add(new Welrevio.BO.ArchiveDatabaseConfig.ArchiveDatabaseConfig()
                                {
                                    ConnectionString = setting.ConnectionString,
                                    DatabaseName = setting.Name,
                                    StartDate = null,
                                    EndDate = null,
                                    Path = dbPath
                                });
                            }
                        }
                    }

                    _bLLDataHistory = BLLArchiveManager.GetManager(configs.ToArray(), versionChanged);
                }
                return _bLLDataHistory;
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Works by IDs alone, with no user. Stats stays as the caller passed it when the property
        /// is not archived; otherwise BLLData fills it by the archived property ID, and for a
        /// demand property Sum is then replaced by a Sum aggregation over the period, timezone and
        /// status already in stats.
        /// </summary>
        public void CalculateObjectPropertyStatistics(int objectID, int propertyID, ref ObjectPropertyStatistics stats)
        {
            ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
            if (archivedProperty == null)
                return;

            BLLData.CalculateObjectPropertyStatistics(archivedProperty.ID, ref stats);

            PropertyDefinition propertyDefinition = GetPropertyDefinition(propertyID, null, null);
            if (propertyDefinition != null && propertyDefinition.IsDemandProperty)
            {
                // The aggregation is asked for with granularity -1 and the demand flag true, and
                // without a day filter or thresholds.
                ObjectHistoryValue[] values = BLLData.GetAggregatedValues(archivedProperty.ID, stats.TimezoneID, stats.StartDate, stats.EndDate, stats.StatusID,
                    AggregationMethods.Sum, -1, true, false, (Period)null, null, null);

                // Sum stays 0 unless exactly one row with exactly one non-null entry came back;
                // two rows, an empty row or a null entry all leave Sum at 0.
                double sum = 0d;
                if (values.Count() == 1 && values.First().Value.Count() == 1 && values.First().Value.First().HasValue)
                    sum = values.First().Value.First().Value;

                stats.Sum = sum;
            }
        }

        /// <summary>
        /// The result is NOT_AUTHORIZED when read is refused and NOT_FOUND when GetArchivedValues
        /// returns null; a null timezoneID or unitID is passed on as -1.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetFilteredArchivedValues(System.Guid userGuid, int objectID, int propertyID, int? timezoneID, int? unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, GridSettings gridSettings, double? lowThreshold, double? highThreshold)
        {
            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_AUTHORIZED);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                ArchivedValues archivedValues = GetArchivedValues(userGuid, objectID, propertyID, timezoneID.HasValue ? timezoneID.Value : -1, unitID.HasValue ? unitID.Value : -1, startDate, endDate, dayFilter, statusID, false, lowThreshold, highThreshold);
                if (archivedValues == null)
                    return new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

                // The rows are copied into their own list and the ArchivedValues is left with an
                // empty Values list, so the rows are held only in the grid's list and the
                // ArchivedValues goes along without them.
                List<ObjectHistoryValue> values = new List<ObjectHistoryValue>();
                values.AddRange(archivedValues.Values);
                archivedValues.Values = new List<ObjectHistoryValue>();

                result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(values, archivedValues, gridSettings, null);
            }
            return result;
        }

        /// <summary>
        /// Pages count from 1, with 1000 rows each. With fewer than 1000 values and pageIndex below
        /// 2, all values are returned; otherwise page n skips (n - 1) * 1000 rows, so pageIndex 3
        /// gives rows 2000 to 2999. A pageIndex of 0 or less skips nothing, as LINQ's Skip ignores
        /// a negative count. A refused read or a null result both leave NOT_FOUND here.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetArchivedValuesByPage(System.Guid userGuid, int objectID, int propertyID, int? timezoneID, int? unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, int pageIndex, double? lowThreshold, double? highThreshold)
        {
            int pageSize = 1000;
            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                ArchivedValues archivedValues = GetArchivedValues(userGuid, objectID, propertyID, timezoneID.HasValue ? timezoneID.Value : -1, unitID.HasValue ? unitID.Value : -1, startDate, endDate, dayFilter, statusID, false, lowThreshold, highThreshold);

                if (archivedValues != null && archivedValues.Values != null && archivedValues.Values.Count < pageSize && pageIndex < 2)
                    result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(archivedValues.Values, archivedValues, null, null);
                else if (archivedValues != null && archivedValues.Values != null)
                    result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(archivedValues.Values.Skip((pageIndex - 1) * pageSize).Take(pageSize), archivedValues, null, null);
            }
            return result;
        }

        /// <summary>
        /// Walks back one month at a time from now, for at most 12 months, appending each month's
        /// values until at least maxCount are collected; a whole month is added at once, so the
        /// result can hold more than maxCount, and months come newest first. A refused read returns
        /// an empty ArchivedValues, not null.
        /// </summary>
        public ArchivedValues GetLastArchivedValues(System.Guid userGuid, int objectID, int propertyID, int? unitID, int statusID, int maxCount, Period dayFilter, double? lowThreshold, double? highThreshold)
        {
            ArchivedValues result = new ArchivedValues();
            if (!isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
                return result;
            DateTime startDate = DateTime.UtcNow.AddMonths(-1);
            DateTime endDate = DateTime.UtcNow;
            int count = 0;

            // Not null here: isObjectAuthorizedForUser has just returned true, and it returns
            // false for a missing object.
            ObjectInstanceBase obj = GetObjectInstanceBase(objectID, -1);
            ObjectPropertyStatistics stats = new ObjectPropertyStatistics()
            {
                ObjectID = objectID,
                PropertyID = propertyID,
                StatusID = statusID,
                TimezoneID = obj.TimezoneID
            };

            int months = 0;
            while (count < maxCount && months < 12)
            {
                months++;
                stats.StartDate = startDate;
                stats.EndDate = endDate;
                CalculateObjectPropertyStatistics(objectID, propertyID, ref stats);

                ArchivedValues monthValues = GetArchivedValues(userGuid, objectID, propertyID, obj.TimezoneID, unitID.HasValue ? unitID.Value : -1, startDate, endDate, dayFilter, statusID, false, lowThreshold, highThreshold);
                // Null means the property is not archived or read was refused, so no later month
                // would return anything either.
                if (monthValues == null)
                    break;
                // A property with string values fills StringValues and any other fills Values;
                // count follows whichever list grew, so with maxCount 100 and 60 values a month
                // the loop stops after the second month with 120.
                if (monthValues.StringValues.Count > 0)
                {
                    result.StringValues.AddRange(monthValues.StringValues);
                    count = result.StringValues.Count();
                }
                else
                {
                    result.Values.AddRange(monthValues.Values);
                    count = result.Values.Count();
                }

                // The next window ends 10 ms before this one starts, so adjacent windows never
                // share their boundary instant: a window from T to now is followed by one from T
                // minus one month to T minus 10 ms.
                endDate = startDate.AddMilliseconds(-10d);
                startDate = startDate.AddMonths(-1);
            }
            return result;
        }

        /// <summary>
        /// Same paging rules as GetArchivedValuesByPage, over aggregated values instead of raw
        /// ones.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetAggregatedValuesByPage(System.Guid userGuid, int objectID, int propertyID, int? timezoneID, int? unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, AggregationMethods aggregationMethod, int? granularity, int pageIndex, double? lowThreshold, double? highThreshold)
        {
            int pageSize = 1000;
            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                ArchivedValues archivedValues = GetAggregatedValues(userGuid, objectID, propertyID, timezoneID.HasValue ? timezoneID.Value : -1, unitID.HasValue ? unitID.Value : -1, startDate, endDate, dayFilter, statusID, aggregationMethod, granularity, false, lowThreshold, highThreshold);

                if (archivedValues != null && archivedValues.Values != null && archivedValues.Values.Count < pageSize && pageIndex < 2)
                    result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(archivedValues.Values, archivedValues, null, null);
                else if (archivedValues != null && archivedValues.Values != null)
                    result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(archivedValues.Values.Skip((pageIndex - 1) * pageSize).Take(pageSize), archivedValues, null, null);
            }
            return result;
        }

        /// <summary>
        /// Returns null when read is refused, or when the property is not archived and
        /// byPassObjectPropertyExistency is false. With the bypass, a property that is not archived
        /// gives its current values instead of history, and the time range, aggregation and filters
        /// are not applied to them.
        /// </summary>
        public ArchivedValues GetAggregatedValues(System.Guid userGuid, int objectID, int propertyID, int timezoneID, int unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, AggregationMethods aggregationMethod, int? granularity, bool byPassObjectPropertyExistency, double? lowThreshold = null, double? highThreshold = null)
        {
            if (!isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
                return null;
            using (var context = ObjectDAO.GetDaoContext())
            {
                ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
                PropertyDefinition propertyDefinition = ObjectDAO.GetPropertyDefinition(context, propertyID);

                if (!byPassObjectPropertyExistency && archivedProperty == null)
                    return null;

                // Each current timed value becomes one row with status 0 and its GMT timestamp: a
                // numerical property type gives a single double, any other type a single string.
                if (archivedProperty == null)
                {
                    ObjectPropertyValue currentValue = ObjectDAO.GetObjectPropertyValue(objectID, propertyID);
                    ArchivedValues currentValues = new ArchivedValues();
                    currentValues.ObjectID = objectID;
                    currentValues.PropertyID = propertyID;
                    currentValues.StatusID = 0;
                    // A property definition with no unit gives UnitID -1.
                    currentValues.UnitID = propertyDefinition.UnitID ?? -1;

                    if (currentValue != null)
                    {
                        foreach (TimedValue timedValue in currentValue.Values)
                        {
                            if (PropertyType.GetPropertyType(propertyDefinition.TypeID).IsNumerical())
                            {
                                currentValues.Values.Add(new ObjectHistoryValue()
                                {
                                    StatusID = 0,
                                    Timestamp = timedValue.TimeStampGMT,
                                    Value = new double?[] { Convert.ToDouble(timedValue.Value) }
                                });
                            }
                            else
                            {
                                currentValues.Values.Add(new ObjectHistoryValue()
                                {
                                    StatusID = 0,
                                    Timestamp = timedValue.TimeStampGMT,
                                    StringValue = new string[] { timedValue.Value.ToString() }
                                });
                            }
                        }
                    }
                    return currentValues;
                }

                int objectPropertyID = archivedProperty.ID;
                bool isDemand = propertyDefinition.IsDemandProperty;
                // Record mode is passed as true only when the archived property records on change.
                bool isRecordMode = archivedProperty.RecordMode == RecordModes.OnChange;

                ObjectHistoryValue[] values = BLLData.GetAggregatedValues(objectPropertyID, timezoneID, startDate, endDate, statusID, aggregationMethod, granularity, isDemand, isRecordMode, dayFilter, lowThreshold, highThreshold);
                // The rows from the archive are packaged with the object, property and unit by the
                // GetArchivedValues overload that takes the open context.
                return GetArchivedValues(context, objectID, propertyID, objectPropertyID, unitID, values);
            }
        }

        /// <summary>
        /// Same flow as GetFilteredArchivedValues over aggregated values, except that timezoneID
        /// and unitID arrive as plain ints and are passed on unchanged.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetFilteredAggregatedValues(System.Guid userGuid, int objectID, int propertyID, int timezoneID, int unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, AggregationMethods aggregationMethod, int? granularity, GridSettings gridSettings, double? lowThreshold, double? highThreshold)
        {
            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_AUTHORIZED);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                ArchivedValues archivedValues = GetAggregatedValues(userGuid, objectID, propertyID, timezoneID, unitID, startDate, endDate, dayFilter, statusID, aggregationMethod, granularity, false, lowThreshold, highThreshold);
                if (archivedValues == null)
                    return new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

                List<ObjectHistoryValue> values = new List<ObjectHistoryValue>();
                values.AddRange(archivedValues.Values);
                archivedValues.Values = new List<ObjectHistoryValue>();

                result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(values, archivedValues, gridSettings, null);
            }
            return result;
        }

        /// <summary>
        /// Here a property that is not archived returns null before the read check, while a refused
        /// read returns NOT_FOUND. The value from BLLData for the given date becomes the only row,
        /// and the ArchivedValues sent with it has null value lists, status 0 and UnitID -1.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetArchivedValue(System.Guid userGuid, int objectID, int propertyID, int timezoneID, DateTime date)
        {
            ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
            if (archivedProperty == null)
                return null;

            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                int objectPropertyID = archivedProperty.ID;
                ObjectHistoryValue value = BLLData.GetArchivedValue(objectPropertyID, timezoneID, date);

                List<ObjectHistoryValue> values = new List<ObjectHistoryValue>();
                values.Add(value);

                ArchivedValues archivedValues = new ArchivedValues()
                {
                    ObjectID = objectID,
                    PropertyID = propertyID,
                    ObjectPropertyID = objectPropertyID,
                    StatusID = 0,
                    StringValues = null,
                    UnitID = -1,
                    Values = null
                };

                result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(values, archivedValues, null, null);
            }
            return result;
        }

        /// <summary>
        /// NOT_AUTHORIZED on a refused read and NOT_FOUND when GetStringValues returns null; the
        /// string rows move into the grid's list and StringValues is left empty.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetFilteredStringValues(System.Guid userGuid, int objectID, int propertyID, int? timezoneID, DateTime startDate, DateTime endDate, int statusID, GridSettings gridSettings)
        {
            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_AUTHORIZED);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                ArchivedValues archivedValues = GetStringValues(userGuid, objectID, propertyID, timezoneID.HasValue ? timezoneID.Value : -1, startDate, endDate, statusID);
                if (archivedValues == null)
                    return new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

                List<ObjectHistoryValue> values = new List<ObjectHistoryValue>();
                values.AddRange(archivedValues.StringValues);
                archivedValues.StringValues = new List<ObjectHistoryValue>();

                result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(values, archivedValues, gridSettings, null);
            }
            return result;
        }

        /// <summary>
        /// Returns null on a refused read or when the property is not archived; a null timezoneID
        /// is passed on as -1. No unit is involved, so the overload without a unit packages the
        /// rows.
        /// </summary>
        public ArchivedValues GetStringValues(System.Guid userGuid, int objectID, int propertyID, int? timezoneID, DateTime startDate, DateTime endDate, int statusID)
        {
            if (!isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
                return null;
            using (var context = ObjectDAO.GetDaoContext())
            {
                ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
                if (archivedProperty == null)
                    return null;

                int objectPropertyID = archivedProperty.ID;
                ObjectHistoryValue[] values = BLLData.GetStringValues(objectPropertyID, timezoneID.HasValue ? timezoneID.Value : -1, startDate, endDate, statusID);
                return GetArchivedValues(context, objectID, propertyID, objectPropertyID, values);
            }
        }

        /// <summary>
        /// Same paging rules as GetArchivedValuesByPage, applied to StringValues: 1000 rows a page,
        /// counted from 1.
        /// </summary>
        public GridResultInfo<ObjectHistoryValue, ArchivedValues> GetArchivedStringValuesByPage(System.Guid userGuid, int objectID, int propertyID, int? timezoneID, DateTime startDate, DateTime endDate, int statusID, int pageIndex)
        {
            int pageSize = 1000;
            GridResultInfo<ObjectHistoryValue, ArchivedValues> result = new GridResultInfo<ObjectHistoryValue, ArchivedValues>(Results.NOT_FOUND);

            if (isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
            {
                ArchivedValues archivedValues = GetStringValues(userGuid, objectID, propertyID, timezoneID.HasValue ? timezoneID.Value : -1, startDate, endDate, statusID);

                if (archivedValues != null && archivedValues.StringValues != null && archivedValues.StringValues.Count < pageSize && pageIndex < 2)
                    result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(archivedValues.StringValues, archivedValues, null, null);
                else if (archivedValues != null && archivedValues.StringValues != null)
                    result = GridResultInfo<ObjectHistoryValue, ArchivedValues>.CreateGridResultInfo(archivedValues.StringValues.Skip((pageIndex - 1) * pageSize).Take(pageSize), archivedValues, null, null);
            }
            return result;
        }

        /// <summary>
        /// Null covers both a refused read and a property that is not archived; otherwise the
        /// status comes from BLLData for the archived property over the range.
        /// </summary>
        public int? GetPeriodStatus(System.Guid userGuid, int objectID, int propertyID, int timezoneID, DateTime startDate, DateTime endDate)
        {
            if (!isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
                return null;

            ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
            if (archivedProperty == null)
                return null;

            return BLLData.GetPeriodStatus(archivedProperty.ID, timezoneID, startDate, endDate);
        }

        /// <summary>
        /// Null covers both a refused read and a property that is not archived, as in
        /// GetPeriodStatus.
        /// </summary>
        public double?[] GetPeriodicValues(System.Guid userGuid, int objectID, int propertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID, int? granularity)
        {
            if (!isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
                return null;

            ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
            if (archivedProperty == null)
                return null;

            return BLLData.GetPeriodicValues(archivedProperty.ID, timezoneID, startDate, endDate, statusID, granularity);
        }

        /// <summary>
        /// Returns 0 both for a refused read and for a property that is not archived, so callers
        /// cannot tell these cases from a real total of 0.
        /// </summary>
        public int GetTotalTimeForRange(System.Guid userGuid, int objectID, int propertyID, DateTime startDate, DateTime endDate, int timeZoneID, int statusID, double lowerValue, bool lowerIncluded, double upperValue, bool upperIncluded)
        {
            if (!isObjectAuthorizedForUser(userGuid, objectID, TaskTypes.Read))
                return 0;

            ArchivedObjectProperty archivedProperty = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
            if (archivedProperty == null)
                return 0;

            return BLLData.GetTotalTimeForRange(archivedProperty.ID, startDate, endDate, timeZoneID, statusID, lowerValue, lowerIncluded, upperValue, upperIncluded);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Centralizes authorization verification algoritm
        /// </summary>
        /// <param name="userGuid">Logged user</param>
        /// <param name="objectID">Object to be accessed</param>
        /// <param name="myTask">Requested task</param>
        /// <returns>true if authorized, false otherwise</returns>
        private bool isObjectAuthorizedForUser(System.Guid userGuid, int objectID, TaskTypes myTask)
        {
            // A missing object counts as not authorized, so the refusal branch of every caller
            // also covers unknown object IDs.
            ObjectInstanceBase obj = this.GetObjectInstanceBase(objectID, -1);
            if (obj != null)
                return this.IsAuthorized(obj, userGuid, myTask);
            else
                return false;
        }

        #endregion
    }
}

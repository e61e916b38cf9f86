/*
 * Declares the contract for archived object-property history. It covers setting up archive
 * databases and reading raw, aggregated, periodic and string values for one property over a date
 * range, time zone and status. It also covers importing or updating values and their statuses.
 * DaoFactory supplies the SQL Server implementation.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Objects;
using Welrevio.BO.Data;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.ArchiveDatabaseConfig;

namespace Welrevio.DALArchive
{
    public interface IObjectHistoryDao
    {
        #region Initialize Db

        /// <summary>
        /// Year is optional, and toUpdate defaults to false, so a call that omits it passes false.
        /// </summary>
        ResultInfo InitializeDatabase(string databaseName, string path, int? year = null, bool toUpdate = false);
        /// <summary>
        /// Batch form: one toUpdate flag applies to every configuration in the array.
        /// </summary>
        ResultInfo InitializeDatabases(ArchiveDatabaseConfig[] archiveDatabases, bool toUpdate = false);

        #endregion

        #region AggregatedData

        /// <summary>
        /// Granularity and both thresholds are nullable, so callers can leave them unset.
        /// </summary>
        ObjectHistoryValue[] GetAggregatedValues
               (int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID,
               AggregationMethods aggregationMethod, int? granularity, bool isDemandProperty,
               bool isOnChange, Period dayfilter, double? lowThreshold, double? highThreshold);

        /// <summary>
        /// The element type is nullable, so single slots in the result may hold null instead of a
        /// number.
        /// </summary>
        double?[] GetPeriodicValues(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID, int? granularity);

        #endregion

        #region Historic Data Commands

        ObjectHistoryValue GetArchivedValue(int objectPropertyID, int timezoneID, DateTime date);  

        /// <summary>
        /// A call that omits the trailing arguments passes recordOnChange 0 and no thresholds.
        /// </summary>
        ObjectHistoryValue[] GetArchivedValues
               (int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate,
                int statusID, int? recordOnChange = 0, double? lowThreshold = null, double? highThreshold = null);

        /// <summary>
        /// Stats is passed by ref, so the implementation may replace the caller's instance, not
        /// only change it.
        /// </summary>
        void CalculateObjectPropertyStatistics(int objectPropertyID, ref ObjectPropertyStatistics stats);

        ObjectHistoryValue[] GetStringValues(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate, int statusID);

        ObjectHistoryValue GetStringValue(int objectPropertyID, int timezoneID, DateTime date);

        /// <summary>
        /// Each bound has its own included flag, so either end of the range can be open or closed.
        /// </summary>
        int GetTotalTimeForRange(int objectPropertyID, DateTime startDate, DateTime endDate, int timeZoneID,
                                 int statusID, double lowerValue, bool lowerIncluded, double upperValue, bool upperIncluded);

        int? GetPeriodStatus(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate);
        #endregion


        #region Import Data

        /// <summary>
        /// Takes its own connection string, apart from any given when the DAO was built.
        /// </summary>
        int ImportData(string connectionString, List<ObjectArchiveValues> values);
        int UpdateData(string connectionString, List<ObjectArchiveValues> values);
        int ImportString(string connectionString, List<ObjectArchiveValues> values);
        int UpdateString(string connectionString, List<ObjectArchiveValues> values);

        int[] GetStatus(int objectPropertyID, int timezoneID, DateTime startDate, DateTime endDate);

        int UpdateStatusArchivedValues(string connectionString, int objectPropertyID, int timezoneID, DateTime startdate, DateTime enddate, int statusID);

        int UpdateStatusArchivedStringValues(string connectionString, int objectPropertyID, int timezoneID, DateTime startdate, DateTime enddate, int statusID);
        #endregion
    }
}

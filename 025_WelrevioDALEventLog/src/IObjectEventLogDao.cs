using Welrevio.BO;
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.BO.Objects;
using Welrevio.DALEventLog.AdoNet.SqlServer;
using System;
using System.Collections.Generic;

namespace Welrevio.DALEventLog
{
    /// <summary>
    /// Contains all the CRUD definitions for the EventLog
    /// There should be one implementation per data source. E.g. SQLServerEventLogDAO
    /// </summary>
    public interface IObjectEventLogDao
    {
        /// <summary>
        /// Creates the databases and tables for the event log
        /// </summary>
        /// <param name="databaseName">Database Name</param>
        /// <param name="path">Directory where the event log resides</param>
        /// <param name="year">Year of the database to initialize</param>
        ResultInfo InitializeDatabase(
            string databaseName,
            string path,
            int? year = null);

        /// <summary>
        /// Initialize archive databases
        /// </summary>
        ResultInfo InitializeDatabases(ArchiveDatabaseConfig[] archiveDatabases);

        /// <summary>
        /// Retrieves event log for the specified object
        /// </summary>
        /// <param name="startDate">Note: Start date is always inclusive</param>
        /// <param name="endDate">Note: End date is always inclusive</param>
        /// <param name="timezoneID">The search date will be converted to server time in UTC</param>
        ObjectEventLogEntry[] GetEntries(
            DateTime? startDate,
            DateTime? endDate,
            int timezoneID,
            int[] userIDs,
            int? versionID);

        /// <summary>
        /// Gets latest event log entry
        /// </summary>
        /// <param name="timezoneID">Source time zone</param>
        ObjectEventLogEntry GetLatestEventLogEntry(
            int objectInstanceID,
            DateTime? startDate,
            DateTime? endDate,
            int timezoneID,
            String actName);

        /// <summary>
        /// Sets event log entries
        /// </summary>
        int SetEntries(List<ObjectEventLogEntry> values);
    }
}

/*
 * Event log data access for SQL Server. Each event log database (ArchiveDatabaseConfig) holds the
 * ObjectEventLogEntries table of EventLogDatabase.sql, one row per ObjectEventLogEntry. An entry is
 * written to the configured database whose date range holds its timestamp; reads go through every
 * configured database whose range meets the requested one. Timestamps are stored as given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;
using Welrevio.BO;
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.BO.Objects;
using Welrevio.Utilities;

namespace Welrevio.DALEventLog.AdoNet.SqlServer
{
    /// <summary>
    /// Implements IObjectEventLogDao over plain ADO.NET. Until InitializeDatabases is called the
    /// database list is empty, so reads return nothing and writes log their entries as having no
    /// database.
    /// </summary>
    public class SQLServerEventLogDAO : IObjectEventLogDao
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared column list for the SELECT and the INSERT. Read takes the fields by ordinal 0 to
        /// 13 and SetEntries binds its values in this same order, so adding or moving a column here
        /// means changing both places.
        /// </summary>
        private const string Columns = "[ActionName], [ActionSource], [Caller], [ObjectTypeID], [ObjectInstanceID], [TimezoneID], [TimestampGMT], [UserID], [VersionID], [StatusID], [SerializedEntity], [SerializedParameters], [Comment], [LogType]";

        /// <summary>
        /// Used only by InitializeDatabase; the per-database reads and writes use each config's own
        /// connection string.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// Replaced by InitializeDatabases. It starts empty so that DatabasesMeeting never sees
        /// null.
        /// </summary>
        private ArchiveDatabaseConfig[] _databases = new ArchiveDatabaseConfig[0];

        public SQLServerEventLogDAO(string connectionString = null)
        {
            // A null or empty string falls back to the local default instance with Windows
            // authentication.
            _connectionString = string.IsNullOrEmpty(connectionString) ? "Data Source=.;Integrated Security=True" : connectionString;
        }

        public SQLServerEventLogDAO()
            : this(null)
        {
        }

        #region Initialize Db

        public ResultInfo InitializeDatabase(string databaseName, string path, int? year = null)
        {
            // With a year, the year becomes a suffix of the name: databaseName "Log" and year 7
            // give "Log_7". Without a year the name is used as given.
            return CreateDatabase(_connectionString, year.HasValue ? databaseName + "_" + year.Value : databaseName, path);
        }

        public ResultInfo InitializeDatabases(ArchiveDatabaseConfig[] archiveDatabases)
        {
            // The list is stored before any database is created, so it stays in use even when a
            // creation fails. A null list becomes empty.
            _databases = archiveDatabases ?? new ArchiveDatabaseConfig[0];
            foreach (ArchiveDatabaseConfig config in _databases)
            {
                ResultInfo result = CreateDatabase(config.ConnectionString, config.DatabaseName, config.Path);
                // Stops at the first failure and returns it; the configs after it are not created.
                if (result.IsFailure)
                {
                    return result;
                }
            }
            return Results.SUCCESS;
        }

        private static ResultInfo CreateDatabase(string connectionString, string databaseName, string path)
        {
            try
            {
                // databaseName is passed by ref, so the messages below show the name as the call
                // left it. The script comes from the EventLogDatabase.sql resource embedded in
                // this assembly.
                if (!SQLUtil.CreateDatabase(connectionString, ref databaseName, path, Assembly.GetExecutingAssembly().GetManifestResourceStream("Welrevio.DALEventLog.AdoNet.SqlServer.EventLogDatabase.sql")))
                {
                    return new ResultInfo(-1, "Could not create the event log database " + databaseName, "DAL_EVENTLOG_INIT");
                }
                return Results.SUCCESS;
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into a failure result, so InitializeDatabases
                // sees it as an ordinary failure and stops.
                logger.ErrorException("InitializeDatabase failed for event log database '" + databaseName + "'", ex);
                return new ResultInfo(-1, "Could not create the event log database " + databaseName + ": " + ex.Message, "DAL_EVENTLOG_INIT");
            }
        }

        #endregion

        private static string ConnectionStringOf(ArchiveDatabaseConfig config)
        {
            // A non-empty DatabaseName overrides the catalog of the config's connection string; an
            // empty one keeps whatever catalog the string names.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(config.ConnectionString);
            if (!string.IsNullOrEmpty(config.DatabaseName))
            {
                builder.InitialCatalog = config.DatabaseName;
            }
            return builder.ConnectionString;
        }

        private IEnumerable<ArchiveDatabaseConfig> DatabasesMeeting(DateTime? startDate, DateTime? endDate)
        {
            // Keeps a database whose range overlaps the requested one, with a missing bound on
            // either side counting as open. A database ending before startDate or starting after
            // endDate is left out. With start and end equal, as SetEntries calls it, this picks
            // the databases whose range holds that instant.
            return _databases.Where(c => !(startDate.HasValue && c.EndDate.HasValue && c.EndDate.Value < startDate.Value)
                && !(endDate.HasValue && c.StartDate.HasValue && c.StartDate.Value > endDate.Value));
        }

        /// <summary>
        /// Runs the query in every database meeting the range; the where clause and its parameters
        /// come from the caller.
        /// </summary>
        private List<ObjectEventLogEntry> Read(DateTime? startDate, DateTime? endDate, string top, string where, string orderBy, Action<SqlCommand> addParameters)
        {
            // Rows from all databases are appended in database order. Each database's rows are
            // sorted by orderBy, but the list as a whole is not, so callers sort again.
            List<ObjectEventLogEntry> entries = new List<ObjectEventLogEntry>();
            // top goes straight before the column list, so it must end in a space ("TOP 1 ").
            // where is appended after the date test, so it must start with " AND". With TOP the
            // limit applies to each database, not to the whole result.
            string sql = "SELECT " + top + Columns + " FROM [ObjectEventLogEntries]" +
                " WHERE (@startDate IS NULL OR [TimestampGMT] >= @startDate) AND (@endDate IS NULL OR [TimestampGMT] <= @endDate)" + where +
                " ORDER BY " + orderBy;
            foreach (ArchiveDatabaseConfig config in DatabasesMeeting(startDate, endDate))
            {
                using (SqlConnection connection = new SqlConnection(ConnectionStringOf(config)))
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    // DBNull makes the IS NULL test true, so a missing bound leaves that end of
                    // the range open; both bounds are inclusive.
                    command.Parameters.Add("@startDate", SqlDbType.DateTime).Value = (object)startDate ?? DBNull.Value;
                    command.Parameters.Add("@endDate", SqlDbType.DateTime).Value = (object)endDate ?? DBNull.Value;
                    // The caller's own parameters are added after the date ones, on every
                    // database's command.
                    addParameters(command);
                    // Exceptions here and in the reader are not caught. They end the whole read,
                    // and the public callers catch them.
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Fields read with GetInt32 and GetDateTime must be non-NULL in every
                            // row. A NULL there throws, and the caller's catch then discards the
                            // whole result.
                            entries.Add(new ObjectEventLogEntry
                            {
                                ActionName = reader.IsDBNull(0) ? null : reader.GetString(0),
                                ActionSource = reader.IsDBNull(1) ? null : reader.GetString(1),
                                Caller = reader.IsDBNull(2) ? null : reader.GetString(2),
                                ObjectTypeID = reader.GetInt32(3),
                                ObjectInstanceID = reader.GetInt32(4),
                                TimezoneID = reader.GetInt32(5),
                                Timestamp = reader.GetDateTime(6),
                                UserID = reader.GetInt32(7),
                                VersionID = reader.GetInt32(8),
                                StatusID = reader.GetInt32(9),
                                SerializedEntity = reader.IsDBNull(10) ? null : reader.GetString(10),
                                SerializedParameters = reader.IsDBNull(11) ? null : reader.GetString(11),
                                Comment = reader.IsDBNull(12) ? null : reader.GetString(12),
                                LogType = (ObjectEventLogEntry.EntryType)reader.GetInt32(13)
                            });
                        }
                    }
                }
            }
            return entries;
        }

        /// <summary>
        /// Entries of the range (both ends inclusive) written by one of the given users (any user
        /// without a list) and of the given version (any without one), oldest first.
        /// </summary>
        public ObjectEventLogEntry[] GetEntries(DateTime? startDate, DateTime? endDate, int timezoneID, int[] userIDs, int? versionID)
        {
            try
            {
                string users = string.Empty;
                if (userIDs != null && userIDs.Length > 0)
                {
                    // Each user id gets its own parameter: userIDs {4, 9} give " AND [UserID] IN
                    // (@user0, @user1)". A null or empty list adds no user test.
                    users = " AND [UserID] IN (" + string.Join(", ", userIDs.Select((u, i) => "@user" + i)) + ")";
                }
                // The final OrderBy merges the per-database lists into one oldest-first array.
                return Read(startDate, endDate, string.Empty,
                    users + " AND (@versionID IS NULL OR [VersionID] = @versionID)",
                    "[TimestampGMT]",
                    c =>
                    {
                        c.Parameters.Add("@versionID", SqlDbType.Int).Value = (object)versionID ?? DBNull.Value;
                        // The loop's null check matches the condition above, so parameters exist
                        // for exactly the names built there.
                        for (int i = 0; userIDs != null && i < userIDs.Length; i++)
                        {
                            c.Parameters.AddWithValue("@user" + i, userIDs[i]);
                        }
                    })
                    .OrderBy(e => e.Timestamp).ToArray();
            }
            catch (Exception ex)
            {
                logger.ErrorException("GetEntries failed", ex);
                // A failure in any database returns an empty array, as if nothing matched.
                return new ObjectEventLogEntry[0];
            }
        }

        /// <summary>
        /// The newest entry of the object in the range, of the given action when one is named.
        /// </summary>
        public ObjectEventLogEntry GetLatestEventLogEntry(int objectInstanceID, DateTime? startDate, DateTime? endDate, int timezoneID, String actName)
        {
            try
            {
                // Each database returns at most its own newest matching row, and OrderByDescending
                // then picks the newest of those. For example, rows at times 5 and 8 from two
                // databases give the one at 8. A null actName matches any action.
                return Read(startDate, endDate, "TOP 1 ",
                    " AND [ObjectInstanceID] = @objectInstanceID AND (@actionName IS NULL OR [ActionName] = @actionName)",
                    "[TimestampGMT] DESC",
                    c =>
                    {
                        c.Parameters.AddWithValue("@objectInstanceID", objectInstanceID);
                        c.Parameters.Add("@actionName", SqlDbType.NVarChar, 255).Value = (object)actName ?? DBNull.Value;
                    })
                    .OrderByDescending(e => e.Timestamp).FirstOrDefault();
            }
            catch (Exception ex)
            {
                logger.ErrorException("GetLatestEventLogEntry failed for object instance #" + objectInstanceID, ex);
                // null both when nothing matches and when a read fails.
                return null;
            }
        }

        /// <summary>
        /// Writes each entry to the database whose range holds its timestamp; returns the number of
        /// entries written.
        /// </summary>
        public int SetEntries(List<ObjectEventLogEntry> values)
        {
            int count = 0;
            // A null list writes nothing and returns 0.
            if (values == null)
            {
                return count;
            }
            string sql = "INSERT INTO [ObjectEventLogEntries] (" + Columns + ") VALUES (@actionName, @actionSource, @caller, @objectTypeID, @objectInstanceID, @timezoneID, @timestamp, @userID, @versionID, @statusID, @serializedEntity, @serializedParameters, @comment, @logType)";
            // Entries are grouped by the first configured database whose range holds their
            // timestamp, so where ranges overlap the earlier config wins. Entries with no such
            // database form a group with a null key.
            foreach (IGrouping<ArchiveDatabaseConfig, ObjectEventLogEntry> group in values.GroupBy(e => DatabasesMeeting(e.Timestamp, e.Timestamp).FirstOrDefault()))
            {
                if (group.Key == null)
                {
                    // Those entries are logged by count and dropped; they are neither written nor
                    // counted.
                    logger.Error("SetEntries : no event log database holds the date of {0} entries", group.Count());
                    continue;
                }
                try
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionStringOf(group.Key)))
                    {
                        // One connection is opened per database, with one INSERT per entry.
                        connection.Open();
                        foreach (ObjectEventLogEntry entry in group)
                        {
                            using (SqlCommand command = new SqlCommand(sql, connection))
                            {
                                command.Parameters.Add("@actionName", SqlDbType.NVarChar, 255).Value = (object)entry.ActionName ?? DBNull.Value;
                                command.Parameters.Add("@actionSource", SqlDbType.NVarChar, 255).Value = (object)entry.ActionSource ?? DBNull.Value;
                                command.Parameters.Add("@caller", SqlDbType.NVarChar, 255).Value = (object)entry.Caller ?? DBNull.Value;
                                command.Parameters.AddWithValue("@objectTypeID", entry.ObjectTypeID);
                                command.Parameters.AddWithValue("@objectInstanceID", entry.ObjectInstanceID);
                                command.Parameters.AddWithValue("@timezoneID", entry.TimezoneID);
                                command.Parameters.Add("@timestamp", SqlDbType.DateTime).Value = entry.Timestamp;
                                command.Parameters.AddWithValue("@userID", entry.UserID);
                                command.Parameters.AddWithValue("@versionID", entry.VersionID);
                                command.Parameters.AddWithValue("@statusID", entry.StatusID);
                                // Size -1 maps to nvarchar(max), so these texts are not cut to a
                                // fixed length.
                                command.Parameters.Add("@serializedEntity", SqlDbType.NVarChar, -1).Value = (object)entry.SerializedEntity ?? DBNull.Value;
                                command.Parameters.Add("@serializedParameters", SqlDbType.NVarChar, -1).Value = (object)entry.SerializedParameters ?? DBNull.Value;
                                command.Parameters.Add("@comment", SqlDbType.NVarChar, -1).Value = (object)entry.Comment ?? DBNull.Value;
                                command.Parameters.AddWithValue("@logType", (int)entry.LogType);
                                // ExecuteNonQuery returns the rows affected, 1 for a single-row
                                // insert, so count adds the entries actually written.
                                count += command.ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure ends only this database's group. Entries already inserted stay
                    // written and counted, the rest of the group is skipped, and the other groups
                    // still run.
                    logger.ErrorException("SetEntries failed", ex);
                }
            }
            // For example, 10 entries of which 2 find no database return 8 when every insert
            // succeeds.
            return count;
        }
    }
}

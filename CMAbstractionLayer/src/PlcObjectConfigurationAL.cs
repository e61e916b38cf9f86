/*
 * Stores each user's list-viewer tab settings through OLE DB. One PlcObjectConfiguration row per
 * user and tab holds the event summary name and the decimal places. PlcObjectConfigurationTab
 * rows, linked by PlcObjectConfigurationID, hold that tab's filters. CheckDatabase creates the
 * tables when absent and has to run before the other methods reach them. GetInstance and Update
 * find the row with GetId by user name and tab id, taking the user from the session manager that
 * ServiceRegistryAL holds; Update writes the configuration row, then deletes and rewrites all of
 * its filter rows.
 */
using System.Data;
using System.Data.OleDb;
using Welrevio.BO.PlcObject;
using Welrevio.BO.Session;
using Welrevio.CMAbstractionLayer;

namespace Welrevio.DAL
{
    /// <summary>The list viewer's tab configurations of each user, with the filters of each tab.</summary>
    public class PlcObjectConfigurationAL : BaseDAL
    {
        /// <summary>
        /// OLE DB parameters are positional: they are matched to the ? marks in the order they are
        /// added, so callers must pass values in that order. A null value is sent as an empty
        /// string, not DBNull, so a null EventSummaryName is stored as ''.
        /// </summary>
        private static void AddParameter(IDbCommand command, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Each call opens its own connection and commits on its own, outside any transaction. If a
        /// later Execute in a sequence throws, the earlier statements stay applied.
        /// </summary>
        private static void Execute(string connectionString, string sql, params object[] values)
        {
            using (IDbConnection connection = new OleDbConnection(connectionString))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    foreach (object value in values)
                    {
                        AddParameter(command, value);
                    }
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
        }

        public static void CheckDatabase(Session session, string connectionString)
        {
            // TablesExist comes from BaseDAL. Each table is checked on its own, so a database
            // missing only some tables gets just those.
            if (!TablesExist("PlcObjectConfiguration", connectionString))
            {
                // COUNTER makes the key an autonumber, filled in on insert.
                Execute(connectionString, @"
CREATE TABLE PlcObjectConfiguration (
    PlcObjectConfigurationID COUNTER,
    UserName TEXT(255) NOT NULL,
    TabID INTEGER NOT NULL,
    EventSummaryName TEXT(255),
    ValueDecimalPlaces INTEGER,
    CONSTRAINT PK_PlcObjectConfiguration PRIMARY KEY (PlcObjectConfigurationID)
);");
            }
            if (!TablesExist("PlcObjectConfigurationTab", connectionString))
            {
                Execute(connectionString, @"
CREATE TABLE PlcObjectConfigurationTab (
    PlcObjectConfigurationTabID COUNTER,
    PlcObjectConfigurationID INTEGER NOT NULL,
    FilterTypeID INTEGER NOT NULL,
    FilterName TEXT(255) NOT NULL,
    CONSTRAINT PK_PlcObjectConfigurationTab PRIMARY KEY (PlcObjectConfigurationTabID)
);");
            }
            if (!TablesExist("PlcObjectConfigurationTabColumn", connectionString))
            {
                Execute(connectionString, @"
CREATE TABLE PlcObjectConfigurationTabColumn (
    PlcObjectConfigurationTabColumnID COUNTER,
    PlcObjectConfigurationID INTEGER NOT NULL,
    TabID INTEGER NOT NULL,
    ColumnName TEXT(255) NOT NULL,
    Filter TEXT(255),
    SortDirection TEXT(50),
    CONSTRAINT PK_PlcObjectConfigurationTabColumn PRIMARY KEY (PlcObjectConfigurationTabColumnID)
);");
            }
        }

        /// <summary>The configuration of the session user's tab; an empty one when the tab was never saved.</summary>
        public static PlcObjectConfiguration GetInstance(Session session, string connectionString, int tabId)
        {
            // Configurations are keyed by user name, so every session of one user shares them.
            string userName = ServiceRegistryAL.GetInstance().SessionManager.GetUser(session).Username;
            var cfg = new PlcObjectConfiguration() { TabID = tabId };
            using (IDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                int id = GetId(connection, userName, tabId);
                // A negative id means the tab was never saved; only TabID is set on the returned
                // configuration.
                if (id < 0)
                {
                    return cfg;
                }
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT EventSummaryName, ValueDecimalPlaces FROM PlcObjectConfiguration WHERE PlcObjectConfigurationID=?;";
                    AddParameter(command, id);
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        // The key is unique, so at most one row comes back. NULL columns give an
                        // empty name and 0 decimal places.
                        while (reader.Read())
                        {
                            cfg.EventSummaryName = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            cfg.ValueDecimalPlaces = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                        }
                    }
                }
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT PlcObjectConfigurationTabID, FilterName, FilterTypeID FROM PlcObjectConfigurationTab WHERE PlcObjectConfigurationID=?;";
                    AddParameter(command, id);
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // ID is the filter row's own key. The stored number is cast to
                            // PlcObjectFilterType without a range check, so an unknown number
                            // gives an enum value with no name.
                            cfg.Filters.Add(new PlcObjectFilter() { ID = reader.GetInt32(0), Name = reader.GetString(1), FilterType = (PlcObjectFilterType)reader.GetInt32(2) });
                        }
                    }
                }
            }
            return cfg;
        }

        /// <summary>Saves the session user's tab configuration and replaces its filters.</summary>
        public static void Update(Session session, string connectionString, PlcObjectConfiguration cfg)
        {
            string userName = ServiceRegistryAL.GetInstance().SessionManager.GetUser(session).Username;
            int id;
            using (IDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                id = GetId(connection, userName, cfg.TabID);
            }
            // The INSERT does not return the new row's autonumber, so it is read back by user and
            // tab with a fresh GetId.
            if (id < 0)
            {
                Execute(connectionString, "INSERT INTO PlcObjectConfiguration (UserName, TabID, EventSummaryName, ValueDecimalPlaces) VALUES (?, ?, ?, ?);", userName, cfg.TabID, cfg.EventSummaryName, cfg.ValueDecimalPlaces);
                using (IDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    id = GetId(connection, userName, cfg.TabID);
                }
            }
            else
            {
                Execute(connectionString, "UPDATE PlcObjectConfiguration SET EventSummaryName=?, ValueDecimalPlaces=? WHERE PlcObjectConfigurationID=?;", cfg.EventSummaryName, cfg.ValueDecimalPlaces, id);
            }

            // Filters are replaced, not merged. Every filter row of the configuration is deleted
            // and cfg.Filters is inserted again, so row ids change on each save and an empty list
            // clears the tab's filters.
            Execute(connectionString, "DELETE FROM PlcObjectConfigurationTab WHERE PlcObjectConfigurationID=?;", id);
            foreach (PlcObjectFilter filter in cfg.Filters)
            {
                // The enum goes in as its int, the number GetInstance casts back.
                Execute(connectionString, "INSERT INTO PlcObjectConfigurationTab (PlcObjectConfigurationID, FilterTypeID, FilterName) VALUES (?, ?, ?);", id, (int)filter.FilterType, filter.Name);
            }
        }

        private static int GetId(IDbConnection connection, string userName, int tabId)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT PlcObjectConfigurationID FROM PlcObjectConfiguration WHERE UserName=? AND TabID=?;";
                AddParameter(command, userName);
                AddParameter(command, tabId);
                object id = command.ExecuteScalar();
                // ExecuteScalar gives null when no row matches and DBNull for a NULL value; both
                // map to -1. Otherwise it gives the first row's id, unboxed as an Int32.
                return id == null || id is System.DBNull ? -1 : (int)id;
            }
        }
    }
}

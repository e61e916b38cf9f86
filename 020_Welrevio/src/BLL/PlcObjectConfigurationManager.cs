/*
 * Reads and writes per-user PlcObject configuration in the application-data OleDb database. Each
 * public read or update method demands a permission and runs
 * PlcObjectConfigurationAL.CheckDatabase. It then either delegates to that DAL or runs its own
 * parameterized SQL, and exceptions are logged and rethrown. Grid columns for a tab hang off the
 * PlcObjectConfiguration row that matches the current user and tab, and updating them replaces the
 * whole set. Both orphan cleanup methods share one helper that deletes type-3 filters whose tag
 * name is no longer found in Tags.
 */
using System;
using Welrevio.CMAbstractionLayer;
using ResultInfo = Welrevio.BO.ResultInfo;
using Results = Welrevio.BO.Results;
using User = Welrevio.BO.Session.User;
using Welrevio.BO.Session;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using Welrevio.BO.Studio;
using Welrevio.BO.Security;
using Welrevio.BO.PlcObject;

namespace Welrevio.BLL
{
    public class PlcObjectConfigurationManager
    {
        private static String MODULE = "BLL.PlcObjectConfigurationManager";
        /// <summary>
        /// Shared instance returned by GetManager; instances hold no fields of their own.
        /// </summary>
        private static readonly PlcObjectConfigurationManager _instance = new PlcObjectConfigurationManager();

        public static PlcObjectConfigurationManager GetManager()
        {
            return _instance;
        }

        private const String DataFile = "PlcObject.xml";

        public PlcObjectConfiguration GetObjectInstance(Session session, Int32 objectInstanceID)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetObjectInstance");

            try
            {
                // Viewing needs WELREVIO_STUDIO_VIEWS, while Update below demands
                // WELREVIO_FILE_SAVE.
                SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_STUDIO_VIEWS);

                String connString = Config.GetConnectionStringAppData(session, CMAPI.Instance.Hook);
                DAL.PlcObjectConfigurationAL.CheckDatabase(session, connString);
                // Returns whatever PlcObjectConfigurationAL.GetInstance reads for the ID, after
                // the schema check on the same connection string.
                return DAL.PlcObjectConfigurationAL.GetInstance(session, connString, objectInstanceID);
            }
            catch (Exception ex)
            {
                Log.GetInstance().LogException(session, MODULE, ex);
                throw;
            }
        }

        public List<GridColumn> GetGridColumnList(Session session, Int32 tabId)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetGridColumnList");

            try
            {
                SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_STUDIO_VIEWS);
                // The session's user name scopes the query, so a user sees only the columns saved
                // under their own configuration row for the tab.
                User user = SessionManager.GetManager().GetUser(session);

                List<GridColumn> result = new List<GridColumn>();

                String connString = Config.GetConnectionStringAppData(session, CMAPI.Instance.Hook);
                DAL.PlcObjectConfigurationAL.CheckDatabase(session, connString);
                // Columns are matched on both configuration ID and TabID; no matching row gives an
                // empty list.
                String cmd = @"
SELECT 
    ColumnName, Filter, SortDirection 
FROM PlcObjectConfigurationTabColumn C
INNER JOIN PlcObjectConfiguration A ON A.PlcObjectConfigurationID = C.PlcObjectConfigurationID AND A.TabID = C.TabID
WHERE A.UserName=? AND A.TabID=?
";
                using (IDbConnection conn = new OleDbConnection(connString))
                {
                    using (IDbCommand c = conn.CreateCommand())
                    {
                        c.CommandText = cmd;
                        // OleDb binds ? placeholders by position, not by name, so parameters must
                        // be added in the order the placeholders appear: UserName, then TabID.
                        c.Parameters.Add(new OleDbParameter("UserName", user.Username));
                        c.Parameters.Add(new OleDbParameter("TabID", tabId));
                        conn.Open();
                        using (IDataReader rdr = c.ExecuteReader(CommandBehavior.Default))
                        {
                            while (rdr.Read())
                            {
                                result.Add(new GridColumn() { Name = rdr.GetString(0), Filter = rdr.GetString(1), SortDirection = rdr.GetString(2) });
                            }
                        }
                    }
                }

                return result;
            }   
            catch (Exception ex)
            {
                Log.GetInstance().LogException(session, MODULE, ex);
                throw;
            }
        }

        public void UpdateGridColumnList(Session session, Int32 tabId, IList<GridColumn> gridColumns)
        {
            Log.GetInstance().LogTrace(session, MODULE, "UpdateGridColumnList");

            try
            {
                SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_STUDIO_VIEWS);
                User user = SessionManager.GetManager().GetUser(session);

                String connString = Config.GetConnectionStringAppData(session, CMAPI.Instance.Hook);
                DAL.PlcObjectConfigurationAL.CheckDatabase(session, connString);
                String cmdGetPlcObjectConfigurationId = 
@"
SELECT 
    A.PlcObjectConfigurationID
FROM PlcObjectConfiguration A
WHERE A.UserName=? AND A.TabID=?
";
                String cmdDeleteGridColumns = 
@"
DELETE *
FROM PlcObjectConfigurationTabColumn 
WHERE PlcObjectConfigurationTabColumn.PlcObjectConfigurationID=? AND PlcObjectConfigurationTabColumn.TabID=?
";
                String insertNew = 
@"
INSERT INTO PlcObjectConfigurationTabColumn(PlcObjectConfigurationID, TabID, ColumnName, Filter, SortDirection)
VALUES(?, ?, ?, ?, ?);
";
                using (IDbConnection conn = new OleDbConnection(connString))
                {
                    // Stays -1 when the user has no configuration row for this tab; if several
                    // rows match, the last one read wins.
                    Int32 plcObjectConfigurationId = -1;
                    conn.Open();
                    using (IDbCommand c = conn.CreateCommand())
                    {
                        c.CommandText = cmdGetPlcObjectConfigurationId;
                        c.Parameters.Add(new OleDbParameter("UserName", user.Username));
                        c.Parameters.Add(new OleDbParameter("TabID", tabId));
                        using (IDataReader rdr = c.ExecuteReader(CommandBehavior.SingleResult))
                        {
                            while (rdr.Read())
                            {
                                plcObjectConfigurationId = rdr.GetInt32(0);
                            }
                        }
                    }

                    // Without a configuration row the method returns quietly: nothing is deleted
                    // and the given columns are not stored.
                    if (plcObjectConfigurationId <= 0)
                        return;

                    using (IDbCommand c = conn.CreateCommand())
                    {
                        // Deleting all existing columns before inserting makes the update a full
                        // replacement, so an empty gridColumns list just clears the tab's columns.
                        c.CommandText = cmdDeleteGridColumns;
                        c.Parameters.Add(new OleDbParameter("PlcObjectConfigurationID", plcObjectConfigurationId));
                        c.Parameters.Add(new OleDbParameter("TabID", tabId));
                        c.ExecuteNonQuery();
                    }

                    using (IDbCommand c = conn.CreateCommand())
                    {
                        c.CommandText = insertNew;
                        c.Parameters.Add(new OleDbParameter("PlcObjectConfigurationID", plcObjectConfigurationId));
                        c.Parameters.Add(new OleDbParameter("TabID", tabId));
                        // The three per-column parameters are created once as VarChar and refilled
                        // for each column; their places, third to fifth, match the VALUES list.
                        c.Parameters.Add(new OleDbParameter("ColumnName", OleDbType.VarChar));
                        c.Parameters.Add(new OleDbParameter("Filter", OleDbType.VarChar));
                        c.Parameters.Add(new OleDbParameter("SortDirection", OleDbType.VarChar));
                        foreach (GridColumn gc in gridColumns)
                        {
                            ((OleDbParameter)c.Parameters["ColumnName"]).Value = gc.Name;
                            ((OleDbParameter)c.Parameters["Filter"]).Value = gc.Filter;
                            ((OleDbParameter)c.Parameters["SortDirection"]).Value = gc.SortDirection;
                            // One INSERT per column, in the order of gridColumns: three columns
                            // give three executions.
                            c.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.GetInstance().LogException(session, MODULE, ex);
                throw;
            }
        }

        public ResultInfo Update(Session session, PlcObjectConfiguration instance)
        {
            Log.GetInstance().LogTrace(session, MODULE, "Update");

            try
            {
                SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_FILE_SAVE);

                // The returned value is Results.NULL_OBJECT whenever the DAL update completes; a
                // failure reaches the caller only as a rethrown exception.
                ResultInfo result = Results.NULL_OBJECT;

                String connString = Config.GetConnectionStringAppData(session, CMAPI.Instance.Hook);
                DAL.PlcObjectConfigurationAL.CheckDatabase(session, connString);
                DAL.PlcObjectConfigurationAL.Update(session, connString, instance);
                return result;
            }
            catch (Exception ex)
            {
                Log.GetInstance().LogException(session, MODULE, ex);
                throw;
            }
        }

        /// <summary>
        /// Runs selectGroupSql with selectValues bound by position as P0, P1 and so on. For each
        /// tag name it returns, checkIfExistsSql runs with that name, and deleteIndividualSql runs
        /// with the name when the check finds no row. All statements share one open connection, and
        /// the checks and deletes are issued while the outer reader is still open.
        /// </summary>
        private static void DeleteOrpahnedTags(Session session, String selectGroupSql, String checkIfExistsSql, String deleteIndividualSql, params Object[] selectValues)
        {
            String connString = Config.GetConnectionStringAppData(session, CMAPI.Instance.Hook);
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                conn.Open();
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = selectGroupSql;
                    foreach (Object value in selectValues)
                    {
                        cmd.Parameters.AddWithValue("P" + cmd.Parameters.Count, value);
                    }
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            String tag = rdr.GetString(0);
                            Boolean exists = false;
                            using (OleDbCommand c = conn.CreateCommand())
                            {
                                c.CommandText = checkIfExistsSql;
                                c.Parameters.AddWithValue("Name", tag);
                                // The same tag is bound to both placeholders, so a match on either
                                // Name or LongName keeps the filter.
                                c.Parameters.AddWithValue("LongName", tag);
                                using (OleDbDataReader r = c.ExecuteReader())
                                {
                                    while (r.Read())
                                    {
                                        // One row is enough to know the tag exists, so reading
                                        // stops at the first.
                                        exists = true;
                                        break;
                                    }
                                }
                            }
                            if (!exists)
                            {
                                using (OleDbCommand c = conn.CreateCommand())
                                {
                                    c.CommandText = deleteIndividualSql;
                                    // The callers' delete statements filter only by filter type
                                    // and name, so every type-3 row with this name is removed, not
                                    // only those of the tab or favorite that found it.
                                    c.Parameters.AddWithValue("FilterName", tag);
                                    c.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
        }

        public void DeleteOrphanedTagsFromTabConfiguration(Session session, Int32 tabId)
        {
            // Type-3 filters are taken from every configuration on this tab, whatever its user;
            // tabId is the only select value and binds to A.TabID.
            String selectGroupSql = @"SELECT FilterName FROM PlcObjectConfigurationTab F WHERE F.FilterTypeID = 3 AND F.PlcObjectConfigurationID IN (SELECT A.PlcObjectConfigurationID FROM PlcObjectConfiguration A WHERE A.TabID=?);";
            // A tag counts as present only in a Tags row whose Name is not '#DEL#'; rows with that
            // Name are ignored, so their tags are treated as orphaned.
            String checkIfExistsSql = "SELECT * FROM Tags WHERE Name<>'#DEL#' AND (Name=? OR LongName=?)";
            String deleteIndividualSql = "DELETE FROM PlcObjectConfigurationTab F WHERE F.FilterTypeID = 3 AND F.FilterName = ?;";
            DeleteOrpahnedTags(session, selectGroupSql, checkIfExistsSql, deleteIndividualSql, tabId);
        }

        public void DeleteOrphanedTagsFromFavorite(Session session, String favoriteName)
        {
            // The cleanup runs only for a positive ID; for any other value nothing happens.
            Int32 favoriteId = DAL.FavoriteDAL.TryGetFavoriteIDFromName(session, favoriteName);
            if (favoriteId > 0)
            {
                // The integer ID is written into the SQL text, for example FavoriteID=7, so no
                // select values are passed to the helper.
                String selectGroupSql = String.Format(@"SELECT FavoriteFilterName FROM FavoriteFilter F WHERE F.FilterType = 3 AND F.FavoriteID={0};", favoriteId);
                String checkIfExistsSql = "SELECT * FROM Tags WHERE Name<>'#DEL#' AND (Name=? OR LongName=?)";
                String deleteIndividualSql = "DELETE FROM FavoriteFilter F WHERE F.FilterType = 3 AND F.FavoriteFilterName = ?;";
                DeleteOrpahnedTags(session, selectGroupSql, checkIfExistsSql, deleteIndividualSql);
            }
        }

    }
}

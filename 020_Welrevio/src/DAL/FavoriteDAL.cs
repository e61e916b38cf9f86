/*
 * Stores named favourites in the application-data OleDb database: a Favorite table of names and a
 * FavoriteFilter table of filter entries linked to them by FavoriteID. CheckDataBase creates the
 * two tables when they are missing, Favorite first, because FavoriteFilter's foreign key points at
 * it. Every other method opens a fresh connection for each statement and binds values through
 * positional "?" markers filled by AddParameter. SaveFavoriteConfiguration chains the steps: it
 * checks the name with CheckFavoriteName, then either inserts the name or clears that favourite's
 * old filters, looks up its ID, and inserts one FavoriteFilter row per filter.
 */
namespace Welrevio.DAL
{
    using Welrevio.BO.Favorite;
    using Welrevio.BO.PlcObject;
    using Welrevio.BO.Session;
    using Welrevio.CMAbstractionLayer;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;

    internal class FavoriteDAL : BaseDAL {
        private static string MODULE = "DAL.FavoriteDAL";

        /// <summary>
        /// OleDb parameters are matched by position, not by name, so callers must add them in the
        /// same order as the "?" markers in the SQL. A null value is sent as an empty string, so a
        /// null name is stored or matched as "" rather than as DBNull.
        /// </summary>
        private static void AddParameter(IDbCommand command, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
        }

        public static void CheckDataBase(Session session)
        {
            string connectionStringAppData = Config.GetConnectionStringAppData(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            // Each table is checked on its own, so FavoriteFilter is still created when only
            // Favorite already exists.
            if (!BaseDAL.TablesExist("Favorite", connectionStringAppData))
            {
                Log.GetInstance().LogInfo(session, MODULE, "Favorite table not yet created");
                using (OleDbConnection connection = new OleDbConnection(connectionStringAppData))
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        // COUNTER is the Access/Jet auto-increment type, so FavoriteID is assigned
                        // by the database and never supplied by inserts here.
                        string str2 = "\r\n                            CREATE TABLE Favorite (  \r\n                                FavoriteID COUNTER,\r\n                                FavoriteName TEXT(255) NOT NULL,\r\n                                CONSTRAINT PK_Favorite PRIMARY KEY (FavoriteID) \r\n                            );";
                        command.CommandText = str2;
                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                }
            }
            // This block must run after the Favorite table exists, because the foreign key below
            // names Favorite. "REFERENCES Favorite" without a column list targets its primary key,
            // FavoriteID.
            if (!BaseDAL.TablesExist("FavoriteFilter", connectionStringAppData))
            {
                Log.GetInstance().LogInfo(session, MODULE, "FavoriteFilter table not yet created");
                using (OleDbConnection connection2 = new OleDbConnection(connectionStringAppData))
                {
                    using (IDbCommand command2 = connection2.CreateCommand())
                    {
                        string str3 = "\r\n                            CREATE TABLE FavoriteFilter (  \r\n                                FavoriteFilterID COUNTER,\r\n                                FavoriteID INTEGER NOT NULL,\r\n                                FavoriteFilterName TEXT(255) NOT NULL,\r\n                                FilterType INTEGER NOT NULL,\r\n                                CONSTRAINT PK_FavoriteFilter PRIMARY KEY (FavoriteFilterID),\r\n                                CONSTRAINT FK_FavoriteFilter FOREIGN KEY (FavoriteID) REFERENCES Favorite \r\n                            );";
                        command2.CommandText = str3;
                        connection2.Open();
                        command2.ExecuteNonQuery();
                    }
                }
            }
        }

        public static List<FavoriteName> GetFavoriteNames(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetFavorites");
            List<FavoriteName> list = new List<FavoriteName>();
            string connectionStringAppData = Config.GetConnectionStringAppData(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            // There is no ORDER BY, so names come back in whatever order the provider returns
            // them, and an empty table yields an empty list.
            string sqlString = "SELECT FavoriteName FROM Favorite;";
            using (IDbConnection connection = new OleDbConnection(connectionStringAppData))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    connection.Open();
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            FavoriteName item = new FavoriteName();
                            // FavoriteName is declared NOT NULL, so GetString is not guarded
                            // against DBNull here.
                            item.Name = reader.GetString(0);
                            list.Add(item);
                        }
                    }
                }
            }
            return list;
        }
        public static List<TagFavoriteName> GetFavoritesFilters(Session session ,string favoriteName)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetFavoritesFilters");
            List<TagFavoriteName> list = new List<TagFavoriteName>();
            // The join keeps only filters whose FavoriteID belongs to the favourite with the given
            // name, so an unknown name returns an empty list.
            string sqlString = "\r\n                SELECT FavoriteFilter.FavoriteFilterName, FavoriteFilter.FilterType\r\n                FROM Favorite                        \r\n                INNER JOIN FavoriteFilter ON Favorite.FavoriteID = FavoriteFilter.FavoriteID                       \r\n                WHERE Favorite.FavoriteName=?;";
            string connectionStringAppData = Config.GetConnectionStringAppData(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            using (IDbConnection connection = new OleDbConnection(connectionStringAppData))
            {               
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    AddParameter(command, favoriteName);
                    connection.Open();
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            TagFavoriteName item = new TagFavoriteName();                            
                            item.Name = reader.GetString(0);
                            // FilterType is stored as a plain integer and cast back to the enum.
                            // The C# cast accepts any stored integer, even one not defined in
                            // PlcObjectFilterType.
                            item.FilterType = (PlcObjectFilterType)reader.GetInt32(1);
                            list.Add(item);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The result is inverted compared with the name: true means no Favorite row has this name,
        /// so it is free. False means at least one row matches. For example, with "Line1" already
        /// saved, CheckFavoriteName(s, "Line1") returns false.
        /// </summary>
        public static bool CheckFavoriteName(Session session, string favoritename)
        {
            Log.GetInstance().LogTrace(session, MODULE, "CheckFavoriteName");
            bool flag = true;
            string connectionStringAppData = Config.GetConnectionStringAppData(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            string sqlString = "\r\n                SELECT FavoriteName \r\n                FROM Favorite \r\n                WHERE Favorite.FavoriteName=? ;";
            using (IDbConnection connection = new OleDbConnection(connectionStringAppData))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    AddParameter(command, favoritename);
                    connection.Open();
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            // One matching row is enough. Further rows only set the same value
                            // again.
                            flag = false;
                        }
                    }
                }
            }
            return flag;
        }

        public static void SaveFavoriteConfiguration(Session session, PlcObjectFavorite favorite)
        {
            try
            {
                string connectionStringAppData = Config.GetConnectionStringAppData(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
                // For a new name, only the Favorite row is inserted here, and the database assigns
                // its ID. For an existing name, the else branch deletes all of its old filters so
                // that the loop below replaces the set instead of adding to it.
                if (CheckFavoriteName(session, favorite.FavoriteName))
                {
                    string insertString = "\r\n                        INSERT INTO Favorite (FavoriteName) \r\n                        VALUES (?);";
                    using (IDbConnection connection = new OleDbConnection(connectionStringAppData))
                    {
                        using (IDbCommand command = connection.CreateCommand())
                        {
                            command.CommandText = insertString;
                            AddParameter(command, favorite.FavoriteName);
                            connection.Open();
                            command.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // The subquery turns the name into its FavoriteID, so no separate ID lookup is
                    // needed before the delete.
                    string str = "\r\n                        DELETE FROM FavoriteFilter \r\n                        WHERE FavoriteFilter.FavoriteID = (SELECT Favorite.FavoriteID \r\n                                            FROM Favorite \r\n                                            WHERE Favorite.FavoriteName = ?);";
                    using (IDbConnection connection2 = new OleDbConnection(connectionStringAppData))
                    {
                        using (IDbCommand command2 = connection2.CreateCommand())
                        {
                            command2.CommandText = str;
                            AddParameter(command2, favorite.FavoriteName);
                            connection2.Open();
                            command2.ExecuteNonQuery();
                        }
                    }
                }

                // The ID is read back by name after the insert or delete, because the insert does
                // not return the generated COUNTER value.
                string sqlString = "\r\n                    SELECT FavoriteID \r\n                    FROM Favorite \r\n                    WHERE FavoriteName = ? ;";
                {
                    // If no row matches, the value stays -1. If several rows share the name, the
                    // last one read wins.
                    int favoriteID = -1;
                    using (IDbConnection connection3 = new OleDbConnection(connectionStringAppData))
                    {
                        using (IDbCommand command3 = connection3.CreateCommand())
                        {
                            command3.CommandText = sqlString;
                            AddParameter(command3, favorite.FavoriteName);
                            connection3.Open();
                            using (IDataReader reader = command3.ExecuteReader(CommandBehavior.Default))
                            {
                                while (reader.Read())
                                {
                                    favoriteID = reader.GetInt32(0);
                                }
                            }
                        }
                    }

                    // Each filter is inserted on its own connection. With no filters, the
                    // favourite keeps only its name row, and any old filters have already been
                    // deleted.
                    foreach (PlcObjectFilter filter in favorite.Filters)
                    {
                        // The ID and the enum's integer value go into the SQL text itself, and
                        // only the filter name is bound as a parameter. For example, favoriteID 7
                        // and FilterType 2 give "VALUES (7, ?,2)".
                        string s = string.Format("\r\n                        INSERT INTO FavoriteFilter (FavoriteID, FavoriteFilterName, FilterType) \r\n                        VALUES ({0}, ?,{1});", favoriteID, (int)filter.FilterType);
                        using (IDbConnection connection5 = new OleDbConnection(connectionStringAppData))
                        {
                            using (IDbCommand command5 = connection5.CreateCommand())
                            {
                                command5.CommandText = s;
                                AddParameter(command5, filter.Name);
                                connection5.Open();
                                command5.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged with its full text and then rethrown with a bare throw,
                // which keeps the original stack trace for the caller.
                Welrevio.Log.GetInstance().LogException(session, MODULE, exception);
                throw;
            }
        }
        /// <summary>
        /// Returns the ID from the first matching row as soon as it is read. Returns -1 when no
        /// Favorite row has the name, so callers can tell "not found" apart from any real COUNTER
        /// value.
        /// </summary>
        public static int TryGetFavoriteIDFromName(Session session, string favoriteName)
        {
            Log.GetInstance().LogTrace(session, MODULE, "CheckFavoriteName");            
            string connectionStringAppData = Config.GetConnectionStringAppData(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            string sqlString = "\r\n                SELECT FavoriteID\r\n                FROM Favorite \r\n                WHERE Favorite.FavoriteName=? ;";
            using (OleDbConnection connection = new OleDbConnection(connectionStringAppData))
            {
                // The concrete OleDb types are used here, but AddParameter still works because
                // OleDbCommand implements IDbCommand.
                using (OleDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    AddParameter(command, favoriteName);
                    connection.Open();
                    using (OleDbDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            return reader.GetInt32(0);
                        }
                    }
                }
            }
            return -1;
        }
    }
}

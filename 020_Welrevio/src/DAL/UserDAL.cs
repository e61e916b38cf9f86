/*
 * Keeps per-user interface settings in the user-access OleDb database: one AutoRefresh integer and
 * ten tab captions per user, keyed by the ID of a UM_Users_T row. CheckDataBase creates
 * UM_UserSetting when it is absent, and otherwise adds any of the Tab1 to Tab10 columns the table
 * lacks. GetUserIdentifier turns a user name into the ID that GetUserSettings and SetUserSettings
 * take. SetUserSettings inserts a row when none exists for that ID and updates it otherwise. Tab
 * captions are bound as positional parameters, while the integer ID and AutoRefresh are formatted
 * into the SQL text.
 */
namespace Welrevio.DAL
{
    using Welrevio.BO.Session;
    using Welrevio.CMAbstractionLayer;
    using System;
    using System.Data;
    using System.Data.OleDb;

    internal class UserDAL : BaseDAL
    {
        private static string MODULE = "DAL.UserDAL";

        /// <summary>
        /// Parameters are positional, so the order of calls must follow the "?" markers. A null
        /// caption is stored as an empty string, so GetUserSettings later returns "" for it, not
        /// null.
        /// </summary>
        private static void AddParameter(IDbCommand command, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
        }

        public static void CheckDataBase(Session session)
        {
            string connectionStringUserAccessDB = Config.GetConnectionStringUserAccessDB(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            // The table is created when absent. When it already exists, the else branch checks
            // each Tab column one by one instead.
            if (!BaseDAL.TablesExist("UM_UserSetting", connectionStringUserAccessDB))
            {
                Log.GetInstance().LogInfo(session, MODULE, "UM_UserSetting table not yet created");
                using (OleDbConnection connection = new OleDbConnection(connectionStringUserAccessDB))
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        // Each TabN column defaults to its own name as its caption. The foreign
                        // key ties UserID to the UM_Users_T primary key, so an insert for an ID
                        // with no user row is rejected by the database.
                        string str2 = "\r\n                            CREATE TABLE UM_UserSetting (  \r\n                                UserSettingID COUNTER, UserID INTEGER NOT NULL, AutoRefresh INTEGER,\r\n                                Tab1 TEXT DEFAULT 'Tab1', Tab2 TEXT DEFAULT 'Tab2', Tab3 TEXT DEFAULT 'Tab3',\r\n                                Tab4 TEXT DEFAULT 'Tab4', Tab5 TEXT DEFAULT 'Tab5', Tab6 TEXT DEFAULT 'Tab6',\r\n                                Tab7 TEXT DEFAULT 'Tab7', Tab8 TEXT DEFAULT 'Tab8', Tab9 TEXT DEFAULT 'Tab9',\r\n                                Tab10 TEXT DEFAULT 'Tab10',\r\n                                CONSTRAINT PK_UM_UserSettinge PRIMARY KEY (UserSettingID),\r\n                                CONSTRAINT FK_UM_UserSetting FOREIGN KEY (UserID) REFERENCES UM_Users_T\r\n                            );";
                        command.CommandText = str2;
                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                // i runs from 1 to 10, matching the Tab1 to Tab10 columns of the CREATE statement.
                for (int i = 1; i < 11; i++)
                {
                    if (!BaseDAL.ColumnExist("UM_UserSetting", "Tab" + i, connectionStringUserAccessDB))
                    {
                        Log.GetInstance().LogInfo(session, MODULE, "UM_UserSetting table UPDATE");
                        using (OleDbConnection connection2 = new OleDbConnection(connectionStringUserAccessDB))
                        {
                            using (IDbCommand command2 = connection2.CreateCommand())
                            {
                                // For example, with Tab3 missing, this builds "ALTER TABLE
                                // UM_UserSetting ADD COLUMN Tab3 TEXT(150) DEFAULT 'Tab3';". Each
                                // missing column gets its own connection and statement.
                                string str3 = "ALTER TABLE UM_UserSetting ADD COLUMN Tab" + i + " TEXT(150) DEFAULT 'Tab" + i + "';";
                                command2.CommandText = str3;
                                connection2.Open();
                                command2.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When no row exists for the ID, the freshly constructed UserSetting is returned
        /// unchanged. When several rows exist, the last one read overwrites the earlier ones.
        /// </summary>
        public static UserSetting GetUserSettings(Session session, int userID)
        {
            UserSetting setting = new UserSetting();
            string connectionStringUserAccessDB = Config.GetConnectionStringUserAccessDB(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            // userID is an int, so it is concatenated straight into the WHERE clause as a number.
            string sqlString = " SELECT \r\n                                AutoRefresh, Tab1, Tab2, Tab3,\r\n                                Tab4, Tab5, Tab6, Tab7,\r\n                                Tab8, Tab9, Tab10\r\n                            FROM \r\n                                UM_UserSetting \r\n                            WHERE \r\n                                UserID = " + userID + ";";
            using (IDbConnection connection = new OleDbConnection(connectionStringUserAccessDB))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    connection.Open();
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            // A NULL AutoRefresh is read as 0, and a NULL caption as null, because
                            // the Get methods cannot read DBNull.
                            setting.AutoRefresh = reader.GetValue(0) == DBNull.Value ? 0 : reader.GetInt32(0);
                            setting.Tab1 = reader.GetValue(1) == DBNull.Value ? null : reader.GetString(1);
                            setting.Tab2 = reader.GetValue(2) == DBNull.Value ? null : reader.GetString(2);
                            setting.Tab3 = reader.GetValue(3) == DBNull.Value ? null : reader.GetString(3);
                            setting.Tab4 = reader.GetValue(4) == DBNull.Value ? null : reader.GetString(4);
                            setting.Tab5 = reader.GetValue(5) == DBNull.Value ? null : reader.GetString(5);
                            setting.Tab6 = reader.GetValue(6) == DBNull.Value ? null : reader.GetString(6);
                            setting.Tab7 = reader.GetValue(7) == DBNull.Value ? null : reader.GetString(7);
                            setting.Tab8 = reader.GetValue(8) == DBNull.Value ? null : reader.GetString(8);
                            setting.Tab9 = reader.GetValue(9) == DBNull.Value ? null : reader.GetString(9);
                            setting.Tab10 = reader.GetValue(10) == DBNull.Value ? null : reader.GetString(10);
                        }
                    }
                }
            }
            return setting;
        }

		public static void SetUserSettings(Session session, int userID, UserSetting userSetting)
		{
			Log.GetInstance().LogTrace(session, MODULE, "GetUserSettings");
			string connectionStringUserAccessDB = Config.GetConnectionStringUserAccessDB(session, CMAPI.Instance.Hook);
			bool flag = false;
			// The order Tab1 to Tab10 here must match the ten "?" markers in both the INSERT and
			// the UPDATE below, since each loop adds the parameters in array order.
			string[] tabs = new string[] { userSetting.Tab1, userSetting.Tab2, userSetting.Tab3, userSetting.Tab4, userSetting.Tab5, userSetting.Tab6, userSetting.Tab7, userSetting.Tab8, userSetting.Tab9, userSetting.Tab10 };

			string sqlString = string.Format("\r\n                SELECT UserID \r\n                FROM UM_UserSetting \r\n                WHERE UserID = {0} ;", userID);
			using (IDbConnection connection = new OleDbConnection(connectionStringUserAccessDB))
			{
				using (IDbCommand command = connection.CreateCommand())
				{
					command.CommandText = sqlString;
					connection.Open();
					using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
					{
						while (reader.Read())
						{
							// The row only needs to exist. Its contents are not read; the flag
							// just chooses between INSERT and UPDATE.
							flag = true;
						}
					}
				}
			}
			if (!flag)
			{
				// {0} is the user ID and {1} is AutoRefresh, both written into the text as
				// integers. The remaining ten markers take the captions.
				string str2 = string.Format("\r\n                        INSERT INTO UM_UserSetting (\r\n                            UserID, AutoRefresh, Tab1, Tab2,\r\n                            Tab3, Tab4, Tab5, Tab6,\r\n                            Tab7, Tab8, Tab9, Tab10) \r\n                        VALUES (\r\n                            {0}, {1}, ?, ?, \r\n                            ?, ?, ?, ?, \r\n                            ?, ?, ?, ?);", userID, userSetting.AutoRefresh);
				using (IDbConnection connection2 = new OleDbConnection(connectionStringUserAccessDB))
				{
					using (IDbCommand command2 = connection2.CreateCommand())
					{
						command2.CommandText = str2;
						foreach (string tab in tabs)
						{
							AddParameter(command2, tab);
						}
						connection2.Open();
						command2.ExecuteNonQuery();
					}
				}
			}
			else
			{
				// The placeholders appear in the order {1} then {0}, but the arguments are still
				// ID then AutoRefresh. For example, userID 5 and AutoRefresh 30 give "AutoRefresh
				// = 30 ... WHERE UserID = 5".
				string str3 = string.Format("\r\n                        UPDATE \r\n                            UM_UserSetting \r\n                        SET \r\n                            AutoRefresh = {1}, Tab1 = ?, Tab2 = ?, Tab3 = ?,\r\n                            Tab4 = ?, Tab5 = ?, Tab6 = ?, Tab7 = ?,\r\n                            Tab8 = ?, Tab9 = ?, Tab10 = ?\r\n                        WHERE \r\n                            UserID = {0};", userID, userSetting.AutoRefresh);
				using (IDbConnection connection3 = new OleDbConnection(connectionStringUserAccessDB))
				{
					using (IDbCommand command3 = connection3.CreateCommand())
					{
						command3.CommandText = str3;
						foreach (string tab in tabs)
						{
							AddParameter(command3, tab);
						}
						connection3.Open();
						command3.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Returns -1 when no UM_Users_T row has this user name. If several rows match, the last ID
		/// read is returned.
		/// </summary>
		public static int GetUserIdentifier(Session session, string userName)
        {
            int num = -1;
            string connectionStringUserAccessDB = Config.GetConnectionStringUserAccessDB(session, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook);
            string sqlString = "SELECT ID \r\n                            FROM UM_Users_T \r\n                            WHERE User = ?;";
            using (IDbConnection connection = new OleDbConnection(connectionStringUserAccessDB))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    AddParameter(command, userName);
                    connection.Open();
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        while (reader.Read())
                        {
                            num = reader.GetInt32(0);
                        }
                    }
                }
            }
            return num;
        }
    }
}

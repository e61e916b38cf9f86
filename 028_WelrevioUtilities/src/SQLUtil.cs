using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using NLog;

namespace Welrevio.Utilities
{
    public class SQLUtil
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Execute a sql script, stripping out SQL process markers e.g "GO"
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public static bool ExecuteScript(SqlConnection connection, string sqlQuery)
        {
            try
            {
                SqlCommand sqlCommand = null;


                // strip out process markers

                string[] sqlQueryElements = Regex.Split(sqlQuery, @"^\s*GO\s*$", RegexOptions.Multiline);


                // execute each sql query/script in turn

                foreach (string sqlQueryElement in sqlQueryElements)
                {
                    if (string.IsNullOrWhiteSpace(sqlQueryElement))
                    {
                        continue;
                    }

                    using (sqlCommand = new SqlCommand(sqlQueryElement, connection))
                    {
                        sqlCommand.ExecuteNonQuery();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.Error("ExecuteScript failed for script: , Error is '{0}'", ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs a database creation script on the server of the connection string, its DATABASE_NAME
        /// and %PATH% replaced; with no database name, the connection's catalog is created.
        /// </summary>
        public static bool CreateDatabase(string connectionString, ref string databaseName, string path, Stream script)
        {
            using (script)
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                if (string.IsNullOrEmpty(databaseName))
                {
                    databaseName = builder.InitialCatalog;
                }
                builder.InitialCatalog = string.Empty;
                string sqlQuery;
                using (StreamReader reader = new StreamReader(script))
                {
                    sqlQuery = reader.ReadToEnd().Replace("DATABASE_NAME", databaseName).Replace("%PATH%", path ?? string.Empty);
                }
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    return ExecuteScript(connection, sqlQuery);
                }
            }
        }
    }
}

using System;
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

                    sqlCommand = new SqlCommand(sqlQueryElement, connection);
                    sqlCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.Error("ExecuteScript failed for script: , Error is '{0}'", ex.Message.ToString());
                return false;
            }
        }
    }
}

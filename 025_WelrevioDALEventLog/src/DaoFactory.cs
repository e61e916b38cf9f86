/*
 * Hands out event log data access objects, always backed by SQL Server, optionally using a
 * caller-supplied connection string.
 */
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.DALEventLog.AdoNet.SqlServer;
using NLog;
using System.Data.Common;

namespace Welrevio.DALEventLog
{
    public class DaoFactory
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static IObjectEventLogDao GetObjectDao(string connectionString = null)
        {
            return new SQLServerEventLogDAO(connectionString: connectionString);
        }

        /// <summary>
        /// Calls with no arguments bind here, not to the optional-parameter overload, because C#
        /// prefers the overload that needs no default values filled in.
        /// </summary>
        public static IObjectEventLogDao GetObjectDao()
        {
            return new SQLServerEventLogDAO();
        }
    }
}

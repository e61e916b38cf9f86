/*
 * Builds a new SQL Server-backed IObjectHistoryDao on each call, forwarding an optional connection
 * string.
 */
using Welrevio.DALArchive.AdoNet.SqlServer;
using Welrevio.BO;
using Welrevio.DALHistory;


namespace Welrevio.DALArchive
{
    public class DaoFactory
	{

		private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();	

		public static IObjectHistoryDao GetObjectDao(string connectionString = null)
		{
            return new SQLServerObjectDao(connectionString);
		}

        /// <summary>
        /// Calls with no argument bind here; the result matches passing null.
        /// </summary>
        public static IObjectHistoryDao GetObjectDao()
        {
            return new SQLServerObjectDao(null);
        }
    }
}

/*
 * Hands callers an IObjectDao, backed by the EntityObjectDao class from the EntityFramework
 * namespace.
 */
namespace Welrevio.DAL
{
    
  
    using Welrevio.DAL.EntityFramework;

    public class DaoFactory
    {
        #region Private Static Fields

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        /// <summary>
        /// Each call builds a new EntityObjectDao, passing the connection string through as given,
        /// including null when omitted.
        /// </summary>
        public static IObjectDao GetObjectDao(string connectionString = null)
        {
                return new EntityObjectDao(connectionString);
        }


    }
}

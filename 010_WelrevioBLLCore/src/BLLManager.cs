/*
 * Provides a single shared business-layer manager that, on first request, reads the transaction
 * timeout from configuration and creates and initializes the database access object. Its public
 * methods pass database version reads and writes to that object.
 */
using System;
using Welrevio.DAL;
using Welrevio.BO.Util;
using System.Runtime.CompilerServices;

namespace Welrevio.BLLCore {
    public sealed partial class BLLManager {

        private const string version = "0.0.1.0095";

        #region Fields

        private IObjectDao ObjectDAO;
        private Guid CoreServiceUserGuid = new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");
        #endregion
        #region Constructors

        private BLLManager() {
            string tto = ConfigManager.GetConfigValue("TransactionTimeOut", "5", false);
            int ttoint = 5;
            // A value that does not parse leaves TRANSACTION_TIMEOUT unchanged; TryParse zeroes
            // ttoint on failure, so its initial 5 is never used.
            if(int.TryParse(tto,out ttoint)) {
                TRANSACTION_TIMEOUT = ttoint;
            }

            ObjectDAO = DaoFactory.GetObjectDao(null);
            // The database is initialized once, when the single instance is built.
            ObjectDAO.InitializeDatabase();
        }

        #endregion

        #region Public

        /// <summary>
        /// On a static method this locks on the type, so concurrent first calls create only one
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static BLLManager GetManager() {
            if (_instance == null) {
                _instance = new BLLManager();
            }
            return _instance;
        }

        public string GetCurrentDBVersion()
        {
            return this.ObjectDAO.GetCurrentDBVersion();
        }

        public int GetCurrentDBVersionID()
        {
            return this.ObjectDAO.GetCurrentDBVersionID();
        }

        public void SetCurrentDBVersion(string version)
        {
            this.ObjectDAO.SetCurrentDBVersion(version);
        }

        #endregion
    }
}

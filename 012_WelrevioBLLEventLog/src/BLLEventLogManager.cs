/*
 * Provides one shared event log manager that forwards reads and writes of object event log entries
 * to a data access object. GetManager builds the instance under a lock on its first call, and the
 * constructor gets a DAO from DaoFactory and initializes the archive databases, throwing
 * ConfigurationErrorsException if that fails. The query and write methods then pass their
 * arguments straight to that DAO.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using NLog;

using Welrevio.BO;
using Welrevio.BO.ArchiveDatabaseConfig;
using Welrevio.BO.Objects;

using Welrevio.DALEventLog;



namespace Welrevio.BLLEventLog
{
    public sealed class BLLEventLogManager
    {
        #region variables
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Stays null until a constructor completes, so a call whose constructor throws leaves it
        /// null and the next GetManager call tries again.
        /// </summary>
        private static BLLEventLogManager _instance = null;
        /// <summary>
        /// Guards the check and creation of the instance in GetManager.
        /// </summary>
        private static readonly object _instanceLock = new object();
        #endregion


        #region constructors
        private BLLEventLogManager()
        {
            ObjectDAO = DaoFactory.GetObjectDao();
            ResultInfo resInfo = ObjectDAO.InitializeDatabases(_archiveDatabaseConfigs);
            if (resInfo.IsFailure) throw new ConfigurationErrorsException(resInfo.Message);
        }

        /// <summary>
        /// The configs are saved to the static field before initialization, so they stay set even
        /// when initialization fails.
        /// </summary>
        private BLLEventLogManager(ArchiveDatabaseConfig[] myConfigs)
        {
            string myConnectionString = null;  
            ObjectDAO = DaoFactory.GetObjectDao(myConnectionString);
            _archiveDatabaseConfigs = myConfigs;
            // A failed setup throws, so no broken instance is cached.
            ResultInfo resInfo = ObjectDAO.InitializeDatabases(myConfigs);
            if (resInfo.IsFailure) throw new ConfigurationErrorsException(resInfo.Message);
        }
        #endregion


        #region tools
        public static BLLEventLogManager GetManager(ArchiveDatabaseConfig[] myConfigs)
        {            
            // Locked, so only one instance is built and the databases are initialized once.
            // Later calls ignore their configs and return the first instance.
            lock (_instanceLock)
            {
                if (_instance == null) 
                    _instance = new BLLEventLogManager(myConfigs);            
                return _instance;
            }
        }

        /// <summary>
        /// Set only in the constructors; every public query and write method goes through it.
        /// </summary>
        IObjectEventLogDao ObjectDAO { get; set; }

        /// <summary>
        /// Static, so it is shared by the whole class and not held per instance.
        /// </summary>
        private static ArchiveDatabaseConfig[] _archiveDatabaseConfigs
        { get; set; }
        #endregion


        #region EntryEvent

        /// <summary>
        /// All filters are handed to the DAO as given, with no checks here.
        /// </summary>
        public ObjectEventLogEntry[] GetEntries(DateTime? startDate, DateTime? endDate, int TimeZoneID , int[] userIDs , int? versionID)
        {
            return ObjectDAO.GetEntries(startDate , endDate, TimeZoneID ,  userIDs , versionID);
        }
        #endregion

        public ObjectEventLogEntry GetLatestEventLogEntry(int objectInstanceID , DateTime? startDate , DateTime? endDate , int TimeZoneID , string actName)
        {
            return ObjectDAO.GetLatestEventLogEntry(objectInstanceID , startDate , endDate , TimeZoneID , actName);
        }


        /// <summary>
        /// Returns whatever count or code the DAO's SetEntries gives back.
        /// </summary>
        public int SetEntries(List<ObjectEventLogEntry> values)
        {
            return ObjectDAO.SetEntries(values);
        }

    }
}

/*
 * Builds the business-layer access to archived property values and to the event log, where event
 * log access goes through a lazily created manager bound to the archive databases of type Events.
 * Reads check read-only authorization: each requested user, and each object where one is given, is
 * checked for the calling user before entries are returned. Writes build or wrap
 * ObjectEventLogEntry values and pass them to the same manager. Archived value calls open a DAO
 * context, look up the object property and pass the data layer's result through an optional
 * time-of-day filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welrevio.BLLArchive;
using Welrevio.BLLEventLog;
using Welrevio.BO;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Objects;
using Welrevio.BO.Security;
using Welrevio.BO.Util;
using Welrevio.DAL;
using System.Data.SqlClient;
using Welrevio.BO.Archiving;
using System.Transactions;
using System.Configuration;
using System.IO;
using System.Runtime.Caching;
using Ionic.Zip;
using Welrevio.BO.ArchiveDatabaseConfig;

namespace Welrevio.BLLCore {
    public sealed partial class BLLManager {

        #region poperties

        /// <summary>
        /// Creates the event log manager on first access and keeps it in the static _bLLEventLog,
        /// so later calls reuse it. Every Events archive database is paired with a configuration
        /// connection string of the same name, ignoring case and surrounding spaces. Each pair
        /// becomes one ArchiveDatabaseConfig holding that database's start and end dates and the
        /// shared DBPath setting. Archive databases with no matching connection string are left
        /// out.
        /// </summary>
        private static Welrevio.BLLEventLog.BLLEventLogManager BLLEvent {
            get {
                if (_bLLEventLog == null) {
                    List<ArchiveDatabaseConfig> definitions = new List<ArchiveDatabaseConfig>();

                    System.Configuration.ConnectionStringSettingsCollection cc = System.Configuration.ConfigurationManager.ConnectionStrings;
          string dbPath = System.Configuration.ConfigurationManager.AppSettings["DBPath"];

          IObjectDao ODAO = DaoFactory.GetObjectDao();
                    ArchiveDatabase[] adbs = ODAO.GetArchiveDatabases();
                    // Only archive databases of type Events are used here. Archives of other types
                    // are skipped even when a connection string carries their name.
                    foreach (ArchiveDatabase db in adbs.Where(db => db.Type == ArchiveDatabase.ArchiveType.Events)) {
                        foreach (System.Configuration.ConnectionStringSettings cs in cc) {
                            if (cs.Name.ToLower().Trim().Equals(db.Name.ToLower().Trim())) {
                                // The database name is the connection string's Initial Catalog.
                                // When that is empty, the name of the connection string entry is
                                // used instead.
                                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(cs.ConnectionString);
                                definitions.Add(new ArchiveDatabaseConfig() { 
                                    ConnectionString = cs.ConnectionString, 
                                    DatabaseName = builder.InitialCatalog.Equals(string.Empty) ? cs.Name : builder.InitialCatalog, 
                                    StartDate = db.StartDate, 
                                    EndDate = db.EndDate,
                                    Path = dbPath
                                });
                                // Stops at the first connection string whose name matches, so each
                                // archive database adds at most one definition.
                                break;
                            }
                        }
                    }
                    // An empty definitions array is still passed on when no archive database
                    // matched. The result is cached, so configuration changes after the first
                    // access are not picked up.
                    _bLLEventLog = Welrevio.BLLEventLog.BLLEventLogManager.GetManager(definitions.ToArray());
                }
                return _bLLEventLog;
            }
        }
        #endregion
        #region events

        /// <summary>
        /// Retrieves the archived values of a property of an object instance.
        /// </summary>
        /// <param name="userGuid">User's GUID</param>
        /// <param name="objectID">Object instance ID</param>
        /// <param name="propertyID">Property type ID</param>
        /// <param name="timezoneID">
        /// Timezone ID of the timezone that defines the period in which the values must be retrieved
        /// </param>
        /// <param name="unitID">
        /// Unit to look for. It must be the type of the property.
        /// unitID less than 0 will be interpreted as "I don't care of the type of unit".
        /// </param>
        /// <param name="startDate">Start date of period</param>
        /// <param name="endDate">End date of period</param>
        /// <param name="dayFilter">Days to consider for each date</param>
        /// <param name="statusID">Status to look for</param>
        /// <param name="byPassObjectPropertyExistency">
        /// Bypass the check of existency of the objectInstance and propertType.
        /// Useful if you want to look up values related to a deleted property or object whose value persist in the history tables.
        /// </param>
        /// <param name="lowThreshold">Lower limit on history value</param>
        /// <param name="highThreshold">Higher limit on history value</param>
        /// <returns>
        /// null if the object property doesn't exist and the check is not bypassed, otherwise the values of the property correnspondent to the in-input parameters
        /// that have been found.
        /// </returns>
        public ArchivedValues GetArchivedValues(Guid userGuid, int objectID, int propertyID, int timezoneID, int unitID, DateTime startDate, DateTime endDate, Period dayFilter, int statusID, bool byPassObjectPropertyExistency, double? lowThreshold = null, double? highThreshold = null) {
            System.IDisposable dao = null;
            try {

                // The context is opened before the property lookup and disposed in the finally
                // block, on early return as well.
                dao = ObjectDAO.GetDaoContext();
                ArchivedObjectProperty prop = GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
                int ObjectPropertyId = 0;
                // Without the bypass, an unknown object/property pair yields null. With the
                // bypass, ObjectPropertyId stays 0 and history is still queried with that value.
                if (!byPassObjectPropertyExistency && prop == null) {
                    return null;
                }
                if (prop != null) {
                    ObjectPropertyId = prop.ID;
                }

                ArchivedValues retVal = null;
                ObjectHistoryValue[] values = BLLData.GetArchivedValues(ObjectPropertyId, timezoneID, startDate, endDate, statusID, lowThreshold, highThreshold);
                // TimeMin and TimeMax are compared with minutes since midnight, and both ends are
                // inclusive. For example, TimeMin 480 and TimeMax 1020 keep values from 08:00
                // through 17:00. When TimeMax is not greater than TimeMin, no time-of-day
                // filtering is done.
                if (values != null && dayFilter != null && dayFilter.TimeMax > dayFilter.TimeMin) {
                    values = values.Where(v => v.Timestamp.TimeOfDay.TotalMinutes >= dayFilter.TimeMin && v.Timestamp.TimeOfDay.TotalMinutes <= dayFilter.TimeMax).ToArray();
                }
                // The overload receives the already filtered values together with the open context
                // and the requested unit, and it builds the returned container.
                retVal = GetArchivedValues(dao, objectID, propertyID, ObjectPropertyId, unitID, values);
                return retVal;
            } finally {
                if (dao != null) {
                    dao.Dispose();
                }
            }
        }
        /// <summary>
        /// Append values to BLOB history container
        /// </summary>
        /// <param name="myValuesArray">Container of values to be added to BLOB history</param>
        /// <returns>True if the operation is done correctly, false otherwise</returns>
        public Boolean AppendArchivedValues(ObjectArchiveValues[] myValuesArray) {
            return BLLData.AppendArchivedValues(myValuesArray);
        }
        public Boolean AppendSingleArchivedValue(ObjectArchiveValues myValue) {
            // Passes the single value to the data layer's single-item overload instead of wrapping
            // it in an array.
            return BLLData.AppendArchivedValues(myValue);
        }
        /// <summary>
        /// Polls the event log for up to four minutes, pausing 1.5 seconds between tries, until a
        /// read with fixed arguments returns a non-null array. The first read also builds the
        /// BLLEvent manager.
        /// </summary>
        public void EventLogInit() {
            DateTime start = DateTime.Now;
            TimeSpan limit = new TimeSpan(0, 4, 0);
            LOGGER.Debug("EventLogInit in {0}", start);        
            while (DateTime.Now - start < limit) {
                Welrevio.BO.Objects.ObjectEventLogEntry[] events = BLLEvent.GetEntries( default(DateTime?), default(DateTime?), -1, new int[] { 1 },  1);
                if (events != null) {
                    break;
                }
                System.Threading.Thread.Sleep(1500);
            }
            // Logs the exit time and whether the cached manager is still unset after polling.
            LOGGER.Debug("EventLogInit out {0}, {1}", DateTime.Now, (_bLLEventLog == null));        
        }
        public Welrevio.BO.Objects.ObjectEventLogEntry[] GetEventLogEntries(Guid userGuid, DateTime? startDate, DateTime? endDate, int TimeZoneID, Guid[] userGuids, int? versionID = null) {            
            List<int> userList = new List<int>();
            // When specific user GUIDs are given, each one is resolved to its internal user ID.
            // Only users the caller may read are kept, and unknown GUIDs are dropped without
            // notice.
            if (userGuids != null && userGuids.Any()) {
                foreach (Guid guid in userGuids) {
                    var userMaestro = GetUserMaestro(guid, -1);
                    if (userMaestro != null && IsAuthorized(userMaestro.ID, userGuid, TaskTypes.ReadOnly)) userList.Add(userMaestro.ID);
                }
            } else {
                // Without a user list, every user returned by the filter query is a candidate,
                // narrowed to those the caller is authorized to read.
                List<EntityBase> usersResult = GetByFilters(userGuid, new FilterBase {
                    CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.User
                }).ResultArray;
                userList = usersResult.Select(ii => ii.ID).Where(
                    uuid => IsAuthorized(uuid, userGuid, TaskTypes.ReadOnly)
                ).ToList();
            }
            // When no version is given, the current database version is used for the read.
            var entries = BLLEvent.GetEntries(startDate, endDate, TimeZoneID, userList.ToArray(),  versionID.HasValue ? versionID.Value : GetCurrentDBVersionID());
            // Null is returned both when nothing was found and when the read gives null.
            if (entries == null || !entries.Any()) return null;
            // Drops entries of type Error, ItemLockError, Information, Success or Bug whose user
            // is not in the authorized list. Entries of any other type are kept whatever their
            // user.
            return entries.Where(entry => {
                if (entry.LogType == Welrevio.BO.Objects.ObjectEventLogEntry.EntryType.Error && !userList.Contains(entry.UserID)) return false;
                if (entry.LogType == Welrevio.BO.Objects.ObjectEventLogEntry.EntryType.ItemLockError && !userList.Contains(entry.UserID)) return false;
                if (entry.LogType == Welrevio.BO.Objects.ObjectEventLogEntry.EntryType.Information && !userList.Contains(entry.UserID)) return false;
                if (entry.LogType == Welrevio.BO.Objects.ObjectEventLogEntry.EntryType.Success && !userList.Contains(entry.UserID)) return false;
                if (entry.LogType == Welrevio.BO.Objects.ObjectEventLogEntry.EntryType.Bug && !userList.Contains(entry.UserID)) return false;
                return true;
            }).ToArray();
        }
        public Welrevio.BO.Objects.ObjectEventLogEntry GetLatestEventLogEntry(Guid userGuid, int objectInstanceID, System.DateTime? startDate, System.DateTime? endDate, int TimeZoneID, string actName) {
            // Two checks apply: the caller must be able to read the object, and also the user who
            // wrote the found entry. If either fails, null is returned.
            if (IsAuthorized(objectInstanceID, userGuid, TaskTypes.ReadOnly)) {
                Welrevio.BO.Objects.ObjectEventLogEntry entry = BLLEvent.GetLatestEventLogEntry(objectInstanceID, startDate, endDate, TimeZoneID, actName);
                if (entry != null && IsAuthorized(entry.UserID, userGuid, TaskTypes.ReadOnly)) return entry;
            }
            return null;
        }        
        public int SetEventLogEntries(List<Welrevio.BO.Objects.ObjectEventLogEntry> values) {
            return BLLEvent.SetEntries(values);
        }
        public int SetEventLogEntry(Welrevio.BO.Objects.ObjectEventLogEntry value) {
            // Wraps the single entry in a list so it goes through the same bulk write path.
            List<Welrevio.BO.Objects.ObjectEventLogEntry> entrys = new List<Welrevio.BO.Objects.ObjectEventLogEntry>();
            entrys.Add(value);

            return BLLEvent.SetEntries(entrys);
        }
        public int AddEventLogEntry(
            string actionName, 
            string actionSource, 
            string caller, 
            string comment, 
            Welrevio.BO.Objects.ObjectEventLogEntry.EntryType entryType, 
            int objectInstanceID, 
            int objectTypeId,
            Guid userGUID,
            string serializedEntity,
            string serializedParameters,
            int statusID,
            int TimeZoneID) {

            BO.Localization.TimeZone TimeZones = GetTimeZone(TimeZoneID);
            // The timezone's StandardName must be a system timezone ID. FindSystemTimeZoneById
            // throws when no such zone exists.
            System.TimeZoneInfo timeZoneInfo = System.TimeZoneInfo.FindSystemTimeZoneById(TimeZones.StandardName);

            var userMaestro = GetUserMaestro(userGUID, -1);
            // An unknown user GUID writes nothing and returns 0.
            if (userMaestro == null) {
                return 0;
            }
            int userID = userMaestro.ID;
            // The timestamp is the current UTC time converted to the requested timezone, and the
            // entry is tagged with the current database version.
            Welrevio.BO.Objects.ObjectEventLogEntry val = new Welrevio.BO.Objects.ObjectEventLogEntry() { 
                ActionName = actionName,
                ActionSource = actionSource,
                Caller = caller,
                Comment = comment,
                LogType = entryType,
                ObjectInstanceID = objectInstanceID,
                ObjectTypeID = objectTypeId,
                UserID = userID,
                SerializedEntity = serializedEntity,
                SerializedParameters = serializedParameters,

                StatusID = statusID,
                TimezoneID = TimeZoneID,
                Timestamp = TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Utc, timeZoneInfo),
                VersionID = GetCurrentDBVersionID()

            };
    
            return SetEventLogEntry(val);
        }
        #endregion
    }
}

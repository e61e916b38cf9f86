/*
 * Log record for an action on an object instance. It holds identity ids, a timestamp with its time
 * zone id, serialized entity and parameter text, a comment and an EntryType that classifies the
 * entry.
 */
using System;
using System.Transactions;

namespace Welrevio.BO.Objects {
    public class ObjectEventLogEntry {

        /// <summary>
        /// Mixes upper-case names for operations, actions, replays, data, errors, grid refresh and
        /// logons with mixed-case general outcomes. Values follow declaration order from 0, so
        /// inserting a member shifts every later value.
        /// </summary>
        public enum EntryType {

            OPERATION,
            ACTION,
            OPERATION_REPLAY,
            ACTION_REPLAY,
            OPERATION_DATA,
            ACTION_DATA,
            OPERATION_ERROR,
            ACTION_ERROR,
            Information,
            Success,
            Error,
            ItemLockError,
            Bug,
            GRID_REFRESH_START,
            GRID_REFRESH_END,
            ACTION_START,
            ACTION_END,
            SYSTEM_LOGON,
            SYSTEM_LOGOFF,
            APPLICATION_LOGON,
            APPLICATION_LOGOFF
        }

        // By default

        public string ActionName { get; set; }
        public string ActionSource { get; set; }
        public string Caller { get; set; }

        public int ObjectTypeID { get; set; }
        public int ObjectInstanceID { get; set; }
        public int TimezoneID { get; set; }
        public DateTime Timestamp { get; set; }

        public int UserID { get; set; }
        public int VersionID { get; set; }
        public int StatusID { get; set; }

        public string SerializedEntity { get; set; }
        public string SerializedParameters { get; set; }

        public string Comment { get; set; }

        public EntryType LogType { get; set; }        
    }
}

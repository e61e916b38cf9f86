/*
 * Defines the WCF contract for reading and writing event-log entries. Entries can be queried by
 * date range, time zone, users, version or object, and inserted singly, as a list, or built from
 * separate fields. Clients call every operation through a channel built from this interface.
 */
using System;
using System.ServiceModel;

namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// ServiceWelrevio registers the contract under the name EventLog with 8050 and false, the same
    /// values used by Publisher, Router, Security and WF.
    /// </summary>
    [ServiceContract()]
    [ServiceWelrevio("EventLog", typeof(IEventLogService), 8050, false)]
    public interface IEventLogService
    {
        /// <summary>
        /// The attribute still applies to Init even though a blank line follows it.
        /// </summary>
        [OperationContract]

        void Init();

        [OperationContract]
        Objects.ObjectEventLogEntry[] GetEntries(Guid userGuid, DateTime? startDate, DateTime? endDate, int timezoneID, Guid[] userGuids, int? versionID);

        [OperationContract]
        Objects.ObjectEventLogEntry GetLatestEventLogEntry(Guid userGuid, int objectInstanceID, DateTime? startDate, DateTime? endDate, int timezoneID, string actName);

        [OperationContract]
        int SetEntries(System.Collections.Generic.List<Objects.ObjectEventLogEntry> values);

        [OperationContract]
        int SetEntry(Objects.ObjectEventLogEntry value);

        [OperationContract]
        int AddEventLogEntry(
                                string actionName,
                                string actionSource,
                                string caller,
                                string comment,
                                Objects.ObjectEventLogEntry.EntryType entryType,
                                int objectInstanceID,
                                int objectTypeId,
                                Guid userGuid,
                                string serializedEntity,
                                string serializedParameters,
                                int statusID,
                                int TimeZoneID);
    }
}

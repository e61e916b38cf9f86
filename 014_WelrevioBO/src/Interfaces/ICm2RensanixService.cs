/*
 * Declares a WCF contract for alarms, images, zones and the links between alarms and zones. It
 * offers inserts, removals keyed by an image id, and lookups of ids and lists by name or by id.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Services;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("Cm2Rensanix", typeof(ICm2RensanixService), 8050, false, DorreLioType.Unknown)]
    public interface ICm2RensanixService
    {
        /// <summary>
        /// Alarm and image inserts return a string, while zone and alarm-zone inserts return CMZone
        /// and CMAlarmZone objects.
        /// </summary>
        [OperationContract]
        string InsertAlarm(string alarmName);

        [OperationContract]
        CMAlarmZone InsertAlarmZone(int alarmId, int zoneId);

        [OperationContract]
        string InsertImage(string imageName);

        [OperationContract]
        CMZone InsertZone(int imageId, string zoneName);
        
        /// <summary>
        /// All three removals take an imageId, including RemoveAlarmZone.
        /// </summary>
        [OperationContract]
        void RemoveAlarmZone(int imageId);

        [OperationContract]
        void RemoveImage(int imageId);

        [OperationContract]
        void RemoveImageZone(int imageId);
        
        [OperationContract]
        int GetAlarmId(string alarmName);

        [OperationContract]
        IList<string> GetAlarmList(int zoneId);

        [OperationContract]
        int GetImageId(string imageName);

        [OperationContract]
        IList<string> GetImageList(int zoneId);

        /// <summary>
        /// Returns string-to-string pairs for one alarm name.
        /// </summary>
        [OperationContract]
        IDictionary<string, string> GetImageZoneForAlarm(string alarmName);

        [OperationContract]
        int GetZoneId(int imageId, string zoneName);

        [OperationContract]
        IList<CMZone> GetZoneList(int imageId);        
    }
}

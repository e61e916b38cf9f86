/*
 * Defines the WCF contract for publishing events, either by object type, instance and property IDs
 * with optional JSON data, or by type name and ID.
 */
using System.ServiceModel;
using Welrevio.BO.Util;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract()]
    [ServiceWelrevio("Publisher", typeof(IPublisher), 8050, false)]
    public interface IPublisher
    {
        [OperationContract(IsOneWay = false)]
        void Publish(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "");

        [OperationContract(IsOneWay = false)]
        void PublishFromCM(string objectType, uint? id, string timeZoneName, EventType eventType);
    }
}

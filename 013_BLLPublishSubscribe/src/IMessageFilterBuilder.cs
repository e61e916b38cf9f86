/*
 * Contract that the factory finds by reflection and calls by method name: build a property
 * message, build a CM message, or accept an object.
 */
using Welrevio.BO.Util;
using Welrevio.BO;

namespace BLLPublishSubscribe
{
    public interface IMessageFilterBuilder<T>
    {
        T GetMessage(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData);
        T GetCMMessage(string CmMsgType, uint? ID, string timeZoneName, EventType eventType);
        bool Check(int? objectTypeID, int? objectInstanceID);
    }
}

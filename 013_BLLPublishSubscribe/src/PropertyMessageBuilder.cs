/*
 * Builds a property message from the current stored value of one property on one object instance,
 * read through BLLManager. For array-typed properties it sends every stored value as an object
 * array; for scalar properties it sends only the first value. Both take the first value's GMT
 * timestamp. When nothing is stored, the message carries no value or timestamp and carries the
 * caller's jsonData instead. The CM member builds nothing, and the check accepts every object.
 */
using System;
using Welrevio.BO.Util;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;
using Welrevio.BLLCore;
using Welrevio.BO;

namespace BLLPublishSubscribe
{
    public class PropertyMessageBuilder : IMessageFilterBuilder<PropertyMessage>
    {
        public PropertyMessage GetMessage(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "")
        {
            PropertyMessage message = null;

            // propertyDefinitionID and objectInstanceID must have values here, because .Value
            // throws InvalidOperationException on null.
            PropertyDefinition propDef = BLLManager.GetManager().GetPropertyDefinition(propertyDefinitionID.Value);
            PropertyType propType = PropertyType.GetPropertyType(propDef.TypeID);

            ObjectPropertyValue value = BLLManager.GetManager().GetObjectInstancePropertyValue(objectInstanceID.Value, propertyDefinitionID.Value);

            if (value != null && value.Values.Count > 0)
            {
                if (propType.IsArray())
                {
                    Object[] valueTmp = new Object[value.Values.Count];
                    DateTime timeStamp = value.Values[0].TimeStampGMT;


                    for (int i = 0; i < value.Values.Count; i++)
                    {
                        valueTmp[i] = value.Values[i].Value;
                    }

                    // jsonData is dropped whenever a stored value exists, and the payload is the
                    // values themselves.
                    message = new PropertyMessage(objectTypeID, objectInstanceID, eventType, propertyDefinitionID.Value, valueTmp, timeStamp, "");
                }
                else
                {
                    Object valueTmp = value.Values[0].Value;
                    DateTime timeStamp = value.Values[0].TimeStampGMT;
                    message = new PropertyMessage(objectTypeID, objectInstanceID, eventType, propertyDefinitionID.Value, valueTmp, timeStamp, "");
                }
            }
            else
            {
                // Example: an instance with no stored value for property 12 yields a message with
                // property 12, a null value, a null timestamp and the caller's jsonData.
                message = new PropertyMessage(objectTypeID, objectInstanceID, eventType, ((propertyDefinitionID.HasValue) ? propertyDefinitionID.Value : -1), null, null, jsonData);
            }
            return message;
        }

 
        public bool Check(int? objectTypeID, int? objectInstanceID)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so the factory substitutes ServiceMessageBase(eventType) for CM requests
        /// routed to this message type.
        /// </summary>
        public PropertyMessage GetCMMessage(string CmMsgType, uint? ID, string timeZoneName, EventType eventType)
        {
            return null;
        }
    }
}

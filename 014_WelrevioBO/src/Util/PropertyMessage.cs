using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Util
{
    /// <summary>
    /// This class describes a message on the value of one property of an object instance
    /// </summary>
    [DataContract]
    public class PropertyMessage : ServiceMessageBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyMessage(int? objectTypeID, int? objectInstanceID, EventType eventType, int propertyDefinitionID, object value, DateTime? timeStampGMT, string jsonData)
            : base(objectTypeID, objectInstanceID, eventType, jsonData)
        {
            PropertyDefinitionID = propertyDefinitionID;
            Value = value;
            TimeStampGMT = timeStampGMT;
        }

        /// <summary>
        /// Gets the property definition id (-1 when the message is on no single property)
        /// </summary>
        [DataMember]
        public int PropertyDefinitionID { get; private set; }

        /// <summary>
        /// Gets the value (an array for an array property)
        /// </summary>
        [DataMember]
        public object Value { get; private set; }

        /// <summary>
        /// Gets the time stamp of the value
        /// </summary>
        [DataMember]
        public DateTime? TimeStampGMT { get; private set; }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.Util
{
    /// <summary>
    /// This class describes all the properties for the property service - base
    /// </summary>
    [KnownType(typeof(CMMessage))]
    [KnownType(typeof(PropertyMessage))]
    [DataContract]
    public class ServiceMessageBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceMessageBase(int? objectTypeID, int? objectInstanceID, EventType eventType, string jsonData = "")
        {
            EventType = eventType;
            ObjectInstanceID = objectInstanceID;
            ObjectTypeID = objectTypeID;
            JsonData = jsonData;
            CustomParameters = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceMessageBase(EventType eventType)
        {
            EventType = eventType;
            CustomParameters = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Gets the event type
        /// </summary>
        [DataMember]
        public EventType EventType { get; private set; }

        /// <summary>
        /// Gets the object type id
        /// </summary>
        [DataMember]
        public int? ObjectTypeID { get; private set; }

        /// <summary>
        /// Gets the object instance id
        /// </summary>
        [DataMember]
        public int? ObjectInstanceID { get; private set; }

        /// <summary>
        /// Gets or sets the data
        /// </summary>
        [DataMember]
        public string JsonData { get; set; }

        /// <summary>
        /// Gets the key / value pairs that can hold other message specific data
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> CustomParameters { get; private set; }
    }

    /// <summary>
    /// This class describes the properties within a aggreated CMMessage
    /// </summary>
    [DataContract]
    public class CMMessage : ServiceMessageBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CMMessage(uint ID, EventType eventType, string jsonData) : base(eventType)
        {
            this.ID = ID;
            JsonData = jsonData;
            base.JsonData = jsonData;
        }

        /// <summary>
        /// Gets the ID of this message
        /// </summary>
        [DataMember]
        public uint ID { get; private set; }

        /// <summary>
        /// Gets the data
        /// </summary>
        [DataMember]
        public string JsonData { get; private set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.Util
{
    /// <summary>
    /// What a subscriber asks to be told about: the object type, the object instances (none: all of
    /// them), rules on property values, and the message type it receives. Two filters of the same
    /// type with the same values are equal; the publisher keeps one list of subscribers per filter.
    /// </summary>
    [KnownType(typeof(CmServiceFilterBase))]
    [DataContract]
    public class ServiceFilterBase : IEquatable<ServiceFilterBase>
    {
        /// <summary>
        /// Constructor; by default the filter takes every instance and receives ServiceMessageBase.
        /// </summary>
        public ServiceFilterBase()
        {
            MessageTypeReturn = typeof(ServiceMessageBase).AssemblyQualifiedName;
            SetDefaults();
        }

        private void SetDefaults()
        {
            if (ObjectInstanceIDs == null)
            {
                ObjectInstanceIDs = new List<int>();
            }
            if (CustomParameters == null)
            {
                CustomParameters = new List<KeyValuePair<string, string>>();
            }
            if (PropertiesRules == null)
            {
                PropertiesRules = new Dictionary<int, PropertyDefinitionRule>();
            }
        }

        /// <summary>
        /// Gets or sets the object type id; null takes every type
        /// </summary>
        [DataMember]
        public int? ObjectTypeID { get; set; }

        /// <summary>
        /// Gets or sets the type name (as Type.GetType reads it) of the messages sent for this filter
        /// </summary>
        [DataMember]
        public string MessageTypeReturn { get; set; }

        /// <summary>
        /// Gets or sets the object instance ids; an empty list takes every instance
        /// </summary>
        [DataMember]
        public List<int> ObjectInstanceIDs { get; set; }

        /// <summary>
        /// Gets or sets the key / value pairs copied into every message sent for this filter
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> CustomParameters { get; set; }

        /// <summary>
        /// Gets or sets the rules by property definition id; a null rule asks for changes of that property
        /// </summary>
        [DataMember]
        public Dictionary<int, PropertyDefinitionRule> PropertiesRules { get; set; }

        public bool Equals(ServiceFilterBase other)
        {
            return Equals((object)other);
        }

        public override bool Equals(object obj)
        {
            ServiceFilterBase other = obj as ServiceFilterBase;
            if (ReferenceEquals(other, null) || other.GetType() != GetType())
            {
                return false;
            }
            return ObjectTypeID == other.ObjectTypeID
                && MessageTypeReturn == other.MessageTypeReturn
                && ObjectInstanceIDs.SequenceEqual(other.ObjectInstanceIDs)
                && CustomParameters.SequenceEqual(other.CustomParameters)
                && PropertiesRules.Count == other.PropertiesRules.Count
                && PropertiesRules.All(rule => other.PropertiesRules.ContainsKey(rule.Key)
                    && Equals(rule.Value, other.PropertiesRules[rule.Key]));
        }

        public override int GetHashCode()
        {
            int hash = GetType().GetHashCode();
            hash = hash * 31 + ObjectTypeID.GetHashCode();
            hash = hash * 31 + (MessageTypeReturn == null ? 0 : MessageTypeReturn.GetHashCode());
            foreach (int id in ObjectInstanceIDs)
            {
                hash = hash * 31 + id;
            }
            return hash;
        }

        #region OnDeserialized

        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }

        #endregion OnDeserialized
    }
}

/*
 * Carries one setting for a system type as a plain data contract: a key and value, nullable
 * ApplicationID and EntityID, an integer type code, version text and an ApplyFirst flag. It has no
 * behavior; every property is a serialized auto-property with no default.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.SystemTypes
{
    [DataContract]
    public class SystemTypeSetting
    {
        public const string ClassName = "Welrevio.BO.SystemTypes.SystemTypeSetting";

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public CommonSystemTypesID SystemTypeID { get; set; }

        [DataMember]
        public int? ApplicationID { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public int Type { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public int? EntityID { get; set; }

        [DataMember]
        public string EntityName { get; set; }

        [DataMember]
        public bool ApplyFirst { get; set; }
    }
}

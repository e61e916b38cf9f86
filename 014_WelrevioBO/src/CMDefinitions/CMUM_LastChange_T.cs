/*
 * Holds one change record as three values: a computer name string, a timestamp and an integer
 * change code. Each value is marked DataMember, so DataContractSerializer includes it. Each is
 * also tied by SystemPropertyMapping to a property definition ID.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_LastChange_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_LastChange_T";

        /// <summary>
        /// Fixed type ID for this type. Every type in this set returns a different negative value,
        /// so reusing one would give two types the same ID.
        /// </summary>
        public override int ObjectTypeID { get { return -100031; } }

        /// <summary>
        /// Always returns the constant "true", whatever the instance holds. It has no DataMember
        /// attribute and no setter, so it stays out of the serialized data.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.SrvName, "", true)]
        public string ComputerName { get; set; }
        /// <summary>
        /// The property is named Time but is tied to the common StartDate definition. Left unset,
        /// it is DateTime.MinValue.
        /// </summary>
        [DataMember][SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate, "", true)]
        public DateTime Time { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.ChangeType, "", true)]
        public int ChangeType { get; set; }

    }
}

/*
 * Represents the alarm state of one object instance as a serializable object: the instance it
 * concerns, its status as a string and the time of its status transition.
 */
#region Usings

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
#endregion


namespace Welrevio.BO.Alarms
{
    [DataContract]
    public class Alarm : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Alarms.Alarm";

        public override int ObjectTypeID
        {
            get { return (int)SystemTypes.CommonSystemTypesID.Alarm; }
        }


        /// <summary>
        /// The alarmed instance is linked through an object type reference, in the same way
        /// ObjectInstance links its group and workflow state, and not through a property
        /// definition.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.ObjectInstance, SystemTypes.SystemObjectTypeReferenceID.ObjectInstanceInAlarm, false, true)]
        public Int32 ObjectInstanceID { get; set; }

        /// <summary>
        /// Status is free text, and nothing in this class restricts its values.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(AlarmSystemPropertyDefinitionsID.Status,  "", true)]
        public String Status { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmSystemPropertyDefinitionsID.TransitionTime, "", true)]
        public DateTime TransitionTime { get; set; }
    }
}

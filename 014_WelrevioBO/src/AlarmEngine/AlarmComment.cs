/*
 * Describes one comment on an alarm event as a serializable object: the event and user it belongs
 * to, when it was written and its text. It derives from ObjectInstance, so it also carries that
 * class's group and workflow-state references.
 */
#region Usings

using System;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

#endregion

namespace Welrevio.BO.AlarmEngine
{
    [DataContract]
    class AlarmComment : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.AlarmEngine.AlarmComment";

        public override int ObjectTypeID
        {
            // The getter returns this fixed enum value whatever the base constructor assigns to
            // ObjectTypeID.
            get { return (int)SystemTypes.CommonSystemTypesID.AlarmComment; }
        }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.AlarmEventID, "", true)]
        public Int32 AlarmEventID { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.UserID, "", true)]
        public Int32 UserID { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.Timestamp, "", true)]
        public DateTime Timestamp { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.Text, "", true)]
        public String Text { get; set; }
    }
}

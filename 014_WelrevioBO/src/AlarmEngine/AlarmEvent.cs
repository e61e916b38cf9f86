/*
 * Records one occurrence of an alarm as a serializable object: its source by ID and by a free-text
 * reference, its start and end times, and a linked AlarmInformation ID. It derives from
 * ObjectInstanceBase directly, so it has no group or workflow-state references.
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
    class AlarmEvent : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.AlarmEngine.AlarmEvent";

        public override int ObjectTypeID
        {
            get { return (int)SystemTypes.CommonSystemTypesID.AlarmEvent; }
        }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.SourceID, "", true)]
        public Int32 SourceID { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.SourceReference, "", true)]
        public String SourceReference { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.StartTime, "", true)]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// The type is a non-nullable DateTime, so an unset end time reads DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.EndTime, "", true)]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// This property is serialized, but unlike the other properties it has no property mapping
        /// attribute.
        /// </summary>
        [DataMember]
        public int AlarmInformationID { get; set; }
    }
}

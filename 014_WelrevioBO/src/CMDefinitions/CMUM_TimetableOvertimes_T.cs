/*
 * Records a group, a timestamp and a boolean state, all serialized and mapped. The type carries no
 * UNIQUE_NAME marker.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_TimetableOvertimes_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TimetableOvertimes_T";

        public override int ObjectTypeID { get { return -100041; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int GroupID { get; set; }
        /// <summary>
        /// Like CMUM_LastChange_T.Time, this Time is tied to the common StartDate definition. Left
        /// unset, it is DateTime.MinValue.
        /// </summary>
        [DataMember][SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate, "", true)]
        public DateTime Time { get; set; }
        /// <summary>
        /// False is both the unset value and a real state, so an unset record cannot be told apart
        /// from one stored as false.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.TimeState, "", true)]
        public bool TimeState { get; set; }

    }
}

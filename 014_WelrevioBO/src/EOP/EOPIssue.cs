/*
 * Data-contract business object for an issue. It links by integer ID to an object instance,
 * entity, energy, meter and state, and it holds lists of descriptions, actions, comments and state
 * history plus one recurrence. The constructor makes all four lists non-null before any caller
 * touches them. Mapping attributes pair each property with a system property definition or an
 * object type reference ID, and only [DataMember] members take part in serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using std = Welrevio.BO.SystemTypes;

namespace Welrevio.BO.EOP
{
    /// <summary>
    /// KnownType registers EOPInvestmentType, so the data contract serializer accepts the
    /// InvestmentType member.
    /// </summary>
    [DataContract]
    [KnownType(typeof(EOPInvestmentType))]
    public class EOPIssue : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.EOP.EOPIssue";

        /// <summary>
        /// Any list still null after the base constructor is replaced with an empty one.
        /// DataContractSerializer skips constructors, so a deserialized issue whose payload omits a
        /// list keeps that list null.
        /// </summary>
        public EOPIssue() : base()
        {
            Actions = this.Actions == null ? new List<EOPMessage>() : this.Actions;
            Comments = this.Comments == null ? new List<EOPComment>() : this.Comments;
            Descriptions = this.Descriptions == null ? new List<EOPMessage>() : this.Descriptions;
            StatesHistory = this.StatesHistory == null ? new List<EOPStateHistory>() : this.StatesHistory;
        }
        public override int ObjectTypeID
        {
            get
            {
                return -1700;
            }
        }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Code, "")]
        [DataMember]
        public string Code { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectInstance, SystemObjectTypeReferenceID.ObjectInstanceInEOPIssue)]
        [DataMember]
        public int ObjectInstanceID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPEntity, SystemObjectTypeReferenceID.EntityInEOPIssue)]
        public int EntityID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPEnergy, SystemObjectTypeReferenceID.EnergyInEOPIssue)]
        public int EnergyID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPMeter, SystemObjectTypeReferenceID.MeterInEOPIssue)]
        public int MeterID { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.EOPState, SystemObjectTypeReferenceID.StateInEOPIssue)]
        [DataMember]
        public int StateID { get; set; }

        /// <summary>
        /// Descriptions and Actions share the EOPMessage type and differ only by reference ID,
        /// which keeps the two lists apart.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPMessage, SystemObjectTypeReferenceID.DescriptionInEOPIssue, false, true, true)]
        public List<EOPMessage> Descriptions { get; set; }

        /// <summary>
        /// IdentificationDate maps to the StartDate definition, and null means no date is set.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate, "")]
        [DataMember]
        public DateTime? IdentificationDate { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPMessage, SystemObjectTypeReferenceID.ActionInEOPIssue, false, true, true)]
        public List<EOPMessage> Actions { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.InvestmentType, "")]
        [DataMember]
        public EOPInvestmentType InvestmentType { get; set; }

        /// <summary>
        /// Unlike the lists, Recurrence is not created by the constructor and stays null until
        /// assigned.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPRecurrence, SystemObjectTypeReferenceID.RecurrenceInEOPIssue, false, true, true)]
        public EOPRecurrence Recurrence { get; set; }

        /// <summary>
        /// Comments and StatesHistory carry no mapping attribute, unlike the other references in
        /// this class.
        /// </summary>
        [DataMember]
        public List<EOPComment> Comments { get; set; }
        
        [DataMember]
        public List<EOPStateHistory> StatesHistory { get; set; }
    }
}

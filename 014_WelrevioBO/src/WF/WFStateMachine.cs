/*
 * Serializable data-contract object for a workflow state machine, holding its states, a current
 * state ID and a Guid for the workflow. Its attributes map members to system property and
 * object-type definitions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.WF
{
    [DataContract]
    public class WFStateMachine : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.WF.WFStateMachine";

        /// <summary>
        /// Each construction draws a new WFGuid, so two machines built with the same name still get
        /// different identifiers. CurrentStateID starts at -1, and this class never checks it
        /// against the states in States.
        /// </summary>
        public WFStateMachine()
        {
            this.Name = String.Empty;
            this.States = new List<WFState>();
            this.CurrentStateID = -1;
            this.WFGuid = Guid.NewGuid();
        }

        public WFStateMachine(string name)
        {
            this.Name = name;
            this.States = new List<WFState>();
            this.WFGuid = Guid.NewGuid();
            this.CurrentStateID = -1;
        }

        /// <summary>
        /// Fixed at -1902 for every instance, while WFState uses -1900.
        /// </summary>
        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -1902;
            }
        }

        [DataMember]
        [SystemPropertyMapping(SecuritySystemPropertyDefinitionsID.Guid, "", true)]
        public Guid WFGuid { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        [SystemPropertyMapping(WFSystemPropertyDefinitionsID.CurrentStateID, "", true)]
        public int CurrentStateID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.WFState, SystemObjectTypeReferenceID.WFStateInWFStateMachine, false, true, false)]
        public List<WFState> States { get; set; }
    }
}

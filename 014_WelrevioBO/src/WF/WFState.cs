/*
 * Serializable data-contract object for one workflow state, carrying a description, a list of
 * transitions and an Accept flag. Its attributes map each member to system property or object-type
 * definitions.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.WF
{
    [DataContract]
    public class WFState: ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.WF.WFState";

        /// <summary>
        /// Both constructors start with an empty transition list and Accept false.
        /// DataContractSerializer runs no constructor, so a deserialized state takes its list from
        /// the data, where it may be null.
        /// </summary>
        public WFState()
        {
            this.Transitions = new List<WFTransition>();
            this.Accept = false;
        }

        public WFState(string name)
        {
            this.Transitions = new List<WFTransition>();
            this.Name = name;
            this.Accept = false;
        }

        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -1900;
            }
        }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        [DataMember]
        public string Description { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.WFTransition, SystemObjectTypeReferenceID.WFTransitionInWFState, false, true, false)]
        [DataMember]
        public List<WFTransition> Transitions { get; set; }

        [DataMember]
        [SystemPropertyMapping(WFSystemPropertyDefinitionsID.Accept, "", true)]
        public bool Accept { get; set; }
    }
}

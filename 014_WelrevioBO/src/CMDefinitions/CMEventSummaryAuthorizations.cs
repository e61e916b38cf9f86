/*
 * Carries a set of yes/no permissions for event summary actions such as saving, printing,
 * acknowledging, inhibiting, commenting and running custom actions. The data contract serializes
 * each flag as its own member. Every flag starts false, so a new instance grants nothing until its
 * flags are set.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMEventSummaryAuthorizations
    {
        [DataMember]
        public bool Save { get; set; }
        [DataMember]
        public bool Print { get; set; }
        [DataMember]
        public bool Operations { get; set; }
        [DataMember]
        public bool GotoZone { get; set; }
        [DataMember]
        public bool AckAll { get; set; }
        [DataMember]
        public bool AckSelected { get; set; }
        [DataMember]
        public bool ForceEnd { get; set; }
        [DataMember]
        public bool Messages { get; set; }
        [DataMember]
        public bool SetHandler { get; set; }
        [DataMember]
        public bool Assist { get; set; }
        [DataMember]
        public bool Comment { get; set; }
        [DataMember]
        public bool Inhibit { get; set; }
        [DataMember]
        public bool Exit { get; set; }
        [DataMember]
        public bool CustomActions { get; set; }

    }

}

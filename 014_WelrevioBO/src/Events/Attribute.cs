/*
 * Two data-contract objects made of boolean flags, Attribute and AttributeEx, which Event creates
 * and holds as its Attr and AttrEx members. Neither constructor sets a flag, so every flag starts
 * false. No member carries a mapping attribute, only DataMember.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Events
{
    /// <summary>
    /// Inside Welrevio.BO.Events this name takes precedence over System.Attribute even with using
    /// System, so an unqualified Attribute in this namespace means this class. The .NET attribute
    /// base needs full qualification here.
    /// </summary>
    [DataContract]
    public class Attribute : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Events.Attribute";

        public override int ObjectTypeID { get { return -510; } }

        [DataMember]
        public bool Discard { get; set; }
        
        [DataMember]
        public bool AutoAck { get; set; }
        
        [DataMember]
        public bool AutoTerm { get; set; }
        
        [DataMember]
        public bool HelpFile { get; set; }
        
        [DataMember]
        public bool History { get; set; }
        
        /// <summary>
        /// A member named System hides the System namespace for simple names inside this class, so
        /// code added here must write global::System to reach it.
        /// </summary>
        [DataMember]
        public bool System { get; set; }
        
        [DataMember]
        public bool AckClass { get; set; }
        
        [DataMember]
        public bool Remote { get; set; }
        
        [DataMember]
        public bool LclChg { get; set; }
        
        [DataMember]
        public bool Acked { get; set; }
        
        [DataMember]
        public bool Ended { get; set; }
        
        [DataMember]
        public bool InUse { get; set; }
        
        [DataMember]
        public bool Canceled { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }
        
        [DataMember]
        public bool ForceEnd { get; set; }
        
        [DataMember]
        public bool Inhibit { get; set; }

        public Attribute() : base() { }
    }

    /// <summary>
    /// AttributeEx has its own ObjectTypeID and its own flag set, separate from Attribute; Event
    /// keeps one of each.
    /// </summary>
    [DataContract]
    public class AttributeEx : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Events.AttributeEx";

        public override int ObjectTypeID { get { return -520; } }

        [DataMember]
        public bool StartAction { get; set; }
        
        [DataMember]
        public bool AckAction { get; set; }
        
        [DataMember]
        public bool EndAction { get; set; }

        [DataMember]
        public bool TagRelated { get; set; }
        
        [DataMember]
        public bool DelayType { get; set; }

        [DataMember]
        public bool ExcludePrint { get; set; }
        
        [DataMember]
        public bool PrintHelp { get; set; }
        
        [DataMember]
        public bool State0 { get; set; }
        
        [DataMember]
        public bool State1 { get; set; }
        
        [DataMember]
        public bool AckEnd { get; set; }
        
        [DataMember]
        public bool EndAcked { get; set; }

        public AttributeEx() : base() { }
    }
}

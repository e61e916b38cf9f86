/*
 * Data contract object instance, type id -1712, that records a comment with an author id and name,
 * an issue id, an optional creation date and a list of EOPMessage objects. The author and issue
 * fields are linked through SystemObjectTypeMapping to the User and EOPIssue system types. The
 * creation date maps to the StartDate property.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPComment : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPComment";


        public EOPComment() {
            // Messages is always null at this point, so this line always sets a new empty list.
            // Creation through DataContractSerializer skips constructors, so this line does not
            // run for a deserialized instance.
            Messages = Messages == null ? new List<EOPMessage>() : Messages;
        }

        // By default

        public override int ObjectTypeID {
            get { return -1712; }
        }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.User, SystemObjectTypeReferenceID.UserInEOPComment, false, true, false)]
        public int AuthorID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.User, SystemObjectTypeReferenceID.UserInEOPComment, false, true, false)]
        public string AuthorName { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPIssue, SystemObjectTypeReferenceID.CommentOfEOPIssue, true, true, false)]
        public int IssueID { get; set; }

        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.StartDate, "", true)]
        public DateTime? CreationDate { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(Welrevio.BO.SystemTypes.CommonSystemTypesID.EOPMessage, Welrevio.BO.SystemTypes.SystemObjectTypeReferenceID.MessageInEOPComment, false, true, true)]
        public List<EOPMessage> Messages {
            get;
            set;
        }
    }
}

/*
 * Data contract object instance, type id -1713, recording one state entry: the issue it belongs
 * to, the state, and the user's id and name. Each member is linked through SystemObjectTypeMapping
 * to EOPIssue, EOPState or User.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPStateHistory : ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPStateHistory";


        public EOPStateHistory() {
            // By default
        }

        // By default

        public override int ObjectTypeID {
            get { return -1713; }
        }

        /// <summary>
        /// Only the issue link passes true as its first flag, as EOPComment.IssueID does. The user
        /// id and user name share one reference id.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPIssue, SystemObjectTypeReferenceID.StateHistoryOfEOPIssue, true, true, false)]
        [DataMember]
        public int IssueID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPState, SystemObjectTypeReferenceID.StateInEOPStateHistory, false, true, false)]
        public int StateID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.User, SystemObjectTypeReferenceID.UserInEOPStateHistory, false, true, false)]
        public int UserID { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.User, SystemObjectTypeReferenceID.UserInEOPStateHistory, false, true, false)]
        [DataMember]
        public string UserName { get; set; }
    }
}

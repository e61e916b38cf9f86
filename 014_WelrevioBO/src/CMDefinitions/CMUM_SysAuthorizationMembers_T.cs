/*
 * Links an authorization ID to a group, a user, or both. The two member fields are nullable, so a
 * record can leave either one unset. All three fields are serialized and mapped to definition IDs.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_SysAuthorizationMembers_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_SysAuthorizationMembers_T";

        public override int ObjectTypeID { get { return -100034; } }

        /// <summary>
        /// Uses the same SysAuthorizationID definition as CMUM_SysAuthorization_T. It defaults to
        /// 0, while the nullable IDs default to null.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.SysAuthorizationID, "", true)]
        public int AuthorizationID { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public Nullable<int> GroupID { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public Nullable<int> UserID { get; set; }

    }
}

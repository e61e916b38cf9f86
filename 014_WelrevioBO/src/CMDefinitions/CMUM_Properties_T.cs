/*
 * Groups password, lockout, shift and LDAP settings into one object of ints and bools. Each field
 * is mapped to a CMSystemPropertyDefinitionsID entry and marked DataMember, so it is serialized.
 * No code here checks the values, so ranges and the interplay between paired flags and counts are
 * left to the code that uses them. Unset fields default to 0 or false.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_Properties_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Properties_T";

        /// <summary>
        /// Returns -100024, outside the -100031 to -100041 run used by the other types here.
        /// Whatever value it holds must stay distinct from theirs.
        /// </summary>
        public override int ObjectTypeID { get { return -100024; } }

        /// <summary>
        /// The same constant "true" marker as the other uniquely named types. It is not part of the
        /// data contract.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordExpiration, "", true)]
        public int PasswordExpiration { get; set; }
        /// <summary>
        /// A separate setting from PasswordExpiration, with its own definition ID. Nothing here
        /// compares the two values.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordExpirationRemainder, "", true)]
        public int PasswordExpirationRemainder { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordHistoryCount, "", true)]
        public int PasswordHistoryCount { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.CheckPasswordFormat, "", true)]
        public bool CheckPasswordFormat { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.ShiftOverlapTime, "", true)]
        public int ShiftOverlapTime { get; set; }
        /// <summary>
        /// NeverLock and LockAfterTriesCount are stored independently. Nothing here makes one
        /// override the other, so true with a count of 5 is a storable combination.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.NeverLock, "", true)]
        public bool NeverLock { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.LockAfterTriesCount, "", true)]
        public int LockAfterTriesCount { get; set; }
        /// <summary>
        /// NeverUnlock and UnlockAfterHoursCount are likewise independent fields with no check
        /// between them.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.NeverUnlock, "", true)]
        public bool NeverUnlock { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.UnlockAfterHoursCount, "", true)]
        public int UnlockAfterHoursCount { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupAdminCanUnlock, "", true)]
        public bool GroupAdminCanUnlock { get; set; }
        /// <summary>
        /// Both LDAP settings are plain ints with no unit or bounds enforced here.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.LDAPCachedDataValidity, "", true)]
        public int LDAPCachedDataValidity { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.LDAPPasswordExpirationReminder, "", true)]
        public int LDAPPasswordExpirationReminder { get; set; }
        

    }
}

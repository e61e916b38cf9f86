/*
 * Carries one password-history entry as three mapped, serialized fields: a user ID, a sequence
 * number and the password string. Unlike several sibling types, it has no UNIQUE_NAME marker.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_PasswordHistory_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_PasswordHistory_T";

        /// <summary>
        /// Fixed type ID, distinct from every other type in this set.
        /// </summary>
        public override int ObjectTypeID { get { return -100032; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public int UserID { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.PasswordSN, "", true)]
        public int PasswordSN { get; set; }
        /// <summary>
        /// A plain string with no transformation here. It is serialized as given and is null when
        /// unset.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.Password, "", true)]
        public string Password { get; set; }

    }
}

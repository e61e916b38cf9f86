/*
 * Pairs a team ID with a user ID, both serialized and mapped. They use the same TeamID and UserID
 * definitions as other team and user types here.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_TeamsMembers_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TeamsMembers_T";

        /// <summary>
        /// Fixed type ID, distinct from every other type in this set.
        /// </summary>
        public override int ObjectTypeID { get { return -100036; } }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Both IDs are non-nullable ints, so an unset member record reads as team 0, user 0.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.TeamID, "", true)]
        public int TeamID { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public int UserID { get; set; }

    }
}

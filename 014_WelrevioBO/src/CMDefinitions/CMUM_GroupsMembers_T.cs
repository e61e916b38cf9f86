/*
 * Describes a stored object type linking a GroupID to a UserID, with a GroupAdmin flag. Each field
 * is linked through SystemPropertyMapping to a CM property definition ID.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_GroupsMembers_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_GroupsMembers_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100023;
            }
        }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        /// <summary>
        /// GroupID and UserID are non-nullable here, unlike the nullable pair on
        /// CMUM_AccessMembers_T and CMUM_AlertMembers_T, so both hold 0 when unset.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int GroupID { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public int UserID { get; set; }

        /// <summary>
        /// GroupAdmin is a bool that defaults to false.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupAdmin, "", true)]
        public bool GroupAdmin { get; set; }
    }
}

/*
 * Describes a stored object type that pairs a GroupID with a ComputerID, both linked through
 * SystemPropertyMapping to CM property definition IDs.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_GroupRestriction_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_GroupRestriction_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100030;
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
        /// Both IDs are non-nullable ints, so a new instance holds 0 for each until they are
        /// assigned.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int GroupID { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ComputerID, "", true)]
        public int ComputerID { get; set; }
    }
}

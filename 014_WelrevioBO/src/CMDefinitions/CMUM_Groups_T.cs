/*
 * Describes a stored object type keyed by GroupID, holding a Description, two bool flags,
 * MinPasswordLen, GroupType and DirectoryID. Each field is linked through SystemPropertyMapping to
 * a property definition ID. It derives from ObjectInstance and returns a fixed negative
 * ObjectTypeID.
 */
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_Groups_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Groups_T";

        /// <summary>
        /// This fixed ID differs from those of CMUM_GroupsMembers_T and CMUM_GroupRestriction_T,
        /// which also carry GroupID.
        /// </summary>
        public override int ObjectTypeID
        {
            get
            {
                return -100022;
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

        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        [DataMember()]
        public int GroupID { get; set; }

        /// <summary>
        /// Description is mapped to a CommonSystemPropertyDefinitionsID entry; the other fields use
        /// CM property IDs.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Description { get; set; }

        /// <summary>
        /// AlertGroup and ShiftGroup are independent bools, so a group can have both set, and both
        /// default to false.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlertGroup, "", true)]
        public bool AlertGroup { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ShiftGroup, "", true)]
        public bool ShiftGroup { get; set; }

        /// <summary>
        /// MinPasswordLen is a plain int, so it reads 0 when unset.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.MinPasswordLen, "", true)]
        public int MinPasswordLen { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupType, "", true)]
        public int GroupType { get; set; }

        /// <summary>
        /// DirectoryID uses the same property mapping as CMUM_Directory_T.DirectoryID.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.DirectoryID, "", true)]
        public int DirectoryID { get; set; }

    }
}

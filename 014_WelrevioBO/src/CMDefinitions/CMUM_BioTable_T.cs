/*
 * Describes a stored object type holding per-user data: a UserID, an EnrolledFlag, a Size and a
 * FingerPrint string. Each is linked through SystemPropertyMapping to a property definition ID.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_BioTable_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_BioTable_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100027;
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
        /// UserID is a plain int here, unlike the nullable UserID on the membership types, so it
        /// defaults to 0 when unset.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public int UserID { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.EnrolledFlag, "", true)]
        public bool EnrolledFlag { get; set; }

        /// <summary>
        /// Size is mapped to a CommonSystemPropertyDefinitionsID entry, not a CM one.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Size, "", true)]
        public int Size { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.FingerPrint, "", true)]
        public string FingerPrint { get; set; }
    }
}

/*
 * Describes a stored object type keyed by DirectoryID with Address, Domain and LDAPDomain strings,
 * each linked through SystemPropertyMapping.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_Directory_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Directory_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100029;
            }
        }

        /// <summary>
        /// This type declares no UNIQUE_NAME type setting, unlike CMUM_Computers_T.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.DirectoryID, "", true)]
        public int DirectoryID { get; set; }

        /// <summary>
        /// Address uses the contact property mapping, while Domain and LDAPDomain use CM property
        /// IDs.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.Address, "", true)]
        public string Address { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Domain, "", true)]
        public string Domain { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.LDAPDomain, "", true)]
        public string LDAPDomain { get; set; }
    }
}

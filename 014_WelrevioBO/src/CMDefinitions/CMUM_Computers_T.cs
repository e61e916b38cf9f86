/*
 * Describes a stored object type that pairs a ComputerID with an Address string, both linked
 * through SystemPropertyMapping.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_Computers_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Computers_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100028;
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

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ComputerID, "", true)]
        public int ComputerID { get; set; }

        /// <summary>
        /// Address is mapped to a ContactSystemPropertyDefinitionsID entry, the same mapping that
        /// CMUM_Directory_T.Address uses, not to a CM property ID.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.Address, "", true)]
        public string Address { get; set; }

    }
}

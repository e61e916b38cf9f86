/*
 * Describes a stored object type keyed by AlertID with a CountRef integer, both linked through
 * SystemPropertyMapping to CM property definition IDs.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_Alert_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Alert_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100020;
            }
        }

        /// <summary>
        /// The constant string "true" is exposed as a type setting; it has no setter and never
        /// changes.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlertID, "", true)]
        public int AlertID { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.CountRef, "", true)]
        public int CountRef { get; set; }
    }
}

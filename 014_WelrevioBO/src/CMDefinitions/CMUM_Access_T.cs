/*
 * Describes a stored object type keyed by AccessID with two further integers, CountRef and
 * OldAccess, each linked through SystemPropertyMapping to a CM property definition ID.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_Access_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Access_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100018;
            }
        }

        /// <summary>
        /// Read through SystemTypeSetting; the getter returns the constant string "true", not a
        /// bool, and has no setter.
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AccessID, "", true)]
        [DataMember()]
        public int AccessID { get; set; }

        /// <summary>
        /// CountRef and OldAccess are plain ints, so an object that never sets them serializes 0.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.CountRef, "", true)]
        public int CountRef { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.OldAccess, "", true)]
        public int OldAccess { get; set; }

    }
}

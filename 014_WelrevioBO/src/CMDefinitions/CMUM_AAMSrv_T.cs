/*
 * Describes a stored object type with two integer fields, SrvId and SrvType, each linked through
 * SystemPropertyMapping to a CM property definition ID and serialized as a data member. It derives
 * from ObjectInstance and overrides ObjectTypeID with a fixed negative number.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_AAMSrv_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_AAMSrv_T";

        /// <summary>
        /// This fixed ID differs from every other type ID in these definitions.
        /// </summary>
        public override int ObjectTypeID
        {
            get
            {
                return -100026;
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

        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.SrvId, "", true)]
        [DataMember()]
        public int SrvId { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.SrvType, "", true)]
        public int SrvType { get; set; }
    }
}

/*
 * Describes a system authorization by a numeric ID and a text description. Both are serialized and
 * mapped, and the type carries the UNIQUE_NAME marker.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_SysAuthorization_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_SysAuthorization_T";

        public override int ObjectTypeID { get { return -100033; } }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Its definition ID is shared with AuthorizationID in CMUM_SysAuthorizationMembers_T. That
        /// ID is the only definition the two types have in common.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.SysAuthorizationID, "", true)]
        public int SysAuthorizationID { get; set; }
        [DataMember][SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Description { get; set; }

    }
}

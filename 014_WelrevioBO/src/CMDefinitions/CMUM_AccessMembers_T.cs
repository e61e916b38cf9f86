/*
 * Describes a stored object that links an AccessID to a group and a user, each linked through
 * SystemPropertyMapping to a CM property definition ID.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_AccessMembers_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_AccessMembers_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100019;
            }
        }

        /// <summary>
        /// Unlike CMUM_Access_T, this type declares no UNIQUE_NAME type setting.
        /// </summary>
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AccessID, "", true)]
        [DataMember()]
        public int AccessID { get; set; }

        /// <summary>
        /// GroupID and UserID are nullable, so either one can be absent, and null is kept distinct
        /// from 0.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int? GroupID { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public int? UserID { get; set; }
    }
}

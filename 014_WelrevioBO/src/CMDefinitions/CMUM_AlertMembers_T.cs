/*
 * Describes a stored object that links an AlertID to a group and a user, with an optional
 * SortNumber. Each field is linked through SystemPropertyMapping to a CM property definition ID.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMUM_AlertMembers_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_AlertMembers_T";

        public override int ObjectTypeID
        {
            get
            {
                return -100021;
            }
        }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlertID, "", true)]
        public int AlertID { get; set; }

        /// <summary>
        /// Nullable, like UserID below, so either can be absent, and null is kept distinct from 0.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int? GroupID { get; set; }

        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserID, "", true)]
        public int? UserID { get; set; }

        /// <summary>
        /// SortNumber is also nullable; an unset value stays null rather than defaulting to 0.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.SortNumber, "", true)]
        public int? SortNumber { get; set; }
    }
}

/*
 * Pairs a group ID with a profile ID. Both are ints, mapped to their definitions and serialized,
 * and the type carries the UNIQUE_NAME marker.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_TimetableGroupsProfils_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TimetableGroupsProfils_T";

        public override int ObjectTypeID { get { return -100040; } }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int GroupID { get; set; }
        /// <summary>
        /// Both the property and its definition are spelled ProfilID, so match that spelling when
        /// referring to it.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.ProfilID, "", true)]
        public int ProfilID { get; set; }

    }
}

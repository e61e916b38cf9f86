/*
 * Associates a team ID with a group ID and a color number, all serialized and mapped. The type
 * carries the UNIQUE_NAME marker.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_Teams_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_Teams_T";

        public override int ObjectTypeID { get { return -100035; } }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// GroupID and TeamID are plain ints that default to 0.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.GroupID, "", true)]
        public int GroupID { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.TeamID, "", true)]
        public int TeamID { get; set; }
        /// <summary>
        /// The property is named Color but is tied to the ColorID definition, so the two names
        /// differ.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.ColorID, "", true)]
        public int Color { get; set; }

    }
}

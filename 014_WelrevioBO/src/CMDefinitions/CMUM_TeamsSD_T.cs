/*
 * Holds two date values for a team, keyed by TeamID. The dates are strings, so no format and no
 * ordering between them is enforced here.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_TeamsSD_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TeamsSD_T";

        /// <summary>
        /// Unlike most of the other team types, this one has no UNIQUE_NAME marker.
        /// </summary>
        public override int ObjectTypeID { get { return -100037; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.TeamID, "", true)]
        public int TeamID { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.Date1, "", true)]
        public string Date1 { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.Date2, "", true)]
        public string Date2 { get; set; }

    }
}

/*
 * Stores a team's time span for one day as TeamID, an int Day and two string times. All four
 * fields are serialized and mapped.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_TeamsTimes_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TeamsTimes_T";

        public override int ObjectTypeID { get { return -100038; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.TeamID, "", true)]
        public int TeamID { get; set; }
        /// <summary>
        /// Day has no range check, and 0 is its unset value.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.Day, "", true)]
        public int Day { get; set; }
        /// <summary>
        /// Times are kept as strings, so neither their format nor Time1 coming before Time2 is
        /// checked here.
        /// </summary>
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.Time1, "", true)]
        public string Time1 { get; set; }
        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.Time2, "", true)]
        public string Time2 { get; set; }

    }
}

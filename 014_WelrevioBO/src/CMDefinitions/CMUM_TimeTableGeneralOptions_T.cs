/*
 * A single-setting object holding one int time interval, serialized and mapped, with the
 * UNIQUE_NAME marker. No unit or bounds are set here.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMUM_TimeTableGeneralOptions_T : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMUM_TimeTableGeneralOptions_T";

        /// <summary>
        /// Fixed type ID, distinct from every other type in this set.
        /// </summary>
        public override int ObjectTypeID { get { return -100039; } }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        [DataMember][SystemPropertyMapping(CMSystemPropertyDefinitionsID.TimeInterval, "", true)]
        public int TimeInterval { get; set; }

    }
}

/*
 * Groups a list of Period entries with a date format, a color and a list of key/value selections.
 * KnownType(Period) lets the data-contract serializer read the Period items. The constructor
 * creates both lists empty. There is no OnDeserialized hook, so those empty lists come only from
 * the constructor.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Welrevio.BO.CustomPeriods
{
    [KnownType(typeof(Period))]
    [DataContract]
    public class CustomPeriod : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomPeriods.CustomPeriod";

        #region Constructor
        public CustomPeriod()
        {
            Periods = new List<Period>();
            Selections = new List<KeyValuePair>();
        }
        #endregion

        #region Properties

        public override int ObjectTypeID
        {
            get { return -1210; }
        }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.DateFormat, "", true)]
        [DataMember]
        public string DateFormat { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Color, "", true)]
        [DataMember]
        public string Color { get; set; }

        /// <summary>
        /// Mapped as an object-type reference to the Period system type.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.Period, SystemObjectTypeReferenceID.PeriodInCustomPeriod, false, true, false)]
        [DataMember]
        public List<Period> Periods { get;set; }

        /// <summary>
        /// Has no system property mapping; it exists only as a data member.
        /// </summary>
        [DataMember]
        public List<KeyValuePair> Selections { get; set; }

        #endregion
    }
}

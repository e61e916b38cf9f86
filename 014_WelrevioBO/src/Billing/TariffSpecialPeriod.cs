/*
 * A special period of a tariff. It links a time-of-use Period through TimeOfUseId and a
 * ComputedData condition through Condition, over a start and end date. Unlike BillingContract's
 * dates, these are non-nullable DateTime values, so an unset date is DateTime.MinValue rather than
 * null. Its fixed type code is -1413.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;
using Welrevio.BO.CustomDataSources;

namespace Welrevio.BO.Billing
{
    [DataContract]
    public class TariffSpecialPeriod : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Billing.TariffSpecialPeriod";

        public override int ObjectTypeID
        {
            get { return -1413; }
        }
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.Period
                                    , SystemObjectTypeReferenceID.TariffTimeOfUseInTariffSpecialDay)]
        public int TimeOfUseId { get; set; }

        /// <summary>
        /// Condition holds a full ComputedData object rather than an ID, and it is null until
        /// assigned.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData
                                    , SystemObjectTypeReferenceID.ConditionInTariffSpecialDay)]
        public ComputedData Condition { get; set; }

        /// <summary>
        /// The dates are stored as given, with no check that StartDate comes before EndDate.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate)]
        public DateTime StartDate { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.EndDate)]
        public DateTime EndDate { get; set; }
    }
}

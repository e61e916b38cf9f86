/*
 * Data-contract object describing how an issue recurs. It holds a recurrence type, day count,
 * special period reference, consumption, cost, peak and off-peak values, working and closed day
 * strings, and hourly info for closed days. The constructor sets every numeric member to zero and
 * the type to MANUAL, so a new instance reports 0 rather than null for DayCount, Consumption and
 * Cost until a caller clears them.
 */
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using std = Welrevio.BO.SystemTypes;

namespace Welrevio.BO.EOP
{
    [DataContract]
    [KnownType(typeof(EOPRecurrenceType))]
    public class EOPRecurrence: ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.EOP.EOPRecurrence";

        /// <summary>
        /// The nullable members start at 0 rather than null, so HasValue is true on a fresh object.
        /// A deserialized instance skips this constructor and can still carry nulls.
        /// </summary>
        public EOPRecurrence() : base()
        {
            this.OffPeak = 0;
            this.Peak = 0;
            this.DayCount = 0;
            this.Consumption = 0;
            this.Cost = 0;
            this.RecurrenceType = EOPRecurrenceType.MANUAL;
        }

        public override int ObjectTypeID
        {
            get
            {
                return -1706;
            }
        }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.RecurrenceType, "")]
        [DataMember]
        public EOPRecurrenceType RecurrenceType { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.DayCount, "")]
        [DataMember]
        public int? DayCount { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.EOPSpecialPeriod, SystemObjectTypeReferenceID.SpecialPeriodInEOPRecurrence)]
        [DataMember]
        public int SpecialPeriodID { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Consumption, "")]
        [DataMember]
        public double? Consumption { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Cost, "")]
        [DataMember]
        public double? Cost { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.OffPeak, "")]
        [DataMember]
        public int OffPeak { get; set; }

        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Peak, "")]
        [DataMember]
        public int Peak { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.WorkingDays, "")]
        [DataMember]
        public string WorkingDays { get; set; }

        /// <summary>
        /// ClosedDays maps to the Weekend definition, not to a definition matching its own name.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Weekend, "")]
        [DataMember]
        public string ClosedDays { get; set; }

        /// <summary>
        /// The constructor does not create this object, so it is null until assigned;
        /// SpecialPeriodID likewise defaults to 0.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPHourlyInfo, SystemObjectTypeReferenceID.HourlyInfoInEOPRecurrence)]
        [DataMember]
        public EOPHourlyInfo ClosedDaysHourlyInfo { get; set; }
    }
}

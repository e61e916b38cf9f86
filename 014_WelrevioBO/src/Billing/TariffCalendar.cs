/*
 * Defines the tariff calendar data object, which holds a list of seasons as custom periods and a
 * list of tariff special periods, each tied to a system object reference by its mapping attribute.
 * SetDefaults replaces either list with an empty one when it is null. It runs both from the
 * constructor and after data-contract deserialization, so code that reads Seasons or
 * SpecialPeriods on either path can iterate without a null check unless a caller later assigns
 * null.
 */
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.Billing
{
    [DataContract]
    public class TariffCalendar : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Billing.TariffCalendar";

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.TariffCalendar;
            }
        }

        public TariffCalendar()
        {
            this.SpecialPeriods = null;

            SetDefaults();
        }

        private void SetDefaults()
        {
            if (this.Seasons == null)
                this.Seasons = new List<CustomPeriod>();

            if (this.SpecialPeriods == null)
                this.SpecialPeriods = new List<TariffSpecialPeriod>();
        }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomPeriod, SystemObjectTypeReferenceID.SeasonsInTariffCalendar)]
        public List<CustomPeriod> Seasons { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.TariffSpecialPeriod, SystemObjectTypeReferenceID.SpecialPeriodsInTariffCalendar)]
        public List<TariffSpecialPeriod> SpecialPeriods { get; set; }

        /// <summary>
        /// Used if we deserialize object using JSON.
        /// </summary>
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            // Data-contract deserialization does not run the constructor, so without this call,
            // lists absent from the input would stay null.
            SetDefaults();
        }
    }
}

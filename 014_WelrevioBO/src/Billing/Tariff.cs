/*
 * A tariff object with an optional calendar, lists of charges and parameters, a currency and a day
 * start time. The constructor sets DayStartTime to 0 and CurrencyId to -1, then calls SetDefaults
 * to create the two lists. After deserialization only SetDefaults runs, via the OnDeserialized
 * hook. A CurrencyId missing from the payload is then 0, not -1. Calendar is never created here
 * and may stay null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;

namespace Welrevio.BO.Billing
{
    /// <summary>
    /// These attributes register four types with the data contract serializer as known types.
    /// </summary>
    [DataContract]
    [KnownType(typeof(TariffCalendar))]
    [KnownType(typeof(TariffCharge))]
    [KnownType(typeof(TariffParameter))]
    [KnownType(typeof(TariffSpecialPeriod))]
    public class Tariff : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Billing.Tariff";

        public override int ObjectTypeID
        {
            get { return -1410; }
        }

        public Tariff()
        {
            DayStartTime = 0;
            // CurrencyId starts at -1 rather than 0 for a new instance only.
            CurrencyId = -1;
            SetDefaults();
        }

        /// <summary>
        /// Each list is created only when null, so lists already filled by deserialization are
        /// kept. Calendar is not touched.
        /// </summary>
        private void SetDefaults()
        {
            if (Charges == null)
            {
                Charges = new List<TariffCharge>();
            }

            if (Parameters == null)
            {
                Parameters = new List<TariffParameter>();
            }
        }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.TariffCalendar
                , SystemObjectTypeReferenceID.TariffCalendarInTariff)]
        public TariffCalendar Calendar { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.TariffCharge
               , SystemObjectTypeReferenceID.TariffChargeInTariff)]
        public List<TariffCharge> Charges { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.TariffParameter
                    , SystemObjectTypeReferenceID.TariffParameterInTariff)]
        public List<TariffParameter> Parameters { get; set; }

        [DataMember]
        [SystemPropertyMapping(ContactSystemPropertyDefinitionsID.CurrencyID)]
        public int CurrencyId { get; set; }

        [DataMember]
        [SystemPropertyMapping(BillingSystemPropertyDefinitionsID.DayStartTime)]
        public int DayStartTime { get; set; }

        //---------------
        //Serialization
        #region DeserializationFinalizer

        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            // Without this call, a payload lacking Charges or Parameters would leave those lists
            // null.
            SetDefaults();
        }
        #endregion DeserializationFinalizer
    }
}

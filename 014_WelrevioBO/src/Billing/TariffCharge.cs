/*
 * Defines a tariff charge data object with an optional time-of-use period, a condition and a
 * formula held as computed data, and a list of parameter computations. A unit price and a tax rate
 * can each be given as a plain number or as a formula, next to an optional validity date range and
 * an ordering integer. Every property carries a mapping attribute that ties it to a system
 * property or to an object reference, and that is how its value is linked to stored definitions.
 */
using Welrevio.BO.CustomDataSources;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.ObjectSets;
using Welrevio.BO.SystemTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.Billing
{
    [DataContract]
    public class TariffCharge : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Billing.TariffCharge";

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.TariffCharge;
            }
        }

        public TariffCharge()
        {
            // All references and dates start as null, meaning not set; only Parameters receives a
            // value, through SetDefaults.
            this.TimeOfUse = null;
            this.Condition = null;
            this.Formula = null;
            this.StartDate = null;
            this.EndDate = null;

            SetDefaults();
        }

        /// <summary>
        /// Keeps an existing Parameters list untouched and creates an empty one only when it is
        /// null.
        /// </summary>
        private void SetDefaults()
        {
            if (this.Parameters == null)
                this.Parameters = new List<ComputedData>();
        }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.Period, SystemObjectTypeReferenceID.TariffTimeOfUseInTariffCharge)]
        public Period TimeOfUse { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData, SystemObjectTypeReferenceID.ConditionInTariffCharge)]
        public ComputedData Condition { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData, SystemObjectTypeReferenceID.FormulaInTariffCharge)]
        public ComputedData Formula { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData, SystemObjectTypeReferenceID.ParametersInTariffCharge)]
        public List<ComputedData> Parameters { get; set; }

        [DataMember]
        [SystemPropertyMapping(BillingSystemPropertyDefinitionsID.UnitPrice, "", true)]
        public double? UnitPrice { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData, SystemObjectTypeReferenceID.UnitPriceFormulaInTariffCharge)]
        public ComputedData UnitPriceFormula { get; set; }

        [DataMember]
        [SystemPropertyMapping(BillingSystemPropertyDefinitionsID.TaxRate, "", true)]
        public double? TaxRate { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ComputedData, SystemObjectTypeReferenceID.TaxRateFormulaInTariffCharge)]
        public ComputedData TaxRateFormula { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate)]
        public DateTime? StartDate { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.EndDate)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// A plain int, so a new charge has Order 0 until one is assigned.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Order)]
        public int Order { get; set; }
    }
}

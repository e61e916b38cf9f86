/*
 * Defines one commodity within a budget: the commodity type it covers, the ID of the custom data
 * source it refers to, and the budget periods that break the amount down over time. The nested
 * CommodityType enum is registered as a known type so the data-contract serializer can handle it.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.Budgets
{
    [DataContract]
    [KnownType(typeof(BudgetCommodity.CommodityType))]
    public class BudgetCommodity : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Budgets.BudgetCommodity";

        public BudgetCommodity()
        {
            Periods = ((Periods == null) ? new List<BudgetPeriod>() : Periods);
            // A new instance holds 0 in CommodityTypeID, which matches no enum member, so this
            // check replaces it with ELECTRICITY (1); any nonzero value is kept.
            CommodityTypeID = ((int)CommodityTypeID == default(int) ? CommodityType.ELECTRICITY : CommodityTypeID);
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.BudgetCommodity;
            }
        }

        [DataMember]
        [SystemPropertyMapping(BillingSystemPropertyDefinitionsID.CommodityType)]
        public CommodityType CommodityTypeID { get; set; }

        /// <summary>
        /// Stored as a plain integer ID rather than as an object, yet mapped through an object-type
        /// reference to a custom data source.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.CustomDataSource, SystemObjectTypeReferenceID.CustomDataSourceInBudgetCommodity)]
        public int CustomDataSourceID { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.BudgetPeriod, SystemObjectTypeReferenceID.PeriodInBudgetCommodity,
                                 isParentChildRelationship: true,
                                 isReverseChildSideEntityReferenceAllowed: true)]

        public List<BudgetPeriod> Periods { get; set; }

        [DataContract]
        public enum CommodityType
        {
            [EnumMember]
            ELECTRICITY = 1,
            [EnumMember]
            WATER = 2,
            [EnumMember]
            NATURAL_GAS = 3,
            [EnumMember]
            CO2_EMISSIONS = 4,
            [EnumMember]
            HEAT_CONSUMPTION = 5,
            [EnumMember]
            COLD_CONSUMPTION = 6
        }
    }
}

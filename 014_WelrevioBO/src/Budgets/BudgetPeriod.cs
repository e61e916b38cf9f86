/*
 * Defines one budget period for a commodity: a year, a period type that marks it as monthly,
 * annual or an annual period, and the list of period blocks that carry the dated values. The
 * blocks are mapped as parent-child children with reverse references allowed, and the constructor
 * starts them as an empty list.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Welrevio.BO.Budgets
{
    [DataContract]
    [KnownType(typeof(BudgetPeriod.BudgetPeriodType))]
    public class BudgetPeriod : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Budgets.BudgetPeriod";

        /// <summary>
        /// PeriodBlocks is always null at this point, so an empty list is created; PeriodType and
        /// Year are not defaulted and start at 0, which matches no BudgetPeriodType member.
        /// </summary>
        public BudgetPeriod()
        {
            PeriodBlocks = ((PeriodBlocks == null) ? new List<BudgetPeriodBlock>() : PeriodBlocks);
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.BudgetPeriod;
            }
        }

        /// <summary>
        /// Mapped to CommonSystemPropertyDefinitions Value
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value)]
        public int Year { get; set; }

        [DataMember]
        [SystemPropertyMapping(BillingSystemPropertyDefinitionsID.BudgetPeriodType)]
        public BudgetPeriodType PeriodType { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.BudgetPeriodBlock,
                                  SystemObjectTypeReferenceID.PeriodBlockInBudgetPeriod,
                                  isParentChildRelationship: true,
                                  isReverseChildSideEntityReferenceAllowed: true)]
        public List<BudgetPeriodBlock> PeriodBlocks { get; set; }

        [DataContract]
        public enum BudgetPeriodType
        {
            [EnumMember]
            MONTHLY = 1,
            [EnumMember]
            ANNUAL = 2,
            [EnumMember]
            ANNUAL_PERIOD = 3
        }
    }
}

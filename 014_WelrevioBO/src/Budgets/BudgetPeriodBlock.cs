/*
 * Defines one block of a budget period: an optional start and end date, a rank and an optional
 * numeric value, each mapped to a common system property. The constructor sets nothing, so a new
 * block has null dates, a null value and a rank of 0.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Budgets
{
    [DataContract]
    public class BudgetPeriodBlock : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Budgets.BudgetPeriodBlock";

        public BudgetPeriodBlock()
        {
            
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.BudgetPeriodBlock;
            }
        }

        /// <summary>
        /// Mapped to CommonSystemPropertyDefinitions StartDate
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate)]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Mapped to CommonSystemPropertyDefinitions EndDate
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.EndDate)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Rank is a plain int rather than a nullable one, so an unset rank cannot be told apart
        /// from a rank of 0.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Rank)]
        public int Rank { get; set; }

        /// <summary>
        /// Mapped to CommonSystemPropertyDefinitions Value
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value)]
        public double? Value { get; set; }
    }
}

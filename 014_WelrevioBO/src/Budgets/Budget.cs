/*
 * Defines the budget data object, which links a set of context objects to a list of per-commodity
 * budgets. Both references are marked as parent-child relationships that also allow the reverse
 * child-side reference, and the constructor makes sure neither starts null.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.ObjectSets;
using Welrevio.BO.SystemTypes;

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.Budgets
{
    [DataContract]
    public class Budget : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Budgets.Budget";

        public Budget()
        {
            // At construction both auto-properties are still null, so each conditional always
            // takes its creating branch, which gives an empty object set and an empty commodity
            // list.
            ContextObjects = (ContextObjects == null) ? new ObjectSets.ObjectSet() : ContextObjects;
            Commodities = ((Commodities == null) ? new List<BudgetCommodity> () : Commodities);
            
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.Budget;
            }
        }

        /// <summary>
        /// These are the objects in the current system to which the
        /// budget will be applied.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectSet,
                                  SystemObjectTypeReferenceID.ObjectSetInBudget,
                                  isParentChildRelationship: true,
                                  isReverseChildSideEntityReferenceAllowed: true)]
        [DataMember]
        public ObjectSet ContextObjects { get; set; }

        /// <summary>
        /// Each entry budgets one commodity type through its own periods.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.BudgetCommodity,
                                  SystemObjectTypeReferenceID.CommodityInBudget,
                                  isParentChildRelationship: true,
                                  isReverseChildSideEntityReferenceAllowed: true)]
        [DataMember]
        public List<BudgetCommodity> Commodities { get; set; }
    }
}

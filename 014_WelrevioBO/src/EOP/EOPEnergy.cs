/*
 * Data contract object instance, type id -1704, holding a commodity type, a unit id, an off-peak
 * cost and a peak cost. Each is mapped through SystemPropertyMapping to a system property
 * definition.
 */
using Welrevio.BO.Budgets;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    /// <summary>
    /// Registers the nested BudgetCommodity.CommodityType as a known type for the data contract
    /// serializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Welrevio.BO.Budgets.BudgetCommodity.CommodityType))]
    public class EOPEnergy : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPEnergy";


        public EOPEnergy() {
            // By default
        }

        // By default

        public override int ObjectTypeID {
            get { return -1704; }
        }
                   
        /// <summary>
        /// The commodity type maps to a billing property definition, while unit and the two costs
        /// map to common ones.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.BillingSystemPropertyDefinitionsID.CommodityType, "", true)]
        public BudgetCommodity.CommodityType CommodityTypeID { get; set; }
        
        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.Unit, "", true)]
        public int UnitID { get; set; }

        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.OffPeakCost, "", true)]
        public double OffPeakCost { get; set; }

        [DataMember]
        [SystemPropertyMapping(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID.PeakCost, "", true)]
        public double PeakCost { get; set; }
    }
}

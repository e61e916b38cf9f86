/*
 * One class of an energy efficiency scale, with a display color, an optional threshold and an
 * order, each serialized as a data member and mapped to a system property definition.
 * IntervalLabel is the exception: it has no DataMember attribute, so the data contract serializer
 * neither writes nor reads it.
 */
using System.Linq;
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.EnergyEfficiencies
{    
    [DataContract]
    public class EnergyEfficiencyClass : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.EnergyEfficiencies.EnergyEfficiencyClass";

        /// <summary>
        /// EnergyClass constructor
        /// </summary>
        public EnergyEfficiencyClass():base()
        {
        }
        
        public override int ObjectTypeID
        {
            get 
            {
                return -1251;
            }
        }

        /// <summary>
        /// A plain string with no format check here, so a new class has a null Color.
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Color, nameof(CommonSystemPropertyDefinitionsID.Color), true)]

        public string Color { get; set; }

        /// <summary>
        /// Maximum Threshold for this class
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.HighThreshold, nameof(DataTreatmentSystemPropertyDefinitionsID.HighThreshold), true)]
        public double? Threshold { get; set; }

        /// <summary>
        /// Order of the class on its efficiency
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Order, nameof(CommonSystemPropertyDefinitionsID.Order), true)]
        public int Order { get; set; }

        public string IntervalLabel { get; set; }

        /// <summary>
        /// Empty hook; after deserialization IntervalLabel is null, and Threshold is null when the
        /// payload did not carry it.
        /// </summary>
        [OnDeserialized()]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
        }  
    }    
}

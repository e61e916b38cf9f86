using System.Collections.Generic;
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.EnergyEfficiencies
{    
    [DataContract]
    public class EnergyEfficiencyDefinition : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.EnergyEfficiencies.EnergyEfficiencyDefinition";

        /// <summary>
        /// EnergyEfficiency constructor
        /// </summary>
        public EnergyEfficiencyDefinition():base()
        {
            Classes = Classes == null ? new List<EnergyEfficiencyClass>() : Classes;
        }

        public override int ObjectTypeID
        {
            get 
            {
                return -1250;
            }
        }

        /// <summary>
        /// The target to normalize the treatmnt and consumptions on threshold and consumption
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Objective, nameof(CommonSystemPropertyDefinitionsID.Objective), true)]
        public double? Objective { get; set; }

        /// <summary>
        /// Limites difference between each class
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Step, nameof(CommonSystemPropertyDefinitionsID.Step), true)]
        public double? Step { get; set; }

        /// <summary>
        /// normalize the treatmnt and consumptions on threshold and consumption
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.HighThreshold, nameof(DataTreatmentSystemPropertyDefinitionsID.HighThreshold), true)]
        public double? Threshold { get; set; }

        /// <summary>
        /// The energy classes 
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.EnergyEfficiencyClass, SystemObjectTypeReferenceID.EfficiencyClassInEnergyEfficiencyDefinition, false, true, false)]
        public List<EnergyEfficiencyClass> Classes { get; set; }

        /// <summary>
        /// The backward chain to the target object to retrieve the thenominator for the unit benchmarking
        /// ex: [RelationTypeProperty].[3].[MeteringSystemPropertyDefinitionsID.ValidatedReading]
        /// </summary>
        [DataMember]        
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.TargetReferenceChain, nameof(DataTreatmentSystemPropertyDefinitionsID.TargetReferenceChain), true)]
        public string ReferenceChain { get; set; }

        /// <summary>
        /// The target object to normalize the treatment and consumptions on threshold and consumption        
        /// </summary>
        [DataMember]
        public string ReferencePath { get; set; }

        [OnDeserialized()]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
        }        
    }    
}

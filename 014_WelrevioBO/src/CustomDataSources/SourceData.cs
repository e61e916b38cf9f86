/*
 * Describes one input to a custom data source: the target type, reference chain, object instance
 * or object type; the quantity and how to aggregate it; and value range and period settings. Most
 * members are data members mapped either to data treatment system properties or to object-type
 * references. ObjectTypeID reports the SourceData system type and is serialized as well.
 */
using Welrevio.BO.SystemTypes;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;

namespace Welrevio.BO.CustomDataSources
{
    [System.Runtime.Serialization.DataContract]
    public class SourceData : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomDataSources.SourceData";

        public SourceData() { }
#region Properties

        [System.Runtime.Serialization.DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return (int)SystemTypes.CommonSystemTypesID.SourceData;
            }
        }

        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.TargetType, "", true)]
        [System.Runtime.Serialization.DataMember]
        public TargetType TargetType { get; set; }

        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.TargetReferenceChain, "", true)]
        public string TargetReferenceChain { get; set; }

        /// <summary>
        /// Has neither DataMember nor a mapping attribute, so the data contract does not carry it
        /// and it keeps a value only in the process that set it.
        /// </summary>
        public string TargetReferenceChainName { get; set; }

        /// <summary>
        /// Both target ids are nullable, so an instance target, a type target, or neither can be
        /// recorded. A null id means that reference is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping((int)CommonSystemTypesID.ObjectInstance, (int)SystemObjectTypeReferenceID.ObjectInstanceInSourceData, false, true, false)]
        public int? TargetObjectInstance { get; set; }

        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping((int)CommonSystemTypesID.ObjectType, (int)SystemObjectTypeReferenceID.ObjectTypeInSourceData, false, true, false)]
        public int? TargetObjectType { get; set; }

        /// <summary>
        /// Uses the same object-type mapping as TargetObjectType but holds a name string rather
        /// than the id.
        /// </summary>
        [SystemObjectTypeMapping((int)CommonSystemTypesID.ObjectType, (int)SystemObjectTypeReferenceID.ObjectTypeInSourceData, false, true, false)]
        [System.Runtime.Serialization.DataMember]
        public string TargetObjectTypeName { get; set;}

        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.QuantityType, "", true)]
        [System.Runtime.Serialization.DataMember]
        public QuantityType QuantityType { get; set; }

        /// <summary>
        /// Non-nullable id mapped to a property definition. If it is never set it reads 0, not
        /// null, so "no quantity" cannot be told apart from id 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [SystemObjectTypeMapping((int)CommonSystemTypesID.PropertyDefinition, (int)SystemObjectTypeReferenceID.PropertyDefinitionInSourceData, false, true, false)]
        public int Quantity { get; set; }

        /// <summary>
        /// Shares Quantity's property-definition mapping and holds the name instead of the id.
        /// </summary>
        [SystemObjectTypeMapping((int)CommonSystemTypesID.PropertyDefinition, (int)SystemObjectTypeReferenceID.PropertyDefinitionInSourceData, false, true, false)]
        [System.Runtime.Serialization.DataMember]
        public string QuantityName { get; set; }

        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.AggregationMethod, "", true)]
        public AggregationMethods AggregationMethod { get; set; }

        /// <summary>
        /// Kept as free text, with no parsing or range check in this class. ValueRangeEditable is
        /// stored separately beside it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.ValueRange, "", true)]
        public string ValueRange { get; set; }

        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.ValueRangeEditable, "", true)]
        [System.Runtime.Serialization.DataMember]
        public bool ValueRangeEditable { get; set; }

        /// <summary>
        /// Serialized under the name SpecificPeriod but mapped to the CustomPeriod system property,
        /// so the two names refer to the same setting.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.CustomPeriod, "", true)]
        public string SpecificPeriod { get; set; }

        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping((int)DataTreatmentSystemPropertyDefinitionsID.AvoidGranularityCutting, "", true)]
        public bool AvoidGranularityCutting { get; set; }
        
#endregion
    }

}

/*
 * Data-contract object naming a target object type, both by nullable ID and by name, together with
 * a reference chain string.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using std = Welrevio.BO.SystemTypes;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP
{
    [DataContract]
    public class EOPReferenceType: ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.EOP.EOPReferenceType";

        public EOPReferenceType() : base() {}

        public override int ObjectTypeID
        {
            get
            {
                return -1701;
            }
        }
        
        /// <summary>
        /// TargetObjectTypeName below carries this same mapping attribute with the same reference
        /// ID.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectType, SystemObjectTypeReferenceID.ObjectTypeInEOPReferenceType)]
        [DataMember]
        public int? TargetObjectTypeID { get; set; }
        
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectType, SystemObjectTypeReferenceID.ObjectTypeInEOPReferenceType)]
        [DataMember]
        public string TargetObjectTypeName { get; set; }

        /// <summary>
        /// ReferenceChain maps to the TargetReferenceChain definition.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.TargetReferenceChain, "")]
        public string ReferenceChain { get; set; }
    }
}

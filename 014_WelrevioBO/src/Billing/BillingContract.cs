/*
 * A billing contract object that links an object instance to a tariff over an optional date range,
 * and carries a target reference chain and a list of parameters. SystemPropertyMapping marks each
 * scalar property with the system property definition it maps to. SystemObjectTypeMapping marks
 * each link with a system type and a reference kind. SetDefaults guarantees a non-null parameter
 * list. It runs from the constructor and again from the OnDeserialized hook, because the data
 * contract serializer skips constructors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;

namespace Welrevio.BO.Billing
{
    /// <summary>
    /// This registers BillingContractParameter as a known type for the data contract serializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(BillingContractParameter))]
    public class BillingContract : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Billing.BillingContract";

        /// <summary>
        /// The type code is fixed at -1400. BillingContractParameter uses -1401 and Tariff -1410.
        /// </summary>
        public override int ObjectTypeID
        {
            get { return -1400; }
        }

        public BillingContract()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            // The list is created only when null, so a list already filled by deserialization is
            // kept.
            if (BillingContractParameters == null)
            {
                BillingContractParameters = new List<BillingContractParameter>();
            }
        }


        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.ObjectInstance, SystemObjectTypeReferenceID.ObjectInstanceInBillingContract)]
        public int ObjectInstanceID { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.TargetReferenceChain)]
        public string TargetReferenceChain { get; set; } 

        /// <summary>
        /// invertedRelation: true means the TariffInBillingContract reference is stored in the
        /// opposite direction from the other links of this class.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.Tariff
                                 , SystemObjectTypeReferenceID.TariffInBillingContract
                                 , invertedRelation: true)]
        public int TariffId { get; set; }


        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.StartDate)]
        public DateTime? StartDate { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.EndDate)]
        public DateTime? EndDate { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.BillingContractParameter
                         , SystemObjectTypeReferenceID.ParametersInBillingContract)]
        public List<BillingContractParameter> BillingContractParameters { get; set; } 

        #region DeserializationFinalizer

        /// <summary>
        /// This runs after the serializer fills the object. A payload without
        /// BillingContractParameters therefore still yields an empty list instead of null.
        /// </summary>
        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion DeserializationFinalizer
    }
}

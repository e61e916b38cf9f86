/*
 * One parameter value of a billing contract. The value is held as a string and linked through
 * TariffParameterId to the tariff parameter it fills.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;

namespace Welrevio.BO.Billing
{
    [DataContract]
    public class BillingContractParameter : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Billing.BillingContractParameter";

        /// <summary>
        /// The type code is fixed at -1401, one after BillingContract's -1400.
        /// </summary>
        public override int ObjectTypeID
        {
            get { return -1401; } 
        }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value)]
        public string Value { get; set; }

        /// <summary>
        /// The ID refers to a TariffParameter object through the
        /// TariffParameterInBillingContractParameter reference.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.TariffParameter
                                , SystemObjectTypeReferenceID.TariffParameterInBillingContractParameter)]
        public int TariffParameterId { get; set; }
    }
}

/*
 * A tariff parameter object whose only own property is an integer Order. Its fixed type code is
 * -1414.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;

namespace Welrevio.BO.Billing
{
    [DataContract]
    public class TariffParameter : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Billing.TariffParameter";

        public override int ObjectTypeID
        {
            get { return -1414; }
        }
        /// <summary>
        /// A value missing at construction or in the payload leaves Order at 0.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Order)]
        public int Order { get; set; }
    }
}

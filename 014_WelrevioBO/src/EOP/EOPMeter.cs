/*
 * Data-contract meter object that adds no members beyond a fixed ObjectTypeID; everything else
 * comes from ObjectInstanceBase.
 */
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using std = Welrevio.BO.SystemTypes;

namespace Welrevio.BO.EOP
{
    [DataContract]
    public class EOPMeter: ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.EOP.EOPMeter";

        public EOPMeter() : base() {}

        public override int ObjectTypeID
        {
            get
            {
                return -1703;
            }
        }
    }
}

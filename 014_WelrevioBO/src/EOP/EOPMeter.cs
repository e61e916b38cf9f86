using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.Mappings;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using std = Welrevio.BO.SystemTypes;
using ste = Welrevio.BO.SystemTypes.SystemTypesDescriptor;

namespace Welrevio.BO.EOP
{
    [DataContract]
    public class EOPMeter: ObjectInstanceBase
    {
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

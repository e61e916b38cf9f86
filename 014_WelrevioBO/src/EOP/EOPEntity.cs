using Spider.Solution.CM;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPEntity : Welrevio.BO.Objects.ObjectInstanceBase {

        public EOPEntity() {
            // By default
        }

        public override int ObjectTypeID {
            get { return -1702; }
        }
    }
}

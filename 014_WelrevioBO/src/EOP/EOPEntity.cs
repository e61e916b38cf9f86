/*
 * Data contract object instance with type id -1702 that adds no members of its own to
 * ObjectInstanceBase.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPEntity : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPEntity";


        public EOPEntity() {
            // By default
        }

        public override int ObjectTypeID {
            get { return -1702; }
        }
    }
}

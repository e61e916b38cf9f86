/*
 * Data contract filter holding five lists of integer ids: entities, meters, energies, states and
 * investments.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPFilter {

        public EOPFilter() {
            
            // Each list starts empty rather than null, so callers can add to it or enumerate it
            // without checks. Every null test here is true at construction.
            Entities = Entities == null ? new List<int>() : Entities;
            Meters = Meters == null ? new List<int>() : Meters;
            Energies = Energies == null ? new List<int>() : Energies;
            States = States == null ? new List<int>() : States;            
            Investments = Investments == null ? new List<int>() : Investments;
        }

        [DataMember]
        public List<int> Entities { get; set; }

        [DataMember]
        public List<int> Meters { get; set; }

        [DataMember]
        public List<int> Energies { get; set; }

        [DataMember]
        public List<int> States { get; set; }

        [DataMember]
        public List<int> Investments { get; set; }
    }
}

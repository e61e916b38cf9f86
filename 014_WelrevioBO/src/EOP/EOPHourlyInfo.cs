/*
 * Data contract object instance, type id -1711, with a nullable consumption value and integer
 * off-peak and peak values. All three are mapped to data treatment property definitions.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.EOP {
    [DataContract]
    public class EOPHourlyInfo : Welrevio.BO.Objects.ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.EOP.EOPHourlyInfo";


        public EOPHourlyInfo() {

            // All three start at zero, so Consumption is non-null on a new instance and becomes
            // null only when a caller sets it so.
            OffPeak = 0;
            Peak = 0;
            Consumption = 0;
        }

        // By default

        public override int ObjectTypeID {
            get { return -1711; }
        }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Consumption, "", true)]
        public Double? Consumption { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.OffPeak, "", true)]
        public int OffPeak { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.Peak, "", true)]
        public int Peak { get; set; }
    }
}

/*
 * Data contract object instance with type id -100 holding a Guid and a DorreLioType, each mapped
 * to a system property definition.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Services {
    [DataContract]
    public class DorreLio : ObjectInstanceBase {
        public const string ClassName = "Welrevio.BO.Services.DorreLio";


        // By default

        public override int ObjectTypeID {
            get { return -100; }
        }

        /// <summary>
        /// The Guid maps to a security property definition, while Type maps to a common one.
        /// </summary>
        [SystemPropertyMapping(SecuritySystemPropertyDefinitionsID.Guid, "", true)]
        [DataMember]
        public Guid Guid { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.DorreLioType, "", true)]
        [DataMember]
        public DorreLioType Type { get; set; }
    }
}

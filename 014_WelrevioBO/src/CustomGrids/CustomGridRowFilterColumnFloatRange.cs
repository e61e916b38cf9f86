using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowFilterColumnFloatRange : CustomGridRowFilterColumn
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowFilterColumnFloatRange";

        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -823;
            }
        }

        /// <summary>
        /// Gets or sets the value begin.
        /// </summary>
        /// <value>
        /// The value begin.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(Property.GridPropertyDefinitionsID.ColumnFilterFloatValueBegin)]
        public float ValueBegin { get; set; }

        /// <summary>
        /// Gets or sets the value end.
        /// </summary>
        /// <value>
        /// The value end.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(Property.GridPropertyDefinitionsID.ColumnFilterFloatValueEnd)]
        public float ValueEnd { get; set; }
    }
}

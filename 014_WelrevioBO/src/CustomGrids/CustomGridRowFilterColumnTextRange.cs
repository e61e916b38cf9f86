using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowFilterColumnTextRange : CustomGridRowFilterColumn
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowFilterColumnTextRange";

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
                return -826;
            }
        }
        #region System Properties
        /// <summary>
        /// Gets or sets the value begin.
        /// </summary>
        /// <value>
        /// The value begin.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.ColumnFilterStringValueBegin)]
        public string ValueBegin { get; set; }

        /// <summary>
        /// Gets or sets the value end.
        /// </summary>
        /// <value>
        /// The value end.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.ColumnFilterStringValueEnd)]
        public string ValueEnd { get; set; }
        #endregion
    }
}

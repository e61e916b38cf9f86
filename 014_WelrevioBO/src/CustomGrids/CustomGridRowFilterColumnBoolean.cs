using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowFilterColumnBoolean : CustomGridRowFilterColumn
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowFilterColumnBoolean";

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
                return -827;
            }
        }
        #region System Properties
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.ColumnFilterBoolValue)]
        public bool Value { get; set; }
        #endregion
    }
}

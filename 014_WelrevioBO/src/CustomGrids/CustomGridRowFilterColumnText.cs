/*
 * Holds one string value for a single column filter, adding to the base filter column a property
 * mapped to the grid's string filter value definition.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowFilterColumnText : CustomGridRowFilterColumn
    {
        /// <summary>
        /// Hides the base type's ClassName constant, so code that reads it through this type gets
        /// this variant's own qualified name.
        /// </summary>
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowFilterColumnText";

        /// <summary>
        /// Returns a fixed id that differs from the boolean, float range, station and text range
        /// variants, so each filter column kind can be told apart by its type id.
        /// </summary>
        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -824;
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
        [SystemPropertyMapping(GridPropertyDefinitionsID.ColumnFilterStringValue)]
        public string Value { get; set; }
        #endregion
    }
}

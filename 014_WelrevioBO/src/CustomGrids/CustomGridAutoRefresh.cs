using Welrevio.BO.CustomGrids;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridAutoRefresh : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridAutoRefresh";

        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        [DataMember]
        public override int ObjectTypeID { get { return -815; } }

        #region System Properties
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CustomGridAutoRefresh"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Enabled)]
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.DefaultValue)]
        [DataMember]
        public int DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.MinimumValue)]
        [DataMember]
        public int MinimumValue { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is shown.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is shown; otherwise, <c>false</c>.
        /// </value>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.IsShown)]
        [DataMember]
        public bool IsShown { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [keep row selected on refresh].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [keep row selected on refresh]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(GridPropertyDefinitionsID.KeepRowSelectedOnRefresh)]
        public bool KeepRowSelectedOnRefresh { get; set; }
        #endregion
    }
}

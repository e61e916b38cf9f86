using Welrevio.BO.CustomGrids;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    /// <summary>
    /// The actions of the CustomGrid like adding,deleting or changing an element of the grid
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomGridAction : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridAction";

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
                return -820;
            }
        }

        /// <summary>
        /// Gets the unique name.
        /// </summary>
        /// <value>
        /// The unique name.
        /// </value>
        [SystemTypeSetting]
        public string UNIQUE_NAME
        {
            get
            {
                return "false";
            }
        }
        #region System Properties
        /// <summary>
        /// Gets or sets the custom grid controller action.
        /// </summary>
        /// <value>
        /// The custom grid controller action.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ActionPropertyDefinitionsID.CustomGridControllerAction)]
        public CustomGridControllerAction CustomGridControllerAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is double click action.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is double click action; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ActionPropertyDefinitionsID.IsDoubleClickAction)]
        public bool IsDoubleClickAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show in tool bar].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show in tool bar]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ActionPropertyDefinitionsID.ShowInToolBar)]
        public bool ShowInToolBar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show in context menu].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show in context menu]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ActionPropertyDefinitionsID.ShowInContextMenu)]
        public bool ShowInContextMenu { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show in navigation bar].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show in navigation bar]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ActionPropertyDefinitionsID.ShowInNavigationBar)]
        public bool ShowInNavigationBar { get; set; }

        /// <summary>
        /// Gets or sets the response destination.
        /// </summary>
        /// <value>
        /// The response destination.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(ActionPropertyDefinitionsID.ResponseDestination)]
        public ResponseDestination ResponseDestination { get; set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Order)]
        public int Order { get; set; }
        #endregion
    }
}

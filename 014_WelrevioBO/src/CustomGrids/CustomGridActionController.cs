using System;

namespace Welrevio.BO.CustomGrids
{
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = true)]
    public class CustomGridActionControllerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridActionControllerAttribute"/> class.
        /// </summary>
        /// <param name="startsWith">The starts with.</param>
        /// <param name="controller">The controller.</param>
        public CustomGridActionControllerAttribute(string startsWith, string controller)
        {
            this.StartsWith = startsWith;
            this.Controller = controller;
        }

        /// <summary>
        /// Gets or sets the starts with.
        /// </summary>
        /// <value>
        /// The starts with.
        /// </value>
        public string StartsWith { get; private set; }
        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>
        /// The controller.
        /// </value>
        public string Controller { get; private set; }
    }

    /// <summary>
    /// Mapper for used for set action ToolBar and ContextMenu
    /// </summary>
    public class CustomGridActionInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGridActionInfo"/> class.
        /// </summary>
        public CustomGridActionInfo()
        {
            this.Controller = string.Empty;
            this.Action = string.Empty;
            this.Icon = string.Empty;
            this.Tooltip = string.Empty;

            this.RowSelection = CustomGrids.RowSelection.DEFAULT;
        }

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>
        /// The controller.
        /// </value>
        public string Controller { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public string Icon { get; set; }

        /// <summary>
        /// Gets or sets the tooltip.
        /// </summary>
        /// <value>
        /// The tooltip.
        /// </value>
        public string Tooltip { get; set; }

        /// <summary>
        /// Gets or sets the row selection.
        /// </summary>
        /// <value>
        /// The row selection.
        /// </value>
        public RowSelection RowSelection { get; set; }
    }
}

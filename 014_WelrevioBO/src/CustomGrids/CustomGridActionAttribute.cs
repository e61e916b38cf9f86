/*
 * Attribute for enum-style fields, at most one per field, that holds the settings of a custom grid
 * action: URL action, icon, tooltip key, required permission, row-selection rule and mode group.
 * All values are set once in the constructor, and the private setters keep them fixed after the
 * attribute is applied.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Security;
using System;

namespace Welrevio.BO.CustomGrids
{
    /// <summary>
    /// Defines extended metadata for an Grid Custom Action
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class CustomGridActionAttribute : Attribute
    {
        /// <summary>
        /// Only the last two arguments are optional. A field that omits them gets
        /// RowSelection.DEFAULT and ModeGroup.ALWAYS.
        /// </summary>
        public CustomGridActionAttribute(String urlAction, String icon, String tooltipKey, Permission permission, RowSelection rowSelection = RowSelection.DEFAULT, ModeGroup modeGroup = ModeGroup.ALWAYS)
        {
            this.UrlAction = urlAction;
            this.Icon = icon;
            this.TooltipKey = tooltipKey;
            this.Permission = permission;
            this.RowSelection = rowSelection;
            this.ModeGroup = modeGroup;
        }

        public String UrlAction { get; private set; }
        public String Icon { get; private set; }
        public String TooltipKey { get; private set; }
        public Permission Permission { get; private set; }
        public RowSelection RowSelection { get; private set; }
        public ModeGroup ModeGroup { get; private set; }
    }
}

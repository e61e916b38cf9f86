/*
 * Enumerates custom grid actions, and each action member carries a CustomGridActionAttribute with
 * six arguments: two strings around a jQuery UI icon class, then a Permission, a RowSelection and
 * a ModeGroup. Three enum-level CustomGridActionControllerAttribute entries pair a member-name
 * prefix with a second string. Values are grouped in numbered blocks by prefix: low numbers for
 * the general and STANDARD_ members, the 1000s for GENERIC_ and the 2000s for VIEWER_EVENT_.
 */
namespace Welrevio.BO.DataManipulators
{
    using Welrevio.BO.CustomGrids;
    using Welrevio.BO.Security;

    /// <summary>
    /// The attribute is applied three times to one enum, so its definition must allow multiple use.
    /// STANDARD_ and GENERIC_ both pair with App.DataGrid, and VIEWER_EVENT_ pairs with
    /// App.EventSummary.
    /// </summary>
    [CustomGridActionControllerAttribute("GENERIC_", "App.DataGrid")]
    [CustomGridActionControllerAttribute("VIEWER_EVENT_", "App.EventSummary")]
    [CustomGridActionControllerAttribute("STANDARD_", "App.DataGrid")]
    public enum CustomGridControllerAction
    {
        /// <summary>
        /// UNDEFINED and NONE carry no action attribute, so looking that attribute up on them by
        /// reflection finds nothing.
        /// </summary>
        UNDEFINED = -1,
        NONE = 0,
        /// <summary>
        /// SEPARATOR passes empty strings for both text arguments, with Permission.ALL and
        /// ModeGroup.ALWAYS, so only its icon is set.
        /// </summary>
        [CustomGridActionAttribute("", "ui-icon-grip-dotted-vertical", "", Permission.ALL, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        SEPARATOR = 1,
        [CustomGridActionAttribute("STANDARD_ADVANCED_OPTIONS", "ui-icon-wrench", "STANDARD_ADVANCED_OPTIONS", Permission.STANDARD_ADVANCED_OPTIONS, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        STANDARD_ADVANCED_OPTIONS = 2,
        /// <summary>
        /// Every third string drops the member's prefix (PRINT here) except the one on
        /// STANDARD_ADVANCED_OPTIONS.
        /// </summary>
        [CustomGridActionAttribute("notRequired", "ui-icon-print", "PRINT", Permission.GENERIC_PRINT, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        GENERIC_PRINT = 1000,
        [CustomGridActionAttribute("EXPORT", "ui-icon-arrowthickstop-1-s", "EXPORT", Permission.GENERIC_EXPORT, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        GENERIC_EXPORT = 1001,
        /// <summary>
        /// Every VIEWER_EVENT_ member uses ModeGroup.LIVE alone except CONFIGURE, FILTERS and
        /// DISPLAY, which use ALWAYS, and COMMENTS, which uses LIVE | HISTORICAL.
        /// </summary>
        [CustomGridActionAttribute("ImageZoneUrlGet", "ui-icon-image", "GOTO_ZONE", Permission.VIEWER_EVENT_GOTO_ZONE, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_GOTO_ZONE = 2000,
        [CustomGridActionAttribute("Assist", "ui-icon-help", "ASSIST_HELP", Permission.VIEWER_EVENT_ASSIST_HELP, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_ASSIST_HELP = 2001,
        /// <summary>
        /// This is the only member with RowSelection.SELECT_ALL; all others use DEFAULT.
        /// </summary>
        [CustomGridActionAttribute("AcknowledgeAll", "ui-icon-circle-check", "ACK_ALL", Permission.VIEWER_EVENT_ACK_ALL, RowSelection.SELECT_ALL, ModeGroup.LIVE)]
        VIEWER_EVENT_ACK_ALL = 2002,
        [CustomGridActionAttribute("AcknowledgeSelected", "ui-icon-check", "ACK_SELECTED", Permission.VIEWER_EVENT_ACK_SELECTED, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_ACK_SELECTED = 2003,
        [CustomGridActionAttribute("ForceEnd", "ui-icon-closethick", "FORCE_END", Permission.VIEWER_EVENT_FORCE_END, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_FORCE_END = 2004,
        [CustomGridActionAttribute("Message", "ui-icon-pin-w", "MESSAGES", Permission.VIEWER_EVENT_MESSAGES, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_MESSAGES = 2005,
        /// <summary>
        /// This is the only member that combines two ModeGroup values with a bitwise OR.
        /// </summary>
        [CustomGridActionAttribute("Comment", "ui-icon-comment", "COMMENTS", Permission.VIEWER_EVENT_COMMENTS, RowSelection.DEFAULT, ModeGroup.LIVE | ModeGroup.HISTORICAL)]
        VIEWER_EVENT_COMMENTS = 2006,
        [CustomGridActionAttribute("Handler", "ui-icon-person", "HANDLER_NAME", Permission.VIEWER_EVENT_HANDLER_NAME, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_HANDLER_NAME = 2007,
        [CustomGridActionAttribute("AlarmLevelInhibitSelected", "ui-icon-minus", "INHIBIT_SELECTED_ALARM_LEVELS", Permission.VIEWER_EVENT_INHIBIT_SELECTED, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_INHIBIT_SELECTED = 2008,
        /// <summary>
        /// The member name, the third string ALARM_LEVEL_INHIBITION and
        /// Permission.VIEWER_EVENT_ALARM_LEVEL_INHIBITION all differ, so a search by one of these
        /// names will not find the others.
        /// </summary>
        [CustomGridActionAttribute("AlarmLevelInhibit", "ui-icon-circle-minus", "ALARM_LEVEL_INHIBITION", Permission.VIEWER_EVENT_ALARM_LEVEL_INHIBITION, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_INHIBIT_ALARM_LEVELS = 2009,
        [CustomGridActionAttribute("Configure", "ui-icon-gear", "CONFIGURE", Permission.VIEWER_EVENT_CONFIGURE, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        VIEWER_EVENT_CONFIGURE = 2010,
        [CustomGridActionAttribute("Filters", "ui-icon-search", "FILTER", Permission.VIEWER_EVENT_FILTERS, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        VIEWER_EVENT_FILTERS = 2011,
        /// <summary>
        /// This is the only member whose icon class is an empty string.
        /// </summary>
        [CustomGridActionAttribute("AcknowledgeAndAssist", "", "ACK_AND_ASSIST", Permission.VIEWER_EVENT_ACK_AND_ASSIST, RowSelection.DEFAULT, ModeGroup.LIVE)]
        VIEWER_EVENT_ACK_AND_ASSIST = 2012,
        /// <summary>
        /// Shares ui-icon-wrench with STANDARD_ADVANCED_OPTIONS.
        /// </summary>
        [CustomGridActionAttribute("Display", "ui-icon-wrench", "DISPLAY", Permission.VIEWER_EVENT_DISPLAY, RowSelection.DEFAULT, ModeGroup.ALWAYS)]
        VIEWER_EVENT_DISPLAY = 2013
    }
}

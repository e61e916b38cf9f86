/*
 * Column names for event rows, kept as string constants so that every lookup uses the same
 * spelling.
 */
namespace Welrevio.Apps.Viewer.EventSummary.Models
{
    // ReSharper disable once InconsistentNaming
    public class Constants
    {
        /// <summary>
        /// These are const, so their values are compiled into every assembly that uses them; if a
        /// value changes, those assemblies must be rebuilt. Each value must match the column name
        /// where it is looked up.
        /// </summary>
        public const string ACKIDCOLUMN = "AckId";
        public const string ACKSTNAMECOLUMN = "AckStnName";
        public const string ACKTIMECOLUMN = "AckTime";
        public const string ALARMPATHCOLUMN = "AlarmPath";
        public const string ALERTIDCOLUMN = "AlertId";
        public const string CLASSCOLUMN = "Class";
        public const string COMMENTIDCOLUMN = "CommentId";
        public const string COMNOCOLUMN = "ComNo";
        public const string CONTEXTNAMEORIDCOLUMN = "ContextNameOrId";
        public const string ENDTIMECOLUMN = "EndTime";
        public const string EVENTIDCOLUMN = "EventId";
        public const string FAMILYCOLUMN = "Family";
        public const string HANDLERNAMECOLUMN = "HandlerName";
        public const string IMAGENAMECOLUMN = "ImageName";
        public const string INFOFILECOLUMN = "InfoFile";
        public const string NAMECOLUMN = "Name";
        public const string NAMEACKMACROCOLUMN = "NameAckMacro";
        public const string NAMEENDMACROCOLUMN = "NameEndMacro";
        public const string NAMESTARTMACROCOLUMN = "NameStartMacro";
        public const string SEVERITYCOLUMN = "Severity";
        public const string SIDCOLUMN = "SID";
        public const string STARTTIMECOLUMN = "StartTime";
        public const string TEXTCOLUMN = "Text";
        public const string UNICODEFAMILYCOLUMN = "UnicodeFamily";
        public const string WINDOWNAMECOLUMN = "WindowName";
        public const string ZONECOLUMN = "Zone";
        public const string ZONENAMECOLUMN = "ZoneName";
    }
}

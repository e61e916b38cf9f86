/*
 * Event summary alarm filter entity that owns a status object and an offline filter definition,
 * and turns that definition into lower and upper VfiLrm bound records. CreateNewWithDefaultValues
 * builds an online filter with GUID-based names and an optional application id. ExtractLower and
 * ExtractHigher both run DefLrmFilter, which reads the offline definition's time periods, ranges
 * and user fields and takes each range's begin or end depending on the side requested.
 * ExtractPeriodAsRange parses time periods from JSON and GetTheAdjustedDateValue turns them into
 * Unix seconds, with open ranges mapped to 0 and uint.MaxValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.CustomPeriods;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;

namespace Welrevio.BO.Apps.EventSummary
{
    [Serializable]
    [DataContract]
    public class EventSummaryAlarmFilter : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Apps.EventSummary.EventSummaryAlarmFilter";

        /// <summary>
        /// Allocates the filter list, status and offline definition so a new filter has no null
        /// children when AssertValid or DefLrmFilter dereference them.
        /// </summary>
        public EventSummaryAlarmFilter()
        {
            this.AlarmFilters = new List<string>();
            this.Status = new EventSummaryAlarmFilterStatus();
            this.Offline_Serialized = new EventSummaryAlarmFilterOffline_Serialized();
        }

        public static EventSummaryAlarmFilter CreateNewWithDefaultValues(int instanceId, int? applicationID = null)
        {
            EventSummaryAlarmFilter alarmFilter = new EventSummaryAlarmFilter();
            // Starts with ID -1 and the given grid instance; ApplicationID is set on the filter
            // and on its status only when applicationID has a value.
            alarmFilter.ID = -1;
            alarmFilter.CustomGridInstance = instanceId;

            if (applicationID.HasValue)
            {
                alarmFilter.ApplicationID = applicationID.Value;
            }

            alarmFilter.Name = "EventSummaryAlarmFilter:" + Guid.NewGuid().ToString();

            if (applicationID.HasValue)
            {
                alarmFilter.Status.ApplicationID = applicationID.Value;
            }

            alarmFilter.Status.Name = "EventSummaryAlarmFilterStatus:" + Guid.NewGuid().ToString();

            // Replaces the offline definition allocated by the constructor with one built by that
            // type's own factory, passing the same optional application id.
            alarmFilter.Offline_Serialized = EventSummaryAlarmFilterOffline_Serialized.CreateNewWithDefaultValues(applicationID);
            alarmFilter.IsOnlineOrOffline = EventSummaryAlarmFilterOnline.ONLINE;

            return alarmFilter;
        }

        /// <summary>
        /// Checks this filter's ApplicationID first, then calls AssertValid on Status and
        /// Offline_Serialized with the same appId; the first mismatch found throws
        /// ArgumentException.
        /// </summary>
        public void AssertValid(int? appId)
        {
            if (appId.HasValue && (appId.Value != ApplicationID || ApplicationID == null))
                throw new ArgumentException("Incorrect ApplicationID");

            this.Status.AssertValid(appId);
            this.Offline_Serialized.AssertValid(appId);
        }

        [DataMember]
        public override int ObjectTypeID
        {
            get { return -831; }
        }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "false"; } }

        [SystemObjectTypeMapping(CommonSystemTypesID.CustomGridCustomizedInstance, SystemObjectTypeReferenceID.EventSummaryFilterInEventSummaryAlarmFilter, true, true, false)]
        [DataMember]
        public int CustomGridInstance { get; set; }

        [SystemPropertyMapping(AppEventSummaryID.AlarmFilters, "", true)]
        [DataMember]
        public List<string> AlarmFilters { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.EventSummaryAlarmFilterStatus, SystemObjectTypeReferenceID.AlarmFilterStatusInAlarmFilter, false, true, true)]
        [DataMember]
        public EventSummaryAlarmFilterStatus Status { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.EventSummaryAlarmFilterOffline, SystemObjectTypeReferenceID.AlarmFilterOfflineInAlarmFilter, false, true, true)]
        [DataMember]
        public EventSummaryAlarmFilterOffline_Serialized Offline_Serialized { get; set; }

        [SystemPropertyMapping(AppEventSummaryID.IsOnlineOrOffline, "", true)]
        [DataMember]
        public EventSummaryAlarmFilterOnline IsOnlineOrOffline { get; set; }

        public bool IsMatch(BO.Events.Event item)
        {
            return false;
        }

        /// <summary>
        /// Convenience overload that resolves the period relative to the current local time from
        /// DateTime.Now.
        /// </summary>
        public static Range<DateTime> ExtractPeriodAsRange(bool enabled, string stringTime, int periodIndex = 0)
        {
            DateTime now = DateTime.Now;
            return ExtractPeriodAsRange(enabled, stringTime, now, periodIndex);
        }
        
        /// <summary>
        /// Example: a disabled period yields the full DateTime range; an enabled one whose JSON
        /// holds a single period fails for periodIndex 1 because Count 1 &lt; 1 + 1. Dates are
        /// parsed with the period's own format, or dd/MM/yyyy, and a "/" separator.
        /// </summary>
        public static Range<DateTime> ExtractPeriodAsRange(bool enabled, string stringTime, DateTime startDate, int periodIndex = 0)
        {
            if (!enabled)
                return new Range<DateTime>(DateTime.MinValue, DateTime.MaxValue);

            // Only enabled periods need text; a disabled one has already returned even when
            // stringTime is null.
            if (string.IsNullOrEmpty(stringTime))
                throw new ArgumentNullException("stringTime");

            CustomPeriod customPeriod = null;
            customPeriod = CustomPeriodHelper.BuildFromJSON(stringTime, startDate);

            if (customPeriod == null || customPeriod.Periods.Count < periodIndex + 1)
                throw new ArgumentException("No period defined for specified index");

            string format = string.IsNullOrEmpty(customPeriod.DateFormat) ? "dd/MM/yyyy" : customPeriod.DateFormat;

            DateTime? from = null;
            DateTime? to = null;

            from = CustomPeriodHelper.ParseJQueryDate(customPeriod.Periods[periodIndex].From, format, "/");
            to = CustomPeriodHelper.ParseJQueryDate(customPeriod.Periods[periodIndex].To, format, "/");

            // Both ends must parse; a missing From or To throws instead of yielding an open-ended
            // range.
            if (!from.HasValue)
                throw new ArgumentException("No begin date defined");

            if (!to.HasValue)
                throw new ArgumentException("No end date defined");

            return new Range<DateTime>(from.Value, to.Value);
        }

        public VfiLrm ExtractLower(FilterCustomGrid filterCustomGrid)
        {
            return DefLrmFilter(filterCustomGrid, from: true);
        }

        public VfiLrm ExtractHigher(FilterCustomGrid filterCustomGrid)
        {
            return DefLrmFilter(filterCustomGrid, from: false);
        }

        /// <summary>
        /// Converts the chosen end of the range to Unix seconds. A begin of DateTime.MinValue on
        /// the lower side gives 0 and an end of DateTime.MaxValue on the upper side gives
        /// uint.MaxValue, so disabled periods impose no limit.
        /// </summary>
        private uint GetTheAdjustedDateValue(FilterCustomGrid filterCustomGrid, bool from, Range<DateTime> range)
        {
            if (from && DateTime.MinValue ==  range.Begin)
            {
                return uint.MinValue;
            }

            if (!from && DateTime.MaxValue == range.End)
            {
                return uint.MaxValue;
            }

            //it's used in the filter from - begin of the period
            //it's used in the filter to - end of the period
            var datetime = from ? range.Begin : range.End;

            //to local time
            var localDt = datetime.ToLocalTime(filterCustomGrid.TimeZoneName);

            //the difference of the time
            var difference = localDt - datetime;

            // Applies the zone offset in reverse: if converting to the grid's time zone yields a
            // time two hours later, newDt is two hours earlier than datetime before it becomes
            // Unix seconds.
            DateTime newDt = datetime - difference;

            uint unixTime = (uint)newDt.ToUnixTime(DateTimeUnixExtension.UnixTimePrecision.Seconds);

            return unixTime;
        }

        /// <summary>
        /// Builds one side of the filter: from true picks each range's Begin, false its End.
        /// Periods are always read at index 0, relative to now.
        /// </summary>
        private VfiLrm DefLrmFilter(FilterCustomGrid filterCustomGrid, bool from)
        {
            VfiLrm vfiLrm = new VfiLrm();
            var alarmFilter = this.Offline_Serialized;

            //time interval
            Range<DateTime> startTimeRange = ExtractPeriodAsRange(alarmFilter.StartTimeEnabled, alarmFilter.StartTime);
            Range<DateTime> endTimeRange = ExtractPeriodAsRange(alarmFilter.EndTimeEnabled, alarmFilter.EndTime);
            Range<DateTime> ackTimeRange = ExtractPeriodAsRange(alarmFilter.AcknowledgeTimeEnabled, alarmFilter.AcknowledgeTime);

            //time interval
            vfiLrm.ulStartTime = GetTheAdjustedDateValue(filterCustomGrid, from, startTimeRange);
            vfiLrm.usStartMili = 0;
            vfiLrm.ulEndTime = GetTheAdjustedDateValue(filterCustomGrid, from, endTimeRange);
            // The start and end milliseconds are fixed at 0 and 999 in both the lower and the
            // upper record.
            vfiLrm.usEndMili = 999;
            vfiLrm.ulAckTime = GetTheAdjustedDateValue(filterCustomGrid, from, ackTimeRange);

            //user
            vfiLrm.szUser = string.Empty;

            //severity
            Range<ushort> severity = Range<ushort>.Parse(alarmFilter.SeverityRange);
            // Range<ushort>.Parse reads the text range from the offline definition; severity and
            // zone bounds are ushort, family and user-field bounds are strings.
            vfiLrm.usSeverity = from ? severity.Begin : severity.End;

            //zone
            Range<ushort> zone = Range<ushort>.Parse(alarmFilter.ZoneRange);
            vfiLrm.usZone = from ? zone.Begin : zone.End;

            //Alarm Status
            vfiLrm.ulAttr = 0x00000001u;

            //not processed yet
            vfiLrm.szIdentity = string.Empty;
            vfiLrm.szName = string.Empty;

            //family
            Range<string> family = Range<string>.Parse(alarmFilter.FamilyRange);
            vfiLrm.szUnicodeFamilyName = from ? family.Begin : family.End;

            //not processed yet
            vfiLrm.szText = string.Empty;
            vfiLrm.m_CommentId = string.Empty;
            vfiLrm.m_Path = string.Empty;

            //user status
            vfiLrm.m_ulTimeStampState0 = alarmFilter.AlarmUserStatus0 ? 1u : 0u;
            // The user status flags are stored as 1 or 0 in the timestamp fields, the same in the
            // lower and upper records, since they do not depend on from.
            vfiLrm.m_szUserNameState0 = string.Empty;
            vfiLrm.m_ulTimeStampState1 = alarmFilter.AlarmUserStatus1 ? 1u : 0u;
            vfiLrm.m_szUserNameState1 = string.Empty;

            //user fields
            vfiLrm.m_UserFieldList = new List<string>();

            // Five user fields are always added, in order 0 to 4, so m_UserFieldList has exactly
            // five entries on both sides.
            Range<string> aux0 = Range<string>.Parse(alarmFilter.AlarmUserField0);
            vfiLrm.m_UserFieldList.Add(from ? aux0.Begin : aux0.End);

            Range<string> aux1 = Range<string>.Parse(alarmFilter.AlarmUserField1);
            vfiLrm.m_UserFieldList.Add(from ? aux1.Begin : aux1.End);

            Range<string> aux2 = Range<string>.Parse(alarmFilter.AlarmUserField2);
            vfiLrm.m_UserFieldList.Add(from ? aux2.Begin : aux2.End);

            Range<string> aux3 = Range<string>.Parse(alarmFilter.AlarmUserField3);
            vfiLrm.m_UserFieldList.Add(from ? aux3.Begin : aux3.End);

            Range<string> aux4 = Range<string>.Parse(alarmFilter.AlarmUserField4);
            vfiLrm.m_UserFieldList.Add(from ? aux4.Begin : aux4.End);

            //not processed yet
            vfiLrm.m_szHandlerName = string.Empty;

            return vfiLrm;
        }
    }
}

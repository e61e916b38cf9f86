/*
 * Decides whether an alert passes the status part of an event-summary filter. Each of six status
 * fields carries INCLUDE and EXCLUDE flags. The extension methods in
 * EventSummaryAlarmFilterStatusTypeEM reduce a field to two answers: whether it filters at all,
 * and whether it keeps matching alerts. IsMatch applies the active fields in turn to a
 * CmAlertShort and the owning EventSummaryAlarmFilter, and stops testing once one field rejects
 * the alert.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Util;

namespace Welrevio.BO.Apps.EventSummary
{
    [DataContract]
	[Serializable]
	public class EventSummaryAlarmFilterStatus : ObjectInstanceBase
	{
		public const string ClassName = "Welrevio.BO.Apps.EventSummary.EventSummaryAlarmFilterStatus";

		[DataMember]
		public override int ObjectTypeID
		{
			get
			{
				return -834;
			}
		}
		[SystemTypeSetting("", "", "1.0")]
		public string UNIQUE_NAME
		{
			get
			{
				return "false";
			}
		}

        /// <summary>
        /// Uses the same ApplicationID rule as the other event-summary objects: with a non-null
        /// appId the ID must be present and equal, and a null appId passes. This type has no nested
        /// objects to check.
        /// </summary>
        public void AssertValid(int? appId)
        {
            if (appId != null)
            {
                if ((int)appId != this.ApplicationID.GetValueOrDefault() || !this.ApplicationID.HasValue)
                {
                    throw new ArgumentException("Incorrect ApplicationID");
                }
            }
        }


		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.StartedEvents, "")]
		public EventSummaryAlarmFilterStatusType StartedEvents
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AcknowledgedEvents, "")]
		[DataMember]
		public EventSummaryAlarmFilterStatusType AcknowledgedEvents
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.EndedEvents, "")]
		[DataMember]
		public EventSummaryAlarmFilterStatusType EndedEvents
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.HistorizedEvents, "")]
		public EventSummaryAlarmFilterStatusType HistorizedEvents
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.UserStatus0, "")]
		[DataMember]
		public EventSummaryAlarmFilterStatusType UserStatus0
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.UserStatus1, "")]
		[DataMember]
		public EventSummaryAlarmFilterStatusType UserStatus1
		{
			get;
			set;
		}

        /// <summary>
        /// The result starts true, and each later test runs only while it is still true, so the
        /// first active field that rejects the alert decides. A field with neither flag is skipped.
        /// Example: StartedEvents INCLUDE together with EndedEvents INCLUDE never matches, because
        /// the first requires the alert not to be ended and the second requires it to be ended.
        /// </summary>
        public bool IsMatch(CmAlertShort alert, EventSummaryAlarmFilter f)
        {
            var result = true;
            // The user statuses read the first two state-info entries, so when either of these
            // filters is on, the alert's m_StateInfoList needs at least two items. A timestamp
            // above zero counts as set.
            if (result && EventSummaryAlarmFilterStatusTypeEM.IsFilterOn(this.UserStatus0))
            {
                if (EventSummaryAlarmFilterStatusTypeEM.IsShow(this.UserStatus0))
                    result = alert.m_StateInfoList[0].m_TimeStamp.MiliSeconds > 0;
                else
                    result = !(alert.m_StateInfoList[0].m_TimeStamp.MiliSeconds > 0);
            }
            if (result && EventSummaryAlarmFilterStatusTypeEM.IsFilterOn(this.UserStatus1))
            {
                if (EventSummaryAlarmFilterStatusTypeEM.IsShow(this.UserStatus1))
                    result = alert.m_StateInfoList[1].m_TimeStamp.MiliSeconds > 0;
                else
                    result = !(alert.m_StateInfoList[1].m_TimeStamp.MiliSeconds > 0);
            }
            // Showing started events means keeping alerts whose Ended attribute is false.
            if (result && EventSummaryAlarmFilterStatusTypeEM.IsFilterOn(this.StartedEvents))
            {
                if (EventSummaryAlarmFilterStatusTypeEM.IsShow(this.StartedEvents))
                    result = !alert.m_Attr.Ended;
                else
                    result = alert.m_Attr.Ended;
            }

            if (result && EventSummaryAlarmFilterStatusTypeEM.IsFilterOn(this.AcknowledgedEvents))
            {
                if (EventSummaryAlarmFilterStatusTypeEM.IsShow(this.AcknowledgedEvents))
                    result = alert.IsAcked();
                else
                    result = !alert.IsAcked();
            }

            if (result && EventSummaryAlarmFilterStatusTypeEM.IsFilterOn(this.EndedEvents))
            {
                if (EventSummaryAlarmFilterStatusTypeEM.IsShow(this.EndedEvents))
                    result = alert.m_Attr.Ended;
                else
                    result = !alert.m_Attr.Ended;
            }
            // This test looks only at the filter's mode, not at the alert. INCLUDE keeps every
            // alert when the filter is not ONLINE and none when it is; EXCLUDE does the reverse. f
            // is used only here, so it may be null when this field is off.
            if (result && EventSummaryAlarmFilterStatusTypeEM.IsFilterOn(this.HistorizedEvents))
            {
                bool isOnline = f.IsOnlineOrOffline == EventSummaryAlarmFilterOnline.ONLINE;
                if (EventSummaryAlarmFilterStatusTypeEM.IsShow(this.HistorizedEvents))
                    result = !isOnline;
                else
                    result = isOnline;
            }

            return result;
        }


    }
	public static class EventSummaryAlarmFilterStatusTypeEM
	{
		/// <summary>
		/// A field filters when either flag is present.
		/// </summary>
		public static bool IsFilterOn(this EventSummaryAlarmFilterStatusType field)
		{
			if (field.HasFlag(EventSummaryAlarmFilterStatusType.EXCLUDE))
			{
				return true;
			}
			if (field.HasFlag(EventSummaryAlarmFilterStatusType.INCLUDE))
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Only INCLUDE means show, so a field carrying both flags counts as on and showing;
        /// IsMatch treats EXCLUDE alone as the hide case.
        /// </summary>
        public static bool IsShow(this EventSummaryAlarmFilterStatusType field)
        {
            if (field.HasFlag(EventSummaryAlarmFilterStatusType.INCLUDE))
            {
                return true;
            }
            return false;
        }


	}


}

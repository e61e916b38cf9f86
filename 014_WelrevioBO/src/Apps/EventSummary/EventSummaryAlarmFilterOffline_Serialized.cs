/*
 * Holds the stored settings of an offline alarm filter. These are time bounds, each with an on/off
 * switch, then severity, zone and family ranges kept as strings made by Range<T>.ToString, five
 * user-field ranges and a nested EventSummaryAlarmClass. The parameterless constructor gives every
 * string property a non-null value. CreateNewWithDefaultValues builds a ready-to-save instance
 * with fresh names and a default time window, and copies the application ID into the nested class.
 * AssertValid then checks that this object and its Class belong to the given application.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Util;

namespace Welrevio.BO.Apps.EventSummary
{
    [DataContract]
	[Serializable]
	public class EventSummaryAlarmFilterOffline_Serialized : ObjectInstanceBase
	{


		/// <summary>
		/// Only StartTimeEnabled is switched on. The ranges are filled so that no string property
		/// is null after construction. Severity and zone are encoded with Range&lt;int&gt;, which
		/// gives "|Int32|0|65535|", and the string ranges come out as "|String|||".
		/// </summary>
		public EventSummaryAlarmFilterOffline_Serialized()
		{
		    var rangeUShort = (new Range<int>(UInt16.MinValue, UInt16.MaxValue)).ToString();
            var rangeString = (new Range<string>(string.Empty, string.Empty)).ToString();

            this.StartTimeEnabled = true;
            this.StartTime = String.Empty;
            this.EndTimeEnabled = false;
            this.EndTime = String.Empty;
            this.AcknowledgeTimeEnabled = false;
            this.AcknowledgeTime = String.Empty;
            this.SeverityRange = rangeUShort;
            this.ZoneRange = rangeUShort;
            this.FamilyRange = rangeString;
            // An empty class object lets AssertValid and the factory reach Class without a null
            // check.
            this.Class = new EventSummaryAlarmClass();
            this.FamilyRange = rangeString;
            this.AlarmUserField0 = rangeString;
            this.AlarmUserField1 = rangeString;
            this.AlarmUserField2 = rangeString;
            this.AlarmUserField3 = rangeString;
            this.AlarmUserField4 = rangeString;

        }

        /// <summary>
        /// Starts from the constructor and then overwrites every filter field. ID is set to -1. The
        /// object and its Class get names ending in a new GUID, so each call produces distinct
        /// names. When applicationID is null, neither ApplicationID is touched.
        /// </summary>
        public static EventSummaryAlarmFilterOffline_Serialized CreateNewWithDefaultValues(int? applicationID = null)
        {
            // Unlike the constructor, this uses Range<UInt16>, so the default severity and zone
            // strings read "|UInt16|0|50000|". Range<T>.Parse accepts only a string whose type
            // name matches T, so these strings must be read back as Range<UInt16>.
            var rangeUShort = (new Range<UInt16>(UInt16.MinValue, (UInt16)50000)).ToString();
            var rangeString = (new Range<string>(string.Empty, string.Empty)).ToString();
            EventSummaryAlarmFilterOffline_Serialized ret = new EventSummaryAlarmFilterOffline_Serialized();

            ret.ID = -1;
            if (applicationID != null)
            {
                ret.ApplicationID = applicationID;
            }
            ret.Name = "EventSummaryAlarmFilterOffline_Serialized:" + Guid.NewGuid().ToString();
            var startTimeStr = CustomPeriodHelper.GetDefaultStartDateForEventViewer();
            // EndTime and AcknowledgeTime receive the same string but stay disabled, which leaves
            // the start bound as the only active time limit.
            var endTimeStr = CustomPeriodHelper.GetDefaultRelative();
            ret.StartTime = startTimeStr;
            ret.EndTime = endTimeStr;
            ret.AcknowledgeTime = endTimeStr;
            ret.StartTimeEnabled = true;
            ret.EndTimeEnabled = false;
            ret.AcknowledgeTimeEnabled = false;
            ret.SeverityRange = rangeUShort;
            ret.ZoneRange = rangeUShort;
            ret.FamilyRange = rangeString;
            ret.AlarmUserField0 = rangeString;
            ret.AlarmUserField1 = rangeString;
            ret.AlarmUserField2 = rangeString;
            ret.AlarmUserField3 = rangeString;
            ret.AlarmUserField4 = rangeString;
            // Replaces the empty class made by the constructor with one parsed from a fixed bit
            // pattern.
            ret.Class = EventSummaryAlarmClass.Parse(0xe000ffffUL);
            // Copying the application ID into Class means the nested object carries the same ID
            // that AssertValid later compares against.
            if (applicationID != null)
            {
                ret.Class.ApplicationID = applicationID;
            }
            ret.Class.Name = "EventSummaryAlarmClass:" + Guid.NewGuid().ToString();

            return ret;
        }

        /// <summary>
        /// When appId is given, ApplicationID must be set and equal to it. The HasValue test
        /// matters because GetValueOrDefault turns a missing ID into 0, so appId 0 with no ID would
        /// otherwise pass. With a null appId nothing is checked here, but Class.AssertValid is
        /// still called, so Class must not be null.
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
            this.Class.AssertValid(appId);
        }

		/// <summary>
		/// Fixed type number for this class; each class in these files returns its own negative
		/// constant.
		/// </summary>
		[DataMember]
		public override int ObjectTypeID
		{
			get
			{
				return -833;
			}
		}
		/// <summary>
		/// Returns the text "false", not a bool.
		/// </summary>
		[SystemTypeSetting("", "", "1.0")]
		public string UNIQUE_NAME
		{
			get
			{
				return "false";
			}
		}
		[SystemPropertyMapping(AppEventSummaryID.StartTime, "")]
		[DataMember]
		public string StartTime
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.StartTimeEnabled, "")]
		[DataMember]
		public bool StartTimeEnabled
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.EndTime, "")]
		public string EndTime
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.EndTimeEnabled, "")]
		public bool EndTimeEnabled
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.AcknowledgeTime, "")]
		public string AcknowledgeTime
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AcknowledgeTimeEnabled, "")]
		[DataMember]
		public bool AcknowledgeTimeEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// Holds a Range&lt;T&gt; string, not numbers; read it with Range&lt;T&gt;.Parse using the
		/// type named inside the string.
		/// </summary>
		[SystemPropertyMapping(AppEventSummaryID.SeverityRange, "")]
		[DataMember]
		public string SeverityRange
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.ZoneRange, "")]
		[DataMember]
		public string ZoneRange
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.FamilyRange, "")]
		[DataMember]
		public string FamilyRange
		{
			get;
			set;
		}
		/// <summary>
		/// Neither the constructor nor the factory sets the two user-status flags, so they start
		/// false.
		/// </summary>
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserStatus0, "")]
		public bool AlarmUserStatus0
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserStatus1, "")]
		[DataMember]
		public bool AlarmUserStatus1
		{
			get;
			set;
		}
		[SystemObjectTypeMapping(CommonSystemTypesID.EventSummaryAlarmClass, SystemObjectTypeReferenceID.ClassInAlarmFilterOffline, false, true, true)]
		[DataMember]
		public EventSummaryAlarmClass Class
		{
			get;
			set;
		}
		/// <summary>
		/// Each user-field range defaults to the encoded empty string range "|String|||".
		/// </summary>
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserField0, "")]
		[DataMember]
		public string AlarmUserField0
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserField1, "")]
		[DataMember]
		public string AlarmUserField1
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserField2, "")]
		[DataMember]
		public string AlarmUserField2
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserField3, "")]
		[DataMember]
		public string AlarmUserField3
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.AlarmUserField4, "")]
		public string AlarmUserField4
		{
			get;
			set;
		}
	}
}

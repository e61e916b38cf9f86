/*
 * Stores the display and permission settings of an event summary attached to a custom grid
 * instance. These are the alarm limits, the double-click action, two colour schemes and a set of
 * Allow switches. The constructor only makes sure the colour objects and their threshold lists
 * exist. CreateNewWithDefaultValues fills in a full default configuration, with ten thresholds per
 * colour scheme, and stamps the application ID on every nested object. AssertValid walks the same
 * tree, checking the application ID at each level and the threshold count of each scheme.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.Apps.EventSummary
{
    [DataContract]
	[Serializable]
	public class EventSummaryConfigure : ObjectInstanceBase
	{
		public const string ClassName = "Welrevio.BO.Apps.EventSummary.EventSummaryConfigure";

        /// <summary>
        /// Creating TextColor and BackgroundColor here gives each an empty Thresholds list, which
        /// the factory appends to without a null check. ActionOnDoubleClick starts at NONE, and the
        /// factory replaces it.
        /// </summary>
        public EventSummaryConfigure()
        {
            ActionOnDoubleClick = CustomGridControllerAction.NONE;
            TextColor = new EventSummaryConfigureColor();
            BackgroundColor = new EventSummaryConfigureColor();        
        }

        /// <summary>
        /// Builds a configuration for the grid instance instanceId. ID is set to -1, and every
        /// object in the tree gets a name ending in a fresh GUID, so each call yields distinct
        /// names. When applicationID is null, the ApplicationID properties are left untouched on
        /// all objects.
        /// </summary>
        public static EventSummaryConfigure CreateNewWithDefaultValues(int instanceId, int? applicationID = null)
        {
            EventSummaryConfigure ret = new EventSummaryConfigure();

            ret.ID = -1;
            ret.CustomGridInstance = instanceId;
            if (applicationID != null)
            {
                ret.ApplicationID = applicationID;
            }
            ret.Name = "EventSummaryConfigure:" + Guid.NewGuid().ToString();
            // Default limits: up to 3200 alarms in the summary and up to 500 alarms in one
            // acknowledge-all operation.
            ret.NumberOfAlarmsInEventSummary = 3200;
            ret.MaxNumberOfAlarmsForAckAllOperation = 500;
            ret.ActionOnDoubleClick = CustomGridControllerAction.VIEWER_EVENT_ASSIST_HELP;
            if (applicationID != null)
            {
                ret.TextColor.ApplicationID = applicationID;
            }
            ret.TextColor.Name = "EventSummaryConfigureColor:" + Guid.NewGuid().ToString();
            ret.TextColor.Field = "Severity";

            // The first five text thresholds rise from 10000 to 50000 in steps of 10000, each with
            // its own colour.
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000000",
                ThresholdValue = 10000
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#800080",
                ThresholdValue = 20000
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#00FF00",
                ThresholdValue = 30000
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFF00",
                ThresholdValue = 40000
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FF0000",
                ThresholdValue = 50000
            });
            // Five more entries with ThresholdValue 0 bring the list to ten, the exact count
            // EventSummaryConfigureColor.AssertValid requires; removing them makes validation
            // throw.
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000000",
                ThresholdValue = 0
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000000",
                ThresholdValue = 0
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000000",
                ThresholdValue = 0
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000000",
                ThresholdValue = 0
            });
            ret.TextColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000000",
                ThresholdValue = 0
            });
            // Names and application IDs are assigned after all ten entries are added, so one loop
            // covers them all. A threshold added after this loop would be left without either.
            foreach (var theTh in ret.TextColor.Thresholds)
            {
                if (applicationID != null)
                {
                    theTh.ApplicationID = applicationID;
                }
                theTh.Name = "EventSummaryConfigureColorThreshold:" + Guid.NewGuid().ToString();
            }
            if (applicationID != null)
            {
                ret.BackgroundColor.ApplicationID = applicationID;
            }
            ret.BackgroundColor.Name = "EventSummaryConfigureColor:" + Guid.NewGuid().ToString();
            // The background scheme follows the same layout as the text scheme: five thresholds
            // from 10000 to 50000, then five zero-valued entries to reach ten.
            ret.BackgroundColor.Field = "Severity";

            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFFFF",
                ThresholdValue = 10000
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#000080",
                ThresholdValue = 20000
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#C0C0C0",
                ThresholdValue = 30000
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#008080",
                ThresholdValue = 40000
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#008000",
                ThresholdValue = 50000
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFFFF",
                ThresholdValue = 0
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFFFF",
                ThresholdValue = 0
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFFFF",
                ThresholdValue = 0
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFFFF",
                ThresholdValue = 0
            });
            ret.BackgroundColor.Thresholds.Add(new EventSummaryConfigureColorThreshold()
            {
                Color = "#FFFFFF",
                ThresholdValue = 0
            });
            foreach (var theTh in ret.BackgroundColor.Thresholds)
            {
                if (applicationID != null)
                {
                    theTh.ApplicationID = applicationID;
                }
                theTh.Name = "EventSummaryConfigureColorThreshold:" + Guid.NewGuid().ToString();
            }
            // Most Allow switches default to true. AllowUserDefinedStatus is set false explicitly,
            // and AllowAcknowledgeAllAlarms, like the other properties not set here, keeps its
            // default of false.
            ret.AllowAcknowledgeAlarm = true;
            ret.AllowForceEndAlarms = true;
            ret.AllowToChangeFilterDirection = true;
            ret.AllowColumnSelection = true;
            ret.AllowAlarmAssistance = true;
            ret.AllowAlarmEndManagement = true;
            ret.AllowUserDefinedStatus = false;
            return ret;
        }

        /// <summary>
        /// Checks this object's ApplicationID in the same way as the other AssertValid methods,
        /// then passes appId to both colour schemes. Those also check their threshold count and
        /// each threshold. TextColor and BackgroundColor must not be null here.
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
            this.TextColor.AssertValid(appId);
            this.BackgroundColor.AssertValid(appId);
        }

		/// <summary>
		/// Fixed type number for this class.
		/// </summary>
		[DataMember]
		public override int ObjectTypeID
		{
			get
			{
				return -835;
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
		/// Holds the numeric ID of the grid instance this configuration belongs to, not an object
		/// reference; the factory copies its instanceId argument here.
		/// </summary>
		[DataMember]
		[SystemObjectTypeMapping(CommonSystemTypesID.CustomGridCustomizedInstance, SystemObjectTypeReferenceID.EventSummaryConfigureInCustomGridCustomizedInstance, true, true, false)]
		public int CustomGridInstance
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.NumberOfAlarmsInEventSummary, "")]
		[DataMember]
		public int NumberOfAlarmsInEventSummary
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.MaxNumberOfAlarmsForAckAllOperation, "")]
		public int MaxNumberOfAlarmsForAckAllOperation
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.ScrollAlarmListToTopAutomaticallyWhenNewAlarmArrives, "")]
		public bool ScrollAlarmListToTopAutomaticallyWhenNewAlarmArrives
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.NewAlarmBlinking, "")]
		[DataMember]
		public bool NewAlarmBlinking
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.HandlerNameRequiredBeforeAcknowledge, "")]
		[DataMember]
		public bool HandlerNameRequiredBeforeAcknowledge
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.ActionOnDoubleClick, "")]
		public CustomGridControllerAction ActionOnDoubleClick
		{
			get;
			set;
		}
		/// <summary>
		/// The colour schemes are owned objects that AssertValid checks recursively.
		/// </summary>
		[DataMember]
		[SystemObjectTypeMapping(CommonSystemTypesID.EventSummaryConfigureColor, SystemObjectTypeReferenceID.TextColorInConfigure, false, true, true)]
		public EventSummaryConfigureColor TextColor
		{
			get;
			set;
		}
		[SystemObjectTypeMapping(CommonSystemTypesID.EventSummaryConfigureColor, SystemObjectTypeReferenceID.BackgroundColorInConfigure, false, true, true)]
		[DataMember]
		public EventSummaryConfigureColor BackgroundColor
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowAcknowledgeAlarm, "")]
		[DataMember]
		public bool AllowAcknowledgeAlarm
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowAcknowledgeAllAlarms, "")]
		[DataMember]
		public bool AllowAcknowledgeAllAlarms
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowAlarmEndManagement, "")]
		[DataMember]
		public bool AllowAlarmEndManagement
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowUserDefinedStatus, "")]
		[DataMember]
		public bool AllowUserDefinedStatus
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowForceEndAlarms, "")]
		[DataMember]
		public bool AllowForceEndAlarms
		{
			get;
			set;
		}
		/// <summary>
		/// This property, like AllowMultiSorting and AllowFieldSizing, is marked obsolete in favour
		/// of properties on CustomGridCustomizedInstance. All three are still data members, so they
		/// are still serialized.
		/// </summary>
		[Obsolete("Use property in 'CustomGridCustomizedInstance.AllowModifySorting' (note, this one had incorrect name)")]
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.AllowToModifyString, "")]
		public bool AllowToModifyString
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowMultiSorting, "")]
		[Obsolete("Use property in 'CustomGridCustomizedInstance.AllowMultiSorting'")]
		[DataMember]
		public bool AllowMultiSorting
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.AllowToChangeFilterDirection, "")]
		public bool AllowToChangeFilterDirection
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowFieldSizing, "")]
		[DataMember]
		[Obsolete("Use property in 'CustomGridCustomizedInstance.AllowFieldSizing'")]
		public bool AllowFieldSizing
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowColumnSelection, "")]
		[DataMember]
		public bool AllowColumnSelection
		{
			get;
			set;
		}
		[SystemPropertyMapping(AppEventSummaryID.AllowAlarmAssistance, "")]
		[DataMember]
		public bool AllowAlarmAssistance
		{
			get;
			set;
		}
	}
}

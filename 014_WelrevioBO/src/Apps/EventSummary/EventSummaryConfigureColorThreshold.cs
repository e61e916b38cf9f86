/*
 * Holds one entry of a colour scheme: a threshold value paired with a colour string such as
 * "#FF0000", plus the application-ID check shared with the other event-summary objects.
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
	public class EventSummaryConfigureColorThreshold : ObjectInstanceBase
	{
		public const string ClassName = "Welrevio.BO.Apps.EventSummary.EventSummaryConfigureColorThreshold";

		[DataMember]
		public override int ObjectTypeID
		{
			get
			{
				return -837;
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
        /// Only the application ID is checked; ThresholdValue and Color may hold any value,
        /// including 0 and null.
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

		[SystemPropertyMapping(AppEventSummaryID.ThresholdValue, "")]
		[DataMember]
		public int ThresholdValue
		{
			get;
			set;
		}
		[DataMember]
		[SystemPropertyMapping(AppEventSummaryID.Color, "")]
		public string Color
		{
			get;
			set;
		}
	}
}

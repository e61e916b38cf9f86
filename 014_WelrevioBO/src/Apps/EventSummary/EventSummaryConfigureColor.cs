/*
 * Describes one colour scheme: the name of the field it applies to and a list of colour
 * thresholds. The constructor creates an empty list. AssertValid requires a scheme to hold exactly
 * ten thresholds, each with the same application ID.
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
	public class EventSummaryConfigureColor : ObjectInstanceBase
	{
		public const string ClassName = "Welrevio.BO.Apps.EventSummary.EventSummaryConfigureColor";


        public EventSummaryConfigureColor()
        {
            this.Thresholds = new List<EventSummaryConfigureColorThreshold>();
        }

        /// <summary>
        /// Checks run in this order: application ID, then a non-null list, then a count of exactly
        /// ten, then each threshold with the same appId. A list of nine or eleven entries throws
        /// ArgumentOutOfRangeException before any threshold is examined.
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

            if (this.Thresholds == null)
            {
                throw new ArgumentOutOfRangeException("Thresholds", "Should not be null");
            }
            if (this.Thresholds.Count != 10)
            {
                throw new ArgumentOutOfRangeException("Thresholds", "length must be equal to 10");
            }

            foreach (var theTh in this.Thresholds)
            { 
                theTh.AssertValid(appId);
            }
        }

		[DataMember]
		public override int ObjectTypeID
		{
			get
			{
				return -836;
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
		/// The EventSummaryConfigure factory sets this to "Severity".
		/// </summary>
		[SystemPropertyMapping(AppEventSummaryID.Field, "")]
		[DataMember]
		public string Field
		{
			get;
			set;
		}
		[DataMember]
		[SystemObjectTypeMapping(CommonSystemTypesID.EventSummaryConfigureColorThreshold, SystemObjectTypeReferenceID.ThresholdInConfigureColor, false, true, true)]
		public List<EventSummaryConfigureColorThreshold> Thresholds
		{
			get;
			set;
		}
	}
}

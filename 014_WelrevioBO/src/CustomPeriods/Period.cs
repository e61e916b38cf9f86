/*
 * Describes one time window. It holds From and To text, each with an optional expression, plus a
 * color, a semicolon-separated week-day string and a TimeMin/TimeMax pair. The constructor fills
 * defaults. ToString joins the four range fields, and the nested PeriodComparer orders periods by
 * their From dates using a date format supplied when the comparer is created.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Newtonsoft.Json;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;

namespace Welrevio.BO.CustomPeriods
{
    [Serializable]
    [DataContract]
    public class Period : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomPeriods.Period";

        #region Constructor
        /// <summary>
        /// Defaults are ID -1, a full TimeMin..TimeMax span of 0 to 1440, color "#ffffff", all
        /// seven week-day numbers, and an absolute period type. From and To stay null until set.
        /// </summary>
        public Period() 
        {
            ID = -1;
            TimeMax = 1440;
            TimeMin = 0;
            Color = "#ffffff";
            // Week days are kept as one string of numbers separated by ";", not as a collection.
            WeekDays = "1;2;3;4;5;6;7";
            this.PeriodType = CustomPeriodType.ABSOLUTE;
        }
        #endregion

        #region Properties

        public override int ObjectTypeID
        {
            get { return -1211; }
        }

        [DataMember]
        public CustomPeriodType PeriodType { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.From, "", true)]
        [DataMember]
        public string From { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.FromExpression, "", true)]
        [DataMember]
        public string FromExpression { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.To, "", true)]
        [DataMember]
        public string To { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.ToExpression, "", true)]
        [DataMember]
        public string ToExpression { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Color, "", true)]
        [DataMember]
        public string Color { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.WeekDays, "", true)]
        [DataMember]
        public string WeekDays { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.TimeMin, "", true)]
        [DataMember]
        public int TimeMin { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.TimeMax, "", true)]
        [DataMember]
        public int TimeMax { get; set; }

        #endregion

        #region Functions
        /// <summary>
        /// Null parts become empty text in string concatenation. From "A", FromExpression null, To
        /// "B" and ToExpression "C" give "A--B-C".
        /// </summary>
        public override string ToString()
        {
            return From + "-" + FromExpression + "-" + To + "-" + ToExpression;
        }
        [DataContract]
        public class PeriodComparer : IComparer<Period>
        {
            public PeriodComparer(string dateFormat)
            {
                DateFormat = dateFormat;
            }
            /// <summary>
            /// Only the From fields are compared; To is ignored. Both values are parsed with the
            /// stored format and "/" as the separator. If either parse yields no value, the pair is
            /// treated as equal (0) rather than ordered.
            /// </summary>
            public int Compare(Period p1, Period p2)
            {
                DateTime? date1 = CustomPeriodHelper.ParseJQueryDate(p1.From, DateFormat, "/");
                DateTime? date2 = CustomPeriodHelper.ParseJQueryDate(p2.From, DateFormat, "/");
                if (date1.HasValue && date2.HasValue)
                {
                    return date1.Value.CompareTo(date2.Value);
                }
                else
                {
                    return 0;
                }                       
            }
            /// <summary>
            /// Set only through the constructor, so one comparer always uses the same format.
            /// </summary>
            [DataMember]
            public string DateFormat { private set; get; }
        }
        #endregion
    }
}

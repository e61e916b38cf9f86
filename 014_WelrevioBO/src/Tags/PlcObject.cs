using System;
using System.Collections.Generic;
using Welrevio.BO.Util;

namespace Welrevio.BO.Tags
{
    /// <summary>
    /// Describes a reference to a PLC object
    /// </summary>
    public class PlcObject
    {
        static PlcObject()
        {
            Empty = new PlcObject();
        }
        /// <summary>
        /// Gets an empty PlcObject
        /// </summary>
        public static PlcObject Empty { get; private set; }

        public PlcObject()
        {
            ExpirationDate = DateTime.MaxValue;
            TagAddress = "";
            DriverNumber = -1;
            DriverMoniker = "";
            TagSource = Welrevio.BO.Tags.TagSource.TagSource.Empty;
            Record = "";
            SampleRate = "";
            GroupType = TagFilter.TagFilterGroupType.NotSet;
        }

        /// <summary>
        /// This value is used to uniquely identify the object
        /// </summary>
        public uint Id { get; set; }

        /// <summary>
        /// This value holds the station
        /// </summary>
        public string Station { get; set; }

        /// <summary>
        /// This value holds the name of the tag
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This value holds the description of the tag
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// This value holds the current value of the tag
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Flag to indicate the tag is protected
        /// </summary>
        public bool IsProtected { get; set; }

        /// <summary>
        /// This value holds the locked value of the tag
        /// </summary>
        public string LockedValue { get; set; }

        /// <summary>
        /// This value holds the expiration date of the command lock
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// This value holds the tag address
        /// </summary>
        public string TagAddress { get; set; }

        /// <summary>
        /// This value holds the driver number
        /// </summary>
        public int DriverNumber { get; set; }

        /// <summary>
        /// This value holds the driver moniker
        /// </summary>
        public string DriverMoniker { get; set; }

        /// <summary>
        /// This value holds the format type for the tag
        /// </summary>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// This value holds the archive record for the tag
        /// </summary>
        public string Record { get; set; }

        /// <summary>
        /// This value holds the sample rate for the tag
        /// </summary>
        public string SampleRate { get; set; }

        /// <summary>
        /// This value holds the tag sample
        /// </summary>
        public string Sample { get; set; }

        /// <summary>
        /// This value holds the short name of the tag
        /// </summary>
        public string ShortName { get; set; }

        public TagFilter.TagFilterGroupType GroupType { get; set; }

        /// <summary>
        /// Gets the tag source
        /// </summary>
        public TagSource.TagSource TagSource { get; set; }

        /// <summary>
        /// This value describes if the tag has been command locked
        /// </summary>
        public bool FlagLocked { get; set; }

        /// <summary>
        /// This value holds the id of the multistate for the device
        /// </summary>
        public int MultistateId { get; set; }

        /// <summary>
        /// This value describes if the device is in an alarm
        /// </summary>
        public bool InAlarm { get; set; }

        /// <summary>
        /// This value describes if the device is in a fault
        /// </summary>
        public bool InFault { get; set; }

        /// <summary>
        /// This value describes if the device is over-ridden
        /// </summary>
        public bool Overridden { get; set; }

        /// <summary>
        /// This value indicates if the tag is out of service
        /// </summary>
        public bool OOS { get; set; }

        /// <summary>
        /// Gets or sets the type of this point
        /// </summary>
        public PlcObjectType Type { get; set; }

        /// <summary>
        /// Gets a reference to the time scheduler for this point
        /// </summary>
        public TimeScheduler Schedule { get; set; }

        /// <summary>
        /// Gets a value indicating if this point is capable of being trended
        /// </summary>
        public bool Trend { get; set; }

        /// <summary>
        /// Gets a value indicating if the device is forced offline
        /// </summary>
        public bool Offline { get; set; }

        /// <summary>
        /// Converts this object into list form
        /// </summary>
        /// <param name="bIsListView">Indicates if the list-view control is to be populated or not</param>
        /// <returns>A list containing the ordered properties for display in a list view</returns>
        public List<string> ToList(bool bIsListView = false)
        {
            //-------------------
            // Create the list
            //-------------------
            List<string> lstSubitems = new List<string>();

            //-------------------
            // Add the details
            //-------------------
            lstSubitems.Add(Id.ToString());
            lstSubitems.Add(IsProtected.ToString());

            switch (Type)
            {
                case PlcObjectType.None:
                    lstSubitems.Add("");
                    break;
                case PlcObjectType.Setpoint:
                    lstSubitems.Add("Set point");
                    break;
                case PlcObjectType.AnalogValue:
                    lstSubitems.Add("Analog Value");
                    break;
                case PlcObjectType.Measure:
                    lstSubitems.Add("Measure");
                    break;
                case PlcObjectType.ControlPoint:
                    lstSubitems.Add("Control point");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Missing case");
            }

            lstSubitems.Add(Station ?? "");
            lstSubitems.Add(Name ?? "");
            lstSubitems.Add(Description ?? "");
            lstSubitems.Add(Value ?? "");
            lstSubitems.Add(LockedValue ?? "");

            if (ExpirationDate == DateTime.MaxValue)
            {
                lstSubitems.Add("forever");
            }
            else
            {
                lstSubitems.Add(ExpirationDate.ToString());
            }

            lstSubitems.Add(TagAddress.ToString());

            if (DriverNumber == -1)
            {
                if (TagSource.GetType() == typeof(TagSource.TagSourcePlc))
                    lstSubitems.Add("PLC");
                if (TagSource.GetType() == typeof(TagSource.TagSourceDummy))
                    lstSubitems.Add("DUMMY");
                if (TagSource.GetType() == typeof(TagSource.TagSourceCompound))
                    lstSubitems.Add("COMPOUND");
                if (TagSource.GetType() == typeof(TagSource.TagSourceSystem))
                    lstSubitems.Add("SYSTEM");
            }
            else
            {
                lstSubitems.Add(DriverNumber.ToString());
            }
            lstSubitems.Add(DriverMoniker.ToString());
            if (TagSource.GetType() == typeof(TagSource.TagSourcePlc))
                lstSubitems.Add("PLC");
            if (TagSource.GetType() == typeof(TagSource.TagSourceDummy))
                lstSubitems.Add("Dummy");
            if (TagSource.GetType() == typeof(TagSource.TagSourceCompound))
                lstSubitems.Add("Compound");
            if (TagSource.GetType() == typeof(TagSource.TagSourceSystem))
                lstSubitems.Add("System");

            switch (FormatType)
            {
                case FormatType.FormatString:
                    lstSubitems.Add("String");
                    break;
                case FormatType.FormatUnsigned16:
                    lstSubitems.Add("Unsigned-16");
                    break;
                case FormatType.FormatSigned16:
                    lstSubitems.Add("Signed-16");
                    break;
                case FormatType.FormatBCD:
                    lstSubitems.Add("BCD");
                    break;
                case FormatType.FormatFloat:
                    lstSubitems.Add("Float");
                    break;
                case FormatType.FormatSigned32:
                    lstSubitems.Add("Signed-32");
                    break;
                case FormatType.FormatUnsigned32:
                    lstSubitems.Add("Unsigned-32");
                    break;
                case FormatType.FormatDigital:
                    lstSubitems.Add("Digital");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("*none*");
            }

            lstSubitems.Add(Record.ToString());
            lstSubitems.Add(SampleRate.ToString());
            lstSubitems.Add(InAlarm.ToString());
            lstSubitems.Add(InFault.ToString());
            lstSubitems.Add(Overridden.ToString());
            lstSubitems.Add(OOS.ToString());
            lstSubitems.Add(Trend.ToString());

            //-------------------
            // Add the schedule
            //-------------------
            var sLink = String.Empty;
            if (Schedule != null && Schedule.GetType() == typeof(BacNetTimeScheduler))
            {
                // This is a BACnet schedule
                sLink = String.Format("<a href='/CMWebScheduler/bacnet/BACnetSchedulePage.asp?device={0}&schedule={1}' target='_blank'>True</a>", ((BacNetTimeScheduler)Schedule).Device, ((BacNetTimeScheduler)Schedule).Schedule);
            }

            if (Schedule != null && Schedule.GetType() == typeof(Zp2400TimeScheduler))
            {
                // This is a ZP2400 schedule
                sLink = String.Format("<a href='/zp2400/Station.aspx?SERVER={0}&US={1}&MFA={2}&VPI={3}&TEL={4}&WRITE={5}&ANSW0={6}&ANSW1={7}&ANSW2={8}&ANSW3={9}&ANSW4={10}' target='_blank'>True</a>", ((Zp2400TimeScheduler)Schedule).Server, ((Zp2400TimeScheduler)Schedule).US, ((Zp2400TimeScheduler)Schedule).MFA, ((Zp2400TimeScheduler)Schedule).VPI, ((Zp2400TimeScheduler)Schedule).TEL, ((Zp2400TimeScheduler)Schedule).WRITE, ((Zp2400TimeScheduler)Schedule).ANSW0, ((Zp2400TimeScheduler)Schedule).ANSW1, ((Zp2400TimeScheduler)Schedule).ANSW2, ((Zp2400TimeScheduler)Schedule).ANSW3, ((Zp2400TimeScheduler)Schedule).ANSW4);
            }

            if (Schedule != null && Schedule.GetType() == typeof(Zp3600TimeScheduler))
            {
                // This is a zp3600 schedule
                if (((Zp3600TimeScheduler)Schedule).Guid.ToString() != Guid.Empty.ToString())
                {
                    sLink = String.Format("<a href='/zp3600/TpL.aspx?f=6&id={0}' target='_blank'>True</a>", ((Zp3600TimeScheduler)Schedule).Guid.ToString());
                }
                else
                {
                    sLink = "False";
                }
            }

            if (Schedule == null || Schedule.GetType() == typeof(Tags.TimeScheduler) || sLink == string.Empty)
            {
                // This point has no schedule
                sLink = "False";
            }

            if (!bIsListView)
            {
                // We are outputting to text tag so make sure we strip out any breaking html chars

                if (sLink.ToLower().Substring(0,2) == "<a")
                    sLink = "True";
            }

            // Add the schedule
            lstSubitems.Add(sLink);

            //-------------------
            // Add the offline state
            //-------------------
            lstSubitems.Add(Offline.ToString());

            return lstSubitems;
        }

        public static Dictionary<string, int> GetColumns()
        {
            return new Dictionary<string, int>{
                    {"colId", 0}, //1
                    {"colProtected", 1}, //2
                    {"colObjectType", 2}, //3
                    {"colStation", 3}, //4
                    {"colName", 4}, //5
                    {"colDescription", 5}, //6
                    {"colValue", 6}, //7
                    {"colLockedValue", 7}, //8
                    {"colExpirationDate", 8}, //9
                    {"colTagAddress", 9}, //10
                    {"colDriverNumber", 10}, //11
                    {"colDriverMoniker", 11}, //12
                    {"colSource", 12}, //13
                    {"colFormat", 13}, //14
                    {"colRecord", 14}, //15
                    {"colSampleRate", 15}, //16
                    {"colInAlarm", 16}, //17
                    {"colInFault", 17}, //18
                    {"colOvr", 18}, //19
                    {"colOOS", 19}, //20
                    {"colTrend", 20}, //21
                    {"colSchedule", 21}, //22
                    {"colOffline", 22} //23
                };
        }
    }
}

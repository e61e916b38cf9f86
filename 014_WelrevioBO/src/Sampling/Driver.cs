/*
 * Defines the serializable types exchanged with sampling drivers: the driver object, its
 * description, its address keys and handlers, a single tag read or write, and an initialization
 * map. Through attributes, Driver maps three strings onto system property definitions and two
 * references onto system object types, and it reports object type id -210. ValueRange parses and
 * checks a semicolon-separated list of bracketed ranges and returns a ResultInfo together with the
 * parsed list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.Sampling
{
    [DataContract]
    public class Driver : Objects.ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Sampling.Driver";

        public Driver()
        {

        }


        [DataMember]
        [SystemPropertyMapping((long)Property.CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Description { get; set; }

        [DataMember]
        [SystemPropertyMapping((long)Property.SamplingSystemPropertyDefinitionsID.ModuleName, "", true)]
        public string ModuleName { get; set; }

        [SystemPropertyMapping((long)Property.CommonSystemPropertyDefinitionsID.VersionString, "", true)]
        [DataMember]
        public string VersionString { get; set; }


        [SystemObjectTypeMapping((int)SystemTypes.CommonSystemTypesID.DorreLio, (int)SystemTypes.SystemObjectTypeReferenceID.DorreLioInDriver, false, true, false)]
        [DataMember]
        public BO.Services.DorreLio RensanixSamplingSvc { get; set; }

        [DataMember]
        [SystemObjectTypeMapping((int)SystemTypes.CommonSystemTypesID.DeviceHandlerType, (int)SystemTypes.SystemObjectTypeReferenceID.DataPointHandlerTypeInDriver, false, true, false)]
        public BO.DeviceTypes.DeviceHandlerType HandlerType { get; set; }

        public override int ObjectTypeID
        {
            get
            {
                return -210;
            }
        }
    }



    [DataContract]
    public class DriverInformation
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public DeviceTypes.AcquisitionTypes AcquisitionType { get; set; }
        
    }

    [DataContract]
    public class DriverKeys
    {
        [DataMember]
        public List<DeviceTypes.AddressFormatKey> Keys { get; set; }
        [DataMember]
        public List<DeviceTypes.DataPointHandler> Handlers { get; set; }

        public DriverKeys()
        {
            SetDefaults();
        }

        /// <summary>
        /// Fills only lists that are still null, so lists already populated by deserialization are
        /// kept.
        /// </summary>
        private void SetDefaults()
        {
            if (Keys == null)
            {
                this.Keys = new List<DeviceTypes.AddressFormatKey>();
            }

            if (this.Handlers == null)
            {
                this.Handlers = new List<DeviceTypes.DataPointHandler>();
            }
        }

        /// <summary>
        /// DataContractSerializer creates objects without running their constructors, so
        /// SetDefaults runs again here. Together the two calls keep Keys and Handlers non-null
        /// whether an object was built in code or read from a message that omitted them.
        /// </summary>
        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
    }

    [DataContract]
    public class DriverReadWrite
    {
        [DataMember]
        public Int64 TagId { get; set; }

        [DataMember]
        public double Value { get; set; }

        [DataMember]
        public Int32 DataSize { get; set; }

        [DataMember]
        public Int32 DataCount { get; set; }

        [DataMember]
        public Int64 ValueTimestamp { get; set; }
    }

    /// <summary>
    /// To initialize the driver once all tags have been inserted/updated
    /// </summary>
    [DataContract]
    public class DriverInit
    {
        /// <summary>
        /// A dict containing the driver's properties
        /// </summary>
        [DataMember]
        public Dictionary<String, Object> ConfigMap { get; set; } 

        public DriverInit()
        {
            ConfigMap = new Dictionary<string, Object>();
        }
    }

    public class ValueRange
    {
        public float LowThreshold { get; set; }
        public float HighThreshold { get; set; }

        /// <summary>
        /// Parses text such as "[0:10];[10:20]" into ValueRange objects. It returns code 0 with key
        /// SUCCESS, or code -1 with key WRONG_RANGE; on -1, valueRanges is set to null, so the list
        /// can only be used after a success.
        /// </summary>
        public static ResultInfo ValidateRanges(string ValuesRanges, out List<ValueRange> valueRanges)
        {
            valueRanges = new List<ValueRange>();

            // Null, empty or whitespace input counts as no ranges and gives success with an empty,
            // non-null list.
            if (string.IsNullOrWhiteSpace(ValuesRanges))
            {
                return new ResultInfo(0, "SUCCESS", "SUCCESS", true, false, false);
            }

            // Splitting keeps empty pieces, so a trailing or doubled semicolon yields an empty
            // string, which fails the pattern and rejects the whole input.
            string[] ranges = ValuesRanges.Split(new char[] { ';' });

            // Only unsigned digit runs inside brackets, without spaces, match, so "[-1:2]",
            // "[1.5:2]" and "[ 1:2]" are all rejected. Parsing uses the en-US culture, so the
            // result does not depend on the machine's culture.
            var rangeRegEx = new System.Text.RegularExpressions.Regex(@"^\[(?<LowThreshold>[0-9]+):(?<HighThreshold>[0-9]+)\]$");
            System.Text.RegularExpressions.Match match;

            foreach (string rangeMatch in ranges)
            {
                match = rangeRegEx.Match(rangeMatch);
                if (match.Success)
                {
                    var range = new ValueRange()
                    {
                        LowThreshold = Single.Parse(match.Groups["LowThreshold"].Value, new System.Globalization.CultureInfo("en-US")),
                        HighThreshold = Single.Parse(match.Groups["HighThreshold"].Value, new System.Globalization.CultureInfo("en-US"))
                    };

                    // A reversed range such as [10:5] is rejected, while equal bounds such as
                    // [5:5] pass.
                    if (range.LowThreshold > range.HighThreshold)
                    {
                        valueRanges = null;
                        return new ResultInfo(-1, "WRONG_RANGE", "WRONG_RANGE", false, false, false);
                    }

                    valueRanges.Add(range);
                }
                else
                {
                    valueRanges = null;
                    ResultInfo result = new ResultInfo(-1, "WRONG_RANGE", "WRONG_RANGE", false, false, false);
                    return result;
                }
            }

            // Every ordered pair of distinct ranges is checked, so a range inside another is
            // caught from the inner side: in [0:100];[10:20], the low bound 10 lies in [0,100).
            // Ranges that only touch, such as [0:10];[10:20], pass because the tests use < High
            // and > Low.
            for (int i = 0; i < valueRanges.Count; i++)
            {
                for (int j = 0; j < valueRanges.Count; j++)
                {
                    if (j != i)
                    {
                        if ((valueRanges[i].LowThreshold >= valueRanges[j].LowThreshold && valueRanges[i].LowThreshold < valueRanges[j].HighThreshold)
                        || (valueRanges[i].HighThreshold > valueRanges[j].LowThreshold && valueRanges[i].HighThreshold <= valueRanges[j].HighThreshold))
                        {
                            valueRanges = null;
                            ResultInfo result = new ResultInfo(-1, "WRONG_RANGE", "WRONG_RANGE", false, false, false);
                            return result;
                        }
                    }
                }

            }

            return new ResultInfo(0, "SUCCESS", "SUCCESS", true, false, false);
        }

    }

}

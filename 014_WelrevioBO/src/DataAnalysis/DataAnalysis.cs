using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;

namespace Welrevio.BO.DataAnalysis
{
    /// <summary>
    /// This is the base class that supports all static analytical capabilities of this software. For now there is a preemptive effort to "simulate" that an entity of this class represents one chart. However it may evolve for supporting as much analytic possibilities as required in the near future.
    /// It includes object sets, which are used to contextualize a chart, only presenting data that is attached to entities of the set.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataAnalysisSeriesConfiguration.SeriesType))]
    public class DataAnalysis : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.DataAnalysis.DataAnalysis";

        /// <summary>
        /// Mapper constructor.
        /// </summary>
        public DataAnalysis()
        {
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1200;}}

        /// <summary>
        /// Gets or sets the textual description.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Description)]
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the is default flag.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.IsDefault)]
        public Boolean IsDefault { get; set; }

        /// <summary>
        /// Gets or sets the default series type for this chart (can be either overriden per series).
        /// </summary>
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.SeriesType)]
        [DataMember]
        public DataAnalysisSeriesConfiguration.SeriesType DefaultSeriesType { get; set; }

        /// <summary>
        /// Gets or sets the series associated to this chart.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DataAnalysisSeries, SystemTypes.SystemObjectTypeReferenceID.SeriesInDataAnalysis, false, true, true)]
        public List<DataAnalysisSeries> Series { get; set; }

        /// <summary>
        /// Gets or sets the axes associated to this chart.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DataAnalysisAxis, SystemTypes.SystemObjectTypeReferenceID.AxesInDataAnalysis, false, true, true)]
        public List<DataAnalysisAxis> Axes { get; set; }



        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.CustomPeriod)]
        public String CustomPeriod { get; set; }

        /// <summary>
        /// Gets or sets the optional ObjectSet where this entity will read data from.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.ObjectSet, SystemTypes.SystemObjectTypeReferenceID.ObjectSetInDataAnalysis, false, true, true)]
        public BO.ObjectSets.ObjectSet ContextObjects { get; set; }

        [OnDeserialized]
        // ReSharper disable once UnusedMember.Local
        void DeserializationFinalizer(StreamingContext ctx)
        {
            Series = Series == null ? new List<DataAnalysisSeries>() : Series;
            Axes = Axes == null ? new List<DataAnalysisAxis>() : Axes;
        }
    }

    /// <summary>
    /// Chart series axis type (can be a datetime or a numeric value or text). 
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataAnalysisAxis.AxisType))]
    public class DataAnalysisAxis : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DataAnalysis.DataAnalysisAxis";

        /// <summary>
        /// Chart series axis type (can be a datetime or a numeric value or text).
        /// </summary>
        public DataAnalysisAxis()
        {
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1203; } }

        /// <summary>
        /// Output type enumerator.
        /// </summary>
        [DataContract]
        public enum AxisType
        {
            /// <summary>
            /// X-Axis.
            /// </summary>
            [EnumMember]
            XAXIS = 1,
            /// <summary>
            /// Y-Axis.
            /// </summary>
            [EnumMember]
            YAXIS = 2,
            /// <summary>
            /// Z-Axis.
            /// </summary>
            [EnumMember]
            ZAXIS = 3

        }

        /// <summary>
        /// Constrained axis type.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.AxisType)]
        public AxisType Type { get; set; }

        /// <summary>
        /// Value holder - the axis low bound value.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public dynamic ValueLow { get; set; }
        /// <summary>
        /// Value holder - the axis high bound value.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public dynamic ValueHigh { get; set; }

        [OnDeserialized]
        // ReSharper disable once UnusedMember.Local
        void DeserializationFinalizer(StreamingContext ctx)
        {

        }

    }

    /// <summary>
    /// This class represents a concrete series on a chart.
    /// </summary>
    [DataContract]
    public class DataAnalysisSeries : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DataAnalysis.DataAnalysisSeries";

        public DataAnalysisSeries()
        {    
        }

        /// <summary>
        /// Get this class corresponding system object type.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1201; } }


        /// <summary>
        /// Gets or sets the series associated ObjectID.
        /// </summary>
        [DataMember]
        public Int32 ObjectID { get; set; }
        /// <summary>
        /// Gets or sets the series associated ObjectID's propertyID.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.PropertyDefinition, SystemTypes.SystemObjectTypeReferenceID.PropertyDefinitionInSeries, false, true, false)]
        public Int32 PropertyID { get; set; }

        /// <summary>
        /// Gets or sets the series configuration.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DataAnalysisSeriesConfiguration, SystemTypes.SystemObjectTypeReferenceID.ConfigurationInSeries, false, true, false)]
        public Int32 ConfigurationID { get; set; }

        /// <summary>
        /// Gets or sets the series X-Axis.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DataAnalysisAxis, SystemTypes.SystemObjectTypeReferenceID.AxisInSeries, false, true, true)]
        public Int32 XAxis { get; set; }
        /// <summary>
        /// Gets or sets the series Y-Axis.
        /// </summary>
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DataAnalysisAxis, SystemTypes.SystemObjectTypeReferenceID.AxisInSeries, false, true, true)]
        [DataMember]
        public Int32 YAxis { get; set; }

        /// <summary>
        /// Gets or sets the series color.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Color)]
        public String Color { get; set; }

        [OnDeserialized]
        // ReSharper disable once UnusedMember.Local
        void DeserializationFinalizer(StreamingContext ctx)
        {
            
        }
    }

    /// <summary>
    /// This class represents a concrete series configuration to be used in a chart.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataAnalysisSeriesConfiguration.SeriesType))]
    public class DataAnalysisSeriesConfiguration : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DataAnalysis.DataAnalysisSeriesConfiguration";

        public DataAnalysisSeriesConfiguration()
        {
            
        }

        /// <summary>
        /// Categories of predefined series types that can be assigned. Note that the first ones are invented and unconverted.
        /// </summary>
        [DataContract]
        public enum SeriesType
        {
            /// <summary>
            /// IPMVP basic graph (This serie type makes no sense to manually give, so it is preemptively assigned by the system in this type of case).
            /// </summary>
            [EnumMember]
            BasicIPMVP = -100,
            /// <summary>
            /// Distributed bar for monitoring ranged presentation (histograms) (This serie type makes no sense to manually give, so it is preemptively assigned by the system in this type of case).
            /// </summary>
            [EnumMember]
            ConsumptionDistribution = -200,


            /// <summary>
            /// Only point representation.
            /// </summary>
            [EnumMember]
            Marker = 1,
            /// <summary>
            /// Curved line representation.
            /// </summary>
            [EnumMember]
            Spline = 2,
            /// <summary>
            /// Standard line representation.
            /// </summary>
            [EnumMember]
            Line = 3,
            /// <summary>
            /// Line with the area below the curve colored.
            /// </summary>
            [EnumMember]
            AreaLine = 4,
            /// <summary>
            /// Vertical rectangles representation.
            /// </summary>
            [EnumMember]
            Column = 5,
            /// <summary>
            /// Vertical rounded representation.
            /// </summary>
            [EnumMember]
            Cylinder = 6,
            /// <summary>
            /// Horizontal rectangles representation.
            /// </summary>
            [EnumMember]
            Bar = 7,
            /// <summary>
            /// Flexible size point representation.
            /// </summary>
            [EnumMember]
            Bubble = 8,
            /// <summary>
            /// Curved line representation with the area below the curve colored.
            /// </summary>
            [EnumMember]
            AreaSpline = 9,
            /// <summary>
            /// Column representation that is smaller in the ends.
            /// </summary>
            [EnumMember]
            Pyramid = 10,
            /// <summary>
            /// Spherical representation.
            /// </summary>
            [EnumMember]
            Cone = 11,
            /// <summary>
            /// Point representation.
            /// </summary>
            [EnumMember]
            BubbleShape = 12,
            [EnumMember]
            BarSegmented = 13
        }

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1202; } }

        /// <summary>
        /// Series type.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.SeriesType)]
        public SeriesType Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this serie is to be agregated (normally when plotted agains time) - [ ].
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.AggregationMethod)]
        public BO.DataManipulators.AggregationMethods AggregationMethod { get; set; } // DM is dependency free. It can be accessed by BO without any problems.

        /// <summary>
        /// Gets or sets the low bound to exclude values.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.LowThreshold)]
        public Double? ExcludeValuesBelow { get; set; }
        /// <summary>
        /// Gets or sets the high bound to exclude values.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.DataTreatmentSystemPropertyDefinitionsID.HighThreshold)]
        public Double? ExcludeValuesAbove { get; set; }

        [OnDeserialized]
        // ReSharper disable once UnusedMember.Local
        void DeserializationFinalizer(StreamingContext ctx)
        {

        }

    }
}

/*
 * Defines a device type's data point in two shapes that share object type ID -630 and the same
 * mapped scalar members. DataPoint holds its handler, handler property and handler keys as
 * objects. DataPointGrid derives separately from ObjectInstanceBase and replaces those with a
 * single HandlerID. DataPoint keeps HandlerKeys non-null by calling SetDefaults from both its
 * constructor and its OnDeserialized hook, because data contract deserialization skips
 * constructors. Handler and HandlerProperty get no default and stay null until they are assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class DataPoint : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.DataPoint";

        #region Ctor
        public DataPoint()
        {
            SetDefaults();
        }
        #endregion

        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -630;
            }
        }

        /// <summary>
        /// Hidden with new, so only references typed as DataPoint see "false".
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public new string UNIQUE_NAME
        {
            get { return "false"; }
        }
        #endregion

        #region DataPoint
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, nameof(CommonSystemPropertyDefinitionsID.Description), true)]
        public string Description { get; set; }

        /// <summary>
        /// ScalingFactor and ScalingOffset are plain doubles with no default here, so a new point
        /// has 0 for both.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.ScalingFactor, nameof(DataTreatmentSystemPropertyDefinitionsID.ScalingFactor), true)]
        public double ScalingFactor { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.ScalingOffset, nameof(DataTreatmentSystemPropertyDefinitionsID.ScalingOffset), true)]
        public double ScalingOffset { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.DataType, nameof(SamplingSystemPropertyDefinitionsID.DataType), true)]
        public DataPointDataTypes DataType { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DataPointHandler, SystemObjectTypeReferenceID.DataPointHandlerInDataPoint, false, true, false)]
        public DataPointHandler Handler { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DataPointHandlerProperty, SystemObjectTypeReferenceID.DataPointHandlerPropertyInDataPoint, false, true, false)]
        public DataPointHandlerProperty HandlerProperty { get; set; }

        /// <summary>
        /// Unlike the other mappings shown, this one sets OnDeleteCascade to true.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.AddressFormatKey, SystemObjectTypeReferenceID.AddressFormatKeyInDataPoint, false, true, false, OnDeleteCascade = true)]
        public List<AddressFormatKey> HandlerKeys { get; set; }

        private void SetDefaults()
        {
            if (HandlerKeys == null)
            {
                HandlerKeys = new List<AddressFormatKey>();
            }
        }

        /// <summary>
        /// Runs after the serializer has filled the members, and restores an empty HandlerKeys list
        /// when the payload carried none.
        /// </summary>
        [OnDeserialized()]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion
    }

    /// <summary>
    /// KnownType registers DataPointDataTypes, the type of the DataType member, with the
    /// serializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataPointDataTypes))]
    public class DataPointGrid : ObjectInstanceBase
    {
        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -630;
            }
        }
        #endregion

        #region DataPoint
        /// <summary>
        /// Mapped to the same property definition as DataPoint.Description.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, nameof(CommonSystemPropertyDefinitionsID.Description), true)]
        public string Description { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.ScalingFactor, nameof(DataTreatmentSystemPropertyDefinitionsID.ScalingFactor), true)]
        public double ScalingFactor { get; set; }

        [DataMember]
        [SystemPropertyMapping(DataTreatmentSystemPropertyDefinitionsID.ScalingOffset, nameof(DataTreatmentSystemPropertyDefinitionsID.ScalingOffset), true)]
        public double ScalingOffset { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.DataType, nameof(SamplingSystemPropertyDefinitionsID.DataType), true)]
        public DataPointDataTypes DataType { get; set; }

        /// <summary>
        /// Holds only the handler's ID instead of the handler object, under the same object type
        /// reference as DataPoint.Handler.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DataPointHandler, SystemObjectTypeReferenceID.DataPointHandlerInDataPoint, false, true, false)]
        public int HandlerID { get; set; }
        #endregion
    }
}

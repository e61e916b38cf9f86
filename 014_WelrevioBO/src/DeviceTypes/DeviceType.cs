/*
 * Represents a device type in two shapes that share object type ID -700 and each derive from
 * ObjectInstance. DeviceTypeGrid is the flat form: it also gives the acquisition type as a name
 * string and holds the handler type only as an ID. DeviceType holds its address format, handler
 * type and data points as objects. Its constructor fills each of those three when null, so a new
 * instance comes fully built with empty nested objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class DeviceTypeGrid : ObjectInstance
    {
        public override int ObjectTypeID
        {
            get
            {
                return -700;
            }
        }
        #region DeviceType

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, nameof(CommonSystemPropertyDefinitionsID.Description), true)]
        public string Description { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.AcquisitionType, nameof(SamplingSystemPropertyDefinitionsID.AcquisitionType), true)]
        public AcquisitionTypes AcquisitionType { get; set; }

        /// <summary>
        /// Carries no mapping attribute, unlike the other grid members.
        /// </summary>
        [DataMember]
        public string AcquisitionTypeName { get; set; }

        /// <summary>
        /// Uses the same object type reference as DeviceType.HandlerType but stores only the ID.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DeviceHandlerType, SystemObjectTypeReferenceID.DeviceHandlerTypeInDeviceType, false, true, false)]
        public int HandlerTypeID { get; set; }
        #endregion
    }

    /// <summary>
    /// Derives from ObjectInstance directly, not from DeviceTypeGrid, so the two shapes share no
    /// members through inheritance.
    /// </summary>
    [DataContract]
    public class DeviceType : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.DeviceType";

        #region Ctor
        public DeviceType()
        {
            SetDefaults();
        }
        #endregion

        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -700;
            }
        }
        #endregion

        #region DeviceType

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, nameof(CommonSystemPropertyDefinitionsID.Description), true)]
        public string Description { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.AcquisitionType, nameof(SamplingSystemPropertyDefinitionsID.AcquisitionType), true)]
        public AcquisitionTypes AcquisitionType { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.AddressFormat, SystemObjectTypeReferenceID.AddressFormatInDeviceType, false, true, false)]
        public AddressFormat AddressFrmt { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DeviceHandlerType, SystemObjectTypeReferenceID.DeviceHandlerTypeInDeviceType, false, true, false)]
        public DeviceHandlerType HandlerType { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DataPoint, SystemObjectTypeReferenceID.DataPointInDeviceType, false, true, false)]
        public List<DataPoint> DataPoints { get; set; }

        /// <summary>
        /// First builds a nested DeviceHandlerType, which creates its own AddressFormat, and then a
        /// separate AddressFormat for this type. A fresh DeviceType therefore holds two distinct
        /// AddressFormat instances.
        /// </summary>
        private void SetDefaults()
        {
            if (DataPoints == null)
            {
                DataPoints = new List<DataPoint>();
            }
            if(HandlerType == null)
            {
                HandlerType = new DeviceHandlerType();
            }
            if (AddressFrmt == null)
            {
                AddressFrmt = new AddressFormat();
            }
        }
        #endregion
    }
}

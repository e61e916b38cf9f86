using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;

namespace Welrevio.BO.DataSources
{
    /// <summary>
    /// Device class definition (from this point on in a given configuration there will be specific device types (directions) and specific device instances). Yet all device classes use this base class.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataSourceTypes))]
    [KnownType(typeof(Device))]
    [KnownType(typeof(IntegrationSource))]
    public abstract class DataSource : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.DataSources.DataSource";

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1090; } }

        /// <summary>
        /// Gets or sets the data source type.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.SamplingSystemPropertyDefinitionsID.DataSourceType)]
        public DataSourceTypes Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataSource"/> is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Enabled)]
        public Boolean Enabled { get; set; }

        /// <summary>
        /// Gets or sets the last log download.
        /// </summary>
        /// <value>
        /// The last log download.
        /// </value>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.SamplingSystemPropertyDefinitionsID.LastLogRetrieval)]
        public DateTime LastLogRetrieval { get; set; }

        protected DataSource()
        { }
    }

    /// <summary>
    /// Represents an integration device (e.g., CM tag) to get data from.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataSource))]
    public class IntegrationSource : DataSource
    {
        public const string ClassName = "Welrevio.BO.DataSources.IntegrationSource";

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1030; } }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public IntegrationSource()
        {
            Guid = "";
            Type = DataSourceTypes.ControlMaestroTag;
            Enabled = false;
            LastLogRetrieval = DateTime.MinValue;
            SetDefaults();
        }

        /// <summary>
        /// Gets or sets the integration source GUID.
        /// </summary>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.SecuritySystemPropertyDefinitionsID.Guid)]
        public String Guid { get; set; }

        /// <summary>
        /// Gets or sets the device data points.
        /// </summary>
        /// <value>
        /// The data points.
        /// </value>
        [DataMember]
        [SystemObjectTypeMapping(SystemTypes.CommonSystemTypesID.DataPoint, SystemTypes.SystemObjectTypeReferenceID.DataPointInDeviceType, false, true, true)]
        public List<BO.DeviceTypes.DataPointGrid> DataPoints { get; set; }

        /// <summary>
        /// Sets the defaults.
        /// </summary>
        protected void SetDefaults()
        {
            if (DataPoints == null)
            {
                DataPoints = new List<BO.DeviceTypes.DataPointGrid>();
            }
        }

    }

    /// <summary>
    /// Represents a single "path" (either a register or extro equipment), named deviceportion. This will be used, for instance, to relate data with maestro / montervi addressing (e.g., each device, will have its own address string in order to by parsed by each communication driver).
    /// </summary>
    [DataContract]
    public class DeviceAddressData : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DataSources.DeviceAddressData";

        /// <summary>
        /// Gets this class correspondent system object type ID.
        /// </summary>
        public override Int32 ObjectTypeID { get { return -1020; } }

        /// <summary>
        /// Gets the unique name.
        /// </summary>
        /// <value>
        /// The unique name.
        /// </value>
        [SystemTypeSetting("", "", "1.0", true)]
        public String UNIQUE_NAME
        {
            get
            {
                return "false";
            }

        }


        /// <summary>
        /// Gets or sets the implementation info.
        /// </summary>
        /// <value>
        /// The implementation info.
        /// </value>
        [DataMember]
        [SystemPropertyMappingAttribute(Property.CommonSystemPropertyDefinitionsID.Value)]
        public String Value { get; set; }

        /// <summary>
        /// Device class constructor.
        /// </summary>
        public DeviceAddressData() { }
    }
}

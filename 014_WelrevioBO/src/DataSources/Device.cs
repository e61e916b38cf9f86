/*
 * Describes a device-backed data source as a serializable business object. The constructor fixes
 * the base Type to DeviceDataPoint, starts the device disabled with no log retrieval recorded, and
 * makes sure DeviceAddressData is an empty list. Each data member carries a system property or
 * object type mapping attribute that ties it to a definition ID. DataContractSerializer does not
 * run constructors, so the OnDeserialized hook calls SetDefaults again. That way a payload without
 * address data still gives an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DataSources
{
    /// <summary>
    /// KnownType lets the serializer accept DataSource and DeviceAddressData instances inside a
    /// Device graph.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DataSource))]
    [KnownType(typeof(DeviceAddressData))]
    public class Device: DataSource
    {
        public const string ClassName = "Welrevio.BO.DataSources.Device";

        #region Ctor

        public Device():base()
        {
            this.Type = DataSourceTypes.DeviceDataPoint;
            this.Enabled = false;
            // DateTime.MinValue is the earliest value DateTime can hold, so any real retrieval
            // time compares later than this starting value.
            this.LastLogRetrieval = DateTime.MinValue;
            SetDefaults();
        }

        #endregion

        #region Override Properties
        /// <summary>
        /// Fixed type identifier that every Device returns, whatever its contents.
        /// </summary>
        public override int ObjectTypeID
        {
            get
            {
                return -1025;
            }
        }
        #endregion

        #region Properties

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DeviceType, SystemObjectTypeReferenceID.DeviceTypeInDevice, false, true, false)]
        public int DeviceTypeID { get; set; }
        
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DeviceType, SystemObjectTypeReferenceID.DeviceTypeInDevice, false, true, false)]
        public string DeviceTypeName { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DeviceAddressData, SystemObjectTypeReferenceID.DeviceAddressDataInDevice, false, true, true)]
        public List<DeviceAddressData> DeviceAddressData { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.SerialNumber, nameof(SamplingSystemPropertyDefinitionsID.SerialNumber), true)]
        public string SerialNumber { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.MotherBoardSerialNumber, nameof(SamplingSystemPropertyDefinitionsID.MotherBoardSerialNumber), true)]
        public string MotherBoardSerialNumber { get; set; }

        [DataMember]
        [SystemPropertyMapping(SecuritySystemPropertyDefinitionsID.Password, nameof(SecuritySystemPropertyDefinitionsID.Password), true)]
        public string Password { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.ClockSynchOffset, nameof(SamplingSystemPropertyDefinitionsID.ClockSynchOffset), true)]
        public int ClockSynchOffset { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.ClockSynchRate, nameof(SamplingSystemPropertyDefinitionsID.ClockSynchRate), true)]
        public int ClockSynchRate { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.LastCommunication, nameof(SamplingSystemPropertyDefinitionsID.LastCommunication), true)]
        public DateTime LastCommunication { get; set; }

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.LastConfigured, nameof(SamplingSystemPropertyDefinitionsID.LastConfigured), true)]
        public DateTime LastConfigured { get; set; }
        #endregion        

        /// <summary>
        /// Fills the list only when it is null, so an address list already set or deserialized is
        /// kept. It is called from the constructor and again after deserialization.
        /// </summary>
        protected void SetDefaults()
        {
            if(DeviceAddressData == null)
            {
                DeviceAddressData = new List<DeviceAddressData>();
            }
        }

        [OnDeserialized()]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
    }
}

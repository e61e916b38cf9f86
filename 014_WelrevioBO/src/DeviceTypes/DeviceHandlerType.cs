/*
 * Groups an address format with a list of data point handlers for a device handler type.
 * SetDefaults runs from the constructor and again after deserialization. It replaces a null format
 * with a new AddressFormat, a null handler list with an empty one, and a null Name with the text
 * form of CommonSystemTypesID.DeviceHandlerType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class DeviceHandlerType : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.DeviceHandlerType";

        #region Ctor
        public DeviceHandlerType()
        {
            SetDefaults();
        }
        #endregion

        #region Override Properties

        public override int ObjectTypeID
        {
            get
            {
                return -621;
            }
        }

        #endregion

        #region DeviceType

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.AddressFormat, SystemObjectTypeReferenceID.AddressFormatInDeviceHandlerType, false, true, false)]
        public AddressFormat AddressFrmt { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DataPointHandler, SystemObjectTypeReferenceID.DataPointHandlerInDataPointHandlerType, false, true, false)]
        public List<DataPointHandler> Handlers { get; set; }

        private void SetDefaults()
        {
            if(AddressFrmt == null)
            {
                // A new AddressFormat runs its own constructor, so it arrives with an empty key
                // list and its default name.
                AddressFrmt = new AddressFormat();
            }
             if (Handlers == null)
            {
                Handlers = new List<DataPointHandler>();
            }
            if (Name == null)
            {
                Name = CommonSystemTypesID.DeviceHandlerType.ToString();
            }
        }

        /// <summary>
        /// Needed because data contract deserialization bypasses the constructor.
        /// </summary>
        [OnDeserialized()]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion
    }
}

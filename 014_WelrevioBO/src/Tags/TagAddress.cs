/*
 * Abstract base for driver-specific tag addresses. It holds the raw address text and a
 * PlcObjectType that only subclasses can set. GetTagAddress picks the subclass from the driver
 * name and returns one shared empty address for blank input or unknown drivers. The KnownType list
 * lets serializers handle the four concrete address types through this base type.
 */
using System;
using System.Runtime.Serialization;
using Welrevio.BO.Util;
using Welrevio.BO.Drivers.BACnet;
using Welrevio.BO.Drivers;

namespace Welrevio.BO.Tags
{
    [KnownType(typeof(Zp2400TagAddress))]
    [KnownType(typeof(BacNetTagAddress))]
    [KnownType(typeof(Zp3600TagAddress))]
    [KnownType(typeof(EmptyTagAddress))]
    public abstract class TagAddress
    {
        #region Variables
        /// <summary>
        /// A single EmptyTagAddress instance is created once and returned from every empty or
        /// unmatched case, so callers can compare against Empty by reference.
        /// </summary>
        private static TagAddress _empty = new EmptyTagAddress();
        private string _addressAsText;
        #endregion

        #region Constructor
        public static TagAddress Empty { get { return _empty; } }
        public TagAddress() { }
        #endregion

        #region Static
        /// <summary>
        /// Blank addresses return Empty before driverName is read, so driverName may be null only
        /// when the address is blank. Otherwise ToUpper requires it to be non-null. Matching
        /// ignores case, so "vpiwnbcn" selects BacNetTagAddress. Only the BACnet branch uses
        /// tagStatus.
        /// </summary>
        public static TagAddress GetTagAddress(string driverName, string address, DeviceObject tagStatus)
        {
            
            if (string.IsNullOrEmpty(address))
                return Empty;

            switch (driverName.ToUpper())
            {
                case "VPIWNBCN":
                    return BacNetTagAddress.Parse(address, tagStatus);
                case "VPIWNS24":
                    return Zp2400TagAddress.Parse(address);
                case "VPIWNS36":
                    return Zp3600TagAddress.Parse(address);
            }
            return Empty;
        }
        #endregion

        #region Props
        public string AddressAsText {
            get { return _addressAsText; }
            set
            {

                _addressAsText = value;
            }
        }

        /// <summary>
        /// The protected setter means only subclasses, such as BacNetTagAddress in UpdateAddress,
        /// assign the object type.
        /// </summary>
        public PlcObjectType PlcObjectType { get; protected set; }
        #endregion
    }
}

using System;
using Welrevio.BO.Drivers.BACnet;

namespace Welrevio.Apps.Viewer.BACnet.Models
{
    /// <summary>
    /// BACnet data types.
    /// </summary>
    public enum BACnetDataType
    {
        /// <summary>
        ///   The null type.
        /// </summary>
        NULL = 0x00,
        /// <summary>
        /// BACnet boolean type: true or false
        /// </summary>
        BOOLEAN = 0x01,
        /// <summary>
        ///   BACnet unsigned integer
        /// </summary>
        UNSIGNED = 0x02,
           /// <summary>
        ///   BACnet signed integer
        /// </summary>
        SIGNED = 0x03,
        /// <summary>
        ///   BACnet real
        /// </summary>
        REAL = 0x04,
        /// <summary>
        ///   BACnet double
        /// </summary>
        DOUBLE = 0x05,
        /// <summary>
        /// BACnet Bit String
        /// Only in a list of bits
        /// </summary>
        BIT_STRING = 0x08,
        /// <summary>
        /// BACnet enumerate
        /// Represents the values of an object property
        /// </summary>
        ENUMERATED = 0x09,
        /// <summary>
        /// BACnet Object Identifier 
        /// </summary>
        OBJECT_ID = 0x0C,
        /// <summary>
        /// BACnet string
        /// </summary>
        STRING = 0x0D,
        /// <summary>
        /// BACnet Priority Array Item
        /// </summary>
        PRI_ARRAY_ITEM = 0x13,
        /// <summary>
        /// BACnet unknown type.
        /// </summary>
        UNKNOWN = -1
    }

    
}

/*
 * Lists the kinds of value a property can hold, numbered implicitly from Any = 0 up to MaxString =
 * 28.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Property
{
    /// <summary>
    /// DataContractSerializer writes these members by name and accepts only those marked
    /// EnumMember, so renaming one changes its serialized form.
    /// </summary>
    [DataContract]
    public enum PropertyTypeID
    {
        [EnumMember]
        Any = 0,
        [EnumMember]
        Boolean,

        [EnumMember]
        Boolean_Array,

        [EnumMember]
        Byte,

        [EnumMember]
        Byte_Array,

        [EnumMember]
        SByte,

        [EnumMember]
        SByte_Array,

        [EnumMember]
        UInt16,

        [EnumMember]
        UInt16_Array,

        [EnumMember]
        Int16,

        [EnumMember]
        Int16_Array,

        [EnumMember]
        UInt32,

        [EnumMember]
        UInt32_Array,

        [EnumMember]
        Int32,

        [EnumMember]
        Int32_Array,

        [EnumMember]
        UInt64,

        [EnumMember]
        UInt64_Array,

        [EnumMember]
        Int64,

        [EnumMember]
        Int64_Array,

        [EnumMember]
        Float,

        [EnumMember]
        Float_Array,

        [EnumMember]
        String,

        [EnumMember]
        String_Array,

        /// <summary>
        /// Enumeration (23) has no array partner. This breaks the odd-scalar, even-array pairing
        /// that runs from Boolean (1) to String_Array (22), which is why DateTime is 24.
        /// </summary>
        [EnumMember]
        Enumeration,

        [EnumMember]
        DateTime,

        [EnumMember]
        DateTime_Array,

        [EnumMember]
        LongString,

        [EnumMember]
        LongString_Array,

        [EnumMember]
        MaxString
    }
}

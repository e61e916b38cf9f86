/*
 * Defines the Tag sampling object, whose format and sample rate map to system property definitions
 * and whose driver is linked through an object type reference, along with a plain value struct.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Sampling
{
    [DataContract]
    public class Tag : Objects.ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Sampling.Tag";



        public Tag()
        {

        }


        /// <summary>
        /// The members after Unsigned16 take consecutive values, so Signed16 is 1 and String is 6;
        /// reordering them changes each member's number.
        /// </summary>
        [DataContract]
        public enum FormatType 
        {
            [EnumMember]Unsigned16 = 0,
            [EnumMember]Signed16,
            [EnumMember]Float,
            [EnumMember]Unsigned32,
            [EnumMember]Signed32,
            [EnumMember]Digital,
            [EnumMember]String
        }

        /// <summary>
        /// Format of the Tag (if that tag is a number, a boolean, or a string)
        /// </summary>
        [DataMember]
        [SystemPropertyMapping((long)Property.CommonSystemPropertyDefinitionsID.Format, "", true)]
        public Tag.FormatType Format { get; set; }

        /// <summary>
        /// Update rate (in milliseconds)
        /// </summary>
        [SystemPropertyMapping((long)Property.DataTreatmentSystemPropertyDefinitionsID.SampleRate, "", true)]
        [DataMember]
        public uint SampleRate { get; set; }

        [SystemObjectTypeMapping((int)SystemTypes.CommonSystemTypesID.Driver, (int)SystemTypes.SystemObjectTypeReferenceID.DriverInTag, false, true, false)]
        [DataMember]
        public Driver Driver { get; set; }

        public override int ObjectTypeID
        {
            get
            {
                return -300;
            }
        }
    }

    public struct VFI_HIS_Al
    {
        public UInt64 gateId;
        public UInt64 lSecondsSince1970;
        public UInt16 usMiliseconds;
        public UInt16 usFlags;
        public Double dValue;
        public String szValue;

        /// <summary>
        /// The int argument is ignored. The constructor sets szValue to an empty string instead of
        /// the null a default struct would hold; every other field gets the zero it would have by
        /// default.
        /// </summary>
        public VFI_HIS_Al(int zero)
        {
            gateId = 0;
            lSecondsSince1970 = 0;
            usMiliseconds = 0;
            usFlags = 0;
            dValue = 0.0;
            szValue = "";
        }
    }

}

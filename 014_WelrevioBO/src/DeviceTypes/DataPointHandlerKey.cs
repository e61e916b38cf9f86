/*
 * Serializable key holding one string Value, with object type ID -622 and UNIQUE_NAME fixed to
 * "false".
 */
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class DataPointHandlerKey : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.DataPointHandlerKey";

        public override int ObjectTypeID
        {
            get
            {
                return -622;
            }
        }

        #region Ctor
        [SystemTypeSetting("", "", "1.0", true)]
        public new string UNIQUE_NAME
        {
            get { return "false"; }
        }

        /// <summary>
        /// No constructor or defaults are defined, so Value starts as null until it is set or
        /// deserialized.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value, nameof(CommonSystemPropertyDefinitionsID.Value), true)]
        public string Value { get; set; }
        #endregion
    }
}

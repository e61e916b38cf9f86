/*
 * Stores one configuration entry as a key and a value. Both are mapped to common system properties
 * and serialized through the data contract. ObjectTypeID reports the Setting system type.
 */
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Property;
using Welrevio.BO.Objects;

namespace Welrevio.BO.Configuration
{
    [System.Runtime.Serialization.DataContract]
    public class Setting : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Configuration.Setting";

        [System.Runtime.Serialization.DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.SettingKey, "", true)]
        public virtual string SettingKey { get; set; }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.SettingValue, "", true)]
        [System.Runtime.Serialization.DataMember]
        public virtual string SettingValue { get; set; }

        /// <summary>
        /// Returns only the key, so a setting with a null key prints as null and the value never
        /// appears.
        /// </summary>
        public override string ToString()
        {
            return this.SettingKey;
        }


        #region ObjectInstance Members

        public override int ObjectTypeID
        {
            get
            {
                return (int)SystemTypes.CommonSystemTypesID.Setting;
            }
        }        
                
        #endregion
    }
}

/*
 * Models an address format as two serializable types. AddressFormatGrid carries only the key
 * separator and pair separator characters. AddressFormat extends it with a list of
 * AddressFormatKey entries and a string indexer over that list, and both report the same object
 * type ID. The AddressFormat constructor creates an empty key list and, when no name is set, names
 * the format after the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welrevio.BO.Objects;
using System.Runtime.Serialization;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class AddressFormatGrid : ObjectInstance
    {
        public override int ObjectTypeID
        {
            get
            {
                return -602;
            }
        }

        #region AddressFormat
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.KeySeparator, nameof(CommonSystemPropertyDefinitionsID.KeySeparator), true)]
        public char KeySeparator { get; set; }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.PairSeparator, nameof(CommonSystemPropertyDefinitionsID.PairSeparator), true)]
        public char PairSeparator { get; set; }
        #endregion
    }

    [DataContract]
    public class AddressFormat : AddressFormatGrid
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.AddressFormat";

        #region Ctor
        public AddressFormat()
        {
            SetDefaults();
        }

        #endregion

        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -602;
            }
        }
        #endregion

        #region AddressFormat

        private List<AddressFormatKey> keys;

        /// <summary>
        /// Finds the single key whose Name equals the argument, and Single throws when no key
        /// matches or when two keys share that name. For a list holding a key Port with Value
        /// "502", this["Port"] returns "502", and assigning "503" changes that key object in place.
        /// </summary>
        public string this[string key]
        {
            get { return keys.Single(e => e.Name == key).Value; }
            set { keys.Single(e => e.Name == key).Value = value; }
        }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.AddressFormatKey, SystemObjectTypeReferenceID.AddressFormatKeyInAddressFormat, false, true, false)]
        public List<AddressFormatKey> Keys
        {
            // Creates the list on first read, so callers never get null, even after the setter was
            // given null.
            get
            {
                if (keys == null)
                {
                    keys = new List<AddressFormatKey>();
                }
                return keys;
            }
            set
            {
                keys = value;
            }
        }

        private void SetDefaults()
        {
            if (keys == null)
            {
                keys = new List<AddressFormatKey>();                                
            }
            if (Name == null)
            {
                Name = nameof(AddressFormat);
            }       
        }
        #endregion
    }    
}

/*
 * Describes a data point handler in two layers. DataPointHandlerGrid carries the description plus
 * the handler type ID and name. DataPointHandler extends it with a list of handler properties, a
 * list of address format keys and a string indexer over those keys. Its constructor fills each
 * null list and sets Name to "Handler" when no name is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.DeviceTypes
{
    [DataContract]
    public class DataPointHandlerGrid : ObjectInstanceBase
    {
        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -625;
            }
        }
        #endregion

        #region DataPointHandler
        [SystemTypeSetting("", "", "1.0", true)]
        public new string UNIQUE_NAME
        {
            get { return "false"; }
        }

        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, nameof(CommonSystemPropertyDefinitionsID.Description), true)]
        public string Description { get; set; }

        /// <summary>
        /// HandlerTypeID and HandlerType are data members but carry no mapping attribute, unlike
        /// Description.
        /// </summary>
        [DataMember]
        public int HandlerTypeID { get; set; }

        [DataMember]
        public string HandlerType { get; set; }
        #endregion
    }

    [DataContract]
    public class DataPointHandler : DataPointHandlerGrid
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.DataPointHandler";

        #region Ctor
        public DataPointHandler()
        {
            SetDefaults();
        }

        /// <summary>
        /// Backing list for both Keys and the indexer; the constructor sets it, and the Keys getter
        /// recreates it if it is null.
        /// </summary>
        private List<AddressFormatKey> _keys;

        #endregion

        #region DataPointHandler
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.DataPointHandlerProperty, SystemObjectTypeReferenceID.DataPointHandlerPropertyInDataPointHandler, false, true, false)]
        public List<DataPointHandlerProperty> Properties { get; set; }

        /// <summary>
        /// Returns or updates the Value of the one key whose Name matches; Single throws if there
        /// is no such key or more than one.
        /// </summary>
        public string this[string key]
        {
            get { return _keys.Single(e => e.Name == key).Value; }
            set { _keys.Single(e => e.Name == key).Value = value; }
        }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.AddressFormatKey, SystemObjectTypeReferenceID.AddressFormatKeyInDataPointHandler, false, true, false)]
        public List<AddressFormatKey> Keys
        {
            get
            {
                if (_keys == null)
                {
                    _keys = new List<AddressFormatKey>();
                }
                return _keys;
            }
            set
            {
                _keys = value;
            }
        }

        /// <summary>
        /// Each default applies only to a null member, so values already present are kept.
        /// </summary>
        private void SetDefaults()
        {
            if (_keys == null)
            {
                _keys = new List<AddressFormatKey>();
            }
            if(Properties == null)
            {
                Properties = new List<DataPointHandlerProperty>();
            }
            if(Name == null)
            {
                Name = "Handler";
            }
        }
        #endregion
    }    
}

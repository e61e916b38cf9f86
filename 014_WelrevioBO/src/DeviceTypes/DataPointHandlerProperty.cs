/*
 * Data-contract object, type -626, describing a property of a data-point handler by its Name and a
 * DataType that starts as String. The parameterless constructor sets the type through SetDefaults.
 * The named constructor sets Name and assigns String directly, so both paths start with the same
 * data type.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.DeviceTypes
{
    #region Body
    [DataContract()]
    public class DataPointHandlerProperty : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.DeviceTypes.DataPointHandlerProperty";

        public override int ObjectTypeID
        {
            get { return -626; }
        }

        /// <summary>
        /// Every instance returns the text "false", not a Boolean.
        /// </summary>
        [SystemTypeSettingAttribute("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get { return "false"; }
        }

        #region Constructor 
        public DataPointHandlerProperty()
        {
            this.SetDefaults();
        }
        /// <summary>
        /// Name is inherited from the base class. This overload does not call SetDefaults but sets
        /// the same DataType value itself.
        /// </summary>
        public DataPointHandlerProperty(String name)
        {
            this.Name = name;
            this.DataType = DataPointDataTypes.String;
        }
        #endregion

        #region Properties

        [DataMember]
        [SystemPropertyMapping(SamplingSystemPropertyDefinitionsID.DataType, "", true)]
        public DataPointDataTypes DataType { get; set; }

        #endregion
        /// <summary>
        /// Attribute default Setters
        /// </summary>
        private void SetDefaults()
        {
            this.DataType = DataPointDataTypes.String;
        }
    }
    #endregion
}

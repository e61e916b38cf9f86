using System;
using System.Collections.Generic;
using Welrevio.BO.Property;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// ObjectPropertyValue encapsulates the value of a single property of a certain ObjectInstance.
    /// </summary>
    public class ObjectPropertyValue
    {
        #region GatewayMonitoring
        /// <summary>
        /// ValueType explains if the property value is (a collection of) strings or numericals.
        /// </summary>
        private enum ValueType
        {
            NUMERICAL = 0,
            STRING = 1,
            UNDEFINED = 2
        }

        
        #endregion

        #region Members
        #endregion

        #region C'tors and Factories
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyValue"/> class.
        /// </summary>
        public ObjectPropertyValue()
        {
            Values = new List<TimedValue>();
            Type = ObjectPropertyValue.ValueType.UNDEFINED;
        }

        /// <summary>
        /// Initializes a new (special) instance of the <see cref="ObjectPropertyValue"/>" to only
        /// cause update of the last change timestamp in the associated visualization connector.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="lastChange">The last change.</param>
        public ObjectPropertyValue(int objectInstanceID, int propertyDefinitionID, DateTime? lastChange = null)
        {
            ObjectInstanceID = objectInstanceID;
            PropertyDefinitionID = propertyDefinitionID;
            if (lastChange.HasValue)
            {
                LastChange = lastChange;
            }

            Values = new List<TimedValue>();
            Type = ObjectPropertyValue.ValueType.UNDEFINED;

            AssertValid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyValue"/> class.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="lastChange">The last change.</param>
        /// <param name="timestampGMT">The timestamp in GMT.</param>
        /// <param name="value">The numerical value.</param>
        public ObjectPropertyValue(int objectInstanceID, int propertyDefinitionID, 
            DateTime lastChange, DateTime timestampGMT, double value)
        {
            ObjectInstanceID = objectInstanceID;
            PropertyDefinitionID = propertyDefinitionID;
            LastChange = lastChange;

            Values = new List<TimedValue>();
            Values.Add(new TimedValue(0, value, timestampGMT));

            Type = ObjectPropertyValue.ValueType.NUMERICAL;

            AssertValid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyValue"/> class.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="lastChange">The last change.</param>
        /// <param name="timestampGMT">The timestamp in GMT.</param>
        /// <param name="values">The array of numerical values in form of an array double[].</param>
        public ObjectPropertyValue(int objectInstanceID, int propertyDefinitionID, 
            DateTime lastChange, DateTime timestampGMT, double[] values)
        {
            ObjectInstanceID = objectInstanceID;
            PropertyDefinitionID = propertyDefinitionID;
            LastChange = lastChange;

            Values = new List<TimedValue>();
            int i = 0;
            foreach (var val in values)
            {
                Values.Add(new TimedValue(i, val, timestampGMT));
                i++;
            }
            Type = ObjectPropertyValue.ValueType.NUMERICAL;

            AssertValid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyValue"/> class.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="lastChange">The last change.</param>
        /// <param name="timestampGMT">The timestamp in GMT.</param>
        /// <param name="value">The string value.</param>
        public ObjectPropertyValue(int objectInstanceID, int propertyDefinitionID,
            DateTime lastChange, DateTime timestampGMT, string value)
        {
            ObjectInstanceID = objectInstanceID;
            PropertyDefinitionID = propertyDefinitionID;
            LastChange = lastChange;

            Values = new List<TimedValue>();
            Values.Add(new TimedValue(0, value, timestampGMT));

            Type = ObjectPropertyValue.ValueType.STRING;

            AssertValid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyValue"/> class.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="lastChange">The last change.</param>
        /// <param name="timestampGMT">The timestamp in GMT.</param>
        /// <param name="values">The array of string values in form of a string[] array</param>
        public ObjectPropertyValue(int objectInstanceID, int propertyDefinitionID,
            DateTime lastChange, DateTime timestampGMT, string[] values)
        {
            ObjectInstanceID = objectInstanceID;
            PropertyDefinitionID = propertyDefinitionID;
            LastChange = lastChange;

            Values = new List<TimedValue>();
            int i = 0;
            foreach (var val in values)
            {
                Values.Add(new TimedValue(i, val, timestampGMT));
                i++;
            }
            Type = ObjectPropertyValue.ValueType.STRING;

            AssertValid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPropertyValue"/> class.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="lastChange">The last change.</param>
        /// <param name="values">The values.</param>
        /// <param name="isNumerical">if set to <c>true</c> [is numerical].</param>
        public ObjectPropertyValue(int objectInstanceID, int propertyDefinitionID, 
            DateTime lastChange, List<TimedValue> values, bool isNumerical = true)
        {
            ObjectInstanceID = objectInstanceID;
            PropertyDefinitionID = propertyDefinitionID;
            LastChange = lastChange;

            Values = values;

            if (isNumerical)
            {
                Type = ObjectPropertyValue.ValueType.NUMERICAL;
            }
            else
            {
                Type = ObjectPropertyValue.ValueType.STRING;
            }

            AssertValid();

        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the object instance ID.
        /// </summary>
        /// <value>
        /// The object instance ID.
        /// </value>
        public int ObjectInstanceID { get; set; }

        /// <summary>
        /// Gets or sets the property definition ID.
        /// </summary>
        /// <value>
        /// The property definition ID.
        /// </value>
        public int PropertyDefinitionID { get; set; }

        /// <summary>
        /// Gets or sets the last change.
        /// </summary>
        /// <value>
        /// The last change.
        /// </value>
        public DateTime? LastChange { get; set; }

        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>
        /// The values.
        /// </value>
        public List<TimedValue> Values { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        private ValueType Type { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Determines whether this instance is numerical.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is numerical; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNumerical()
        {
            if (PropertyDefinitionID < 0)
            {
                PropertyType p = PropertyType.GetPropertyType(PropertyDefinitionsLibrary.Instance[PropertyDefinitionID].TypeID);
                return p.IsNumerical();
            }
            return Type == ObjectPropertyValue.ValueType.NUMERICAL;
        }

        /// <summary>
        /// Validates this instance; every instance is currently considered valid.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool AssertValid()
        {
            return true;
        }

        #endregion

    }

    #region TimedValue
    /// <summary>
    /// TimedValue stores an object value and its GMT timestamp.
    /// </summary>
    public class TimedValue
    {
        #region --Members--
        #endregion

        #region --C'tors and Factories--

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedValue"/> class.
        /// </summary>
        public TimedValue()
        {
            Value = null;
            TimeStampGMT = DateTime.UtcNow;
            Index = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedValue"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="timestampGMT">The timestamp GMT.</param>
        public TimedValue(object value, DateTime timestampGMT)
        {
            Value = value;
            TimeStampGMT = timestampGMT;
            Index = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimedValue"/> class.
        /// </summary>
        /// <param name="index">The index of the value.</param>
        /// <param name="value">The value.</param>
        /// <param name="timestampGMT">The timestamp GMT.</param>
        public TimedValue(int index, object value, DateTime timestampGMT)
        {
            Value = value;
            TimeStampGMT = timestampGMT;
            Index = index;
        }
        #endregion

        #region --Targeted Implementation Interface Methods--
        #endregion

        #region --Public Methods--
        #endregion

        #region Properties

        #region Value
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public object Value
        { get; set; }
        #endregion

        #region TimeStampGMT
        /// <summary>
        /// Gets or sets the time stamp GMT.
        /// </summary>
        /// <value>
        /// The time stamp GMT.
        /// </value>
        public DateTime TimeStampGMT
        { get; set; }
        #endregion

        #region Index
        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index
        { get; set; }
        #endregion
        #endregion
    }
    #endregion
}

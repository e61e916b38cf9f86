using System;

namespace Welrevio.BO.Objects
{
    /// <summary>
    /// Represents property information for an object.
    /// This includes the actual value;
    /// </summary>
    public class ObjectPropertyInformation
    {

        #region Properties

        /// <summary>
        /// Gets or sets the object ID.
        /// </summary>
        /// <value>
        /// The object ID.
        /// </value>
        
        public int ObjectID { get; set; }
        /// <summary>
        /// Gets or sets the property ID.
        /// </summary>
        /// <value>
        /// The property ID.
        /// </value>
		public int PropertyID { get; set; }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double? Value { get; set; }

        /// <summary>
        /// Gets or sets the string value.
        /// </summary>
        /// <value>
        /// The string value.
        /// </value>
        public string StringValue { get; set; }

        /// <summary>
        /// Gets or sets the unit ID.
        /// </summary>
        /// <value>
        /// The unit ID.
        /// </value>
        public int UnitID { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        /// <value>
        /// The timestamp.
        /// </value>
        public DateTime? Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the string timestamp.
        /// </summary>
        /// <value>
        /// The string timestamp.
        /// </value>
        public string StringTimestamp { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is string.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is string; otherwise, <c>false</c>.
        /// </value>
        public bool IsString { get { return UnitID == 102; } }

        /// <summary>
        /// Gets a value indicating whether this instance has timestamp.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has timestamp; otherwise, <c>false</c>.
        /// </value>
        public bool HasValue { get { return Timestamp != null; } }
        #endregion
    }
}

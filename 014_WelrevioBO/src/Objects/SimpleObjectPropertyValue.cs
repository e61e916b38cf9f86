/*
 * Holds one value of one property of an object instance at a given index, as a number, a string or
 * both. Every constructor chains into the five-argument one; the parameterless one gives -1 for
 * both IDs, index 0 and both values null.
 */
namespace Welrevio.BO.Objects
{
    public class SimpleObjectPropertyValue
    {
        #region c'tors
        public SimpleObjectPropertyValue()
            : this(-1, -1, 0, null, null)
        {
        }


        public SimpleObjectPropertyValue(int objectInstanceID, int propertyDefinitionID, int index, double? value, string stringValue)
        {
            this.ObjectInstanceID = objectInstanceID;
            this.PropertyDefinitionID = propertyDefinitionID;
            this.Index = index;
            this.Value = value;
            this.StringValue = stringValue;
        }

        /// <summary>
        /// Numeric-only form; StringValue is set to null.
        /// </summary>
        public SimpleObjectPropertyValue(int objectInstanceID, int propertyDefinitionID, int index, double? value)
            : this(objectInstanceID, propertyDefinitionID, index, value, null)
        {
        }

        /// <summary>
        /// Takes the property definition as a member of any of the property definition enumerations.
        /// </summary>
        public SimpleObjectPropertyValue(int objectInstanceID, System.Enum propertyDefinitionID, int index, double? value, string stringValue)
            : this(objectInstanceID, System.Convert.ToInt32(propertyDefinitionID), index, value, stringValue)
        {
        }
        #endregion

        #region proeprties

        public int ObjectInstanceID { get; set; }
        
        /// <summary>
        /// Plain int; the enum overload stores the member's underlying number, so a member whose
        /// value is 5 becomes 5 here.
        /// </summary>
        public int PropertyDefinitionID { get; set; }
        
        public int Index { get; set; }

        public double? Value { get; set; }

        public string StringValue { get; set; }
        #endregion
    }
}

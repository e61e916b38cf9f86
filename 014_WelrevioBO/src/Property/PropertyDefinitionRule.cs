/*
 * Holds an optional validation rule for a property definition: a numeric range, a length and a
 * pattern. No validation happens in this type; the values are only stored, serialized and
 * compared. Equality is value based across all four fields, and the == and != operators delegate
 * to it.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.Property
{
    /// <summary>
    /// rule definition of a property, e.g. textfield of length 0..50,
    /// </summary>
    [DataContract]
    public class PropertyDefinitionRule : IEquatable<PropertyDefinitionRule>
    {
        /// <summary>
        /// The default rule has no range, no length and an empty pattern, so it differs from
        /// new PropertyDefinitionRule(null, null, null, null), whose Pattern is null.
        /// </summary>
        public PropertyDefinitionRule() : this(null, null, null, String.Empty) { }

        /// <summary>
        /// Values are stored as given, with no check that Min is at most Max or that Pattern is a
        /// valid regular expression.
        /// </summary>
        public PropertyDefinitionRule(double? min, double? max, int? length, string pattern)
        {
            Min = min;
            Max = max;
            Length = length;
            Pattern = pattern;
        }

        /// <summary>
        /// Stored as double, so Equals compares exact binary values; a Min of 0.1 + 0.2 does not
        /// equal a Min of 0.3.
        /// </summary>
        [DataMember]
        public double? Min { get; set; }

        [DataMember]
        public double? Max { get; set; }

        /// <summary>
        /// length is an easier way to define string length, it is equal min = min and max = length
        /// </summary>
        [DataMember]
        public int? Length { get; set; }

        /// <summary>
        /// regex pattern expression for string validation
        /// </summary>
        [DataMember]
        public string Pattern { get; set; }

        #region implementation of IEquatable<PropertyDefinitionRule>

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter cannot be cast to PropertyDefinitionRule return false.
            return Equals(obj as PropertyDefinitionRule);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + Min.GetHashCode();
                hash = hash * 23 + Max.GetHashCode();
                hash = hash * 23 + Length.GetHashCode();
                hash = hash * 23 + (Pattern == null ? 0 : Pattern.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(PropertyDefinitionRule p)
        {
            // If parameter is null, return false.
            if (ReferenceEquals(p, null))
            {
                return false;
            }

            // Optimization for a common success case.
            if (ReferenceEquals(this, p))
            {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (GetType() != p.GetType())
            {
                // As in PropertyDefinition, a derived rule never equals a base rule. In the
                // comparison below, lifted nullable equality makes null match only null, and
                // Pattern uses ordinal, case-sensitive string comparison, so a null pattern
                // differs from an empty one.
                return false;
            }
            // Return true if the fields match.
            // Note that the base class is not invoked because it is
            // System.Object, which defines Equals as reference equality.
            return (Length == p.Length)
                && (Min == p.Min)
                && Max == p.Max
                && Pattern == p.Pattern;
        }

        /// <summary>
        /// override the equal operator for intuitive handling
        /// </summary>
        public static bool operator ==(PropertyDefinitionRule lhs, PropertyDefinitionRule rhs)
        {

            // ReferenceEquals avoids calling this operator recursively, and it lets
            // PropertyDefinition.Equals treat two null rules as equal.
            if (ReferenceEquals(lhs, null))
            {
                if (ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// override the not equal operator
        /// </summary>
        public static bool operator !=(PropertyDefinitionRule lhs, PropertyDefinitionRule rhs)
        {
            // Pure negation of ==, so both operators agree for null operands too.
            return !(lhs == rhs);
        }

        #endregion
    }
}

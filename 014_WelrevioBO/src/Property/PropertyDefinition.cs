/*
 * Describes one configurable attribute, such as a colour with its allowed values, as a
 * serializable entity. It carries a type, a unit, an owning application, an optional validation
 * rule and a demand flag. All three constructors leave ValueSets non-null, either with the
 * caller's list or through SetDefaults. An after-deserialization hook restores the same guarantee
 * for objects built by the data contract serializer, which runs no constructor. Equality compares
 * description, ID, name, rule, type, unit and value sets, but ignores change time, the deleted
 * flag, application and demand flag; the == and != operators route to the same comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Welrevio.BO.Property
{
    /// <summary>
    /// Definition of a property, e.g. color, which has the possible values red, green and blue.
    /// </summary>
    [DataContract, KnownType(typeof(PropertyTypeID))]
    public class PropertyDefinition : EntityBase, IEquatable<PropertyDefinition>
    {
        public const string ClassName = "Welrevio.BO.Property.PropertyDefinition";

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyDefinition()
            : base()
        {
            // Every member is set explicitly, so a new definition starts with empty text rather
            // than null, with no unit, application or rule, and with an empty ValueSets list from
            // SetDefaults.
            ID = -1;
            TypeID = PropertyTypeID.Any;
            Name = string.Empty;
            Description = string.Empty;
            // LastChange is stamped with the current UTC time here; the other constructors take it
            // from the caller instead.
            LastChange = DateTime.UtcNow;
            Deleted = false;
            ApplicationID = null;
            UnitID = null;
            Rule = null;
            IsDemandProperty = false;
            SetDefaults();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyDefinition(int id, PropertyTypeID propertyTypeID, string name, string description, int? unitID, int? applicationID, DateTime lastChange, bool bDeleted, List<object> valueSets, bool isDemandProperty = false)
        {
            // Unlike the parameterless constructor, this one stores name and description as given,
            // so they may be null; Rule is always null here, and the overload below must be used
            // to set one.
            ID = id;
            TypeID = propertyTypeID;
            Name = name;
            Description = description;
            LastChange = lastChange;
            UnitID = unitID;
            Deleted = bDeleted;
            Rule = null;
            ApplicationID = applicationID;
            IsDemandProperty = isDemandProperty;
            // A null list is replaced by an empty one so that Equals can call SequenceEqual, which
            // would throw on a null source; a non-null list is kept by reference, so later changes
            // the caller makes to it show in this definition.
            if (valueSets == null)
            {
                SetDefaults();
                return;
            }
            ValueSets = valueSets;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyDefinition(int id, PropertyTypeID propertyTypeID, string name, string description, int? unitID, int? applicationID, DateTime lastChange, bool bDeleted, List<object> valueSets, PropertyDefinitionRule rule, bool isDemandProperty = false)
        {
            // Same as the overload above, but stores the given rule, which may be null.
            ID = id;
            TypeID = propertyTypeID;
            Name = name;
            Description = description;
            LastChange = lastChange;
            UnitID = unitID;
            Deleted = bDeleted;
            Rule = rule;
            ApplicationID = applicationID;
            IsDemandProperty = isDemandProperty;
            if (valueSets == null)
            {
                SetDefaults();
                return;
            }
            ValueSets = valueSets;
        }

        #endregion constructors

        /// <summary>
        /// Only fills ValueSets when it is null, so an existing list, including one set by
        /// deserialization, is never replaced.
        /// </summary>
        private void SetDefaults()
        {
            if (ValueSets == null)
                ValueSets = new List<object>();
        }

        /// <summary>
        /// is this property a system wide demand property?
        /// </summary>
        [DataMember, SystemTypeSetting("PROPERTY_SETTINGS_IS_DEMAND", "False", "1.0", true)]
        public bool IsDemandProperty { get; set; }

        /// <summary>
        /// Ermöglicht es, einzelne Objekte der dem Entity-Objekt zugrunde liegenden Tabelle in der Datenbank zu identifizieren.
        /// </summary>
        public override int ObjectTypeID
        {
            // Constant for the whole type, independent of any instance's ID.
            get { return -30; }
        }

        /// <summary>
        /// Die ID der Application, zu der das Entity gehört. Dieses Attribut konnte in einer älteren Version des Welrevio Frameworks vom System nicht bedient werden, so dass es in einigen Datensätzen einen Wert &lt; 0 haben kann. Die Betreuer der Applikation, zu der dieses Entity gehört, müssen in diesen Fällen selbst keine Zuordnung vornehmen. Das Attribut ist für die Zukunft gedacht, falls sich später die Notwendigkeit einer nachträglichen Korrektur ergibt. 
        /// </summary>
        [DataMember]
        public int? ApplicationID { get; set; }

        /// <summary>
        /// Typ der Property, z.B. Color oder Length
        /// </summary>
        [DataMember]
        public PropertyTypeID TypeID { get; set; }

        /// <summary>
        /// explizite Beschreibung des Attribut-Inhalts
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// erläutert die Bedeutung der Zahlen im Attribut PropertyValueSet
        /// </summary>
        [DataMember]
        public int? UnitID { get; set; }

        /// <summary>
        /// Liste von Wertelisten (z.B. Rot, Grün, Blau). es kann auch mehrere RGB-Werte in der Liste geben.
        /// </summary>
        [DataMember]
        public List<object> ValueSets { get; set; }

        /// <summary>
        /// rule definition of property
        /// </summary>
        [DataMember]
        public PropertyDefinitionRule Rule { get; set; }
        #region implementation of IEquatable<PropertyDefinition>

        /// <summary>
        /// OnDeserialized attribute is applied to a method to specify that it is called after the object is deserialized.
        /// </summary>
        /// <param name="ctx"></param>
        [OnDeserialized]
        private void DeserializationFinalizer(StreamingContext ctx)
        {
            // The data contract serializer creates the object without running a constructor, so a
            // message that omits ValueSets would otherwise leave it null and make Equals throw.
            SetDefaults();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter cannot be cast to PropertyDefinition return false.
            return Equals(obj as PropertyDefinition);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(PropertyDefinition p)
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
                // An exact type match is required, so a derived instance never equals a plain
                // PropertyDefinition. Past this point fields are compared: Rule uses its own ==
                // operator and so compares by value, UnitID null matches only null, and
                // SequenceEqual needs the same elements in the same order, so red, green differs
                // from green, red.
                return false;
            }
            // Return true if the fields match.
            return (Description == p.Description)
                && (ID == p.ID)
                && (Name == p.Name)
                && Rule == p.Rule
                && TypeID == p.TypeID
                && UnitID == p.UnitID
                && ValueSets.SequenceEqual(p.ValueSets);
        }

        /// <summary>
        /// override the equal operator for intuitive handling
        /// </summary>
        public static bool operator ==(PropertyDefinition lhs, PropertyDefinition rhs)
        {

            // ReferenceEquals is used instead of == null because the latter would call this
            // operator again and recurse without end.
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
        public static bool operator !=(PropertyDefinition lhs, PropertyDefinition rhs)
        {
            // Defined as the exact negation of == so the two operators can never disagree,
            // including for null operands.
            return !(lhs == rhs);
        }

        #endregion
    }
}

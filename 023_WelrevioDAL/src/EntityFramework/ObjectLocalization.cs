/*
 * Declares three Entity Framework entity classes of the ObjectsModel. The first holds per-language
 * localized names tied to a property definition and an object type. The second holds typed values
 * of an object instance's properties, keyed by instance, property and index. The third holds
 * object-type definitions linked to an application, their instances, properties, system types,
 * localizations and parent or child type references. Every scalar setter wraps its field write
 * between ReportPropertyChanging and ReportPropertyChanged, which lets the ObjectStateManager of
 * an attached context record the original value and mark the property modified. Navigation
 * properties keep no fields of their own; they resolve related ends through the
 * RelationshipManager by relationship and role name strings, which must match the model metadata
 * because they are looked up at run time.
 */
using System;

namespace Welrevio.DAL.EntityFramework
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectLocalizationEntity")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class ObjectLocalizationEntity : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ObjectLocalizationEntity object.
        /// </summary>
        public static ObjectLocalizationEntity CreateObjectLocalizationEntity(global::System.Int32 id, global::System.String name, global::System.DateTime lastChange, global::System.Boolean deleted, global::System.Int32 systemTypeID, global::System.Int32 objectID, global::System.Int32 propertyDefinitionID, global::System.Int32 index, global::System.Int32 languageID)
        {
            // The factory assigns through the public setters rather than the fields, so the same
            // validation runs here: passing a null name makes SetValidValue throw a
            // ConstraintException on the Name line. The setters also report changes, but a newly
            // constructed entity is not attached to any context, so nothing is tracked until it is
            // added.
            ObjectLocalizationEntity objectLocalizationEntity = new ObjectLocalizationEntity();
            // ID must be set before the entity is attached, because changing a key member of a
            // tracked entity is refused by the key setter's change report.
            objectLocalizationEntity.ID = id;
            objectLocalizationEntity.Name = name;
            objectLocalizationEntity.LastChange = lastChange;
            objectLocalizationEntity.Deleted = deleted;
            objectLocalizationEntity.SystemTypeID = systemTypeID;
            objectLocalizationEntity.ObjectID = objectID;
            objectLocalizationEntity.PropertyDefinitionID = propertyDefinitionID;
            objectLocalizationEntity.Index = index;
            objectLocalizationEntity.LanguageID = languageID;
            return objectLocalizationEntity;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            // ID is the only entity key of a localization row; SystemTypeID, ObjectID,
            // PropertyDefinitionID, Index and LanguageID are ordinary columns here, so the key
            // alone does not keep two rows with the same combination of those values apart.
            get
            {
                return _ID;
            }
            set
            {
                // Only key setters compare first: assigning an equal key is a no-op, while
                // assigning a different one reports a change to a key member, which Entity
                // Framework rejects with an InvalidOperationException once the entity is attached.
                if (_ID != value)
                {
                    // Changing must come before the write so the tracker can capture the old
                    // value; Changed after the write lets it mark the property modified and raise
                    // PropertyChanged for bound listeners.
                    this.ReportPropertyChanging("ID");
                    // For an Int32, SetValidValue returns the value unchanged, so no range or sign
                    // check happens here; zero and negative IDs are accepted.
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Backing store for the key; within this class it is written only by the setter above, so
        /// every change to it goes through the change reports.
        /// </summary>
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            // Unlike the key setters there is no equality check, so assigning the same name still
            // goes through both change reports.
            set
            {
                this.ReportPropertyChanging("Name");
                // The false argument marks Name as non-nullable: a null value makes SetValidValue
                // throw a ConstraintException before the field changes, but after
                // ReportPropertyChanging has already fired for the property.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastChange
        {
            get
            {
                return _LastChange;
            }
            // The timestamp is stored exactly as passed; no time-zone or DateTimeKind conversion
            // happens in this setter, so the caller decides which clock it reflects.
            set
            {
                this.ReportPropertyChanging("LastChange");
                _LastChange = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean Deleted
        {
            get
            {
                return _Deleted;
            }
            // Deleted is a plain stored flag: the setter only records the new value and never
            // removes the row or detaches the entity, so a row with Deleted true still exists in
            // the context and the database.
            set
            {
                this.ReportPropertyChanging("Deleted");
                _Deleted = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Deleted");
            }
        }
        private global::System.Boolean _Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SystemTypeID
        {
            get
            {
                return _SystemTypeID;
            }
            // SystemTypeID, ObjectID and PropertyDefinitionID are raw numbers held beside the
            // navigation properties; the setter itself only writes this field and does not check
            // that a matching row exists.
            set
            {
                this.ReportPropertyChanging("SystemTypeID");
                _SystemTypeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SystemTypeID");
            }
        }
        private global::System.Int32 _SystemTypeID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ObjectID
        {
            get
            {
                return _ObjectID;
            }
            // Any Int32 is accepted; the setter performs no lookup of the referenced object.
            set
            {
                this.ReportPropertyChanging("ObjectID");
                _ObjectID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ObjectID");
            }
        }
        private global::System.Int32 _ObjectID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 PropertyDefinitionID
        {
            get
            {
                return _PropertyDefinitionID;
            }
            // The setter writes only this number; the PropertyDefinition navigation property
            // further down is resolved separately through the relationship manager.
            set
            {
                this.ReportPropertyChanging("PropertyDefinitionID");
                _PropertyDefinitionID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PropertyDefinitionID");
            }
        }
        private global::System.Int32 _PropertyDefinitionID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Index
        {
            get
            {
                return _Index;
            }
            // Index is an ordinary column here, unlike in ObjectPropertyValueEntity, where it is
            // part of the composite entity key and therefore cannot be changed after attaching.
            set
            {
                this.ReportPropertyChanging("Index");
                _Index = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Index");
            }
        }
        private global::System.Int32 _Index;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 LanguageID
        {
            get
            {
                return _LanguageID;
            }
            // LanguageID is held as a number next to the Language navigation property; this setter
            // changes only the number and never the relationship entry.
            set
            {
                this.ReportPropertyChanging("LanguageID");
                _LanguageID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LanguageID");
            }
        }
        private global::System.Int32 _LanguageID;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectLocalizations_LanguageID", "LanguageEntity")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LanguageEntity Language
        {
            // Looks up the reference end of FK_ObjectLocalizations_LanguageID by role name on
            // every call and returns its Value, which is null until the related language is
            // loaded, included in a query or assigned. XmlIgnore and SoapIgnore keep the XML and
            // SOAP serializers off this property, while DataMember includes it for the
            // DataContractSerializer, where IsReference on the class lets reference cycles such as
            // type to localization to type serialize each object once.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<LanguageEntity>("ObjectsModel.FK_ObjectLocalizations_LanguageID", "LanguageEntity").Value;
            }
            // Assigning sets the reference's Value, which links this localization to the given
            // language in the relationship manager; assigning null removes the link instead of
            // being ignored.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<LanguageEntity>("ObjectsModel.FK_ObjectLocalizations_LanguageID", "LanguageEntity").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<LanguageEntity> LanguageReference
        {
            // Exposes the EntityReference itself, so callers can call Load or inspect IsLoaded
            // instead of reading Value; Language above reads and writes through this same
            // relationship end.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<LanguageEntity>("ObjectsModel.FK_ObjectLocalizations_LanguageID", "LanguageEntity");
            }
            set
            {
                // A null assignment is ignored and keeps the existing reference. A non-null one is
                // installed as this end through InitializeRelatedReference, so a reference
                // restored by data-contract deserialization can be reattached.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<LanguageEntity>("ObjectsModel.FK_ObjectLocalizations_LanguageID", "LanguageEntity", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectLocalizations_ObjectTypeID", "ObjectTypeEntity")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectTypeEntity ObjectType
        {
            // Resolves the same FK_ObjectLocalizations_ObjectTypeID relationship that
            // ObjectTypeEntity.ObjectLocalizations uses from the other side, so a link made at
            // either end shows at both ends once the entities are tracked together.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectLocalizations_ObjectTypeID", "ObjectTypeEntity").Value;
            }
            // Setting a type here adds this localization to that type's ObjectLocalizations
            // collection through relationship fix-up; setting null detaches it from its current
            // type.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectLocalizations_ObjectTypeID", "ObjectTypeEntity").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<ObjectTypeEntity> ObjectTypeReference
        {
            // Gives access to the reference end for explicit loading of the object type, which the
            // ObjectType getter does not trigger on its own.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectLocalizations_ObjectTypeID", "ObjectTypeEntity");
            }
            set
            {
                // Null is ignored here too, so this property cannot be used to clear the
                // relationship; assign null to ObjectType for that.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectLocalizations_ObjectTypeID", "ObjectTypeEntity", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectLocalizations_PropertyDefinitions", "PropertyDefinitionEntity")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PropertyDefinitionEntity PropertyDefinition
        {
            // Role name PropertyDefinitionEntity must match the end declared in the model;
            // ObjectPropertyValueEntity reaches the same target type through a different
            // relationship and a different role name.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectLocalizations_PropertyDefinitions", "PropertyDefinitionEntity").Value;
            }
            // Changing the linked definition here leaves the PropertyDefinitionID field above as
            // it was, since this setter touches only the relationship.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectLocalizations_PropertyDefinitions", "PropertyDefinitionEntity").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<PropertyDefinitionEntity> PropertyDefinitionReference
        {
            get
            {
                // Returns the tracked reference end, from which the linked definition can be
                // loaded when the getter above yields null.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectLocalizations_PropertyDefinitions", "PropertyDefinitionEntity");
            }
            set
            {
                // Null is skipped; only a non-null reference is installed as this end.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectLocalizations_PropertyDefinitions", "PropertyDefinitionEntity", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectPropertyValueEntity")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class ObjectPropertyValueEntity : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ObjectPropertyValueEntity object.
        /// </summary>
        public static ObjectPropertyValueEntity CreateObjectPropertyValueEntity(global::System.Int32 objectInstanceID, global::System.Int32 propertyDefinitionID, global::System.Int32 index, global::System.DateTime lastChange, global::System.DateTime timestampGMT)
        {
            // Requires all three key parts and both timestamps; Value and StringValue are left
            // null, so a value row created here carries no payload until one of them is set.
            ObjectPropertyValueEntity objectPropertyValueEntity = new ObjectPropertyValueEntity();
            // The key parts are assigned first, while the object is still detached, which is the
            // only point where changing them is free of key-change errors.
            objectPropertyValueEntity.ObjectInstanceID = objectInstanceID;
            objectPropertyValueEntity.PropertyDefinitionID = propertyDefinitionID;
            objectPropertyValueEntity.Index = index;
            objectPropertyValueEntity.LastChange = lastChange;
            objectPropertyValueEntity.TimestampGMT = timestampGMT;
            return objectPropertyValueEntity;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ObjectInstanceID
        {
            // The entity key is the triple ObjectInstanceID, PropertyDefinitionID and Index, so
            // one instance can hold several values for the same property: instance 7, property 3
            // with Index 0 and with Index 1 are two distinct rows, while a second row with 7, 3
            // and 0 has the same key as the first.
            get
            {
                return _ObjectInstanceID;
            }
            set
            {
                // As with every key part, an equal value is skipped; a different value on an
                // attached entity is a key change, which the tracker refuses.
                if (_ObjectInstanceID != value)
                {
                    this.ReportPropertyChanging("ObjectInstanceID");
                    _ObjectInstanceID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ObjectInstanceID");
                }
            }
        }
        private global::System.Int32 _ObjectInstanceID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 PropertyDefinitionID
        {
            get
            {
                return _PropertyDefinitionID;
            }
            set
            {
                // Part of the composite key; once attached, moving a value to another property
                // definition means removing this row and adding a new one rather than editing this
                // field.
                if (_PropertyDefinitionID != value)
                {
                    this.ReportPropertyChanging("PropertyDefinitionID");
                    _PropertyDefinitionID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("PropertyDefinitionID");
                }
            }
        }
        private global::System.Int32 _PropertyDefinitionID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Index
        {
            get
            {
                return _Index;
            }
            set
            {
                // Index is the key part that separates repeated values of one property on one
                // instance; the same equality guard and key-change rule apply.
                if (_Index != value)
                {
                    this.ReportPropertyChanging("Index");
                    _Index = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Index");
                }
            }
        }
        private global::System.Int32 _Index;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> Value
        {
            // Value is a nullable double and StringValue a nullable string; both may be null at
            // once or both set at once, and nothing in this class makes them exclusive.
            get
            {
                return _Value;
            }
            set
            {
                this.ReportPropertyChanging("Value");
                // For Nullable<Double>, SetValidValue passes null through unchanged, so clearing
                // the number is allowed and never throws.
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Value");
            }
        }
        private Nullable<global::System.Double> _Value;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StringValue
        {
            // Returns whatever was last assigned, including null, with no conversion from or to
            // Value.
            get
            {
                return _StringValue;
            }
            set
            {
                this.ReportPropertyChanging("StringValue");
                // The true argument permits null, so unlike the Name setters in the other two
                // classes this setter never throws on a null string.
                _StringValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("StringValue");
            }
        }
        private global::System.String _StringValue;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastChange
        {
            get
            {
                return _LastChange;
            }
            // LastChange is required by the factory and the model, but the setter does not compare
            // it with TimestampGMT or any previous value.
            set
            {
                this.ReportPropertyChanging("LastChange");
                _LastChange = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime TimestampGMT
        {
            get
            {
                return _TimestampGMT;
            }
            // Stored exactly as given, alongside LastChange; the setter neither converts to UTC
            // nor checks the DateTimeKind, so the value is in GMT only if callers pass universal
            // times.
            set
            {
                this.ReportPropertyChanging("TimestampGMT");
                _TimestampGMT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TimestampGMT");
            }
        }
        private global::System.DateTime _TimestampGMT;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectPropertyValues_PropertyDefinitions", "PropertyDefinition")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PropertyDefinitionEntity PropertyDefinition
        {
            // Uses FK_ObjectPropertyValues_PropertyDefinitions with role PropertyDefinition, a
            // different relationship and role name from the ones ObjectLocalizationEntity uses to
            // reach the same entity type.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectPropertyValues_PropertyDefinitions", "PropertyDefinition").Value;
            }
            // Assigning a definition changes the relationship entry only; since
            // PropertyDefinitionID is a key part, the key is not rewritten by this setter.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectPropertyValues_PropertyDefinitions", "PropertyDefinition").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<PropertyDefinitionEntity> PropertyDefinitionReference
        {
            get
            {
                // Returns the reference end, which allows loading the definition of an already
                // attached value row on demand.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectPropertyValues_PropertyDefinitions", "PropertyDefinition");
            }
            set
            {
                // Null is ignored, so the relationship cannot be cleared through this property.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectPropertyValues_PropertyDefinitions", "PropertyDefinition", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectPropertyValues_Objects", "ObjectInstance")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectInstanceEntity ObjectInstance
        {
            get
            {
                // Reached through FK_ObjectPropertyValues_Objects with role ObjectInstance; the
                // result is null while the instance is not loaded, even though ObjectInstanceID
                // always holds a number.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectPropertyValues_Objects", "ObjectInstance").Value;
            }
            // Links this value row to the given instance through the relationship manager;
            // assigning null removes the link.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectPropertyValues_Objects", "ObjectInstance").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<ObjectInstanceEntity> ObjectInstanceReference
        {
            get
            {
                // Returns the tracked reference end so the owning instance can be loaded
                // explicitly.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectPropertyValues_Objects", "ObjectInstance");
            }
            set
            {
                // Only a non-null reference is installed as this end; null leaves it as it was.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectPropertyValues_Objects", "ObjectInstance", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectTypeEntity")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class ObjectTypeEntity : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ObjectTypeEntity object.
        /// </summary>
        public static ObjectTypeEntity CreateObjectTypeEntity(global::System.Int32 id, global::System.String name, global::System.DateTime lastChange, global::System.Boolean deleted, global::System.Boolean @sealed)
        {
            // Sets ID, Name, LastChange and both flags; Description, ApplicationID and IconID stay
            // null, so a type made here has no application or icon number until one is assigned.
            // The @ prefix lets the C# keyword sealed serve as the parameter name.
            ObjectTypeEntity objectTypeEntity = new ObjectTypeEntity();
            objectTypeEntity.ID = id;
            objectTypeEntity.Name = name;
            objectTypeEntity.LastChange = lastChange;
            objectTypeEntity.Deleted = deleted;
            objectTypeEntity.Sealed = @sealed;
            return objectTypeEntity;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            // ID is the only key of an object type, and the localization, property, system-type
            // and reference collections below all hang off this entity through relationships.
            get
            {
                return _ID;
            }
            set
            {
                // Same key guard as the other classes: equal values are skipped, and a real change
                // on an attached type is rejected by the tracker.
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Name is non-nullable: null throws a ConstraintException after
                // ReportPropertyChanging has already run, leaving the old name in the field.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Description is nullable, so null is accepted and clears it.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ApplicationID
        {
            // ApplicationID is a nullable number, where null means no application ID is stored; it
            // sits beside the Application navigation property below, and this setter only writes
            // the field.
            get
            {
                return _ApplicationID;
            }
            set
            {
                this.ReportPropertyChanging("ApplicationID");
                // For Nullable<Int32>, SetValidValue returns the value as is, null included.
                _ApplicationID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ApplicationID");
            }
        }
        private Nullable<global::System.Int32> _ApplicationID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastChange
        {
            get
            {
                return _LastChange;
            }
            set
            {
                this.ReportPropertyChanging("LastChange");
                _LastChange = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean Deleted
        {
            get
            {
                return _Deleted;
            }
            // Like Deleted on localizations, this flag only changes a column; the type and its
            // collections stay in the context.
            set
            {
                this.ReportPropertyChanging("Deleted");
                _Deleted = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Deleted");
            }
        }
        private global::System.Boolean _Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean Sealed
        {
            get
            {
                return _Sealed;
            }
            // Sealed is only a stored flag; nothing in this class consults it, so adding
            // properties, instances or child references to a sealed type is not blocked here.
            set
            {
                this.ReportPropertyChanging("Sealed");
                _Sealed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Sealed");
            }
        }
        private global::System.Boolean _Sealed;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IconID
        {
            get
            {
                return _IconID;
            }
            // IconID is a nullable number with no matching navigation property in this class, so
            // only the number is available from here.
            set
            {
                this.ReportPropertyChanging("IconID");
                _IconID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IconID");
            }
        }
        private Nullable<global::System.Int32> _IconID;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypes_Application", "ApplicationEntity")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ApplicationEntity Application
        {
            // Returns the Value of the FK_ObjectTypes_Application reference end, null when no
            // application is loaded or linked, independently of whether ApplicationID holds a
            // number.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectTypes_Application", "ApplicationEntity").Value;
            }
            // Assigning links this type to the application through the relationship manager;
            // assigning null removes the link.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectTypes_Application", "ApplicationEntity").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<ApplicationEntity> ApplicationReference
        {
            get
            {
                // Exposes the reference end so the application can be loaded explicitly when
                // Application returns null.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectTypes_Application", "ApplicationEntity");
            }
            set
            {
                // A null assignment is skipped; a non-null reference is installed as this end.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectTypes_Application", "ApplicationEntity", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_Objects_ObjectTypes", "ObjectInstance")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ObjectInstanceEntity> ObjectInstances
        {
            get
            {
                // Returns the EntityCollection for FK_Objects_ObjectTypes with role
                // ObjectInstance. It is empty until loaded or filled, and adding an instance sets
                // that instance's type end of the relationship.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectInstanceEntity>("ObjectsModel.FK_Objects_ObjectTypes", "ObjectInstance");
            }
            set
            {
                // Null is ignored; a non-null collection is installed as this end through
                // InitializeRelatedCollection, which lets a deserialized collection be reattached.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectInstanceEntity>("ObjectsModel.FK_Objects_ObjectTypes", "ObjectInstance", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeProperties_ObjectTypes", "ObjectTypePropertyEntity")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ObjectTypePropertyEntity> ObjectTypeProperties
        {
            get
            {
                // Collection end of FK_ObjectTypeProperties_ObjectTypes; it is filled only by
                // loading or by adding entries, never by this getter on its own.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectTypePropertyEntity>("ObjectsModel.FK_ObjectTypeProperties_ObjectTypes", "ObjectTypePropertyEntity");
            }
            set
            {
                // Only a non-null collection replaces the initialized end; null leaves the current
                // collection in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectTypePropertyEntity>("ObjectsModel.FK_ObjectTypeProperties_ObjectTypes", "ObjectTypePropertyEntity", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_SystemTypes_ObjectType", "SystemTypeEntity")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<SystemTypeEntity> SystemTypes
        {
            get
            {
                // Collection end of FK_SystemTypes_ObjectType with role SystemTypeEntity, read
                // through the same relationship manager as every other navigation property here.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SystemTypeEntity>("ObjectsModel.FK_SystemTypes_ObjectType", "SystemTypeEntity");
            }
            set
            {
                // Same rule as the other collection setters: null is skipped and a non-null
                // collection is installed.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SystemTypeEntity>("ObjectsModel.FK_SystemTypes_ObjectType", "SystemTypeEntity", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectLocalizations_ObjectTypeID", "ObjectLocalization")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ObjectLocalizationEntity> ObjectLocalizations
        {
            get
            {
                // Other end of the relationship behind ObjectLocalizationEntity.ObjectType; adding
                // a localization here and setting its ObjectType describe the same link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectLocalizationEntity>("ObjectsModel.FK_ObjectLocalizations_ObjectTypeID", "ObjectLocalization");
            }
            set
            {
                // Null is skipped; a non-null collection of localizations is installed as this
                // end.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectLocalizationEntity>("ObjectsModel.FK_ObjectLocalizations_ObjectTypeID", "ObjectLocalization", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeReference")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ObjectTypeReferenceEntity> ObjectTypeChildrenReferences
        {
            get
            {
                // ObjectTypeReferenceEntity rows take part in two relationships with object types.
                // FK_ObjectTypeReferences_ObjectTypes fills this children collection, while
                // FK_ObjectTypeReferences_ObjectTypes1 fills the parents collection below. Both
                // use the role name ObjectTypeReference, so only the relationship name tells them
                // apart, and swapping the two strings would swap parents and children.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectTypeReferenceEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeReference");
            }
            set
            {
                // Null is ignored; a non-null collection is installed as the children end.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectTypeReferenceEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeReference", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeReference")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ObjectTypeReferenceEntity> ObjectTypeParentsReferences
        {
            get
            {
                // Uses the second relationship, the one whose name ends in 1, so a reference row
                // that lists this type as a parent-side end appears here and not in the children
                // collection.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectTypeReferenceEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeReference");
            }
            set
            {
                // Null is ignored; a non-null collection is installed as the parents end.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectTypeReferenceEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeReference", value);
                }
            }
        }

        #endregion
    }

    #endregion

}

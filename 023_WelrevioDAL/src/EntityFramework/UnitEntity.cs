/*
 * Maps one unit row, keyed by ID, into an Entity Framework object whose scalar setters report each
 * change to the tracking context. It links the unit to an optional ApplicationEntity and to three
 * collections of dependent objects. CreateUnitEntity fills every non-nullable property through
 * those setters and leaves ApplicationID null. The two UnitConversionEntity collections are the
 * opposite ends of UnitConversionEntity.Unit and Unit1. A conversion added to
 * SourcesUnitConversions therefore gets this unit as its Unit, and one added to
 * TargetsUnitConversions gets it as Unit1. PropertyDefinitions gathers PropertyDefinitionEntity
 * objects through a third association.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="UnitEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UnitEntity : EntityObject
    {
        private int _ID;
        private int _BaseUnitTypeID;
        private string _Name;
        private string _Abbr;
        private string _Plural;
        private System.DateTime _LastChange;
        private bool _Deleted;
        /// <summary>
        /// This is the only nullable scalar: null means the unit belongs to no application, and it
        /// is the one field CreateUnitEntity does not take.
        /// </summary>
        private Nullable<int> _ApplicationID;
        /// <summary>
        /// Create a new UnitEntity object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="baseUnitTypeID">Initial value of the BaseUnitTypeID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="abbr">Initial value of the Abbr property.</param>
        /// <param name="plural">Initial value of the Plural property.</param>
        /// <param name="lastChange">Initial value of the LastChange property.</param>
        /// <param name="deleted">Initial value of the Deleted property.</param>
        public static UnitEntity CreateUnitEntity(int id, int baseUnitTypeID, string name, string abbr, string plural, global::System.DateTime lastChange, bool deleted)
        {
         
            // Each property is set through its setter, so a null name, abbreviation or plural
            // throws a ConstraintException here and no half-filled unit is returned.
            UnitEntity unitEntity = new UnitEntity();

            unitEntity.ID = id;
            unitEntity.BaseUnitTypeID = baseUnitTypeID;
            unitEntity.Name = name;
            unitEntity.Abbr = abbr;
            unitEntity.Plural = plural;
            unitEntity.LastChange = lastChange;
            unitEntity.Deleted = deleted;
            return unitEntity;
        }

        /// <summary>
        /// ID is the sole key, so two units with equal ID cannot both be tracked by one context.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Skipping equal values means the change events fire only for a real key change.
                // On an attached unit not in the Added state, Entity Framework rejects that
                // change.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int BaseUnitTypeID
        {
            get
            {
                return _BaseUnitTypeID;
            }
            set
            {
                // There is no equality guard on this or any later scalar setter, so every
                // assignment, even of the current value, marks the property modified on a tracked
                // unit.
                ReportPropertyChanging("BaseUnitTypeID");
                _BaseUnitTypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BaseUnitTypeID");
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The false argument makes Name required: null throws a ConstraintException, while
                // an empty string is stored.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Abbr
        {
            get
            {
                return _Abbr;
            }
            set
            {
                ReportPropertyChanging("Abbr");
                // Abbr and Plural follow the same required rule, so each needs a non-null value
                // even when it matches Name.
                _Abbr = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Abbr");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Plural
        {
            get
            {
                return _Plural;
            }
            set
            {
                ReportPropertyChanging("Plural");
                _Plural = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Plural");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime LastChange
        {
            get
            {
                return _LastChange;
            }
            set
            {
                // No other setter here touches LastChange, so it changes only when assigned
                // directly.
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }

        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool Deleted
        {
            get
            {
                return _Deleted;
            }
            set
            {
                ReportPropertyChanging("Deleted");
                _Deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Deleted");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ApplicationID
        {
            get
            {
                return _ApplicationID;
            }
            set
            {
                ReportPropertyChanging("ApplicationID");
                // The Nullable<int> overload accepts null, matching IsNullable=true on this
                // property.
                _ApplicationID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationID");
            }
        }

        /// <summary>
        /// This is the object side of the application link. XmlIgnore and SoapIgnore leave it out
        /// of XML and SOAP output, while DataMember keeps it for DataContract serialization.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_Units_Application", "ApplicationEntity")]
        public ApplicationEntity Application
        {
            get
            {
                // This returns null while no application is held by the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_Units_Application", "ApplicationEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_Units_Application", "ApplicationEntity").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ApplicationEntity> ApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_Units_Application", "ApplicationEntity");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is installed with
                // InitializeRelatedReference, so deserialization can restore the link without
                // replacing an existing one through Value.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ApplicationEntity>("ObjectsModel.FK_Units_Application", "ApplicationEntity", value);
                }
            }
        }

        /// <summary>
        /// This holds every conversion whose Unit property is this unit, because it shares the
        /// FK_UnitConversions_Units association with UnitConversionEntity.Unit.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_UnitConversions_Units", "UnitConversion")]
        public EntityCollection<UnitConversionEntity> SourcesUnitConversions
        {
            get
            {
                // This returns the live collection kept by the relationship manager, so Add or
                // Remove here also sets or clears Unit on the conversion.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UnitConversionEntity>("ObjectsModel.FK_UnitConversions_Units", "UnitConversion");
            }
            set
            {
                // A null assignment is ignored, so the property never reads as null. A non-null
                // collection is installed only through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UnitConversionEntity>("ObjectsModel.FK_UnitConversions_Units", "UnitConversion", value);
                }
            }
        }

        /// <summary>
        /// This is the counterpart for Unit1 through FK_UnitConversions_Units1. A conversion whose
        /// key pair repeats this unit's ID appears in both collections.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_UnitConversions_Units1", "UnitConversion")]
        public EntityCollection<UnitConversionEntity> TargetsUnitConversions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UnitConversionEntity>("ObjectsModel.FK_UnitConversions_Units1", "UnitConversion");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UnitConversionEntity>("ObjectsModel.FK_UnitConversions_Units1", "UnitConversion", value);
                }
            }
        }

        /// <summary>
        /// This is the collection end of FK_PropertyDefinitions_Units, and it follows the same
        /// live-collection and null-ignoring rules as the two conversion collections.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitions_Units", "PropertyDefinition")]
        public EntityCollection<PropertyDefinitionEntity> PropertyDefinitions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitions_Units", "PropertyDefinition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitions_Units", "PropertyDefinition", value);
                }
            }
        }
    }
}

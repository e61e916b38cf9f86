/*
 * Maps one application record to the ObjectsModel entity type so the ObjectsEntities context can
 * track, query and save it, and WCF can serialize it. Each scalar setter wraps the field write
 * between ReportPropertyChanging and ReportPropertyChanged, so the change tracker records that
 * property as modified. The collection properties hold no data of their own: they ask the entity's
 * RelationshipManager for the related system type settings, units, property definitions, icons,
 * object instances and object types. When the entity is attached, lazy loading fills these
 * collections on first read.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// IsReference=true makes the data contract serializer write shared objects once and refer back
    /// to them. Without it, an application that reaches itself again through a related entity would
    /// be serialized in a loop.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ApplicationEntity")]
    public class ApplicationEntity : EntityObject
    {
        /// <summary>
        /// Sets every non-nullable scalar in one call but doesn't attach the entity. It still has
        /// to go through AddToApplicationEntities and SaveChanges before it becomes a row.
        /// </summary>
        public static ApplicationEntity CreateApplicationEntity(int id, string name, System.DateTime lastChange, int timeZoneID, bool deleted)
        {
            ApplicationEntity applicationEntity = new ApplicationEntity();
            applicationEntity.ID = id;
            applicationEntity.Name = name;
            applicationEntity.LastChange = lastChange;
            applicationEntity.TimeZoneID = timeZoneID;
            applicationEntity.Deleted = deleted;
            return applicationEntity;
        }

        private int _ID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Only the key setter skips work when the value is unchanged. Assigning the same
                // ID again therefore reports nothing, while reporting a change to a key of an
                // entity the context tracks makes the Entity Framework raise an error.
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        private string _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The false argument declares Name non-nullable, so assigning null throws a
                // ConstraintException here rather than failing later at SaveChanges.
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }

        private System.DateTime _LastChange;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public System.DateTime LastChange
        {
            get
            {
                return this._LastChange;
            }
            set
            {
                // This and the remaining scalar setters report a change even when the new value
                // equals the old one. Reassigning the same value still marks the property as
                // modified and includes it in the next update.
                this.ReportPropertyChanging("LastChange");
                this._LastChange = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastChange");
            }
        }

        private int _TimeZoneID;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TimeZoneID
        {
            get
            {
                return this._TimeZoneID;
            }
            set
            {
                this.ReportPropertyChanging("TimeZoneID");
                this._TimeZoneID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TimeZoneID");
            }
        }

        private bool _Deleted;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Deleted
        {
            get
            {
                return this._Deleted;
            }
            set
            {
                this.ReportPropertyChanging("Deleted");
                // Setting Deleted only changes a column value; the row stays in the table.
                // Removing the entity itself takes DeleteObject on the context.
                this._Deleted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Deleted");
            }
        }

        /// <summary>
        /// Each navigation property names an association and the target role in the model, and both
        /// strings must match the model exactly. XmlIgnore and SoapIgnore keep the collection out
        /// of XML and SOAP serialization, while DataMember still includes it in WCF data contracts.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_SystemTypeSettings_Application", "SystemTypeSettings")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<SystemTypeSettingEntity> SystemTypeSettings
        {
            get
            {
                // Returns the same tracked collection on every read. On an attached entity with
                // lazy loading on, the first read queries the related SystemTypeSettings rows.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SystemTypeSettingEntity>("ObjectsModel.FK_SystemTypeSettings_Application", "SystemTypeSettings");
            }
            set
            {
                // A null assignment is ignored and the existing collection is kept. The setter
                // hands any non-null collection to InitializeRelatedCollection, which serves
                // deserialization and does not copy items into an already populated collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SystemTypeSettingEntity>("ObjectsModel.FK_SystemTypeSettings_Application", "SystemTypeSettings", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_Units_Application", "Unit")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<UnitEntity> Units
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UnitEntity>("ObjectsModel.FK_Units_Application", "Unit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UnitEntity>("ObjectsModel.FK_Units_Application", "Unit", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitions_Application", "PropertyDefinition")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<PropertyDefinitionEntity> PropertyDefinitions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitions_Application", "PropertyDefinition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PropertyDefinitionEntity>("ObjectsModel.FK_PropertyDefinitions_Application", "PropertyDefinition", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_Icons_Application", "Icon")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<IconEntity> Icons
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IconEntity>("ObjectsModel.FK_Icons_Application", "Icon");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IconEntity>("ObjectsModel.FK_Icons_Application", "Icon", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectInstances_Application", "ObjectInstance")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<ObjectInstanceEntity> ObjectInstances
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstances_Application", "ObjectInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstances_Application", "ObjectInstance", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypes_Application", "ObjectType")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<ObjectTypeEntity> ObjectTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypes_Application", "ObjectType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypes_Application", "ObjectType", value);
                }
            }
        }
    }
}

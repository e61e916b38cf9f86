/*
 * Describes a system type as an Entity Framework entity: an integer key, a required Name and an
 * optional ObjectTypeID. It owns a collection of SystemTypeSettingEntity rows and can point to one
 * ObjectTypeEntity. Both links are resolved through the RelationshipManager by association name
 * and role name, so those strings must match the model. Each scalar setter reports the change so
 * the context can track it.
 */
namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Data.Objects.DataClasses;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="SystemTypeEntity")]
    public partial class SystemTypeEntity : EntityObject
    {
        /// <summary>
        /// Sets the two non-nullable columns. ObjectTypeID and the related ObjectType stay unset.
        /// Passing a null name throws, because the Name setter uses SetValidValue with nullability
        /// off.
        /// </summary>
        public static SystemTypeEntity CreateSystemTypeEntity(int id, string name)
        {
            SystemTypeEntity systemTypeEntity = new SystemTypeEntity();
            systemTypeEntity.ID = id;
            systemTypeEntity.Name = name;
            return systemTypeEntity;
        }
        /// <summary>
        /// Because of the equality guard, assigning the current id again sends no change
        /// notification.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID = default(int);
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
        /// <summary>
        /// ObjectTypeID is nullable, so a system type does not need an object type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> ObjectTypeID
        {
            get
            {
                return this._ObjectTypeID;
            }
            set
            {
                this.ReportPropertyChanging("ObjectTypeID");
                this._ObjectTypeID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ObjectTypeID");
            }
        }
        private Nullable<int> _ObjectTypeID = default(Nullable<int>);
        /// <summary>
        /// This collection is the other end of the association that
        /// SystemTypeSettingEntity.SystemTypes uses. The getter always returns the collection
        /// object, which may be empty if nothing is loaded. The setter ignores null and otherwise
        /// hands the given collection to InitializeRelatedCollection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_SystemTypeSettings_SystemTypes", "SystemTypeSettings")]
        public EntityCollection<SystemTypeSettingEntity> SystemTypeSettings
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<SystemTypeSettingEntity>("ObjectsModel.FK_SystemTypeSettings_SystemTypes", "SystemTypeSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<SystemTypeSettingEntity>("ObjectsModel.FK_SystemTypeSettings_SystemTypes", "SystemTypeSettings", value);
                }
            }
        }
        /// <summary>
        /// This is null unless the ObjectType end has been loaded or attached.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_SystemTypes_ObjectType", "ObjectType")]
        public ObjectTypeEntity ObjectType
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_SystemTypes_ObjectType", "ObjectType").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_SystemTypes_ObjectType", "ObjectType").Value = value;
            }
        }
        /// <summary>
        /// Passing null to the setter leaves the existing reference in place.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectTypeEntity> ObjectTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_SystemTypes_ObjectType", "ObjectType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_SystemTypes_ObjectType", "ObjectType", value);
                }
            }
        }
    }
}

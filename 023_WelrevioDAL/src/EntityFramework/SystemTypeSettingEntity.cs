/*
 * Holds one key/value setting of a system type, with an integer Type and optional scope columns
 * ApplicationID, EntityID and Version. Each row belongs to a SystemTypeEntity through the scalar
 * SystemTypeID and through the SystemTypes navigation. It can also point to an ApplicationEntity.
 * Scalar setters report changes to Entity Framework's tracker. The navigation properties use
 * RelationshipManager lookups whose association and role names must match the model;
 * FK_SystemTypeSettings_SystemTypes is the same association that
 * SystemTypeEntity.SystemTypeSettings uses from the other end.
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
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="SystemTypeSettingEntity")]
    public partial class SystemTypeSettingEntity : EntityObject
    {
        /// <summary>
        /// Fills the five non-nullable columns. ApplicationID, Version and EntityID stay null. For
        /// example, (1, 3, "k", "v", 0) gives setting 1 of system type 3. A null key or value
        /// throws, because those setters pass false for nullability.
        /// </summary>
        public static SystemTypeSettingEntity CreateSystemTypeSettingEntity(int id, int systemTypeID, string key, string value, int type)
        {
            SystemTypeSettingEntity systemTypeSettingEntity = new SystemTypeSettingEntity();
            systemTypeSettingEntity.ID = id;
            systemTypeSettingEntity.SystemTypeID = systemTypeID;
            systemTypeSettingEntity.Key = key;
            systemTypeSettingEntity.Value = value;
            systemTypeSettingEntity.Type = type;
            return systemTypeSettingEntity;
        }
        /// <summary>
        /// ID alone is the key, so the same Key can appear on several rows, for example with
        /// different ApplicationID or EntityID values.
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
        /// <summary>
        /// SystemTypeID is not a key and has no equality guard, so it can be changed on a tracked
        /// entity, and every assignment reports a change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int SystemTypeID
        {
            get
            {
                return this._SystemTypeID;
            }
            set
            {
                this.ReportPropertyChanging("SystemTypeID");
                this._SystemTypeID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SystemTypeID");
            }
        }
        private int _SystemTypeID = default(int);
        /// <summary>
        /// Null is allowed here. When it is set, the Application navigation property represents the
        /// same link.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> ApplicationID
        {
            get
            {
                return this._ApplicationID;
            }
            set
            {
                this.ReportPropertyChanging("ApplicationID");
                this._ApplicationID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ApplicationID");
            }
        }
        private Nullable<int> _ApplicationID = default(Nullable<int>);
        /// <summary>
        /// Key must not be null; SetValidValue(value, false) throws on null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this.ReportPropertyChanging("Key");
                this._Key = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Key");
            }
        }
        private string _Key;
        /// <summary>
        /// Value is stored as a string no matter what Type holds. This entity converts nothing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this.ReportPropertyChanging("Value");
                this._Value = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Value");
            }
        }
        private string _Value;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                this._Type = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
            }
        }
        private int _Type = default(int);
        /// <summary>
        /// Version is a nullable string, so SetValidValue is called with true and accepts null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this.ReportPropertyChanging("Version");
                this._Version = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Version");
            }
        }
        private string _Version;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> EntityID
        {
            get
            {
                return this._EntityID;
            }
            set
            {
                this.ReportPropertyChanging("EntityID");
                this._EntityID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EntityID");
            }
        }
        private Nullable<int> _EntityID = default(Nullable<int>);
        /// <summary>
        /// This is null until the application end has been loaded or attached. Assigning it
        /// replaces the reference's Value.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_SystemTypeSettings_Application", "Application")]
        public ApplicationEntity Application
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_SystemTypeSettings_Application", "Application").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_SystemTypeSettings_Application", "Application").Value = value;
            }
        }
        /// <summary>
        /// Passing null to the setter is ignored, because only a non-null reference is initialized.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ApplicationEntity> ApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_SystemTypeSettings_Application", "Application");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<ApplicationEntity>("ObjectsModel.FK_SystemTypeSettings_Application", "Application", value);
                }
            }
        }
        /// <summary>
        /// Despite its plural name, the role "SystemTypes" points to a single SystemTypeEntity.
        /// Reading it returns null until the owner is loaded.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_SystemTypeSettings_SystemTypes", "SystemTypes")]
        public SystemTypeEntity SystemTypes
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<SystemTypeEntity>("ObjectsModel.FK_SystemTypeSettings_SystemTypes", "SystemTypes").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<SystemTypeEntity>("ObjectsModel.FK_SystemTypeSettings_SystemTypes", "SystemTypes").Value = value;
            }
        }
        /// <summary>
        /// As with the other reference setters, null is ignored.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SystemTypeEntity> SystemTypesReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<SystemTypeEntity>("ObjectsModel.FK_SystemTypeSettings_SystemTypes", "SystemTypes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<SystemTypeEntity>("ObjectsModel.FK_SystemTypeSettings_SystemTypes", "SystemTypes", value);
                }
            }
        }
    }
}

[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_SystemTypeSettings_Application", "Application", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ApplicationEntity), "SystemTypeSettings", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.SystemTypeSettingEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_Units_Application", "ApplicationEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ApplicationEntity), "Unit", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.UnitEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_PropertyDefinitions_Application", "ApplicationEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ApplicationEntity), "PropertyDefinition", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_Icons_Application", "ApplicationEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ApplicationEntity), "Icon", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.IconEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectInstances_Application", "ApplicationEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ApplicationEntity), "ObjectInstance", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectTypes_Application", "ApplicationEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ApplicationEntity), "ObjectType", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectLocalizations_LanguageID", "LanguageEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.LanguageEntity), "ObjectLocalization", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectLocalizationEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectLocalizations_ObjectTypeID", "ObjectTypeEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), "ObjectLocalization", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectLocalizationEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectLocalizations_PropertyDefinitions", "PropertyDefinitionEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), "ObjectLocalization", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectLocalizationEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectPropertyValues_PropertyDefinitions", "PropertyDefinition", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), "ObjectPropertyValueEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectPropertyValueEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectPropertyValues_Objects", "ObjectInstance", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceEntity), "ObjectPropertyValueEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectPropertyValueEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_Objects_ObjectTypes", "ObjectTypeEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), "ObjectInstance", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectTypeProperties_ObjectTypes", "ObjectType", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), "ObjectTypePropertyEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectTypePropertyEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_SystemTypes_ObjectType", "ObjectType", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), "SystemTypeEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.SystemTypeEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), "ObjectTypeReference", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectTypeReferenceEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectTypeEntity), "ObjectTypeReference", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectTypeReferenceEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceEntity), "ObjectInstanceReference", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceReferenceEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceEntity), "ObjectInstanceReference", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceReferenceEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ObjectTypeProperties_PropertyDefinitions", "PropertyDefinition", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), "ObjectTypePropertyEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ObjectTypePropertyEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ArchivedObjectProperties_PropertyDefinitionID", "PropertyDefinitionEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), "ArchivedObjectPropertyEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ArchivedObjectPropertyEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_ArchivedObjectProperties_ObjectInstanceID", "ObjectInstanceEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.ObjectInstanceEntity), "ArchivedObjectPropertyEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.ArchivedObjectPropertyEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_PropertyDefinitions_Units", "Unit", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.UnitEntity), "PropertyDefinition", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinition", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), "PropertyDefinitionRuleEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionRuleEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinition", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionEntity), "PropertyDefinitionsValueSet", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.PropertyDefinitionsValueSetEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_SystemTypeSettings_SystemTypes", "SystemTypes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.SystemTypeEntity), "SystemTypeSettings", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.SystemTypeSettingEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_TextLocalizations_LanguageID", "LanguageEntity", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.LanguageEntity), "TextLocalization", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.TextLocalizationEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_LookupTimeZoneBias_TimeZones", "TimeZone", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.TimeZoneEntity), "LookupTimeZoneBia", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.LookupTimeZoneBiasEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_UnitConversions_Units", "Unit", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.UnitEntity), "UnitConversion", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.UnitConversionEntity), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("ObjectsModel", "FK_UnitConversions_Units1", "Unit", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Welrevio.DAL.EntityFramework.UnitEntity), "UnitConversion", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Welrevio.DAL.EntityFramework.UnitConversionEntity), true)]

namespace Welrevio.DAL.EntityFramework
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectTypePropertyEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ObjectTypePropertyEntity : EntityObject
    {
        public static ObjectTypePropertyEntity CreateObjectTypePropertyEntity(int objectTypeID, int propertyDefinitionID, int order)
        {
            ObjectTypePropertyEntity objectTypePropertyEntity = new ObjectTypePropertyEntity();
            objectTypePropertyEntity.ObjectTypeID = objectTypeID;
            objectTypePropertyEntity.PropertyDefinitionID = propertyDefinitionID;
            objectTypePropertyEntity.Order = order;
            return objectTypePropertyEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ObjectTypeID
        {
            get
            {
                return _ObjectTypeID;
            }
            set
            {
                if (_ObjectTypeID != value)
                {
                    ReportPropertyChanging("ObjectTypeID");
                    _ObjectTypeID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ObjectTypeID");
                }
            }
        }
        private int _ObjectTypeID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PropertyDefinitionID
        {
            get
            {
                return _PropertyDefinitionID;
            }
            set
            {
                if (_PropertyDefinitionID != value)
                {
                    ReportPropertyChanging("PropertyDefinitionID");
                    _PropertyDefinitionID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PropertyDefinitionID");
                }
            }
        }
        private int _PropertyDefinitionID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Order
        {
            get
            {
                return _Order;
            }
            set
            {
                ReportPropertyChanging("Order");
                _Order = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Order");
            }
        }
        private int _Order;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeProperties_PropertyDefinitions", "PropertyDefinition")]
        public PropertyDefinitionEntity PropertyDefinition
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectTypeProperties_PropertyDefinitions", "PropertyDefinition").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectTypeProperties_PropertyDefinitions", "PropertyDefinition").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PropertyDefinitionEntity> PropertyDefinitionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectTypeProperties_PropertyDefinitions", "PropertyDefinition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ObjectTypeProperties_PropertyDefinitions", "PropertyDefinition", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeProperties_ObjectTypes", "ObjectType")]
        public ObjectTypeEntity ObjectType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeProperties_ObjectTypes", "ObjectType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeProperties_ObjectTypes", "ObjectType").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectTypeEntity> ObjectTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeProperties_ObjectTypes", "ObjectType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeProperties_ObjectTypes", "ObjectType", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectTypeReferenceEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ObjectTypeReferenceEntity : EntityObject
    {
        public static ObjectTypeReferenceEntity CreateObjectTypeReferenceEntity(int id, int parentObjectTypeID, int referenceObjectTypeID, bool isCollection, int order)
        {
            ObjectTypeReferenceEntity objectTypeReferenceEntity = new ObjectTypeReferenceEntity();
            objectTypeReferenceEntity.ID = id;
            objectTypeReferenceEntity.ParentObjectTypeID = parentObjectTypeID;
            objectTypeReferenceEntity.ReferenceObjectTypeID = referenceObjectTypeID;
            objectTypeReferenceEntity.IsCollection = isCollection;
            objectTypeReferenceEntity.Order = order;
            return objectTypeReferenceEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ParentObjectTypeID
        {
            get
            {
                return _ParentObjectTypeID;
            }
            set
            {
                if (_ParentObjectTypeID != value)
                {
                    ReportPropertyChanging("ParentObjectTypeID");
                    _ParentObjectTypeID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ParentObjectTypeID");
                }
            }
        }
        private int _ParentObjectTypeID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ReferenceObjectTypeID
        {
            get
            {
                return _ReferenceObjectTypeID;
            }
            set
            {
                ReportPropertyChanging("ReferenceObjectTypeID");
                _ReferenceObjectTypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReferenceObjectTypeID");
            }
        }
        private int _ReferenceObjectTypeID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsCollection
        {
            get
            {
                return _IsCollection;
            }
            set
            {
                ReportPropertyChanging("IsCollection");
                _IsCollection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCollection");
            }
        }
        private bool _IsCollection;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Order
        {
            get
            {
                return _Order;
            }
            set
            {
                ReportPropertyChanging("Order");
                _Order = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Order");
            }
        }
        private int _Order;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeEntity")]
        public ObjectTypeEntity ObjectType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectTypeEntity> ObjectTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes", "ObjectTypeEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeEntity")]
        public ObjectTypeEntity ChildReferenceObjectType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectTypeEntity> ChildReferenceObjectTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_ObjectTypeReferences_ObjectTypes1", "ObjectTypeEntity", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="PropertyDefinitionEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PropertyDefinitionEntity : EntityObject
    {
        public static PropertyDefinitionEntity CreatePropertyDefinitionEntity(int id, string name, int typeID, global::System.DateTime lastChange, bool deleted)
        {
            PropertyDefinitionEntity propertyDefinitionEntity = new PropertyDefinitionEntity();
            propertyDefinitionEntity.ID = id;
            propertyDefinitionEntity.Name = name;
            propertyDefinitionEntity.TypeID = typeID;
            propertyDefinitionEntity.LastChange = lastChange;
            propertyDefinitionEntity.Deleted = deleted;
            return propertyDefinitionEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TypeID
        {
            get
            {
                return _TypeID;
            }
            set
            {
                ReportPropertyChanging("TypeID");
                _TypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeID");
            }
        }
        private int _TypeID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> UnitID
        {
            get
            {
                return _UnitID;
            }
            set
            {
                ReportPropertyChanging("UnitID");
                _UnitID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UnitID");
            }
        }
        private Nullable<int> _UnitID;
        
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
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private bool _Deleted;
        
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
                _ApplicationID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationID");
            }
        }
        private Nullable<int> _ApplicationID;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitions_Application", "ApplicationEntity")]
        public ApplicationEntity Application
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_PropertyDefinitions_Application", "ApplicationEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_PropertyDefinitions_Application", "ApplicationEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ApplicationEntity> ApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_PropertyDefinitions_Application", "ApplicationEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ApplicationEntity>("ObjectsModel.FK_PropertyDefinitions_Application", "ApplicationEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ArchivedObjectProperties_PropertyDefinitionID", "ArchivedObjectPropertyEntity")]
        public EntityCollection<ArchivedObjectPropertyEntity> ArchivedObjectProperties
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ArchivedObjectPropertyEntity>("ObjectsModel.FK_ArchivedObjectProperties_PropertyDefinitionID", "ArchivedObjectPropertyEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ArchivedObjectPropertyEntity>("ObjectsModel.FK_ArchivedObjectProperties_PropertyDefinitionID", "ArchivedObjectPropertyEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectPropertyValues_PropertyDefinitions", "ObjectPropertyValueEntity")]
        public EntityCollection<ObjectPropertyValueEntity> ObjectPropertyValues
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectPropertyValueEntity>("ObjectsModel.FK_ObjectPropertyValues_PropertyDefinitions", "ObjectPropertyValueEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectPropertyValueEntity>("ObjectsModel.FK_ObjectPropertyValues_PropertyDefinitions", "ObjectPropertyValueEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectTypeProperties_PropertyDefinitions", "ObjectTypePropertyEntity")]
        public EntityCollection<ObjectTypePropertyEntity> ObjectTypeProperties
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectTypePropertyEntity>("ObjectsModel.FK_ObjectTypeProperties_PropertyDefinitions", "ObjectTypePropertyEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectTypePropertyEntity>("ObjectsModel.FK_ObjectTypeProperties_PropertyDefinitions", "ObjectTypePropertyEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitions_Units", "Unit")]
        public UnitEntity Unit
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_PropertyDefinitions_Units", "Unit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_PropertyDefinitions_Units", "Unit").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UnitEntity> UnitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UnitEntity>("ObjectsModel.FK_PropertyDefinitions_Units", "Unit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UnitEntity>("ObjectsModel.FK_PropertyDefinitions_Units", "Unit", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinitionRuleEntity")]
        public PropertyDefinitionRuleEntity PropertyDefinitionsRules
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionRuleEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinitionRuleEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionRuleEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinitionRuleEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PropertyDefinitionRuleEntity> PropertyDefinitionsRulesReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionRuleEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinitionRuleEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PropertyDefinitionRuleEntity>("ObjectsModel.FK_PropertyDefinitionsRules_PropertyDefinitions", "PropertyDefinitionRuleEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinitionsValueSet")]
        public EntityCollection<PropertyDefinitionsValueSetEntity> PropertyDefinitionsValueSets
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PropertyDefinitionsValueSetEntity>("ObjectsModel.FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinitionsValueSet");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PropertyDefinitionsValueSetEntity>("ObjectsModel.FK_PropertyDefinitionsValueSets_PropertyDefinitions", "PropertyDefinitionsValueSet", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectLocalizations_PropertyDefinitions", "ObjectLocalization")]
        public EntityCollection<ObjectLocalizationEntity> ObjectLocalizations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectLocalizationEntity>("ObjectsModel.FK_ObjectLocalizations_PropertyDefinitions", "ObjectLocalization");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectLocalizationEntity>("ObjectsModel.FK_ObjectLocalizations_PropertyDefinitions", "ObjectLocalization", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectInstanceEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ObjectInstanceEntity : EntityObject
    {
        public static ObjectInstanceEntity CreateObjectInstanceEntity(int id, int objectTypeID, global::System.String name, global::System.DateTime lastChange, bool deleted, int timeZoneID)
        {
            ObjectInstanceEntity objectInstanceEntity = new ObjectInstanceEntity();
            objectInstanceEntity.ID = id;
            objectInstanceEntity.ObjectTypeID = objectTypeID;
            objectInstanceEntity.Name = name;
            objectInstanceEntity.LastChange = lastChange;
            objectInstanceEntity.Deleted = deleted;
            objectInstanceEntity.TimeZoneID = timeZoneID;
            return objectInstanceEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ObjectTypeID
        {
            get
            {
                return _ObjectTypeID;
            }
            set
            {
                ReportPropertyChanging("ObjectTypeID");
                _ObjectTypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ObjectTypeID");
            }
        }
        private int _ObjectTypeID;
        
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
                _ApplicationID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationID");
            }
        }
        private Nullable<int> _ApplicationID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> IconID
        {
            get
            {
                return _IconID;
            }
            set
            {
                ReportPropertyChanging("IconID");
                _IconID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IconID");
            }
        }
        private Nullable<int> _IconID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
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
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private bool _Deleted;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TimeZoneID
        {
            get
            {
                return _TimeZoneID;
            }
            set
            {
                ReportPropertyChanging("TimeZoneID");
                _TimeZoneID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeZoneID");
            }
        }
        private int _TimeZoneID;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectPropertyValues_Objects", "ObjectPropertyValueEntity")]
        public EntityCollection<ObjectPropertyValueEntity> ObjectPropertyValues
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectPropertyValueEntity>("ObjectsModel.FK_ObjectPropertyValues_Objects", "ObjectPropertyValueEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectPropertyValueEntity>("ObjectsModel.FK_ObjectPropertyValues_Objects", "ObjectPropertyValueEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_Objects_ObjectTypes", "ObjectTypeEntity")]
        public ObjectTypeEntity ObjectType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_Objects_ObjectTypes", "ObjectTypeEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_Objects_ObjectTypes", "ObjectTypeEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectTypeEntity> ObjectTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_Objects_ObjectTypes", "ObjectTypeEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectTypeEntity>("ObjectsModel.FK_Objects_ObjectTypes", "ObjectTypeEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectInstances_Application", "ApplicationEntity")]
        public ApplicationEntity Application
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectInstances_Application", "ApplicationEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectInstances_Application", "ApplicationEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ApplicationEntity> ApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectInstances_Application", "ApplicationEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ApplicationEntity>("ObjectsModel.FK_ObjectInstances_Application", "ApplicationEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ArchivedObjectProperties_ObjectInstanceID", "ArchivedObjectPropertyEntity")]
        public EntityCollection<ArchivedObjectPropertyEntity> ArchivedObjectProperties
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ArchivedObjectPropertyEntity>("ObjectsModel.FK_ArchivedObjectProperties_ObjectInstanceID", "ArchivedObjectPropertyEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ArchivedObjectPropertyEntity>("ObjectsModel.FK_ArchivedObjectProperties_ObjectInstanceID", "ArchivedObjectPropertyEntity", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceReference")]
        public EntityCollection<ObjectInstanceReferenceEntity> ObjectInstanceReferences
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectInstanceReferenceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceReference");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectInstanceReferenceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceReference", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceReference")]
        public EntityCollection<ObjectInstanceReferenceEntity> ChildrenObjectInstanceReferences
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectInstanceReferenceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceReference");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectInstanceReferenceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceReference", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ObjectInstanceReferenceEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ObjectInstanceReferenceEntity : EntityObject
    {
        public static ObjectInstanceReferenceEntity CreateObjectInstanceReferenceEntity(int parentObjectInstanceID, int objectTypeReferenceID, int referenceObjectInstanceID, int order)
        {
            ObjectInstanceReferenceEntity objectInstanceReferenceEntity = new ObjectInstanceReferenceEntity();
            objectInstanceReferenceEntity.ParentObjectInstanceID = parentObjectInstanceID;
            objectInstanceReferenceEntity.ObjectTypeReferenceID = objectTypeReferenceID;
            objectInstanceReferenceEntity.ReferenceObjectInstanceID = referenceObjectInstanceID;
            objectInstanceReferenceEntity.Order = order;
            return objectInstanceReferenceEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ParentObjectInstanceID
        {
            get
            {
                return _ParentObjectInstanceID;
            }
            set
            {
                if (_ParentObjectInstanceID != value)
                {
                    ReportPropertyChanging("ParentObjectInstanceID");
                    _ParentObjectInstanceID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ParentObjectInstanceID");
                }
            }
        }
        private int _ParentObjectInstanceID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ObjectTypeReferenceID
        {
            get
            {
                return _ObjectTypeReferenceID;
            }
            set
            {
                if (_ObjectTypeReferenceID != value)
                {
                    ReportPropertyChanging("ObjectTypeReferenceID");
                    _ObjectTypeReferenceID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ObjectTypeReferenceID");
                }
            }
        }
        private int _ObjectTypeReferenceID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ReferenceObjectInstanceID
        {
            get
            {
                return _ReferenceObjectInstanceID;
            }
            set
            {
                if (_ReferenceObjectInstanceID != value)
                {
                    ReportPropertyChanging("ReferenceObjectInstanceID");
                    _ReferenceObjectInstanceID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ReferenceObjectInstanceID");
                }
            }
        }
        private int _ReferenceObjectInstanceID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Order
        {
            get
            {
                return _Order;
            }
            set
            {
                ReportPropertyChanging("Order");
                _Order = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Order");
            }
        }
        private int _Order;
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceEntity")]
        public ObjectInstanceEntity ObjectInstance
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectInstanceEntity> ObjectInstanceReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances", "ObjectInstanceEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceEntity")]
        public ObjectInstanceEntity ChildObjectInstance
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectInstanceEntity> ChildObjectInstanceReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ObjectInstanceReferences_ObjectInstances1", "ObjectInstanceEntity", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ArchivedObjectPropertyEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ArchivedObjectPropertyEntity : EntityObject
    {
        public static ArchivedObjectPropertyEntity CreateArchivedObjectPropertyEntity(int id, int objectInstanceID, int propertyDefinitionID, int archiveDatabaseID, global::System.DateTime lastChange, bool overwrite, byte recordMode, bool deleted)
        {
            ArchivedObjectPropertyEntity archivedObjectPropertyEntity = new ArchivedObjectPropertyEntity();
            archivedObjectPropertyEntity.ID = id;
            archivedObjectPropertyEntity.ObjectInstanceID = objectInstanceID;
            archivedObjectPropertyEntity.PropertyDefinitionID = propertyDefinitionID;
            archivedObjectPropertyEntity.ArchiveDatabaseID = archiveDatabaseID;
            archivedObjectPropertyEntity.LastChange = lastChange;
            archivedObjectPropertyEntity.Overwrite = overwrite;
            archivedObjectPropertyEntity.RecordMode = recordMode;
            archivedObjectPropertyEntity.Deleted = deleted;
            return archivedObjectPropertyEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ObjectInstanceID
        {
            get
            {
                return _ObjectInstanceID;
            }
            set
            {
                ReportPropertyChanging("ObjectInstanceID");
                _ObjectInstanceID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ObjectInstanceID");
            }
        }
        private int _ObjectInstanceID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int PropertyDefinitionID
        {
            get
            {
                return _PropertyDefinitionID;
            }
            set
            {
                ReportPropertyChanging("PropertyDefinitionID");
                _PropertyDefinitionID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PropertyDefinitionID");
            }
        }
        private int _PropertyDefinitionID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ArchiveDatabaseID
        {
            get
            {
                return _ArchiveDatabaseID;
            }
            set
            {
                ReportPropertyChanging("ArchiveDatabaseID");
                _ArchiveDatabaseID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ArchiveDatabaseID");
            }
        }
        private int _ArchiveDatabaseID;
        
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
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Overwrite
        {
            get
            {
                return _Overwrite;
            }
            set
            {
                ReportPropertyChanging("Overwrite");
                _Overwrite = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Overwrite");
            }
        }
        private bool _Overwrite;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public byte RecordMode
        {
            get
            {
                return _RecordMode;
            }
            set
            {
                ReportPropertyChanging("RecordMode");
                _RecordMode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordMode");
            }
        }
        private byte _RecordMode;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> RecordRate
        {
            get
            {
                return _RecordRate;
            }
            set
            {
                ReportPropertyChanging("RecordRate");
                _RecordRate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordRate");
            }
        }
        private Nullable<int> _RecordRate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private bool _Deleted;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ArchivedObjectProperties_ObjectInstanceID", "ObjectInstanceEntity")]
        public ObjectInstanceEntity ObjectInstance
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ArchivedObjectProperties_ObjectInstanceID", "ObjectInstanceEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ArchivedObjectProperties_ObjectInstanceID", "ObjectInstanceEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ObjectInstanceEntity> ObjectInstanceReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ArchivedObjectProperties_ObjectInstanceID", "ObjectInstanceEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ObjectInstanceEntity>("ObjectsModel.FK_ArchivedObjectProperties_ObjectInstanceID", "ObjectInstanceEntity", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ArchivedObjectProperties_PropertyDefinitionID", "PropertyDefinitionEntity")]
        public PropertyDefinitionEntity PropertyDefinition
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ArchivedObjectProperties_PropertyDefinitionID", "PropertyDefinitionEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ArchivedObjectProperties_PropertyDefinitionID", "PropertyDefinitionEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PropertyDefinitionEntity> PropertyDefinitionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ArchivedObjectProperties_PropertyDefinitionID", "PropertyDefinitionEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PropertyDefinitionEntity>("ObjectsModel.FK_ArchivedObjectProperties_PropertyDefinitionID", "PropertyDefinitionEntity", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="ArchiveDatabaseEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ArchiveDatabaseEntity : EntityObject
    {
        public static ArchiveDatabaseEntity CreateArchiveDatabaseEntity(int id, global::System.String name, bool deleted, global::System.DateTime lastChange, int type)
        {
            ArchiveDatabaseEntity archiveDatabaseEntity = new ArchiveDatabaseEntity();
            archiveDatabaseEntity.ID = id;
            archiveDatabaseEntity.Name = name;
            archiveDatabaseEntity.Deleted = deleted;
            archiveDatabaseEntity.LastChange = lastChange;
            archiveDatabaseEntity.Type = type;
            return archiveDatabaseEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private bool _Deleted;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                ReportPropertyChanging("StartDate");
                _StartDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartDate");
            }
        }
        private Nullable<global::System.DateTime> _StartDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                ReportPropertyChanging("EndDate");
                _EndDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndDate");
            }
        }
        private Nullable<global::System.DateTime> _EndDate;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ParentID
        {
            get
            {
                return _ParentID;
            }
            set
            {
                ReportPropertyChanging("ParentID");
                _ParentID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentID");
            }
        }
        private Nullable<int> _ParentID;
        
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
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
            }
        }
        private int _Type;
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="IconEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class IconEntity : EntityObject
    {
        public static IconEntity CreateIconEntity(int id, global::System.String name, global::System.String fileName, global::System.DateTime lastChange, bool deleted)
        {
            IconEntity iconEntity = new IconEntity();
            iconEntity.ID = id;
            iconEntity.Name = name;
            iconEntity.FileName = fileName;
            iconEntity.LastChange = lastChange;
            iconEntity.Deleted = deleted;
            return iconEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                ReportPropertyChanging("FileName");
                _FileName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileName");
            }
        }
        private global::System.String _FileName;
        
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
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
        private bool _Deleted;
        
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
                _ApplicationID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationID");
            }
        }
        private Nullable<int> _ApplicationID;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_Icons_Application", "ApplicationEntity")]
        public ApplicationEntity Application
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_Icons_Application", "ApplicationEntity").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_Icons_Application", "ApplicationEntity").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ApplicationEntity> ApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ApplicationEntity>("ObjectsModel.FK_Icons_Application", "ApplicationEntity");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ApplicationEntity>("ObjectsModel.FK_Icons_Application", "ApplicationEntity", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="LanguageEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class LanguageEntity : EntityObject
    {
        public static LanguageEntity CreateLanguageEntity(int id, global::System.String name, global::System.String iSO_639_1, global::System.String iSO_639_2, bool available, global::System.DateTime lastChange)
        {
            LanguageEntity languageEntity = new LanguageEntity();
            languageEntity.ID = id;
            languageEntity.Name = name;
            languageEntity.ISO_639_1 = iSO_639_1;
            languageEntity.ISO_639_2 = iSO_639_2;
            languageEntity.Available = available;
            languageEntity.LastChange = lastChange;
            return languageEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ISO_639_1
        {
            get
            {
                return _ISO_639_1;
            }
            set
            {
                ReportPropertyChanging("ISO_639_1");
                _ISO_639_1 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ISO_639_1");
            }
        }
        private global::System.String _ISO_639_1;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ISO_639_2
        {
            get
            {
                return _ISO_639_2;
            }
            set
            {
                ReportPropertyChanging("ISO_639_2");
                _ISO_639_2 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ISO_639_2");
            }
        }
        private global::System.String _ISO_639_2;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Available
        {
            get
            {
                return _Available;
            }
            set
            {
                ReportPropertyChanging("Available");
                _Available = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Available");
            }
        }
        private bool _Available;
        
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
                ReportPropertyChanging("LastChange");
                _LastChange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastChange");
            }
        }
        private global::System.DateTime _LastChange;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_ObjectLocalizations_LanguageID", "ObjectLocalization")]
        public EntityCollection<ObjectLocalizationEntity> ObjectLocalizations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ObjectLocalizationEntity>("ObjectsModel.FK_ObjectLocalizations_LanguageID", "ObjectLocalization");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ObjectLocalizationEntity>("ObjectsModel.FK_ObjectLocalizations_LanguageID", "ObjectLocalization", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_TextLocalizations_LanguageID", "TextLocalization")]
        public EntityCollection<TextLocalizationEntity> TextLocalizations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TextLocalizationEntity>("ObjectsModel.FK_TextLocalizations_LanguageID", "TextLocalization");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TextLocalizationEntity>("ObjectsModel.FK_TextLocalizations_LanguageID", "TextLocalization", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="ObjectsModel", Name="LookupTimeZoneBiasEntity")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class LookupTimeZoneBiasEntity : EntityObject
    {
        public static LookupTimeZoneBiasEntity CreateLookupTimeZoneBiasEntity(int timezoneID, global::System.DateTime startTime, global::System.DateTime endTime, int bias)
        {
            LookupTimeZoneBiasEntity lookupTimeZoneBiasEntity = new LookupTimeZoneBiasEntity();
            lookupTimeZoneBiasEntity.TimezoneID = timezoneID;
            lookupTimeZoneBiasEntity.StartTime = startTime;
            lookupTimeZoneBiasEntity.EndTime = endTime;
            lookupTimeZoneBiasEntity.Bias = bias;
            return lookupTimeZoneBiasEntity;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int TimezoneID
        {
            get
            {
                return _TimezoneID;
            }
            set
            {
                if (_TimezoneID != value)
                {
                    ReportPropertyChanging("TimezoneID");
                    _TimezoneID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TimezoneID");
                }
            }
        }
        private int _TimezoneID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                if (_StartTime != value)
                {
                    ReportPropertyChanging("StartTime");
                    _StartTime = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("StartTime");
                }
            }
        }
        private global::System.DateTime _StartTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                if (_EndTime != value)
                {
                    ReportPropertyChanging("EndTime");
                    _EndTime = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("EndTime");
                }
            }
        }
        private global::System.DateTime _EndTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Bias
        {
            get
            {
                return _Bias;
            }
            set
            {
                ReportPropertyChanging("Bias");
                _Bias = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Bias");
            }
        }
        private int _Bias;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ObjectsModel", "FK_LookupTimeZoneBias_TimeZones", "TimeZone")]
        public TimeZoneEntity TimeZone
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TimeZoneEntity>("ObjectsModel.FK_LookupTimeZoneBias_TimeZones", "TimeZone").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TimeZoneEntity>("ObjectsModel.FK_LookupTimeZoneBias_TimeZones", "TimeZone").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TimeZoneEntity> TimeZoneReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TimeZoneEntity>("ObjectsModel.FK_LookupTimeZoneBias_TimeZones", "TimeZone");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TimeZoneEntity>("ObjectsModel.FK_LookupTimeZoneBias_TimeZones", "TimeZone", value);
                }
            }
        }
    }
}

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
}

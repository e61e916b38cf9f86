using Welrevio.BO.SystemTypes;
using Welrevio.BO.Security;
using Welrevio.BO.Services;
using Welrevio.BO.Property;
using System;
using System.Reflection;
using System.Configuration;

using ConfigParser = System.Configuration;

namespace Welrevio.BO
{
    /// <summary>
    /// SystemType Attribute
    /// </summary> 
    public class SystemTypeAttribute : Attribute
    {
        /// <summary>
        /// Name of the dll where the class is defined
        /// </summary>
        public string DllName { get; private set; }

        /// <summary>
        /// Fully Qualified Class Name, used to create the object
        /// </summary>
        public string FullyQualifiedClassName { get; private set; }
        /// <summary>
        /// Access Governing SystemTypes enumeration value
        /// </summary>
        public CommonSystemTypesID AccessGoverningSystemType { get; private set; }

        public TaskGroupEnumeration Group { get; set; }
        public string ControllerName { get; set; }
        public Guid ViewGUID { get; set; }
        public Guid CreationGUID { get; set; }
        public Guid UpdateGUID { get; set; }
        public Guid DeleteGUID { get; set; }

        /// <summary>
        /// System Type Explanation
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Indicates if the SystemType has been fully defined
        /// </summary>
        public bool Sealed { get; private set; }

        /// <summary>
        /// Attribute constructor
        /// </summary>
        /// <param name="dllName">name of the dll where the class is defined</param>
        /// <param name="fullyQualifiedClassName">fully qualified class name</param>
        public SystemTypeAttribute(string dllName, string fullyQualifiedClassName)
        {
            DllName = dllName;
            FullyQualifiedClassName = fullyQualifiedClassName;
            
            Description = null;
            Sealed = false;
        }
        /// <summary>
        /// Attribute constructor
        /// </summary>
        /// <param name="dllName">name of the dll where the class is defined</param>
        /// <param name="fullyQualifiedClassName">fully qualified class name</param>
        public SystemTypeAttribute(string dllName
            , string fullyQualifiedClassName
            , TaskGroupEnumeration group
            , string controllerName
            , string viewGUID
            , string creationGUID
            , string updateGUID
            , string deleteGUID) 
        {
            DllName = dllName;
            FullyQualifiedClassName = fullyQualifiedClassName;
            
            Group = group;
            ControllerName = controllerName;
            ViewGUID = new Guid(viewGUID);            
            CreationGUID = new Guid(creationGUID);
            UpdateGUID = new Guid(updateGUID);
            DeleteGUID = new Guid(deleteGUID);

            Description = null;
            Sealed = false;
        }

        public SystemTypeAttribute(string dllName
           , string fullyQualifiedClassName
           , string description
           , bool isSealed)
        {
            DllName = dllName;
            FullyQualifiedClassName = fullyQualifiedClassName;
            Description = description;
            Sealed = isSealed;
        }
        public SystemTypeAttribute(string dllName
          , string fullyQualifiedClassName
          , TaskGroupEnumeration group
          , string controllerName
          , string viewGUID
            , string creationGUID
            , string updateGUID
            , string deleteGUID
          , string description
          , bool isSealed)
        {
            DllName = dllName;
            FullyQualifiedClassName = fullyQualifiedClassName;
            Group = group;
            ControllerName = controllerName;
            ViewGUID = new Guid(viewGUID);
            CreationGUID = new Guid(creationGUID);
            UpdateGUID = new Guid(updateGUID);
            DeleteGUID = new Guid(deleteGUID);
            Description = description;
            Sealed = isSealed;
        }
        /// <summary>
        /// Attribute constructor
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="fullyQualifiedClassName"></param>
        /// <param name="group"></param>
        /// <param name="controllerName"></param>
        /// <param name="accessGoverningSystemType"></param>
        public SystemTypeAttribute(string dllName
            , string fullyQualifiedClassName
            , TaskGroupEnumeration group
            , string controllerName
            , CommonSystemTypesID accessGoverningSystemType)
        {
            DllName = dllName;
            FullyQualifiedClassName = fullyQualifiedClassName;
            Group = group;
            AccessGoverningSystemType = accessGoverningSystemType;
            ControllerName = controllerName;
        }
        /// <summary>
        /// Attribute constructor
        /// </summary>
        /// <param name="dllName"></param>
        /// <param name="fullyQualifiedClassName"></param>
        /// <param name="group"></param>
        /// <param name="controllerName"></param>
        /// <param name="accessGoverningSystemType"></param>
        /// <param name="description"></param>
        /// <param name="isSealed"></param>
        public SystemTypeAttribute(string dllName
          , string fullyQualifiedClassName
          , TaskGroupEnumeration group
          , string controllerName
          , CommonSystemTypesID accessGoverningSystemType
          , string description
          , bool isSealed)
        {
            DllName = dllName;
            FullyQualifiedClassName = fullyQualifiedClassName;
            Group = group;
            ControllerName = controllerName;
            AccessGoverningSystemType = accessGoverningSystemType;
            Description = description;
            Sealed = isSealed;
        }

        public override string ToString()
        {
            return FullyQualifiedClassName;
        }
    }

    public class AllTargetTypeAttribute : Attribute
    {
        public AllTargetTypeAttribute() { }
    }

    public class CMTargetTypeAttribute : Attribute
    {
        public CMTargetTypeAttribute() { }
    }

    /// <summary>
    /// Mapping of System Properties.
    /// </summary>
    public class SystemPropertyMappingAttribute : Attribute
    {
        #region Properties
        /// <summary>
        /// Id of the system property definition the class property is mapped with.
        /// </summary>
        public int Id { get; private set; }

        public Type KeyEnums { get; private set; }

        public int KeyEnumValue { get; private set; }
        #endregion Properties

        public SystemPropertyMappingAttribute(CommonSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(SamplingSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(ContactSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(DataTreatmentSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(SecuritySystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(AlarmSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(BillingSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(CMSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(GridPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(ActionPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(StylePropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(ToolbarPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(AlarmEnginePropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(WFSystemPropertyDefinitionsID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(AppEventSummaryID enumValue, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)enumValue;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

        public SystemPropertyMappingAttribute(long id, string keyEnumName = "", bool createIfNotExists = true)
        {
            this.Id = (int)id;
            this.KeyEnums = keyEnumName == "" ? null : Assembly.GetExecutingAssembly().GetType(keyEnumName);
        }

    }   

    /// <summary>
    /// Mapping of System Object Types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SystemObjectTypeMappingAttribute : Attribute
    {
        #region Properties
        /// <summary>
        /// Type of the enumeration mapped with the class property.
        /// </summary>
        public Type EnumType { get; private set; }

        /// <summary>
        /// Value of enumeration mapped with the class property.
        /// </summary>
        public int EnumValue { get; private set; }
        
        /// <summary>
        /// Indicates if the class property is required.
        /// </summary>
        public bool CreateIfNotExists { get; private set; }
        
        /// <summary>
        /// Object Type Reference Id that indicates the reference type among the property class and value.
        /// </summary>
        public int ReferenceID { get; set; }

        /// <summary>
        /// Set true if the relation between class property and value has to be inverted. False otherwise. Default = false.
        /// </summary>
        public bool InvertedRelation { get; set; }

        /// <summary>
        /// Set true to trigger the removal of value when the property is removed. Default = false.
        /// </summary>
        public bool OnDeleteCascade { get; set; }

        public bool IsParentChildRelationship { get; private set; }

        public bool IsReverseChildSideEntityReferenceAllowed { get; private set; }
        #endregion Properties
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="enumValue">Mapping Enumeration value.</param>
        /// <param name="referenceID">Reference type id between property and object instance value.</param>
        /// <param name="invertedRelation">True if the relation referenceID is inverted in the database. False otherwise. Default = false.</param>
        /// <param name="createIfNotExists">Flag used tu indicate if the object instance value has to be created when not available.</param>
        /// <param name="onDeleteCascade">Flag used to indicate if the object instance value must be deleted when the property is deleted.</param>
        public SystemObjectTypeMappingAttribute(CommonSystemTypesID enumValue, SystemObjectTypeReferenceID referenceID, bool invertedRelation = false, bool createIfNotExists = true, bool onDeleteCascade = false)
        {
            this.EnumType = enumValue.GetType();
            this.EnumValue = (int)enumValue;
            this.ReferenceID = (int)referenceID;
            this.InvertedRelation = invertedRelation;            
            this.CreateIfNotExists = createIfNotExists;
            this.OnDeleteCascade = onDeleteCascade;
        }

        /// <summary>
        /// Constructor taking the values of a CommonSystemTypesID and a SystemObjectTypeReferenceID.
        /// </summary>
        public SystemObjectTypeMappingAttribute(int enumValue, int referenceID, bool invertedRelation = false, bool createIfNotExists = true, bool onDeleteCascade = false)
            : this((CommonSystemTypesID)enumValue, (SystemObjectTypeReferenceID)referenceID, invertedRelation, createIfNotExists, onDeleteCascade)
        {
        }

        /// <summary>
        /// Constructor for a parent-child relation.
        /// </summary>
        /// <param name="isParentChildRelationship">True if the property holds a child of the class.</param>
        /// <param name="isReverseChildSideEntityReferenceAllowed">True if the child may refer back to its parent.</param>
        public SystemObjectTypeMappingAttribute(CommonSystemTypesID enumValue, SystemObjectTypeReferenceID referenceID, bool isParentChildRelationship, bool isReverseChildSideEntityReferenceAllowed)
            : this(enumValue, referenceID)
        {
            this.IsParentChildRelationship = isParentChildRelationship;
            this.IsReverseChildSideEntityReferenceAllowed = isReverseChildSideEntityReferenceAllowed;
        }
        #endregion Constructors
    }
 
    /// <summary>
    /// Mapping of Propertis to be mapped on DB table Fields
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldMappingAttribute : Attribute
    {
        /// <summary>
        /// True  if property has to be considered for mapping with DB fields.
        /// </summary>
        public bool Activate { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="activate">Default = true</param>
        public FieldMappingAttribute(bool activate = true)
        {
            Activate = activate;
        }
    }

    /// <summary>
    /// Mapping of System Types Settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SystemTypeSettingAttribute : Attribute
    {
        #region Properties
        /// <summary>
        /// Key of system type setting mapped with class property of a system type.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Version of the system type setting.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Default value of the system type setting.
        /// </summary>
        public string DefaultValue { get; private set; }

        /// <summary>
        /// Indicates if system type setting has to be created if not found.
        /// </summary>
        public bool CreateIfNotExists { get; set; }
        #endregion Properties

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">System Type Setting's Key</param>
        /// <param name="defaultValue">System Type Setting's Default Value</param>
        /// <param name="version">System Type Setting's Version</param>
        /// <param name="createIfNotExists">Indicates if system type setting has to be created if not found</param>
        public SystemTypeSettingAttribute(string key = "", string defaultValue = "", string version = "1.0", bool createIfNotExists = true)
        {
            Key = string.IsNullOrEmpty(key) ? null : key;
            Version = version;
            DefaultValue = defaultValue;
            CreateIfNotExists = createIfNotExists;
        }
    }
}

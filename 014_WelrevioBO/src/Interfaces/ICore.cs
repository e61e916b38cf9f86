using System;
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Units;
using Welrevio.BO.Util;
using Welrevio.BO.Security;
using Welrevio.BO.Archiving;
using Welrevio.BO.Services;
using Welrevio.BO.Localization;
using Welrevio.BO.DataSources;
using Welrevio.BO.DataManipulators;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Security;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.UI.Grid;

namespace Welrevio.BO.Interfaces
{
    /// <summary>
	/// This service is a callback implementation where the client should provide an instance to CoreService
	/// constructor method to be used to notify the occurrence of events. Distributed service needs to be configured
	/// with callback EndPoint otherwise will not work.
	/// </summary>
    public interface ICoreCallback
    {
        /// <summary>
        /// Occurs when the Class server has created a PropertyDefinition instance.
        /// </summary>
        /// <param name="propertyDefinitionId">The PropertyDefinition identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PropertyDefinitionCreated(int propertyDefinitionId);

        /// <summary>
        /// Occurs when the Class server has changed a PropertyDefinition instance.
        /// </summary>
        /// <param name="propertyDefinitionId">The PropertyDefinition identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PropertyDefinitionChanged(int propertyDefinitionId);

        /// <summary>
        /// Occurs when the Class server has deleted a PropertyDefinition instance.
        /// </summary>
        /// <param name="propertyDefinitionId">The PropertyDefinition identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PropertyDefinitionDeleted(int propertyDefinitionId);

        /// <summary>
        /// Occurs when the Core server has created a ObjectType instance.
        /// </summary>
        /// <param name="objectTypeId">The ObjectType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectTypeCreated(int objectTypeId);

        /// <summary>
        /// Occurs when the Core server has changed a ObjectType instance.
        /// </summary>
        /// <param name="objectTypeId">The ObjectType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectTypeChanged(int objectTypeId);

        /// <summary>
        /// Occurs when the Core server has deleted a ObjectType instance.
        /// </summary>
        /// <param name="objectTypeId">The ObjectType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectTypeDeleted(int objectTypeId);

        /// <summary>
        /// Occurs when the Core server has created a ObjectInstance.
        /// </summary>
        /// <param name="objectInstanceId">The ObjectInstance identifier.</param>
        /// <param name="objectTypeID">The ObjectType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectInstanceCreated(int objectInstanceId, int objectTypeID);

        /// <summary>
        /// Occurs when the Core server has changed a ObjectInstance.
        /// </summary>
        /// <param name="objectInstanceId">The ObjectInstance identifier.</param>
        /// <param name="objectTypeID">The ObjectType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectInstanceChanged(int objectInstanceId, int objectTypeID);

        /// <summary>
        /// Occurs when the Core server has deleted a ObjectInstance.
        /// </summary>
        /// <param name="objectInstanceId">The ObjectInstance identifier.</param>
        /// <param name="objectTypeID">The ObjectType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectInstanceDeleted(int objectInstanceId, int objectTypeID);

        /// <summary>
        /// Occurs when the Core server has changed the ObjectInstanceReference relation.
        /// </summary>
        /// <param name="objectInstanceId">The ObjectInstance that had a child added.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectInstanceSetChildReference(int objectInstanceId);

        /// <summary>
        /// Occurs when the Core server has removed a reference for an ObjectInstance.
        /// </summary>
        /// <param name="objectInstanceId">The ObjectInstance identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectInstanceRemoveChildReference(int objectInstanceId);

        /// <summary>
        /// Occurs when the Core server has created an Application.
        /// </summary>
        /// <param name="applicationId">The Application identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ApplicationCreated(int applicationId);

        /// <summary>
        /// Occurs when the Core server has changed an Application.
        /// </summary>
        /// <param name="applicationId">The Application identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ApplicationChanged(int applicationId);

        /// <summary>
        /// Occurs when the Core server has deleted an Application.
        /// </summary>
        /// <param name="applicationId">The Application identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ApplicationDeleted(int applicationId);

        /// <summary>
        /// Occurs when the Core server has created an ArchiveDatabase.
        /// </summary>
        /// <param name="archiveDatabaseId">The ArchiveDatabase identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ArchiveDatabaseCreated(int archiveDatabaseId);

        /// <summary>
        /// Occurs when the Core server has changed an ArchiveDatabase.
        /// </summary>
        /// <param name="archiveDatabaseId">The ArchiveDatabase identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ArchiveDatabaseChanged(int archiveDatabaseId);

        /// <summary>
        /// Occurs when the Core server has deleted an ArchiveDatabase.
        /// </summary>
        /// <param name="archiveDatabaseId">The ArchiveDatabase identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ArchiveDatabaseDeleted(int archiveDatabaseId);

        /// <summary>
        /// Occurs when the Core server has created an ArchivedObjectProperty.
        /// </summary>
        /// <param name="archivedObjectPropertyId">The ArchivedObjectProperty identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ArchivedObjectPropertyCreated(int archivedObjectPropertyId);

        /// <summary>
        /// Occurs when the Core server has changed an ArchivedObjectProperty.
        /// </summary>
        /// <param name="archivedObjectPropertyId">The ArchivedObjectProperty identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ArchivedObjectPropertyChanged(int archivedObjectPropertyId);

        /// <summary>
        /// Occurs when the Core server has deleted an ArchivedObjectProperty.
        /// </summary>
        /// <param name="archivedObjectPropertyId">The ArchivedObjectProperty identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ArchivedObjectPropertyDeleted(int archivedObjectPropertyId);

        /// <summary>
        /// Occurs when the Core server has created a Language.
        /// </summary>
        /// <param name="applicationId">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void LanguageCreated(int applicationId);

        /// <summary>
        /// Occurs when the Core server has changed a Language.
        /// </summary>
        /// <param name="applicationId">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void LanguageChanged(int applicationId);

        /// <summary>
        /// Occurs when the Core server has deleted a Language.
        /// </summary>
        /// <param name="applicationId">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void LanguageDeleted(int applicationId);

        /// <summary>
        /// Occurs when the Core server has created a TextLocalization.
        /// </summary>
        /// <param name="textkey">The TextLocalization identifier.</param>
        /// <param name="languageId">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void TextLocalizationCreated(string textkey, int languageId);

        /// <summary>
        /// Occurs when the Core server has changed a TextLocalization.
        /// </summary>
        /// <param name="textkey">The TextLocalization identifier.</param>
        /// <param name="languageId">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void TextLocalizationChanged(string textkey, int languageId);

        /// <summary>
        /// Occurs when the Core server has deleted a TextLocalization.
        /// </summary>
        /// <param name="textkey">The TextLocalization identifier.</param>
        /// <param name="languageId">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void TextLocalizationDeleted(string textkey, int languageId);

        /// <summary>
        /// Occurs when the Core server has created an ObjectLocalization.
        /// </summary>
        /// <param name="systemtypeid">The ObjectLocalization identifier.</param>
        /// <param name="objectid">The Object identifier.</param>
        /// <param name="propertdefinitionid">The PropertyDefinition identifier.</param>
        /// <param name="languageid">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectLocalizationCreated(int systemtypeid, int objectid, int propertdefinitionid, int languageid);

        /// <summary>
        /// Occurs when the Core server has changed an ObjectLocalization.
        /// </summary>
        /// <param name="systemtypeid">The ObjectLocalization identifier.</param>
        /// <param name="objectid">The Object identifier.</param>
        /// <param name="propertdefinitionid">The PropertyDefinition identifier.</param>
        /// <param name="languageid">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectLocalizationChanged(int systemtypeid, int objectid, int propertdefinitionid, int languageid);

        /// <summary>
        /// Occurs when the Core server has deleted an ObjectLocalization.
        /// </summary>
        /// <param name="systemtypeid">The ObjectLocalization identifier.</param>
        /// <param name="objectid">The Object identifier.</param>
        /// <param name="propertdefinitionid">The PropertyDefinition identifier.</param>
        /// <param name="languageid">The Language identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectLocalizationDeleted(int systemtypeid, int objectid, int propertdefinitionid, int languageid);

        /// <summary>
        /// Occurs when the Core server has created a SystemType.
        /// </summary>
        /// <param name="systemtypeId">The SystemType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void SystemTypeCreated(int systemtypeId);

        /// <summary>
        /// Occurs when the Core server has changed a SystemType.
        /// </summary>
        /// <param name="systemtypeId">The SystemType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void SystemTypeChanged(int systemtypeId);

        /// <summary>
        /// Occurs when the Core server has deleted a SystemType.
        /// </summary>
        /// <param name="systemtypeId">The SystemType identifier.</param>
        [OperationContract(IsOneWay = true)]
        void SystemTypeDeleted(int systemtypeId);

        /// <summary>
        /// Occurs when the Core server has created a User.
        /// </summary>
        /// <param name="userId">The User identifier.</param>
        [OperationContract(IsOneWay = true)]
        void UserCreated(int userId);

        /// <summary>
        /// Occurs when the Core server has changed a User.
        /// </summary>
        /// <param name="userId">The User identifier.</param>
        [OperationContract(IsOneWay = true)]
        void UserChanged(int userId);

        /// <summary>
        /// Occurs when the Core server has deleted a User.
        /// </summary>
        /// <param name="userId">The User identifier.</param>
        [OperationContract(IsOneWay = true)]
        void UserDeleted(int userId);

        /// <summary>
        /// Occurs when the Core server has made a user log in.
        /// </summary>
        /// <param name="userGuid">The User identifier.</param>
        [OperationContract(IsOneWay = true)]
        void UserLoggedIn(Guid userGuid);

        /// <summary>
        /// Occurs when the Core server has changed a user password.
        /// </summary>
        /// <param name="userGuid">The User identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PasswordChanged(Guid userGuid);

        /// <summary>
        /// Occurs when the Core server has created a Role.
        /// </summary>
        /// <param name="roleId">The Role identifier.</param>
        [OperationContract(IsOneWay = true)]
        void RoleCreated(int roleId);

        /// <summary>
        /// Occurs when the Core server has changed a Role.
        /// </summary>
        /// <param name="roleId">The Role identifier.</param>
        [OperationContract(IsOneWay = true)]
        void RoleChanged(int roleId);

        /// <summary>
        /// Occurs when the Core server has deleted a Role.
        /// </summary>
        /// <param name="roleId">The Role identifier.</param>
        [OperationContract(IsOneWay = true)]
        void RoleDeleted(int roleId);

        /// <summary>
        /// Occurs when the Core server has created a PermissionSet.
        /// </summary>
        /// <param name="permissionSetId">The PermissionSet identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PermissionSetCreated(int permissionSetId);

        /// <summary>
        /// Occurs when the Core server has changed a PermissionSet.
        /// </summary>
        /// <param name="permissionSetId">The PermissionSet identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PermissionSetChanged(int permissionSetId);

        /// <summary>
        /// Occurs when the Core server has deleted a PermissionSet.
        /// </summary>
        /// <param name="permissionSetId">The PermissionSet identifier.</param>
        [OperationContract(IsOneWay = true)]
        void PermissionSetDeleted(int permissionSetId);

        /// <summary>
        /// Occurs when the Core server has created an ObjectGroup.
        /// </summary>
        /// <param name="objectGroupId">The ObjectGroup identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectGroupCreated(int objectGroupId);

        /// <summary>
        /// Occurs when the Core server has changed an ObjectGroup.
        /// </summary>
        /// <param name="objectGroupId">The ObjectGroup identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectGroupChanged(int objectGroupId);

        /// <summary>
        /// Occurs when the Core server has deleted an ObjectGroup.
        /// </summary>
        /// <param name="objectGroupId">The ObjectGroup identifier.</param>
        [OperationContract(IsOneWay = true)]
        void ObjectGroupDeleted(int objectGroupId);

        /// <summary>
        /// Occurs when the Core server has created a Unit.
        /// </summary>
        /// <param name="unitId">The id of the created Unit instance.</param>
        [OperationContract(IsOneWay = true)]
        void UnitCreated(int unitId);

        /// <summary>
        /// Occurs when the Core server has changed a Unit.
        /// </summary>
        /// <param name="unitId">The id of the changed Unit instance.</param>
        [OperationContract(IsOneWay = true)]
        void UnitChanged(int unitId);

        /// <summary>
        /// Occurs when the Core server has deleted a Unit.
        /// </summary>
        /// <param name="unitId">The id of the deleted Unit instance.</param>
        [OperationContract(IsOneWay = true)]
        void UnitDeleted(int unitId);

        /// <summary>
        /// Occurs when the Core server has changed a property value.
        /// </summary>
        /// <param name="objectInstanceId">The object instance ID.</param>
        /// <param name="propertyDefinitionId">The property definition ID.</param>
        /// <param name="value">The property value.</param>
        /// <param name="timeStamp">The time stamp of the value.</param>
        [OperationContract(IsOneWay = true)]
        void PropertyValueChanged(int objectInstanceId, int propertyDefinitionId, Object value, DateTime? timeStamp);
    }
    /// <summary>
    /// This class lists all Classes extensions that need to be passed in order to services correctly understand them
    /// because they may have been serialized as an interface.
    /// NOTE: While this pattern works great, it can prevent certain run-time inspection algorithms from being able to access some types in the inheritance chain;
    /// the consequence is there are limits to using specific Knownclass with certain WCF features like a MetadataExchanger.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/services/"),
    ServiceKnownType(typeof(Results)),
    ServiceKnownType(typeof(LoginResult)),
    ServiceKnownType(typeof(ObjectType)),
    ServiceKnownType(typeof(ObjectTypeGrid)),

    ServiceKnownType(typeof(SystemTypeSetting)),

    ServiceKnownType(typeof(RecordModes)),
    ServiceKnownType(typeof(Welrevio.BO.Security.TaskTypes)),
    ServiceKnownType(typeof(UserAuthorization)),
    ServiceKnownType(typeof(TaskAuthorization)),

    ServiceKnownType(typeof(Welrevio.BO.DataSources.DataSourceTypes)),
    ServiceKnownType(typeof(Welrevio.BO.SystemTypes.CommonSystemTypesID)),

    ServiceKnownType(typeof(Welrevio.BO.SystemTypes.SystemObjectTypeReferenceID)),
    ServiceKnownType(typeof(Welrevio.BO.Property.CommonSystemPropertyDefinitionsID)),
    ServiceKnownType(typeof(Welrevio.BO.Property.SamplingSystemPropertyDefinitionsID)),
    ServiceKnownType(typeof(Welrevio.BO.Property.DataTreatmentSystemPropertyDefinitionsID)),
    ServiceKnownType(typeof(Welrevio.BO.Property.SecuritySystemPropertyDefinitionsID)),
    ServiceKnownType(typeof(Welrevio.BO.Property.ContactSystemPropertyDefinitionsID)),
    ServiceKnownType(typeof(Welrevio.BO.Property.BillingSystemPropertyDefinitionsID)),

    ServiceWelrevio("MiviRo", typeof(Welrevio.BO.Interfaces.ICoreService), 8050, false, DorreLioType.Core)]
    public interface ICoreService:IRensanixBaseSvc
    {
        #region Methods

        /// <summary>
        /// Updates the db (for new requirements or new type of entities).
        /// </summary>
        [OperationContract]
        void CreateSystemEntities(bool createTasks);
        /// <summary>
        /// Gets the size of a certain entity property.
        /// </summary>
        /// <param name="type">The full name of the type.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns></returns>
        [OperationContract]
        int GetMaxLength(string type, string propertyName);
        /// <summary>
        /// If the entity is cached returns it otherwise gets the entity from database and cahces it.Input 
        /// is the entity class name and Id.(Ex: Site_1 , ControlPlan_)
        /// </summary>
        /// <param name="EntityBase">The EntityBase.</param>
        /// <param name="controlID">The control identifier.</param>
        /// <returns>
        ///Result object.
        /// </returns>
        [OperationContract]
        ResultInfo GetCache(EntityBase entityBase, string controlID);

        /// <summary>
        /// Sets the cache.
        /// </summary>
        /// <param name="EntityBase">The EntityBase.</param>
        /// <param name="controlID">The control identifier.</param>
        /// <returns>
        ///Result object.
        /// </returns>
        [OperationContract]
        ResultInfo SetCache(EntityBase entityBase, string controlID);
        /// <summary>
        /// Gets the user authorizations.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <returns>
        /// The list of User authorizations for all entities.
        /// </returns>
        [OperationContract]
        List<UserAuthorization> GetUserAuthorizations(Guid userGuid);
        /// <summary>
        /// Sets the specified entity.
        /// </summary>
        /// <param name="entityBase">The entity.</param>
        /// <param name="userGuid">The user unique identifier.</param> 
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo Set(EntityBase entityBase, Guid userGuid);

		
        /// <summary>
        /// Set a child object.
        /// </summary>
        /// <param name="parentObjectInstanceID">The parent object instance ID.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="referenceID">The reference identifier.</param>
        /// <param name="userGuid">The user unique identifier.</param> 
        /// <returns></returns>
        [OperationContract]
        ResultInfo SetChild(int parentObjectInstanceID, EntityBase entityBase, int? referenceID, Guid userGuid);

        /// <summary>
        /// Deletes the specified entity.
        /// </summary>
        /// <param name="entityBaseId">The entity base identifier.</param>
        /// <param name="objectTypeId">The object type identifier.</param>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="recursive">Specify if all its children entities should be all deleted.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo Delete(int entityBaseId, CommonSystemTypesID objectTypeId, Guid userGuid, bool recursive, int? parentEntityBaseId);

        /// <summary>
        /// Gets the Entity Base.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <param name="systemTypeId">The system type identifier.</param>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="propertyId">Generic filter if needed for ex: Task Description</param>
		/// <param name="propertyValue">The filter value. Value is converted to a string and compared using the Equals method.</param>
        /// <returns>
        /// The requested Entity execution mode.
        /// </returns>
        [OperationContract]
        EntityBase Get(int entityId, CommonSystemTypesID systemTypeId, Guid userGuid, int languageId,
            int? propertyId = null, object propertyValue = null);

        /// <summary>
        /// Gets the list of entities based on the filters.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// The requested Entity execution mode.
        /// </returns>
        [OperationContract]
        GridResultInfo<EntityBase> GetByFilters(Guid userGuid, FilterBase filter);
        /// <summary>
        /// Gets the list of entities base by entity type identifier.
        /// </summary>
        /// <param name="userGuid">The user identifier.</param>
        /// <param name="systemTypeId">The system type identifier.</param>
        /// <param name="startObjectInstanceID">Generic filter if needed for ex: Task ObjectInstanceID</param>
        /// <param name="count">The maximum number of entities to return.</param>
        /// <param name="applicationId">The Application Id filter.This is a mandatory Filter if listing pass an applicationId</param>
        /// <param name="propertyId">Generic filter if needed for ex: Task Description</param>
        /// <param name="propertyValue">The filter value. Value is converted to a string and compared using the Equals method.</param>
        /// <param name="objectName">The name of the instance.</param>
        /// <param name="count">The maximum number of entities to return.</param>
        /// <param name="languageId">The language identifier for language dependent info.Default Language is English (US)</param>
        /// <returns>
        /// List of Entity Bases.
        /// </returns>
        [OperationContract]
        List<EntityBase> GetListOfEntitiesBaseByFilter(Guid userGuid, CommonSystemTypesID systemTypeId,
            int? startObjectInstanceID = null, int? count = null, int? applicationId = null,
            int? propertyId = null, object propertyValue = null, string objectName = null, int languageId =  9);
        /// <summary>
        /// Gets the list of entities base identifiers by entity type identifier.
        /// </summary>
        /// <param name="userGuid">The user identifier.</param>
        /// <param name="systemTypeId">The system type identifier.</param>
        /// <param name="startObjectInstanceID">Generic filter if needed for ex: Task ObjectInstanceID</param>
        /// <param name="count">The maximum number of entities to return.</param>
        /// <param name="applicationId">The Application Id filter.This is a mandatory Filter if listing pass an applicationId</param>
        /// <param name="propertyId">Generic filter if needed for ex: Task Description</param>
        /// <param name="propertyValue">The filter value. Value is converted to a string and compared using the Equals method.</param>
        /// <param name="objectName">The name of the instance.</param>
        /// <param name="count">The maximum number of entities to return.</param>
        /// <param name="languageId">The language identifier for language dependent info.Default Language is English (US)</param>
        /// <returns>
        /// List of Entity Bases.
        /// </returns>
        [OperationContract]
        List<int> GetListOfEntitiesBaseIdByFilter(Guid userGuid, CommonSystemTypesID systemTypeId,
            int? startObjectInstanceID = null, int? count = null, int? applicationId = null,
            int? propertyId = null, object propertyValue = null, string objectName = null, int languageId = 9);

        /// <summary>
        /// Gets the number Of entities base by entity type identifier.
        /// </summary>
        /// <param name="systemTypeId">The system type identifier.</param>
        /// <param name="applicationId">The Application Id filter.This is a mandatory Filter if listing pass an applicationId</param>
        /// <param name="propertyId">Generic filter if needed for ex: Task Description</param>
        /// <param name="propertyValue">The filter value. Value is converted to a string and compared using the Equals method.</param>
        /// <returns>
        /// Number of IDs.
        /// </returns>
        [OperationContract]
        int GetNumberOfEntitiesByFilter(CommonSystemTypesID systemTypeId, int? applicationId = null,
            int? propertyId = null, object propertyValue = null);

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        /// <param name="dbName"> Only used to update the configuration.A valid dbName (ex: Site_3)</param>
        /// <param name="connectionString">The connection string with DBName</param>
        /// <param name="userGuid">Only used to update the configuration.A valid userGuid should be provided.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo UpdateConfiguration(string dbName, string connectionString,Guid userGuid);
        /// <summary>
        /// Measures Round Trip Time between a user client that calls this service.
        /// </summary>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo Ping();
        /// <summary>
        /// Units the history info.
        /// </summary>
        /// <param name="propertyDefinitionID">The property definition identifier for concentration unit.</param>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <returns>List of units.</returns>
        [OperationContract]
        Unit[] GetUnitsByProperty(int propertyDefinitionID, Guid userGuid);
        /// <summary>
        /// Adds the type of the object.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo AddObjectType(Guid userGuid, ObjectTypeGrid objectType);

        /// <summary>
        /// Updates the type of the object.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo UpdateObjectType(Guid userGuid, ObjectTypeGrid objectType);

        /// <summary>
        /// Deletes the type of the object.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeId">Id of the object type.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo DeleteObjectType(Guid userGuid ,int objectTypeId);

        /// <summary>
        /// Gets the type of the object.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeId">Id of the object type.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ObjectType GetObjectType(Guid userGuid, int objectTypeId,int languageId);

        /// <summary>
        /// Gets all object types.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <returns>All Object Types</returns>
        [OperationContract]
        ObjectType[] GetAllObjectTypes(Guid userGuid,int languageId);

        /// <summary>
        /// Gets the user defined object types. These are presented in the grid within CoreObjects.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="rootOnly">Whether only root object types are returned.</param>
        /// <returns>User defined object types.</returns>
        [OperationContract]
        ObjectType[] GetUserDefinedObjectTypes(Guid userGuid, int languageId, bool rootOnly);

        /// <summary>
        /// Gets the system object types.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <returns>System object types.</returns>
        [OperationContract]
        ObjectType[] GetSystemObjectTypes(Guid userGuid, int languageId);
        /// <summary>
        /// Gets all Object types.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="parentObjectTypeID">The parent object type ID. In case it is not null, then returns only the child nodes of this object type parent.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="gridSettings">The grid settings.</param>
        /// <returns>List of ObjectTypes.</returns>
        [OperationContract]
        GridResultInfo<ObjectType> GetObjectTypes(Guid userGuid, int parentObjectTypeID, int languageId, GridSettings gridSettings);
        /// <summary>
        /// Gets the time zone.
        /// </summary>
        /// <param name="timeZoneID">The time zone ID.</param>
        /// <returns></returns>
        [OperationContract]
        Welrevio.BO.Localization.TimeZone GetTimeZone(int timeZoneID);

        /// <summary>
        /// Gets the time zones.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        GridResultInfo<Welrevio.BO.Localization.TimeZone> GetTimeZones(GridSettings gridSettings);
        #region SystemTypeSetting

        /// <summary>
        /// Adds the type of the SystemType setting.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="systemTypeSetting">The SystemType setting.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo AddSystemTypeSetting(Guid userGuid, int languageId, SystemTypeSetting systemTypeSetting);

        /// <summary>
        /// Sets the type of the Object instance setting.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="systemTypeSetting">The Object instance setting.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo SetSystemTypeSetting(Guid userGuid, int languageId, SystemTypeSetting systemTypeSetting);

        /// <summary>
        /// Deletes the type of the Object instance setting.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="systemTypeSettingId">The Object instance setting identifier.</param>
        /// <returns>
        /// Result Info Object.
        /// </returns>
        [OperationContract]
        ResultInfo DeleteSystemTypeSetting(Guid userGuid, int systemTypeSettingId);

        /// <summary>
        /// Gets the SystemType settings.
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="systemType">The system type.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="gridSettings">The Grid settings.</param>
        /// <param name="objectInstanceId">The Object instance identifier.</param>
        /// <returns>The list of SystemType settings.</returns>
        /// </summary>
        [OperationContract]
        GridResultInfo<SystemTypeSetting> GetSystemTypeSettings(Guid userGuid, int? systemType, int? applicationID, int languageId, int? objectInstanceId, GridSettings gridSettings);
        #endregion
        #region ObjectsProperties

        /// <summary>
        /// Gets the type of the object property information.
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="gridSettings">The Grid settings.</param>
        /// <returns>The list of ObjectPropetyInformation for the ObjectInstanceID.</returns>
        /// </summary>
        [OperationContract]
        GridResultInfo<ObjectPropertyInformation> GetObjectPropertiesInformation(Guid userGuid, int languageID, int objectInstanceID, GridSettings gridSettings);
        #endregion

        #region ImportExport
        /// <summary>
        /// Exports the object instances.
        /// </summary>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="token">The token.</param>
        /// <param name="languageID">The language ID.</param>
        /// <param name="basePath">The base path.</param>
        /// <returns>Result Info Object.</returns>
        [OperationContract]
        ResultInfo ExportObjectInstances(List<int> objectInstanceID, string token, int languageID, string basePath);

        /// <summary>
        /// Import object instances.
        /// </summary>
        /// <param name="filePath">The file path of a serialized object instance file.</param>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="applicationID">The application ID.</param>
        /// <param name="objectGroupID">The object group ID.</param>
        [OperationContract]
        ResultInfo ImportObjectInstances (string filePath, Guid userGuid, int applicationID, int objectGroupID);
        #endregion

        /// <summary>
        /// Sets the ObjectType property.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeID">The ObjectTypeID .</param>
        /// <param name="propertyDefinitionID">The property definition identifier.</param>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo SetObjectTypeProperty(Guid userGuid, int objectTypeID, int propertyDefinitionID, int order);

        /// <summary>
        /// Removes the ObjectType property.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeID">The ObjectTypeID .</param>
        /// <param name="propertyDefinitionID">The property definitionID.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo RemoveObjectTypeProperty(Guid userGuid, int objectTypeID, int propertyDefinitionID);

        /// <summary>
        /// Gets the object type properties.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeId">The object type identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="gridSettings">The grid settings.</param>
        /// <returns></returns>
        [OperationContract]
        GridResultInfo<ObjectTypeProperty> GetObjectTypeProperties(Guid userGuid, int objectTypeId, int languageId, GridSettings gridSettings);

        /// <summary>
        /// Gets the object type properties.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeId">The object type identifier.</param>
        /// <param name="languageId">The language identifier.</param>
        /// <param name="orderBy">Order by.</param>
        /// <returns></returns>
        [OperationContract]
        List<KeyValues> GetObjectTypePropertiesList(Guid userGuid, int objectTypeId, int languageId, SortOrder orderBy);

        /// <summary>
        /// Determines whether [is ObjectType property defined] [the specified propertyDefinitions] recursively going upon chain of parentage.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectTypeID">The object type identifier.</param>
        /// <param name="propertyDefinitionID">The property definition identifier.</param>
        /// <param name="propertyDefinitionName">Name of the propertyDefinition; this is used when the property definition ID is null.</param>
        /// <returns></returns>
        [OperationContract]
        bool IsPropertyDefinedFor(Guid userGuid, int objectTypeID, int? propertyDefinitionID, string propertyDefinitionName = null);

        /// <summary>
        /// Gets the child ObjectType values.
        /// </summary>
        /// <param name="parentObjectTypeID">The parent object type ID.</param>
        /// <param name="languageId">The language id (for localization).</param>
        /// <param name="gridSettings">The gridSettings, for grid pagination and filtering.</param>
        /// <returns></returns>
        [OperationContract]
        GridResultInfo<ObjectTypeReference> GetObjectTypeReferences(int parentObjectTypeID, int languageId, GridSettings gridSettings);
        /// <summary>
        /// Sets the type of the ObjectType reference.
        /// </summary>
        /// <param name="userGuid">The user GUID.</param>
        /// <param name="objectTypeReference">The ObjectType reference.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo SetObjectTypeReference(Guid userGuid, ObjectTypeReference objectTypeReference);
        /// <summary>
        /// Removes the type of the ObjectType reference.
        /// </summary>
        /// <param name="userGuid">The user GUID.</param>
        /// <param name="objectTypeReference">The ObjectType reference.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo RemoveObjectTypeReference(Guid userGuid, ObjectTypeReference objectTypeReference);
        /// <summary>
        /// Updates the ObjectInstance References
        /// </summary>
        /// <param name="parentObjectInstanceID">The parent ObjectInstanceID.</param>
        /// <param name="referenceObjectInstanceID">The reference ObjectInstanceID.</param>
        /// <param name="referenceObjectTypeReferenceID">The object type reference ID.</param>
        /// <param name="order">The order.</param>
        /// <param name="userGuid">The user GUID.</param>
        [OperationContract]
        ResultInfo UpdateObjectInstanceReference(int parentObjectInstanceID, int referenceObjectInstanceID, int referenceObjectTypeReferenceID, int? order, Guid userGuid);

        /// <summary>
        ///     Removes an object instance reference.
        /// </summary>
        /// <param name="parentObjectInstanceID">The parent object instance id.</param>
        /// <param name="referenceObjectInstanceID">The reference object instance id.</param>
        /// <param name="objectTypeReferenceID">The "reference" object type id.</param>
        /// <param name="userGuid">The user guid.</param>
        [OperationContract]
        ResultInfo RemoveObjectInstanceReference(int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, Guid userGuid);

        /// <summary>
        /// Removes all object instance references based on an inverted or simple relationship.
        /// </summary>
        /// <param name="parentObjectInstanceID">The parent object instance id.</param>
        /// <param name="objectTypeReferenceID">The object type reference id.</param>
        /// <param name="userGuid">The user guid.</param>
        /// <param name="invertedRelation">The inverted relation.</param>        
        [OperationContract]
        ResultInfo RemoveObjectInstanceReferences(int parentObjectInstanceID, int objectTypeReferenceID, Guid userGuid, bool invertedRelation);

        /// <summary>
        /// Gets the localized reference chain.
        /// </summary>
        /// <param name="referenceChain">The reference chain.</param>
        /// <param name="languageID">The language identifier.</param>
        /// <returns></returns>
        [OperationContract]
        string GetLocalizedReferenceChain(string referenceChain, int languageID);
 
        /// <summary>
        /// Gets the numerical value.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="value">The value.</param>
        /// <param name="datetime">The date time.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo GetNumericalValue(int objectInstanceId, int propertyDefinitionId, ref double value, ref DateTime datetime);

        /// <summary>
        /// Sets the numerical value.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="value">The value.</param>
        /// <param name="datetime">The date time (if null, current time is used).</param>
        [OperationContract]
        ResultInfo SetNumericalValue(int objectInstanceId, int propertyDefinitionId, double value, DateTime? datetime = null);

        /// <summary>
        /// Gets the numerical array values.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="values">The values.</param>
        /// <param name="datetime">The date time of the last update.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo GetNumericalArrayValues(int objectInstanceId, int propertyDefinitionId, ref double[] values, ref DateTime? datetime);

        /// <summary>
        /// Sets the numerical array values.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="values">The values.</param>
        /// <param name="datetime">The date time (currently not used, only logically used for time series).</param>
        [OperationContract]
        ResultInfo SetNumericalArrayValues(int objectInstanceId, int propertyDefinitionId, double[] values, DateTime? datetime = null);
 
        /// <summary>
        /// Gets the string value.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="value">The value.</param>
        /// <param name="datetime">The date time.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo GetStringValue(int objectInstanceId, int propertyDefinitionId, ref string value, ref DateTime datetime);

        /// <summary>
        /// Sets the string value.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="value">The value.</param>
        /// <param name="datetime">The date time (if null, current time is used).</param>
        [OperationContract]
        ResultInfo SetStringValue(int objectInstanceId, int propertyDefinitionId, string value, DateTime? datetime = null);

        /// <summary>
        /// Gets the string array values.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="values">The values.</param>
        /// <param name="datetime">The date time of the last update.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo GetStringArrayValues(int objectInstanceId, int propertyDefinitionId, ref string[] values, ref DateTime? datetime);

        /// <summary>
        /// Sets the string array values.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <param name="values">The values.</param>
        /// <param name="datetime">The date time (currently not used, except for time series).</param>
        [OperationContract]
        ResultInfo SetStringArrayValues(int objectInstanceId, int propertyDefinitionId, string[] values, DateTime? datetime = null);

        /// <summary>
        /// Resets the value.
        /// </summary>
        /// <param name="objectInstanceId">The object instance id.</param>
        /// <param name="propertyDefinitionId">The property definition id.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo ResetValue(int objectInstanceId, int propertyDefinitionId);

        /// <summary>
        ///     Get all the properties of an object instance with their respective values. This might yield an exception if there is
        ///     a converter error from db and this object.
        /// </summary>
        /// <param name="objectInstanceID">The ObjectInstance identifier.</param>
        /// <returns>The complete list of ObjectProperties.</returns>
        [OperationContract]
        ObjectPropertyValue[] GetObjectInstancePropertiesValues(int objectInstanceID);

        /// <summary>
        ///     Get only the properties and values of an object instance that are flagged as simple display. Current 
        ///     implementation limits the values of Geography to be displayed.
        /// </summary>
        /// <param name="objectInstanceID">The object instance identifier.</param>
        /// <param name="propertyDefinitionId">The Property Definition identifier (if not null it will return just one property values).</param>
        /// <returns>The list of properties (SIMPLE display only).</returns>
        [OperationContract]
        SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertiesValuesByInstanceID(int objectInstanceID, int? propertyDefinitionId = null);

        /// <summary>
        ///     Get properties and values depending on the ObjectType and Applications. Also can give a range of ObjectInstances 
        ///     and return only desired property values, returned in the same order of the ObjectInstances ID. The filter is 
        ///     really a time consuming process and should be used carefully.
        /// </summary>
        /// <param name="objectTypeID">Any valid ObjectType. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="applicationID">Any valid Application. This is a required value and cannot be null.</param>
        /// <param name="fromObjectInstanceID">A valid start object instance ID.</param>
        /// <param name="toObjectInstanceID">A valid end object instance ID.</param>
        /// <returns>The value that meets the filter.</returns>
        [OperationContract]
        SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertiesValues(int objectTypeID, int applicationID, int fromObjectInstanceID, int toObjectInstanceID);

        /// <summary>
        ///     Get objects by name. The objects returned will exactly match equal the numerical property. The filter is 
        ///     really a time consuming process and should be used carefully.
        /// </summary>
        /// <param name="objectTypeID">Any valid ObjectType. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="applicationID">Any valid Application. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="returnedPropertyId">The return property identifier.</param>
        /// <param name="queryPropertyId">The filter Property definition identifier.</param>
        /// <param name="queryPropertyValue">The filter Property definition numerical value (equals).</param>
        [OperationContract]
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByNumericalFilter(int objectTypeID, int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, double? queryPropertyValue = null);
      
        /// <summary>
        ///     Get objects by string filters. The objects returned will exactly match equal the string property. The filter is 
        ///     really a time consuming process and should be used carefully.
        /// </summary>
        /// <param name="objectTypeID">Any valid ObjectType. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="applicationID">Any valid Application. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="returnedPropertyId">The return property identifier.</param>
        /// <param name="queryPropertyId">The filter Property definition identifier.</param>
        /// <param name="queryPropertyValue">The filter Property definition string value (Should_Contain).</param>
        [OperationContract]
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByStringFilter(int objectTypeID, int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, string queryPropertyValue = null);

        /// <summary>
        ///     Get objects filtered by properties and values. The data collection criteria can be a Numerical filter (equals or not equals), a string filter (should contain or should not contain) and a time period filter.
        /// </summary>
        /// <param name="objectTypeID">The filter Object type identifier. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="applicationID">The filter Application identifier. This is a required value and cannot be null. For a pure Root element can pass Double.NaN.</param>
        /// <param name="filters">
        ///     The list is a tuple where
        ///     - item 1 is the Property Definition ID used as filter,
        ///     - item 2 might be a numerical filter either Equals or Not Equals,
        ///     - item 3 might be a string filter either Contains or Not Contains,
        ///     - item 4 might be a time period (store value),
        /// &#160;&#160;&#160; - For item 2, if we just want to filter the objects instead of choosing a specific values, pass null.
        /// &#160;&#160;&#160; - For item 3, if we just want to filter the objects instead of choosing a specific values, pass null.
        /// &#160;&#160;&#160; - For item 4, if we just want to filter the objects instead of choosing a specific values, pass null.
        /// </param>
        /// <param name="returnedPropertyId">The return property definition identifier.</param>
        /// <param name="count">If the count number is needed, pass an integer.</param>
        /// <param name="bOrderAsc">Use true to Order ascending.</param>
        /// <param name="bOrderByInstanceName">If bOrderByInstanceName, it overrides returnedPropertyId property.</param>
        [OperationContract]
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByFilter(int objectTypeID, int applicationID, List<Tuple<int, double?, string, string>> filters, int? returnedPropertyId = null, bool bOrderAsc = true, int? count = null, bool bOrderByInstanceName = false);

        /// <summary>
        ///     Get the name of an ObjectInstance. This is not the value of property
        ///     name. The name is not stores as string nor as reference but is a computational
        ///     value.
        /// </summary>
        /// <param name="objectInstanceID">The ObjectInstance identifier.</param>
        [OperationContract]
        string GetObjectInstanceName(int objectInstanceID);

        /// <summary>
        ///     Update a property value of type string. If bReplaceSubstring is false, then it would replace the full string 
        ///     value with the new replacement string value; otherwise, it would replace all instances of the search for substring
        ///     with the new replacement substring value.
        /// </summary>
        /// <param name="objectTypeID">The object type ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="objectInstanceID">The object instance ID. This can be null if applicationID is not null.</param>
        /// <param name="applicationID">The application ID. If this value is not null the system will try to locate a
        ///     matching direct ObjectType child and update the value for all the ObjectInstances.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>The summary of the database update.</returns>
        [OperationContract]
        ResultInfo UpdateStringObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID, string oldValue, string newValue, bool bReplaceSubstring);

        /// <summary>
        ///     Update a property value of type double. If oldValue is null, then it would replace the value without
        ///     worrying for the previous value.
        /// </summary>
        /// <param name="objectTypeID">The object type ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="objectInstanceID">The object instance ID. This can be null if applicationID is not null.</param>
        /// <param name="applicationID">The application ID. If this value is not null the system will try to locate a
        ///     matching direct ObjectType child and update the value for all the ObjectInstances.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>The summary of the database update.</returns>
        [OperationContract]
        ResultInfo UpdateNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID, double? oldValue, double newValue);

        /// <summary>
        ///     Get the maximum value earlier created for a Property.
        /// </summary>
        /// <param name="objectTypeID">The object type ID.</param>
        /// <param name="propertyDefinitionID">The property definition ID.</param>
        /// <param name="applicationID">The application ID. If this value is not null the system will try to locate a
        ///     matching direct ObjectType child and update the value for all the ObjectInstances.</param>
        /// <returns>The maximum value.</returns>
        [OperationContract]
        double? GetMaxNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? applicationID);

        /// <summary>
        ///     Gets the property bindings of an object instance.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="languageID">The language ID.</param>
        /// <returns>The property bindings.</returns>
        [OperationContract]
        ObjectPropertyBinding[] GetObjectPropertyBindings(string userGuid,int objectInstanceID, int languageID);
        /// <summary>
        /// Validates the specified formula.
        /// </summary>
        /// <param name="formula">The formula.</param>
        /// <returns></returns>
        [OperationContract]
        ResultInfo ValidateFormula(string formula);

       /// <summary>
       /// Gets all services.
       /// </summary>
       /// <param name="myRensanixTypeSvc">My rensanix type SVC.</param>
       /// <returns></returns>
        [OperationContract]
        DorreLioUri[] GetAllServices(DorreLioType? myRensanixTypeSvc);
        #region EventLog

        /// <summary>
        /// Gets the event log entries.
        /// </summary>
        /// <param name="userGuid">The user unique identifier.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="timezoneID">The time zone ID.</param>
        /// <param name="userGuids">The set of filters for entries from a set of users(-GUID-).</param>
        /// <param name="versionID">The version ID filter.</param>
        /// <returns></returns>
        [OperationContract]
        ObjectEventLogEntry[] GetEventLogEntries(Guid userGuid, DateTime? startDate, DateTime? endDate, int timezoneID, Guid[] userGuids, int? versionID = null);
        
        /// <summary>
        /// Sets the event log entries.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        [OperationContract]
        int SetEventLogEntries(List<ObjectEventLogEntry> values);

        /// <summary>
        /// Sets the event log entry.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [OperationContract]
        int SetEventLogEntry(ObjectEventLogEntry value);
        
        /// <summary>
        /// Adds the event log entry.
        /// </summary>
        /// <param name="actionName">Name of the action.</param>
        /// <param name="actionSource">The action Source.</param>
        /// <param name="caller">The caller.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="entryType">Type of the entry.</param>
        /// <param name="objectInstanceID">The object instance ID.</param>
        /// <param name="objectTypeId">The object type ID.</param>
        /// <param name="userGuid">The user guid.</param>
        /// <param name="serializedEntity">The serialized entity.</param>
        /// <param name="serializedParameters">The serialized parameters.</param>
        /// <param name="statusID">The status ID.</param>
        /// <param name="TimeZoneID">The time zone ID.</param>
        /// <returns></returns>
        [OperationContract]
        int AddEventLogEntry(string actionName, string actionSource, string caller, string comment, ObjectEventLogEntry.EntryType entryType, int objectInstanceID, int objectTypeId, Guid userGuid, string serializedEntity, string serializedParameters, int statusID, int TimeZoneID);
        
        #endregion
        #endregion
    }
}

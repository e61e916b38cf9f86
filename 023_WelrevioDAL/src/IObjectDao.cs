/*
 * Declares the data-access contract for a generic object store. It covers the schema version,
 * archive databases, property definitions, object types and their references, object instances
 * with their references and property values, and reference data such as applications, units,
 * icons, languages, localization, time zones, system types and settings, plus archived properties
 * and authorization queries. Many members take an IDisposable daoContext; callers get it from
 * GetDaoContext and pass it back into those calls. Every write except SetCurrentDBVersion returns
 * a ResultInfo, while reads return business objects, arrays, lists or IDs.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO;
using Welrevio.BO.Archiving;
using Welrevio.BO.Applications;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Units;

namespace Welrevio.DAL
{
    /// <summary>
    /// Splits into a schema layer (property definitions, object types, type references) and a data
    /// layer (instances, instance references, values); IDs are ints throughout, and optional
    /// filters are nullable ints.
    /// </summary>
    public interface IObjectDao
    {
        //initialization
        ResultInfo InitializeDatabase();

        //metadata
        int GetMaxLength(string type, string propertyName);
        /// <summary>
        /// The version can be read as a string or as an int ID, but the setter below takes only the
        /// string.
        /// </summary>
        string GetCurrentDBVersion();
        int GetCurrentDBVersionID();
        /// <summary>
        /// Returns void, so unlike the other writes it gives the caller no ResultInfo to check.
        /// </summary>
        void SetCurrentDBVersion(string version);

        //database context
        IDisposable GetDaoContext();

        //archive databases
        ArchiveDatabase[] GetArchiveDatabases();
        ArchiveDatabase GetArchiveDatabase(int archiveDatabaseID);
        ArchiveDatabase[] GetArchiveDatabasesByParent(int parentID);
        /// <summary>
        /// One Set method writes an archive database, where property definitions have separate
        /// Create and Update methods.
        /// </summary>
        ResultInfo SetArchiveDatabase(IDisposable daoContext, ArchiveDatabase archiveDatabase);
        ResultInfo DeleteArchiveDatabase(int archiveDatabaseID);

        //generic properties
        ResultInfo CreatePropertyDefinition(IDisposable daoContext, PropertyDefinition property);
        ResultInfo UpdatePropertyDefinition(IDisposable daoContext, PropertyDefinition property);
        ResultInfo DeletePropertyDefinition(IDisposable daoContext, int propertyDefinitionID);
        PropertyDefinition GetPropertyDefinition(IDisposable daoContext,int propertyDefinitionID);
        PropertyDefinition GetPropertyDefinitionByName(IDisposable daoContext, string propertyDefinitionName);
        PropertyDefinition[] GetPropertyDefinitions();


        //generic types
        ResultInfo CreateObjectType(ObjectTypeGrid objectType);
        ResultInfo UpdateObjectType(ObjectTypeGrid objectType);
        ResultInfo DeleteObjectType(int objectTypeID);
        ObjectType GetObjectType(int objectTypeID);
        ObjectType GetObjectTypeByName(string objectTypeName);
        /// <summary>
        /// Resolves only the type ID of an instance; the next member returns the whole ObjectType
        /// for the same input.
        /// </summary>
        int GetObjectTypeIDByInstanceID(int objectInstanceID);
        ObjectType GetObjectTypeByInstanceID(int objectInstanceID);
        ObjectType[] GetAllObjectTypes();
        /// <summary>
        /// The rootOnly flag is the only filter offered here; system types come from
        /// GetSystemObjectTypes instead.
        /// </summary>
        ObjectType[] GetUserDefinedObjectTypes(bool rootOnly);
        ObjectType[] GetSystemObjectTypes();

        ObjectTypeReference[] GetObjectTypeReferences(int parentObjectTypeID);
        ObjectTypeReference GetObjectTypeReferenceByID(int objectTypeReferenceID);
        ObjectTypeProperty[] GetObjectTypeProperties(int parentObjectTypeID);
        bool IsPropertyDefinedFor(int objectTypeID, int propertyDefinitionID);

        /// <summary>
        /// The order is nullable, so a caller may leave the position out.
        /// </summary>
        ResultInfo SetObjectTypeProperty(int objectTypeID, int propertyDefinitionID, int? order);
        ResultInfo RemoveObjectTypeProperty (int objectTypeID, int propertyDefinitionID);

        /// <summary>
        /// Type references can be set either from the parent and referenced type IDs plus an
        /// isCollection flag, or from a whole ObjectTypeReference; the two Remove overloads follow
        /// the same two forms.
        /// </summary>
        ResultInfo SetObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID, bool isCollection);
        ResultInfo SetObjectTypeReference(ObjectTypeReference objectTypeReference);
        ResultInfo RemoveObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID);
        ResultInfo RemoveObjectTypeReference(ObjectTypeReference objectTypeReference);


        //generic instances

        ResultInfo CreateObjectInstance(IDisposable daoContext, ObjectInstanceBase objectInstance, int? parentEntityID);
        ResultInfo UpdateObjectInstance(IDisposable daoContext, ObjectInstanceBase objectInstance, int? parentEntityID);
        /// <summary>
        /// The dictionary is passed by ref, so the implementation may replace the caller's
        /// dictionary as well as add to it.
        /// </summary>
        ResultInfo DeleteObjectInstance(int objectInstanceID, bool recursive, int? parentObjectInstanceId, ref Dictionary<int, int> objectDeletedIDs);

        /// <summary>
        /// Overloaded with and without a daoContext; the same pattern is used for
        /// GetObjectLocalization.
        /// </summary>
        ObjectInstanceBase GetObjectInstanceBase(int objectInstanceID);
        ObjectInstanceBase GetObjectInstanceBase(IDisposable daoContext, int objectInstanceID);

        ObjectInstance GetObjectInstance(int objectInstanceID);
        ObjectInstance GetObjectInstanceByName(string objectInstanceName);
        /// <summary>
        /// Both applicationID and referenceID are nullable filters on the children of parentID.
        /// </summary>
        ObjectInstance[] GetObjectInstancesByParent(IDisposable daoContext, int parentID, int? applicationID, int? referenceID);
        List<int> GetChildEntityIDsByParentAndReferenceType(IDisposable daoContext, int parentID, int referenceID);       

        /// <summary>
        /// Returns full instances; the next member takes the same arguments and returns only their
        /// IDs.
        /// </summary>
        ObjectInstance[] GetObjectInstancesByReference(IDisposable daoContext, int referenceObjectInstanceID, int? objectTypeReferenceID);
        List<int> GetObjectInstancesIdsByReference(IDisposable daoContext, int referenceObjectInstanceID, int? objectTypeReferenceID);

        /// <summary>
        /// The name, startObjectInstanceID and count default to null and nonSystemObjectsOnly to
        /// true, so GetObjectInstances(ctx, typeId, appId) is the same call as passing null, null,
        /// null and true explicitly.
        /// </summary>
        ObjectInstance[] GetObjectInstances(IDisposable  daoContext, int? objectTypeID, int? applicationID, string name = null, int? startObjectInstanceID = null, int? count = null, bool nonSystemObjectsOnly = true);
        /// <summary>
        /// The count overload takes none of the paging arguments or the system-object flag.
        /// </summary>
        int GetNumberOfObjectInstances(int? objectTypeID, int? applicationID, string name = null);

        /// <summary>
        /// Overloaded on the value type: a call with 5 (an int) converts to double and binds here,
        /// while a call with "5" binds to the string overload.
        /// </summary>
        ObjectInstance[] GetObjectInstancesByPropertyValue(IDisposable daoContext, int? objectTypeID, int? applicationID, int? propertyID, double value, string objectName = null, int? startObjectInstanceID = null, int? count = null, bool nonSystemObjectsOnly = true);
        int GetNumberOfObjectInstancesByPropertyValue(int? objectTypeID, int? applicationID, int? propertyID, double value);
        ObjectInstance[] GetObjectInstancesByPropertyValue(IDisposable daoContext, int? objectTypeID, int? applicationID, int? propertyID, string value, string objectName = null, int? startObjectInstanceID = null, int? count = null, bool nonSystemObjectsOnly = true);
        int GetNumberOfObjectInstancesByPropertyValue(int? objectTypeID, int? applicationID, int? propertyID, string value);

        /// <summary>
        /// Returns the matching IDs as a List rather than as loaded instances.
        /// </summary>
        List<int> GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue(
    int? objectTypeID, int? applicationID, int? propertyID, string propertyValue, bool nonSystemObjectsOnly = true);

        /// <summary>
        /// All four IDs are nullable, and rootOnly and lookForSub are required flags.
        /// </summary>
        ObjectInstanceTreeNode[] GetObjectInstancesTreeNode(
            int? applicationID,
            int? objectTypeID,
            int? parentObjectInstanceID,
            int? objectTypeReferenceID,
            bool rootOnly,
            bool lookForSub);

        ObjectInstanceReference[] GetObjectInstanceReferencesByChildID(int objectTypeReferenceID, int? applicationID);
        /// <summary>
        /// The setHasChildren flag defaults to true; the by-child overload above has no such flag.
        /// </summary>
        ObjectInstanceReference[] GetObjectInstanceReferencesByParentID(int objectTypeReferenceID,int? applicationID, bool setHasChildren = true);
        ObjectInstanceReference[] GetObjectInstanceReferencesByReferenceAndApplicationID(int parentObjectInstanceID, int? applicationID);
        ObjectInstanceReference[] GetObjectInstanceReferencesByInstanceID(int objectInstanceID, int? applicationID);

        /// <summary>
        /// The invertedRelation flag goes along with the parent, referenced and type-reference IDs;
        /// order is optional as with type properties.
        /// </summary>
        ResultInfo SetObjectInstanceReference(
            IDisposable daoContext,
            int parentObjectInstanceID,
            int referenceObjectInstanceID,
            int objectTypeReferenceID,
            int? order,
            bool invertedRelation);

        /// <summary>
        /// Unlike SetObjectInstanceReference, all three IDs are nullable here.
        /// </summary>
        ResultInfo RemoveObjectInstanceReference(
            IDisposable daoContext,
            int? parentObjectInstanceID,
            int? referenceObjectInstanceID,
            int? objectTypeReferenceID,
            bool invertedRelation);

        /// <summary>
        /// Removes by parent and type reference, with an optional application filter, and takes no
        /// daoContext.
        /// </summary>
        ResultInfo RemoveObjectInstanceReferences(int parentObjectInstanceID, int objectTypeReferenceID, int? applicationID,  bool invertedRelation);


        //Values

        ResultInfo SetObjectPropertyValue(ObjectPropertyValue objectPropertyValue);
        /// <summary>
        /// The bNewObjectInstance flag tells the implementation whether the instance is new.
        /// </summary>
        ResultInfo SetObjectPropertyValues(IDisposable daoContext, int objectInstanceID, List<ObjectPropertyValue> objectPropertyValues, bool bNewObjectInstance);
        /// <summary>
        /// This overload takes SimpleObjectPropertyValue items and no daoContext.
        /// </summary>
        ResultInfo SetObjectPropertyValues(int objectInstanceID, List<SimpleObjectPropertyValue> simpleObjectPropertyValues);

        ObjectPropertyValue GetObjectPropertyValue(int objectInstanceID, int propertyDefinitionID);
        ObjectPropertyValue[] GetObjectPropertiesValues(IDisposable  daoContext, int objectInstanceID);
        ObjectPropertyValue[] GetObjectPropertyValues();

        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValues(int objectInstanceID, int? propertyDefinitionId);
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValues();
        /// <summary>
        /// Restricts by type and application to a range of instance IDs from fromObjectInstanceID
        /// to toObjectInstanceID.
        /// </summary>
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValues(int objectTypeID, int applicationID,
                                                                    int fromObjectInstanceID, int toObjectInstanceID);
        /// <summary>
        /// The returned property and the single query property and value are each optional and
        /// default to null; the string variant below mirrors this with a string value.
        /// </summary>
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByNumericalFilter(int objectTypeID, int applicationID,
                                                                                     int? returnedPropertyId = null,
                                                                                     int? queryPropertyId = null,
                                                                                     double? queryPropertyValue = null);
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByStringFilter(int objectTypeID,
                                                                                  int applicationID,
                                                                                  int? returnedPropertyId = null,
                                                                                  int? queryPropertyId = null,
                                                                                  string queryPropertyValue = null);
        /// <summary>
        /// Takes a list of filters, each a Tuple of int, double?, string and string, instead of one
        /// query pair; ordering defaults to ascending, count to null and bOrderByInstanceName to
        /// false.
        /// </summary>
        SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByFilter(
            int objectTypeID, 
            int applicationID, 
            List<Tuple<int, double?, string, string>> filters, 
            int? returnedPropertyId = null,
            bool bOrderAsc = true,
            int? count = null,
            bool bOrderByInstanceName = false);
        
        //utitlities
        string GetObjectInstanceName(int objectInstanceID);
        /// <summary>
        /// The instance and the application are optional, so a call may cover more than one
        /// instance of the type; bReplaceSubstring selects how oldValue is matched.
        /// </summary>
        ResultInfo UpdateStringObjectPropertyValue(int objectTypeID, int propertyDefinitionID, 
            int? objectInstanceID, int? applicationID, string oldValue, string newValue, bool bReplaceSubstring);

        /// <summary>
        /// The oldValue is nullable but newValue is not, so every call must give a replacement
        /// number.
        /// </summary>
        ResultInfo UpdateNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID,
            int? objectInstanceID, int? applicationID, double? oldValue, Double newValue);

        /// <summary>
        /// Returns a nullable double, so callers must handle a null result.
        /// </summary>
        double? GetMaxNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? applicationID);
        // applications
        ResultInfo SetApplication(IDisposable daoContext, Welrevio.BO.Applications.Application application);
        Application GetApplication(int applicationID);
        List<Application> GetApplications();
        Application GetApplicationByName(string name);
        ResultInfo DeleteApplication(int applicationID);

        //Units
        ResultInfo SetUnit(IDisposable daoContext, UnitGrid unit);
        Unit GetUnit(int unitID);
        Unit GetUnitByName(string name);
        UnitGrid[] GetUnits(int languageId);
        Unit[] GetAllUnits();
        Unit[] GetUnitsByName(string name);
        Unit[] GetUnitsByProperty(IDisposable daoContext, int propertyDefinitionID);
        ResultInfo DeleteUnit(int unitID);

        //Unit conversion
        UnitConversion GetUnitConversion(int sourceUnitID, int targetUnitID);
        /// <summary>
        /// The source unit is passed apart from the UnitConversion; deleting takes both unit IDs
        /// instead.
        /// </summary>
        ResultInfo SetUnitConversion(IDisposable daoContext, int sourceUnitID, UnitConversion uc);
        ResultInfo DeleteUnitConversion(int sourceUnitID, int targetUnitID);

        //Icon
        ResultInfo SetIcon(IDisposable daoContext, Icon icon);
        Icon GetIcon(int iconID);
        /// <summary>
        /// Icons are listed per language, like GetUnits.
        /// </summary>
        Icon[] GetIcons(int languageId);
        ResultInfo DeleteIcon(int iconId);

        //Language
        ResultInfo SetLanguage(IDisposable daoContext, Language language);
        Language GetLanguage(int languageid);
        Language[] GetLanguages();

        //Text Localization
        ResultInfo SetTextLocalization(IDisposable daoContext, TextLocalization textlocalization);
        /// <summary>
        /// A text localization is addressed by its key and language; the plural overload drops the
        /// language.
        /// </summary>
        TextLocalization GetTextLocalization(string textkey, int languageid);
        TextLocalization[] GetTextLocalizations(string textkey);
        TextLocalization[] GetTextLocalizations();
        ResultInfo DeleteTextLocalization(int textLocalizationId);

        //Object Localization
        ObjectLocalization[] GetObjectLocalizations();
        ObjectLocalization GetObjectLocalization(int entityId);
        ObjectLocalization GetObjectLocalization(int systemtypeid, int objectid, int propertydefinitionid, int languageid, int index);
        /// <summary>
        /// The same as the overload above, but the daoContext comes last here rather than first as
        /// in the other members.
        /// </summary>
        ObjectLocalization GetObjectLocalization(int systemtypeid, int objectid, int propertydefinitionid, int languageid, int index, IDisposable daoContext);
        ResultInfo SetObjectLocalization(IDisposable daoContext, ObjectLocalization objectLocalization);
        ResultInfo DeleteObjectLocalization(int objectLocalizationId);

        //TimeZone
        ResultInfo SetTimeZone(System.TimeZoneInfo timeZone);
        /// <summary>
        /// Records an int bias for one time zone over the time span from startTime to endTime.
        /// </summary>
        ResultInfo SetTimeZoneBias(int timeZoneId, DateTime startTime, DateTime endTime, int bias);
        Welrevio.BO.Localization.TimeZone GetTimeZone(int timeZoneID);
        Welrevio.BO.Localization.TimeZone[] GetTimeZones();

        //SystemTypes

        SystemType[] GetSystemTypes();
        SystemType GetSystemType(int systemTypeId);
        
        ResultInfo SetSystemType(SystemType systemType);

        //SystemTypeSetting

        SystemTypeSetting[] GetSystemTypeSettings();
        SystemTypeSetting[] GetSystemTypeSettings(int? applicationId, int? systemTypeId, int? entityId);
        /// <summary>
        /// A setting is looked up by nullable application, system type and entity IDs plus a key
        /// and a version string.
        /// </summary>
        SystemTypeSetting GetSystemTypeSetting(int? applicationId, int? systemTypeId, int? entityId,
                                               string key, string version);
        ResultInfo SetSystemTypeSetting(SystemTypeSetting systemTypeSetting);
        ResultInfo DeleteSystemTypeSetting(int systemTypeSettingId);



        //Utilities
        bool ValidateObjectTypeHierarchy(int referenceObjectTypeID, int parentObjectTypeID);
		ArchivedObjectProperty[] GetArchivedObjectProperties(int objectInstanceID);
        ArchivedObjectProperty[] GetArchivedObjectPropertiesByApplication(int applicationID);
        ArchivedObjectProperty GetArchivedObjectProperty(int archivedObjectPropertyID);
        /// <summary>
        /// Finds one archived property by its instance ID and property ID, not by its own ID.
        /// </summary>
        ArchivedObjectProperty GetArchivedObjectPropertyByObjectIDAndPropertyID(int objectID, int propertyID);
        ResultInfo SetArchivedObjectProperty(IDisposable daoContext, ArchivedObjectProperty archivedObjectProperty);
        ResultInfo DeleteArchivedObjectProperty(int archivedObjectPropertyID);

        #region Authorization Check

        /// <summary>
        /// Both checks return a plain bool; the second one also takes an objectGroupID.
        /// </summary>
        bool IsTaskAuthorizedForUserQuery(int userID, int taskID);
        bool IsTaskAuthorizedOnObjectGroupForUserQuery(int userID, int taskID, int objectGroupID);

        #endregion
    }
}

/*
 * This part of BLLManager serves read-side queries on object types, type references, property
 * definitions, property values, applications, units and languages. Most methods pass straight
 * through to ObjectDAO. Those that need a DAO context open one and dispose it in a finally block.
 * Get dispatches on the system type and uses propertyId -2 with a string value to switch from id
 * lookup to lookup by that value. GetObjectPropertiesInformation runs inside a transaction scope
 * and builds formatted display rows for an instance's properties. The two update methods clear
 * BLLCacheManager entries after a successful write. ConvertValues rescales history values between
 * units in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Welrevio.BLLArchive;
using Welrevio.BLLEventLog;
using Welrevio.BO;
using Welrevio.BO.Applications;
using Welrevio.BO.Event;
using Welrevio.BO.Localization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Security;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Units;
using Welrevio.BO.Util;
using Welrevio.DAL;
using Welrevio.Utilities;
using Ionic.Zip;
using NLog;
using System.Resources;

namespace Welrevio.BLLCore
{
    public sealed partial class BLLManager
    {
        #region Public methods

        #region Get information



        /// <summary>
        /// The source unit is taken from the property definition, and the target is unitID. When
        /// they differ and a conversion row exists, each non-null entry becomes value * Factor +
        /// Offset. For example, Factor 1.8 and Offset 32 turn 20 into 68. The list passed in is
        /// modified in place and the same instance is returned.
        /// </summary>
        private List<ObjectHistoryValue> ConvertValues(IDisposable daoContext, int objectID, int propertyID, int unitID, List<ObjectHistoryValue> values)
        {
            int? sourceUnitID = null;
            PropertyDefinition property = ObjectDAO.GetPropertyDefinition(daoContext, propertyID);
            sourceUnitID = property.UnitID;

            var unit = (Unit)Get(unitID, 9, CommonSystemTypesID.Unit);
            // No conversion happens when the property has no unit or already uses the target unit.
            if (sourceUnitID != null && sourceUnitID != unitID)
            {

                var unitConversion = ObjectDAO.GetUnitConversion(sourceUnitID.Value, unitID);
                // If no conversion row links the two units, the values are returned unchanged
                // rather than raising an error.
                if (unitConversion != null)
                {
                    foreach (ObjectHistoryValue ohv in values)
                    {
                        for (int i = 0; i<ohv.Value.Count(); i++)
                        {
                            // Null entries are left null, so gaps in the history survive the
                            // conversion.
                            if (ohv.Value[i].HasValue)
                            ohv.Value[i] = ohv.Value[i] * unitConversion.Factor + unitConversion.Offset;
                        }
                    }
                }
            }
            return values;
        }

        #region object type

        /// <summary>
        /// Get the object type of specific ID
        /// </summary>
        /// <param name="objectTypeID"></param>
        /// <returns></returns>
        public ObjectType GetObjectType(int objectTypeID)
        {
            return ObjectDAO.GetObjectType(objectTypeID);
        }

        /// <summary>
        /// Get the object type of specific name
        /// </summary>
        /// <param name="objectTypeName"></param>
        /// <returns></returns>
        public ObjectType GetObjectTypeByName(String objectTypeName)
        {
            return ObjectDAO.GetObjectTypeByName(objectTypeName);
        }

        /// <summary>
        /// Get the type of the given instance by ID
        /// </summary>
        /// <param name="objectInstanceID"></param>
        /// <returns></returns>
        public int GetObjectTypeIDByInstanceID(int objectInstanceID)
        {
            return ObjectDAO.GetObjectTypeIDByInstanceID(objectInstanceID);
        }

        /// <summary>
        /// Get the type of the given instance by ID
        /// </summary>
        /// <param name="objectInstanceID"></param>
        /// <returns></returns>
        public ObjectType GetObjectTypeByInstanceID(int objectInstanceID)
        {
            return ObjectDAO.GetObjectTypeByInstanceID(objectInstanceID);
        }

        /// <summary>
        /// Check if a given object type has the specific property
        /// </summary>
        /// <param name="objectTypeID"></param>
        /// <param name="propertyDefinitionID"></param>
        /// <returns></returns>
        public bool IsPropertyDefinedFor(int objectTypeID, int propertyDefinitionID)
        {
            return ObjectDAO.IsPropertyDefinedFor(objectTypeID, propertyDefinitionID);
        }

        /// <summary>
        /// Get all user defined object types the current user has READ access to
        /// </summary>
        /// <param name="rootOnly">Set to true to only get root level objects</param>
        /// <returns></returns>
        public ObjectType[] GetUserDefinedObjectTypes(bool rootOnly)
        {
            return ObjectDAO.GetUserDefinedObjectTypes(rootOnly);
        }

        /// <summary>
        /// Get all system defined object types the current user has READ access to
        /// </summary>
        /// <returns></returns>
        public ObjectType[] GetSystemObjectTypes()
        {
            return ObjectDAO.GetSystemObjectTypes();
        }

        /// <summary>
        /// Get all object types the current user has READ access to
        /// </summary>
        /// <returns></returns>
        public ObjectType[] GetAllObjectTypes()
        {
            return ObjectDAO.GetAllObjectTypes();
        }

        #endregion object type

        // object type references

        /// <summary>
        /// Get object type reference for specified object type reference ID
        /// </summary>
        /// <param name="objectTypeReferenceID"></param>
        /// <returns></returns>
        public ObjectTypeReference GetObjectTypeReferenceByID(int objectTypeReferenceID)
        {
            return ObjectDAO.GetObjectTypeReferenceByID(objectTypeReferenceID);
        }

        /// <summary>
        /// Gets all object type references for specified parent object type
        /// </summary>
        /// <param name="parentObjectTypeID"></param>
        /// <returns></returns>
        public ObjectTypeReference[] GetObjectTypeReferences(int parentObjectTypeID)
        {
            return ObjectDAO.GetObjectTypeReferences(parentObjectTypeID);
        }

        // object type property

        /// <summary>
        /// Get all object type property for the input object type id
        /// </summary>
        /// <param name="objectTypeID"></param>
        /// <returns></returns>
        public ObjectTypeProperty[] GetObjectTypeProperties(int objectTypeID)
        {
            return ObjectDAO.GetObjectTypeProperties(objectTypeID);
        }

        /// <summary>
        /// Get the value of the property specified by the input propertyID and the input ObjectInstanceID
        /// </summary>
        /// <param name="objectInstanceID"></param>
        /// <param name="propertyID"></param>
        /// <returns></returns>
        public ObjectPropertyValue GetObjectInstancePropertyValue(int objectInstanceID, int propertyID)
        {
            return ObjectDAO.GetObjectPropertyValue(objectInstanceID, propertyID);
        }

        // Object Instance

        /// <summary>
        /// Get object type property values for given instance.
        /// </summary>
        /// <param name="objectInstanceID"></param>
        /// <returns></returns>
        public ObjectPropertyValue[] GetObjectInstancePropertiesValues(int objectInstanceID)
        {
            // The context is disposed in finally after the return expression has been evaluated,
            // so it is released whether the query returns or throws.
            IDisposable daoContext = null;
            try
            {
                daoContext = ObjectDAO.GetDaoContext();
                return ObjectDAO.GetObjectPropertiesValues(daoContext, objectInstanceID);
            }
            finally
            {
                if (daoContext != null)
                    daoContext.Dispose();
            }
        }

        // Simple Object Instance

        /// <summary>
        /// Get Simple object type property values for given instance.
        /// </summary>
        /// <returns></returns>
        public SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertyValues()
        {
            return ObjectDAO.GetSimpleObjectPropertiesValues();
        }

        /// <summary>
        /// Get Simple object type property values for given instance.
        /// </summary>
        /// <param name="objectInstanceID"></param>
        /// <returns></returns>
        public SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertiesValues(int objectInstanceID, int? propertyDefinitionId = null)
        {
            return ObjectDAO.GetSimpleObjectPropertiesValues(objectInstanceID, propertyDefinitionId);
        }

        /// <summary>
        /// Get Simple object type property values for the instances of a type within an ID range.
        /// </summary>
        /// <param name="objectTypeID"></param>
        /// <param name="applicationID"></param>
        /// <param name="fromObjectInstanceID"></param>
        /// <param name="toObjectInstanceID"></param>
        /// <returns></returns>
        public SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertiesValues(int objectTypeID, int applicationID
            , int fromObjectInstanceID, int toObjectInstanceID)
        {
            return ObjectDAO.GetSimpleObjectPropertiesValues(objectTypeID, applicationID
                , fromObjectInstanceID, toObjectInstanceID);
        }

        /// <param name="objectTypeID"></param>
        /// <param name="applicationID"></param>
        /// <param name="returnedPropertyId"></param>
        /// <param name="queryPropertyId"></param>
        /// <param name="queryPropertyValue"></param>
        /// <returns></returns>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByNumericalFilter(int objectTypeID
            , int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, double? queryPropertyValue = null)
        {
            return ObjectDAO.GetSimpleObjectPropertiesValuesByNumericalFilter(objectTypeID, applicationID, returnedPropertyId, queryPropertyId, queryPropertyValue);
        }

        /// <param name="objectTypeID"></param>
        /// <param name="applicationID"></param>
        /// <param name="returnedPropertyId"></param>
        /// <param name="queryPropertyId"></param>
        /// <param name="queryPropertyValue"></param>
        /// <returns></returns>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByStringFilter(int objectTypeID
            , int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, string queryPropertyValue = null)
        {
            return ObjectDAO.GetSimpleObjectPropertiesValuesByStringFilter(objectTypeID, applicationID, returnedPropertyId, queryPropertyId, queryPropertyValue);
        }

        /// <param name="objectTypeID"></param>
        /// <param name="applicationID"></param>
        /// <param name="returnedPropertyId"></param>
        /// <param name="filters"></param>
        /// <param name="bOrderAsc">true for ascendent order, false otherwise</param>
        /// <returns></returns>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByFilter(int objectTypeID, int applicationID
            , List<Tuple<int, double?, string, string>> filters, int? returnedPropertyId = null, bool bOrderAsc = true, int? count = null
            , bool bOrderByInstanceName = false)
        {
            return ObjectDAO.GetSimpleObjectPropertiesValuesByFilter(objectTypeID, applicationID, filters, returnedPropertyId, bOrderAsc, count, bOrderByInstanceName);
        }

        /// <param name="objectInstanceID"></param>
        /// <returns></returns>
        public string GetObjectInstanceName(int objectInstanceID)
        {
            return ObjectDAO.GetObjectInstanceName(objectInstanceID);
        }

        /// <param name="objectTypeID"></param>
        /// <param name="propertyDefinitionID"></param>
        /// <param name="objectInstanceID"></param>
        /// <param name="applicationID"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public ResultInfo UpdateStringObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID
            , string oldValue, string newValue, bool bReplaceSubstring)
        {
            // bReplaceSubstring is passed through to the DAO, which decides how oldValue is
            // matched against stored strings.
            ResultInfo retVal = ObjectDAO.UpdateStringObjectPropertyValue(objectTypeID, propertyDefinitionID, objectInstanceID, applicationID
                ,oldValue, newValue, bReplaceSubstring);
            if (retVal.IsSuccessful)
            {
                // Cache invalidation runs only after a successful update. With an instance id,
                // only that instance's cache entry is cleared. Without one, the update may have
                // touched many instances, so every cached entry of the system type is dropped.
                // objectTypeID is cast directly to CommonSystemTypesID for the cache key.
                if (objectInstanceID != null && objectInstanceID.HasValue)
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)objectTypeID, objectInstanceID.Value);
                else
                    BLLCacheManager.Instance.ClearBySystemType((CommonSystemTypesID)objectTypeID);
            }

            return retVal;
        }

        /// <param name="objectTypeID"></param>
        /// <param name="propertyDefinitionID"></param>
        /// <param name="objectInstanceID"></param>
        /// <param name="applicationID"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public ResultInfo UpdateNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID
            , int? applicationID, double? oldValue, double newValue)
        {
            ResultInfo retVal = ObjectDAO.UpdateNumericalObjectPropertyValue(objectTypeID, propertyDefinitionID, objectInstanceID
                , applicationID, oldValue, newValue);
            if (retVal.IsSuccessful)
            {
                // This follows the same invalidation rule as the string update: one instance when
                // an id is given, otherwise the whole system type.
                if (objectInstanceID != null && objectInstanceID.HasValue)
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)objectTypeID, objectInstanceID.Value);
                else
                    BLLCacheManager.Instance.ClearBySystemType((CommonSystemTypesID)objectTypeID);
            }

            return retVal;
        }

        /// <param name="objectTypeID"></param>
        /// <param name="propertyDefinitionID"></param>
        /// <param name="applicationID"></param>
        /// <returns></returns>
        public double? GetMaxNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? applicationID)
        {
            return ObjectDAO.GetMaxNumericalObjectPropertyValue(objectTypeID, propertyDefinitionID, applicationID);
        }

        /// <summary>
        /// Builds one display row per stored value of every property of the instance. Each row
        /// carries the property's category (the name of its first PropertyPredecessor parent), its
        /// value formatted in the user's culture, its timestamp and its unit abbreviation. Names
        /// and units are resolved in languageID, while number and date formatting follow the user's
        /// own language and culture codes.
        /// </summary>
        public ObjectPropertyInformation[] GetObjectPropertiesInformation( Guid userGuid, int languageID, int objectInstanceID)
        {
            List<ObjectPropertyInformation> retVal = new List<ObjectPropertyInformation>();
            TransactionScope trans = null;
            IDisposable daoContext = null;
            try
            {
                // The scope uses TransactionScopeOption.Required, so it joins an ambient
                // transaction if one exists. Its timeout is TRANSACTION_TIMEOUT minutes.
                trans = new TransactionScope(TransactionScopeOption.Required, TimeSpan.FromMinutes(TRANSACTION_TIMEOUT));
                daoContext = ObjectDAO.GetDaoContext();

                var opvs = ObjectDAO.GetObjectPropertiesValues(daoContext, objectInstanceID);
                var um = GetUserMaestro(daoContext, userGuid, -1);
                // The culture built from the user's language and culture codes is used for every
                // number, date and timestamp string in the rows below.
                var culture = BOUtil.GetCulture(um.LanguageCode, um.CultureCode);
                PropertyDefinition pd = null;
                // A single filter object is reused for every property, and only
                // ChildObjectInstanceId changes per iteration. Asking for parents through the
                // PropertyPredecessor reference yields the category entries of each property
                // definition.
                var filter = new FilterBase { ObjectID = objectInstanceID, ReferenceId = SystemObjectTypeReferenceID.PropertyPredecessor, LanguageId = languageID };
                foreach (var opv in opvs)
                {
                    pd = ObjectDAO.GetPropertyDefinition(daoContext, opv.PropertyDefinitionID);
                    filter.ChildObjectInstanceId = opv.PropertyDefinitionID;
                    var category = GetParentInstances(userGuid, filter);
                    var isDouble = PropertyType.GetPropertyType(pd.TypeID).IsNumerical();
                    var isTimestamp = PropertyType.GetPropertyType(pd.TypeID).IsDateTime();
                    // A property with one value gets -1 and therefore no index suffix. A property
                    // with several values starts at 0, so its rows are numbered. For example,
                    // three values of "Temp" become "Temp[0]", "Temp[1]" and "Temp[2]", while a
                    // single value stays "Temp".
                    var numOfValues = opv.Values.Count > 1 ? 0 : -1;
                    foreach (var v in opv.Values)
                    {
                        // Value is filled only for numerical property types. StringValue formats
                        // numbers with NumberFormat(6, culture) and date-time values with the
                        // culture, and casts any other value directly to string. UnitID is -1 and
                        // Unit is empty when the definition has no unit; otherwise the
                        // abbreviation comes from the UnitGrid returned by Get in languageID.
                        retVal.Add(new ObjectPropertyInformation
                        {
                            ObjectID = objectInstanceID,
                            PropertyID = opv.PropertyDefinitionID,
                            PropertyName = pd.Name + (numOfValues == -1 ? "" : "[" + numOfValues + "]"),
                            Category = category.Count > 0 ? category.First().Name : "",
                            Value = isDouble ? (double?)v.Value : null,
                            StringValue = isDouble ? ((double)v.Value).NumberFormat(6, culture) : isTimestamp ? System.Convert.ToDateTime(v.Value).ToString(culture) : (string)v.Value,
                            Timestamp = opv == null ? null : (DateTime?)v.TimeStampGMT,
                            StringTimestamp = opv == null ? "" : v.TimeStampGMT.ToString(culture),
                            UnitID = pd.UnitID == null ? -1 : (int)pd.UnitID,
                            Unit = pd.UnitID == null ? "" : ((UnitGrid)Get((int)pd.UnitID, languageID, CommonSystemTypesID.Unit)).Abbr,
                        });
                        // The counter advances after each value, so suffixes follow the order of
                        // opv.Values.
                        numOfValues++;
                    }
                }

                // Complete must be called before the scope is disposed; disposing a
                // TransactionScope without Complete aborts the transaction.
                trans.Complete();
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown with a bare throw, which keeps the original
                // stack trace for the caller.
                LOGGER.LogException(LogLevel.Error, "GetObjectPropertiesinformation", ex);
                throw;
                
            }
            finally
            {
                // The context is released before the transaction scope, the reverse of the order
                // in which they were opened.
                if (daoContext != null)
                {
                    daoContext.Dispose();
                    daoContext = null;
                }
                if (trans != null)
                {
                    trans.Dispose();
                    trans = null;
                }
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Gets the propertyDefinition using the column name
        /// </summary>
        /// <param name="propertyDefinitionName"></param>
        /// <returns></returns>
        public PropertyDefinition GetPropertyDefinitionByName(String propertyDefinitionName)
        {
            // The method opens its own short-lived context and returns whatever the DAO finds for
            // that name, disposing the context in finally.
            PropertyDefinition retVal = null;
            IDisposable daoContext = null;
            try
            {
                daoContext = ObjectDAO.GetDaoContext();
                retVal = ObjectDAO.GetPropertyDefinitionByName(daoContext, propertyDefinitionName);
            }
            finally
            {
                if (daoContext != null)
                {
                    daoContext.Dispose();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the propertyDefinition using the ID
        /// </summary>
        /// <param name="entityBaseId"></param>
        /// <returns></returns>
        public PropertyDefinition GetPropertyDefinition(int entityBaseId, int? propertyId = null
            , String propertyValue = null)
        {
            // propertyId -2 together with a non-empty propertyValue switches to lookup by name,
            // and entityBaseId is then ignored. An empty or null value falls back to the id
            // lookup. GetUnit and GetLanguage apply the same rule.
            if (propertyId != null && (int)propertyId == -2
               && !String.IsNullOrEmpty(propertyValue))
            {
                return GetPropertyDefinitionByName(propertyValue);
            }
            else
            {
                PropertyDefinition retVal = null;
                IDisposable daoContext = null;
                try
                {
                    daoContext = ObjectDAO.GetDaoContext();
                    retVal = ObjectDAO.GetPropertyDefinition(daoContext, entityBaseId);
                }
                finally
                {
                    if (daoContext != null)
                    {
                        daoContext.Dispose();
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Gets the application using the ID
        /// </summary>
        /// <param name="applicationID"></param>
        /// <returns></returns>
        public Application GetApplication(int applicationID)
        {
            return ObjectDAO.GetApplication(applicationID);
        }

        /// <summary>
        /// Get entity base item
        /// </summary>
        /// <param name="entityBaseId"></param>
        /// <param name="systemTypeId"></param>
        /// <returns></returns>
        public EntityBase Get(int entityBaseId, int languageId
            , CommonSystemTypesID systemTypeId, int? propertyId = null
            , Object propertyValue = null)
        {
            // Each system type is routed to its own loader. Types without their own case are
            // treated as object instances in the default branch.
            EntityBase retVal = null;
            switch (systemTypeId)
            {
                case CommonSystemTypesID.ArchiveDatabase:
                    retVal = ObjectDAO.GetArchiveDatabase(entityBaseId);
                    break;
                case CommonSystemTypesID.ArchivedObjectProperty:
                    retVal = ObjectDAO.GetArchivedObjectProperty(entityBaseId);
                    break;
                case CommonSystemTypesID.Icon:
                    retVal = ObjectDAO.GetIcon(entityBaseId);
                    break;
                case CommonSystemTypesID.Language:
                    retVal = GetLanguage(entityBaseId, propertyId, (String)propertyValue);
                    break;
                case CommonSystemTypesID.PropertyDefinition:
                    retVal = GetPropertyDefinition(entityBaseId, propertyId, (String)propertyValue);
                    break;
                case CommonSystemTypesID.ObjectLocalization:
                    retVal = ObjectDAO.GetObjectLocalization(entityBaseId);
                    break;
                case CommonSystemTypesID.TextLocalization:
                    // Text localizations are found by the string in propertyValue and languageId;
                    // entityBaseId plays no part.
                    retVal = ObjectDAO.GetTextLocalization((String)propertyValue, languageId);
                    break;
                case CommonSystemTypesID.Application:
                    retVal = GetApplication(entityBaseId);
                    break;
                case CommonSystemTypesID.UnitConversion:
                    // UnitConversion entries are never returned through Get; this case always
                    // yields null.
                    retVal = null;
                    break;
                case CommonSystemTypesID.Unit:
                    retVal = GetUnit(entityBaseId, propertyId, (String)propertyValue);
                    break;
                default:
                    // Lookup by property happens only when entityBaseId is -1 and a propertyId is
                    // given. Any other combination, including -1 without a propertyId, goes to
                    // GetObjectInstanceBase by id.
                    if (entityBaseId == -1 && propertyId != null)
                    {
                        IDisposable daoContext = null;
                        try
                        {
                            daoContext = ObjectDAO.GetDaoContext();
                            ObjectInstance[] retValArray = null;
                            if (propertyId != null 
                                && propertyId.Value == -2)
                            {
                                // With propertyId -2, propertyValue is passed as the string
                                // argument of GetObjectInstances. A result is returned only when
                                // exactly one instance matches; zero or several matches give null.
                                retValArray =
                                    ObjectDAO.GetObjectInstances(daoContext, (int)systemTypeId, -1
                                    , (String)propertyValue, null, null, true);
                                retVal = retValArray == null || retValArray.Count() != 1
                                    ? null
                                    : GetObjectInstanceBase(retValArray[0].ID, languageId);
                                // The break leaves the switch from inside the try, and the finally
                                // block still disposes the context.
                                break;
                            }

                            if (propertyValue is String)
                            {
                                retValArray =
                                    ObjectDAO.GetObjectInstancesByPropertyValue(daoContext,
                                    (int)systemTypeId, -1, (int)propertyId, Convert.ToString(propertyValue),
                                    null, null, null, true);
                            }
                            else
                            {
                                retValArray =
                                    ObjectDAO.GetObjectInstancesByPropertyValue(daoContext,
                                        (int)systemTypeId, -1, (int)propertyId,
                                        (double)Convert.ToDouble(propertyValue),
                                        null, null, null, true);
                            }

                            // Unlike the -2 branch, several matches here are not rejected; the
                            // first instance in the array is taken.
                            if (retValArray != null && retValArray.Length > 0)
                            {
                                retVal = GetObjectInstanceBase(retValArray[0].ID, languageId);
                            }
                            else
                            {
                                retVal = null;
                            }
                        }
                        finally
                        {
                            if (daoContext != null)
                            {
                                daoContext.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // The plain id path resolves the instance in the requested language.
                        retVal = GetObjectInstanceBase(entityBaseId, languageId);
                    }
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Like GetPropertyDefinition: propertyId -2 with a non-empty value looks the unit up by
        /// name, and anything else looks it up by entityBaseId.
        /// </summary>
        private EntityBase GetUnit(int entityBaseId, int? propertyId, String propertyValue)
        {
            if (propertyId != null
                && (int)propertyId == -2
                 && !String.IsNullOrEmpty(propertyValue))
            {
                return ObjectDAO.GetUnitByName(propertyValue);
            }
            else
            {
                return ObjectDAO.GetUnit(entityBaseId);
            }
        }

        /// <summary>
        /// With propertyId -2 and a non-empty value, all languages are loaded and the one with that
        /// exact name is returned, or null when none matches. Single throws if two languages share
        /// the name. Otherwise the language is read by entityBaseId.
        /// </summary>
        private EntityBase GetLanguage(int entityBaseId, int? propertyId
            , String propertyValue)
        {
            if (propertyId != null
                && (int)propertyId == -2
                && !String.IsNullOrEmpty(propertyValue))
            {
                var languages = ObjectDAO.GetLanguages();
                return languages != null
                    && languages.Select(e => e.Name).Contains(propertyValue)
                    ? languages.Single(e => e.Name == propertyValue)
                    : null;
            }
            else
            {
                return ObjectDAO.GetLanguage(entityBaseId);
            }
        }

        #endregion Get information

        #endregion Public methods
    }
}

/// \file	source/BLLCore/BLLManager.cs.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Reflection;
using System.Transactions;
using System.Globalization;

using NLog;

using Welrevio.BO;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Security;
using Welrevio.BO.Security.Maestro;
using Welrevio.BO.Util;
using Welrevio.BO.Units;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Archiving;
using Welrevio.BO.Applications;
using Welrevio.BO.Localization;
using Welrevio.BO.Dashboards;

using Welrevio.Utilities;
using Welrevio.DAL;
using Welrevio.BLLEventLog;
using Welrevio.BLLArchive;

namespace Welrevio.BLLCore
{
    /// <summary>
    /// BLLManager : Business Logic Layer
    /// </summary>
    public sealed partial class BLLManager
    {       

        #region Manageables MEthods ###################################################################################################

        private ResultInfo CreateTasks(IDisposable daoContext, MethodInfo[] methods, List<Task> existingTasks)
        {
            // Task groups are loaded once and mapped from group name to instance ID, so each
            // CreateTask call can look up its group without another query. ToDictionary throws
            // ArgumentException if two task groups share a name.
            var groups = ObjectDAO.GetObjectInstances(daoContext, (int)CommonSystemTypesID.TaskGroup, null, null, null, null, true).ToDictionary(e => e.Name, e => e.ID);

            // Starts as SUCCESS, so an empty methods array, or one with no TaskAttribute, returns
            // success without writing anything.
            var result = Results.SUCCESS;

            foreach (var methodInfo in methods)
            {
                // Passing true makes GetCustomAttributes also return attributes inherited along
                // the method's inheritance chain, so they are matched here too.
                var attributes = methodInfo.GetCustomAttributes(true);

                foreach (var attribute in attributes)
                {
                    // Only TaskAttribute instances are acted on and other attributes are ignored.
                    // A method carrying several TaskAttributes produces one CreateTask call for
                    // each.
                    if (attribute is TaskAttribute)
                    {
                        var taskAttribute = (TaskAttribute)attribute;

                        // The same existingTasks list and group map go to every call. CreateTask
                        // appends newly created tasks to existingTasks, so a later attribute with
                        // the same GUID or name updates that task instead of creating a second
                        // one.
                        result = CreateTask(daoContext,
                                            taskAttribute.Group,
                                            taskAttribute.GUID,
                                            taskAttribute.ControllerName,
                                            taskAttribute.Name,
                                            taskAttribute.TaskType,
                                            existingTasks,
                                            groups);
                        // Processing stops at the first failing task and that result is returned.
                        // Attributes on later methods are not visited, and tasks already saved
                        // through daoContext are left as they are.
                        if (result.IsFailure)
                            return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves the task to save in three steps: first an existing task with the same GUID,
        /// then one with the same name ignoring case, otherwise a new Task. It then overwrites the
        /// task's fields from the arguments and saves it through SetObjectInstance. If that
        /// succeeds, it links the task to its group when a group of that name exists. A group name
        /// absent from taskGroups is skipped silently and the save result is returned.
        /// </summary>
        private ResultInfo CreateTask(IDisposable daoContext, TaskGroupEnumeration taskGroup, Guid taskGuid, string controllerName, string name, TaskTypes taskType, List<Task> existingTasks, Dictionary<string, int> taskGroups)
        {
            Task task;

            // GUID matching takes precedence over name matching. If the GUID matches task A while
            // the name matches task B, task A is updated and renamed, and task B is left
            // untouched.
            if (existingTasks != null && existingTasks.Select(e => e.GUID).Contains(taskGuid))
            {
                // Several tasks sharing the GUID give a -1 result with a message, instead of
                // letting Single throw InvalidOperationException.
                if (existingTasks.Where(e => e.GUID == taskGuid).Count() > 1)
                {
                    return new ResultInfo(-1, "Several tasks with Guid " + taskGuid + " found", "");
                }

                task = existingTasks.Single(e => e.GUID == taskGuid);
            }
            else if (existingTasks.Select(e => e.Name.ToLower()).Contains(name.ToLower()))
            {
                // This branch is reached only when no GUID matched. Names are compared through
                // ToLower, so "Export" and "EXPORT" match. The matched task then has its stored
                // GUID replaced by taskGuid.
                if (existingTasks.Where(e => e.Name.ToLower() == name.ToLower()).Count() > 1)
                {
                    return new ResultInfo(-1, "Several tasks with Name " + name + " found", "");
                }

                task = existingTasks.Single(e => e.Name.ToLower() == name.ToLower());
            }
            else
            {
                // SetObjectInstance chooses between update and add from the ID: an ID above -1 is
                // updated and any other value is added.
                task = new Task();
            }

            // Every matched task is reset to no application, and its name, GUID, controller and
            // type are rewritten from the attribute values on each run.
            task.ApplicationID = null;
            task.Name = name;
            task.GUID = taskGuid;
            task.ControllerName = controllerName;
            task.Type = taskType;

            // Called without parent or reference arguments, so this step only adds or updates the
            // task itself. No reference is created here.
            var result = SetObjectInstance(daoContext, task);
            if (result.IsSuccessful)
            {
                // On creation ResultCode carries the new instance ID. It is copied onto the task,
                // and the task is appended to existingTasks so later lookups in the same run find
                // it.
                if (result.IsCreation)
                {
                    task.ID = result.ResultCode;
                    existingTasks.Add(task);
                }

                // The enum member's name is the dictionary key. It must equal the task group
                // instance's Name exactly, because the dictionary uses the default case-sensitive
                // string comparer.
                var groupName = Enum.GetName(typeof(TaskGroupEnumeration), taskGroup);
                
                if (taskGroups.ContainsKey(groupName))
                {
                    var groupId = taskGroups[groupName];

                    // Goes through the private Set overload. That overload dispatches on the
                    // task's object type and clears its cache entry on success. When the task
                    // reaches SetObjectInstance, it is saved again, now as an update because its
                    // ID is set, and a TaskInTaskGroup reference is added with groupId as parent.
                    result = Set(daoContext, task, groupId, (int)SystemObjectTypeReferenceID.TaskInTaskGroup);
                    if (result.IsFailure) return result;
                }
            }
            // Returns the link result when a link was attempted. Otherwise it returns the result
            // of the save, which may be a failure.
            return result;
        }

        #endregion ####################################################################################################################

        #region Public methods ########################################################################################################

        /// <summary>
        /// Set the specified user GUID.
        /// </summary>
        /// <param name="userGuid">The user GUID.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>ResultInfo</returns>
        public ResultInfo Set(Guid userGuid, ObjectTypeGrid objectType)
        {
            // An empty name is rejected before any lookup or authorization check. Only ObjectType
            // create or write rights are checked, against the ObjectType system type.
            if (objectType.Name.Length > 0)
            {
                // ID -1 means a new object type. An ID that GetObjectType does not resolve is also
                // treated as a creation, so creation rights are required in both cases.
                var ot = objectType.ID != -1 ? ObjectDAO.GetObjectType(objectType.ID) : null;
                if ( ot == null)
                {
                    if (IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.CreateTask))
                    {
                        return ObjectDAO.CreateObjectType(objectType);
                    }
                    else
                    {
                        return Results.NOT_AUTHORIZED;
                    }
                }
                else
                {
                    if (IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.WriteTask))
                    {
                        return ObjectDAO.UpdateObjectType(objectType);
                    }
                    else
                    {
                        return Results.NOT_AUTHORIZED;
                    }
                }
            }
            else
            {
                LOGGER.Error("Set object type failed : an object type name should be specified");
                return Results.Objects.EMPTY_NAME;
            }
        }

        /// <summary>
        /// Set (add or update) an object instance
        /// </summary>
        /// <param name="entity">The object base instance</param>
        /// <param name="userGuid">The user GUID.</param>
        /// <param name="parentEntityID">Only for add scenario, to set a object instance in the same family, this will be the parent ID. Only for update scenario, to change parent ID of the current object intance, this will be the new parent ID</param>
        /// <returns>ResultInfo</returns>            
        public ResultInfo Set(EntityBase entity, Guid userGuid, int? parentEntityID = null, int? referenceID = null)
        {
            // A whitespace-only name is rejected here, which is stricter than the inner overload's
            // Length > 0 check. The required right is CreateTask when ID is -1 and WriteTask for
            // any other ID, checked against the entity's ObjectTypeID cast to CommonSystemTypesID.
            if (!string.IsNullOrWhiteSpace(entity.Name))
            {
                if (entity != null && 
                    IsAuthorized((CommonSystemTypesID)entity.ObjectTypeID, userGuid, entity.ID != -1 ? TaskTypes.WriteTask : TaskTypes.CreateTask))
                {
                    TransactionScope transactionScope = null;
                    IDisposable daoContext = null;
                    ResultInfo result = null;

                    try
                    {
                        // Required joins an ambient transaction if one exists and otherwise starts
                        // a new one. The timeout is TRANSACTION_TIMEOUT minutes.
                        transactionScope = new TransactionScope(TransactionScopeOption.Required, TimeSpan.FromMinutes(TRANSACTION_TIMEOUT));
                        daoContext = ObjectDAO.GetDaoContext();

                        result = Set(daoContext, entity, parentEntityID, referenceID);

                        // The scope is completed only on success. Disposing it in finally without
                        // Complete rolls the work back, so a failed Set leaves no partial writes
                        // in the transaction.
                        if (result.IsSuccessful)
                        {
                            transactionScope.Complete();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged with the result message if a result was already
                        // obtained, and with a generic text otherwise. It is then reported to the
                        // caller as UNEXPECTED_ERROR instead of being rethrown.
                        LOGGER.LogException(LogLevel.Error, result == null ? "Unexpected error" : result.Message, ex);
                        result = Results.UNEXPECTED_ERROR;
                    }
                    finally
                    {
                        // The DAO context is disposed before the transaction scope. Disposing a
                        // completed root scope is what commits the transaction.
                        if (daoContext != null)
                        {
                            daoContext.Dispose();
                            daoContext = null;
                        }
                        if (transactionScope != null)
                        {
                            transactionScope.Dispose();
                            transactionScope = null;
                        }
                    }

                    if (result != null && result.IsFailure)
                    {
                        LOGGER.Error(result.Message);
                    }

                    return result;
                }
                else
                {
                    LOGGER.Error("Set entity base instance failed : User is not authorized to perform this task.");
                    return Results.NOT_AUTHORIZED;
                }
            }
            else
            {
                LOGGER.Error("Set entity base instance failed : an entity base instance name should be specified");
                return Results.Objects.EMPTY_NAME;
            }
        }

        /// <summary>
        /// Gets the user culture.
        /// </summary>
        /// <param name="userGuid">The user GUID.</param>
        /// <param name="cultureInfoLCID">The culture info LCID.</param>
        /// <returns>CultureInfo</returns>
        public CultureInfo GetUserCulture(Guid userGuid, int? cultureInfoLCID)
        {
            // Returns a culture taken either from an explicit LCID or from the user's stored
            // language and culture codes. It returns null when the user lookup does not give
            // exactly one user.
            CultureInfo myCultureInfo = null;

            FilterBase filter = null;

            // When an LCID is given, no user lookup happens at all. The CultureInfo constructor
            // throws CultureNotFoundException for an LCID it does not support.
            if (cultureInfoLCID.HasValue)
            {
                myCultureInfo = new CultureInfo(cultureInfoLCID.Value);
            }
            else
            {
                // The filter selects User instances whose Guid property equals the given GUID in
                // its string form.
                filter = new FilterBase()
                {
                    CommonSystemTypesID = CommonSystemTypesID.User,
                    PropertyId = (int)BO.Property.SecuritySystemPropertyDefinitionsID.Guid,
                    PropertyValue = userGuid.ToString()
                };

                // The same GUID is passed as the caller identity and as the filter value. The
                // results are cast to UserMaestro.
                var users = GetManager().GetAllInstances(userGuid, filter).Select(e => (UserMaestro)e).ToArray();
                UserMaestro user = null;
                // Zero matches and several matches both return null and log the same message. A
                // caller therefore cannot tell a missing user from an ambiguous one.
                if (users.Length == 0 || users.Length > 1)
                {
                    LOGGER.Error("No user associated with Guid {0}.", userGuid.ToString());
                    return null;
                }
                else
                    user = users[0];

                // Builds the culture from the user's LanguageCode and CultureCode through
                // BOUtil.GetCulture.
                myCultureInfo = BOUtil.GetCulture(user.LanguageCode, user.CultureCode);
            }

            return myCultureInfo;
        }


        #endregion ################################################################################################################

        #region Private methods ###############################################################################################

        /// <summary>
        /// Dispatches on ObjectTypeID. Each system type listed in the switch goes to its own DAO
        /// setter, and every other type goes to SetObjectInstance, which casts to
        /// ObjectInstanceBase. parentEntityID is used only by the UnitConversion case and the
        /// default path, and referenceID only by the default path. On success the cache entry for
        /// the entity's type and ID is cleared.
        /// </summary>
        private ResultInfo Set(IDisposable daoContext, EntityBase entityBase, int? parentEntityID = null, int? referenceID = null)
        {
            ResultInfo result = null;
            if (entityBase.Name.Length > 0)
            {
                CommonSystemTypesID commonSystemTypesID = (CommonSystemTypesID)entityBase.ObjectTypeID;
                switch (commonSystemTypesID)
                {
                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.Language:
                        result = ObjectDAO.SetLanguage(daoContext, (Language)entityBase);
                        break;

                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.Unit:
                        result = ObjectDAO.SetUnit(daoContext, (UnitGrid)entityBase);
                        break;

                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.UnitConversion:
                        UnitConversion unitConversion = (UnitConversion)entityBase;
                        // parentEntityID is required here as the source unit ID. If it is null,
                        // .Value throws InvalidOperationException, which the public Set catches
                        // and reports as UNEXPECTED_ERROR.
                        result = ObjectDAO.SetUnitConversion(daoContext, parentEntityID.Value, unitConversion);
                        break;

                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.PropertyDefinition:
                        // Property definitions go through the validating overload below instead of
                        // a direct DAO call.
                        result = Set(daoContext, (PropertyDefinition)entityBase);
                        break;

                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.TextLocalization:
                        result = ObjectDAO.SetTextLocalization(daoContext, (TextLocalization)entityBase);
                        break;

                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.ObjectLocalization:
                        result = ObjectDAO.SetObjectLocalization(daoContext, (ObjectLocalization)entityBase);
                        break;
                    case Welrevio.BO.SystemTypes.CommonSystemTypesID.Icon:
                        result = ObjectDAO.SetIcon(daoContext, (Icon)entityBase);
                        break;

                    case CommonSystemTypesID.ArchivedObjectProperty:
                        result = ObjectDAO.SetArchivedObjectProperty(daoContext, (ArchivedObjectProperty)entityBase);
                        break;

                    case CommonSystemTypesID.ArchiveDatabase:
                        result = ObjectDAO.SetArchiveDatabase(daoContext, (ArchiveDatabase)entityBase);
                        break;

                    case CommonSystemTypesID.Application:
                        result = ObjectDAO.SetApplication(daoContext, (Application)entityBase);
                        break;

                    default:
                        // Handles every object type not listed above, including tasks. The casts
                        // in SetObjectInstance throw InvalidCastException if the entity is not an
                        // ObjectInstanceBase.
                        result = SetObjectInstance(daoContext, entityBase, parentEntityID, referenceID);
                        break;
                }

                if (result.IsSuccessful)
                {
                    // Clears the cache using entityBase.ID as it stands after the save.
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)entityBase.ObjectTypeID, entityBase.ID);
                }
            }
            else
            {
                // The same Units.EMPTY_NAME result is returned whatever the entity's type.
                LOGGER.Error<string,int>("Set entity base failed : a entity base {0} ({1}) should be specified", entityBase.Name, entityBase.ID);
                result = Results.Units.EMPTY_NAME;
            }


            return result;
        }

        private ResultInfo SetObjectInstance(IDisposable daoContext, EntityBase entityBase, int? parentEntityID = null, int? referenceID = null)
        {
            // An ID above -1 is updated and any other ID is added. In both cases parentEntityID is
            // passed through, as the new parent on add or the changed parent on update.
            ResultInfo baseResult = entityBase.ID > -1 ? Update(daoContext, (ObjectInstanceBase)entityBase, parentEntityID) :
                                                         Add(daoContext, (ObjectInstanceBase)entityBase, parentEntityID);

            // A reference is created only when the save succeeded and both referenceID and
            // parentEntityID are given. With only one of them, the reference step is skipped
            // without notice.
            if (baseResult.IsSuccessful && referenceID.HasValue && parentEntityID.HasValue)
            {                
                // Adds a reference of type referenceID from the parent to entityBase.ID, with null
                // and false for the remaining arguments.
                var referenceResult = SetObjectInstanceReference(daoContext, parentEntityID.Value, entityBase.ID, referenceID.Value, null, false);
                if (referenceResult.IsFailure)
                {
                    // Only a newly created instance is removed when the reference fails, using a
                    // recursive Delete on baseResult.ObjectID. The public Delete opens a Required
                    // TransactionScope, which joins the caller's ambient transaction. An updated
                    // instance keeps its changes.
                    if (baseResult.IsCreation)
                    {

                        var objectDeletedIDs = new Dictionary<int, int>();
                        referenceResult = Delete(baseResult.ObjectID, (CommonSystemTypesID)entityBase.ObjectTypeID, true, parentEntityID, ref objectDeletedIDs);
                    }
                    // The value returned becomes the failed reference result for an update, or the
                    // result of the removing Delete for a creation.
                    baseResult = referenceResult;
                }
            }

            return baseResult;
        }

        /// <summary>
        /// Validates a property definition against its property type before creating or updating
        /// it. It fills missing Min and Max from the type's bounds and rejects values outside them.
        /// It then requires Min &lt;= Max and allows ValueSets only for enumeration types, with no
        /// duplicates. For enumeration types that have a Max, each value is also checked against
        /// the rule. The first failed check returns its specific result.
        /// </summary>
        private ResultInfo Set(IDisposable daoContext, PropertyDefinition propertyDefinition)
        {
            ResultInfo result;
            if (propertyDefinition.Name.Length > 0)
            {
                var propertyType = PropertyType.GetPropertyType(propertyDefinition.TypeID);
                if (propertyType != null)
                {
                    if (propertyType.Min != null)
                    {
                        // A Rule is created only when the type has a bound to record. A definition
                        // whose type has neither bound keeps a null Rule.
                        if (propertyDefinition.Rule == null) propertyDefinition.Rule = new PropertyDefinitionRule();
                        // A missing Min takes the type's Min. With a type Min of 0, a null rule
                        // Min becomes 0, a rule Min of 3 is kept, and a rule Min of -5 returns
                        // INVALID_MIN_VALUE.
                        if (propertyDefinition.Rule.Min == null)
                            propertyDefinition.Rule.Min = propertyType.Min.Value;
                        else if (propertyDefinition.Rule.Min < propertyType.Min)
                        {
                            LOGGER.Error("Set property definition failed : Min value '{0}' is invalid, it should be greater than or equal to '{1}'", propertyDefinition.Rule.Min.Value, propertyType.Min.Value);
                            return Results.Objects.INVALID_MIN_VALUE;
                        }
                    }

                    if (propertyType.Max != null)
                    {
                        // Mirrors the Min step. With a type Max of 100, a null rule Max becomes
                        // 100 and a rule Max of 150 returns INVALID_MAX_VALUE.
                        if (propertyDefinition.Rule == null) propertyDefinition.Rule = new PropertyDefinitionRule();
                        if (propertyDefinition.Rule.Max == null)
                            propertyDefinition.Rule.Max = propertyType.Max.Value;
                        else if (propertyDefinition.Rule.Max > propertyType.Max)
                        {
                            LOGGER.Error("Set property definition failed : Max value '{0}' is invalid, it should be less than or equal to '{1}'", propertyDefinition.Rule.Max.Value, propertyType.Max.Value);
                            return Results.Objects.INVALID_MAX_VALUE;
                        }
                    }

                    // Passes when Rule is null or when Min <= Max, with a missing bound read as 0.
                    // For example, Min 5 with a null Max compares 5 <= 0 and returns
                    // MIN_GREATER_THAN_MAX.
                    if (!(propertyDefinition.Rule == null || (propertyDefinition.Rule != null &&
                         (propertyDefinition.Rule.Min.GetValueOrDefault(0) <= propertyDefinition.Rule.Max.GetValueOrDefault(0)))))
                    {
                        LOGGER.Error("Set property definition failed : 'Max' property should be greater than or equal to 'Min' property");
                        return Results.Objects.MIN_GREATER_THAN_MAX;                        
                    }

                    // Enumeration types continue with any ValueSets, and other types continue only
                    // with an empty ValueSets. A non-enumeration type with values falls to the
                    // else branch. ValueSets must not be null because Count is read.
                    if (propertyType.IsEnumeration() || propertyDefinition.ValueSets.Count == 0)
                    {
                        // Holds the distinct string forms of the values. With ValueSets
                        // {"A","B","A"} the list has 2 entries against 3 values, so 1 duplicate is
                        // logged and DUPLICATE_VALUES is returned.
                        var duplicateValues = propertyDefinition.ValueSets.Select(valueSet => valueSet.ToString()).Distinct().ToList();

                        if (duplicateValues.Count != propertyDefinition.ValueSets.Count)
                        {
                            LOGGER.Error("Set property definition failed : {0} duplicate value(s) have been found in ValueSets parameter", propertyDefinition.ValueSets.Count - duplicateValues.Count);
                            return Results.Objects.DUPLICATE_VALUES;                     
                        }

                        // Every value is checked and each failure is logged before a single
                        // VALUE_OUT_OF_RANGE is returned. The log message reports Rule.Min and
                        // Rule.Max as lengths in characters.
                        if (propertyType.IsEnumeration() && propertyType.Max.HasValue)
                        {
                             var isInvalidValue = false;
                             foreach (var valueSet in propertyDefinition.ValueSets) 
                             {
                                if (propertyType.IsValidValue(valueSet, propertyDefinition.Rule).IsFailure) 
                                {
                                    isInvalidValue = true; 
                                    LOGGER.Error("Set property definition failed : Value set '{0}' is out of range, min length is {1} character(s) and max length is {2} character", valueSet.ToString(), propertyDefinition.Rule.Min, propertyDefinition.Rule.Max);
                                }
                             }
                             if ( isInvalidValue ) return Results.Objects.VALUE_OUT_OF_RANGE;
                        }
                        PropertyDefinition existingPropertyDefinition = null;
                        // ID -1 skips the lookup. An ID that GetPropertyDefinition does not find
                        // also leads to creation instead of update.
                        if ( propertyDefinition.ID != -1 ) existingPropertyDefinition = ObjectDAO.GetPropertyDefinition(daoContext, propertyDefinition.ID);

                        if (existingPropertyDefinition == null)
                        {                            
                            result = ObjectDAO.CreatePropertyDefinition(daoContext, propertyDefinition);                            
                        }
                        else
                        {
                            result = ObjectDAO.UpdatePropertyDefinition(daoContext, propertyDefinition);
                        }
                    }
                    else
                    {
                        LOGGER.Error("Set property definition failed : property type ID '{0}'({1}) is not an enumeration, ValueSets parameter should not contain values", propertyType.TypeID, propertyType.TypeName);
                        return Results.Objects.PROPERTY_TYPE_ID_NOT_AN_ENUMERATION;
                    }                        
                }
                else
                {
                    LOGGER.Error("Set property definition failed : invalid property definition ID '{0}'", propertyDefinition.TypeID);
                    return Results.Objects.PROPERTY_TYPE_ID_DOES_NOT_EXIST;
                }
            }
            else
            {
                LOGGER.Error("Set property definition failed : a property definition name should be specified");
                return Results.Objects.EMPTY_NAME;
            }

            return result;

        }

        private ResultInfo SetUnitConversionSource(IDisposable daoContext, int unitSourceID, UnitConversion unitconversion)
        {
            // Passes unitSourceID straight through as the source unit for the conversion.
            return ObjectDAO.SetUnitConversion(daoContext, unitSourceID, unitconversion);
        }

        private ResultInfo SetUnitConversionTarget(IDisposable daoContext, int unitTargetID, UnitConversion unitconversion)
        {
            // Saves the conversion from the other side. The conversion's UnitID becomes
            // unitTargetID, and its former UnitID is passed as the source. For example, UnitID 7
            // with target 12 saves the conversion with UnitID 12 under source 7. The caller's
            // object is left changed.
            var unitSourceId = unitconversion.UnitID;
            unitconversion.UnitID = unitTargetID;
            return ObjectDAO.SetUnitConversion(daoContext, unitSourceId, unitconversion);
        }

        #endregion ######################################################################################################################

        #region Delete methods ##########################################################################################################

        /// <summary>
        /// Deletes directly without a transaction scope or authorization check. On success every
        /// cache entry of that system type is cleared, with objectTypeID cast to
        /// CommonSystemTypesID.
        /// </summary>
        public ResultInfo DeleteObjectType(int objectTypeID)
        {
            var result = ObjectDAO.DeleteObjectType(objectTypeID);
            if (result.IsSuccessful)
            {
                BLLCacheManager.Instance.ClearBySystemType((CommonSystemTypesID)objectTypeID);
            }
            return result;
        }

        /// <summary>
        /// The DAO fills objectDeletedIDs, whose keys are the removed instance IDs. On success the
        /// cache is cleared for the instance, for every key in the dictionary, and for its parents.
        /// The given parent is used when present; otherwise every parent found through
        /// GetObjectInstanceReferencesByChildID after the delete call is used. All entries are
        /// cleared under the same systemTypeID.
        /// </summary>
        private ResultInfo DeleteObjectInstance(CommonSystemTypesID systemTypeID, int objectInstanceID, bool recursive, int? parentObjectInstanceId, ref Dictionary<int, int> objectDeletedIDs)
        {
            var result = ObjectDAO.DeleteObjectInstance(objectInstanceID, recursive, parentObjectInstanceId, ref objectDeletedIDs);
            if (result.IsSuccessful)
            {
                BLLCacheManager.Instance.Clear(systemTypeID, objectInstanceID);
                foreach (var id in objectDeletedIDs.Keys)
                {
                    BLLCacheManager.Instance.Clear(systemTypeID, id);
                }
                if (parentObjectInstanceId.HasValue)
                {
                    BLLCacheManager.Instance.Clear(systemTypeID, parentObjectInstanceId.Value);
                }
                else
                {
                    var references = ObjectDAO.GetObjectInstanceReferencesByChildID(objectInstanceID, -1);
                    foreach (var reference in references)
                    {
                        BLLCacheManager.Instance.Clear(systemTypeID, reference.ParentObjectInstanceID);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Deletes one entity inside a Required transaction scope and dispatches on objectTypeId
        /// like the private Set. Only the default object-instance path fills objectDeletedIDs and
        /// clears cache entries, through DeleteObjectInstance. The scope is completed only on
        /// success, and exceptions are logged and reported as UNEXPECTED_ERROR.
        /// </summary>
        public ResultInfo Delete(int entityBaseId, CommonSystemTypesID objectTypeId, bool recursive, int? parentEntityBaseId, ref Dictionary<int, int> objectDeletedIDs)
        {
            TransactionScope transactionScope = null;
            IDisposable daoContext = null;
            ResultInfo result = null;

            try
            {
                daoContext = ObjectDAO.GetDaoContext();
                transactionScope = new TransactionScope(TransactionScopeOption.Required, TimeSpan.FromMinutes(TRANSACTION_TIMEOUT));

                switch (objectTypeId)
                {
                    case CommonSystemTypesID.UnitConversion:
                        // parentEntityBaseId is required here as the source unit of the
                        // conversion. If it is null, .Value throws and the catch below reports
                        // UNEXPECTED_ERROR.
                        result = ObjectDAO.DeleteUnitConversion(parentEntityBaseId.Value, entityBaseId);
                        break;
                    case CommonSystemTypesID.Unit:
                        result = ObjectDAO.DeleteUnit(entityBaseId);
                        break;
                    case CommonSystemTypesID.TextLocalization:
                        result = ObjectDAO.DeleteTextLocalization(entityBaseId);
                        break;
                    case CommonSystemTypesID.ObjectLocalization:
                        result = ObjectDAO.DeleteObjectLocalization(entityBaseId);
                        break;
                    case CommonSystemTypesID.PropertyDefinition:
                        // This is the only dedicated delete that receives daoContext.
                        result = ObjectDAO.DeletePropertyDefinition(daoContext, entityBaseId);
                        break;
                    case CommonSystemTypesID.Icon:
                        result = ObjectDAO.DeleteIcon(entityBaseId);
                        break;
                    case CommonSystemTypesID.ArchivedObjectProperty:
                        result = ObjectDAO.DeleteArchivedObjectProperty(entityBaseId);
                        break;
                    case CommonSystemTypesID.ArchiveDatabase:
                        result = ObjectDAO.DeleteArchiveDatabase(entityBaseId);
                        break;
                    case CommonSystemTypesID.Language:
                        // No DAO call is made for a Language. The result is simply built from code
                        // -1.
                        result = new ResultInfo(-1);
                        break;
                    case CommonSystemTypesID.Application:
                        result = ObjectDAO.DeleteApplication(entityBaseId);
                        break;
                    default:
                        result = DeleteObjectInstance(objectTypeId, entityBaseId, recursive, parentEntityBaseId, ref objectDeletedIDs);
                        break;
                }


                if (result.IsSuccessful)
                {
                    transactionScope.Complete();
                }
            }
            catch (Exception ex)
            {
                LOGGER.LogException(LogLevel.Error, result == null ? "Unexpected error" : result.Message, ex);
                result = Results.UNEXPECTED_ERROR;
            }
            finally
            {
                // As in Set, the context is disposed before the scope, and a scope that was not
                // completed rolls back.
                if (daoContext != null)
                {
                    daoContext.Dispose();
                    daoContext = null;
                }
                if (transactionScope != null)
                {
                    transactionScope.Dispose();
                    transactionScope = null;
                }
            }
            

            // Failures are logged once more with their message after cleanup.
            if (result.IsFailure)
            {
                LOGGER.Error(result.Message);
            }

            return result;
        }

        #endregion ######################################################################################################################

        #region Private helper methods ##################################################################################################

        /// <summary>
        /// UnitID comes from the property definition when it has one, and from the given unitID
        /// otherwise. The values, however, are converted through ConvertValues with the given
        /// unitID. A null history array yields null Values. The property definition must exist,
        /// because its UnitID is read.
        /// </summary>
        private ArchivedValues GetArchivedValues(IDisposable daoContext, int objectID, int propertyID, int ObjectPropertyID, int unitID, ObjectHistoryValue[] myHistoryValues)
        {
            var propertyDefinition = ObjectDAO.GetPropertyDefinition(daoContext, propertyID);

            var myArchivedValues = new ArchivedValues()
            {
                ObjectID = objectID,
                PropertyID = propertyID,
                UnitID = !propertyDefinition.UnitID.HasValue ? unitID : propertyDefinition.UnitID.Value,
                ObjectPropertyID = ObjectPropertyID,
                Values = myHistoryValues == null ? (List<ObjectHistoryValue>)null : ConvertValues(daoContext, objectID, propertyID, unitID, myHistoryValues.ToList())
            };
            return myArchivedValues;
        }

        /// <summary>
        /// Unlike the private overload, the values are copied without unit conversion, and UnitID
        /// is -1 when the definition has no unit. A null history array throws ArgumentNullException
        /// from ToList instead of yielding null Values.
        /// </summary>
        public ArchivedValues GetArchivedValues(IDisposable daoContext, int objectID, int propertyID, int ObjectPropertyID, ObjectHistoryValue[] myHistoryValues)
        {
            var propertyDefinition = ObjectDAO.GetPropertyDefinition(daoContext, propertyID);

            var myArchivedValues = new ArchivedValues()
            {
                ObjectID = objectID,
                PropertyID = propertyID,
                UnitID = !propertyDefinition.UnitID.HasValue ? -1 : propertyDefinition.UnitID.Value,
                ObjectPropertyID = ObjectPropertyID,
                Values = myHistoryValues.ToList()
            };
            return myArchivedValues;
        }

        #endregion ######################################################################################################################
    }
}

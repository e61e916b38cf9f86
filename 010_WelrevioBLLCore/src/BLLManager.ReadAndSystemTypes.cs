/*
 * Reads entity lists and counts by system type, manages system types and their settings, checks
 * user permissions and keeps the entity cache in step when object instances are linked. Most
 * members hand their arguments straight to ObjectDAO. The permission path runs through CheckUser,
 * which maps a user Guid to a user ID and a super-user flag. It then runs through FindTaskID,
 * which maps a system type and task type to a task ID through SystemTypeAttribute Guids. Last
 * comes the private IsAuthorized overload, which asks the DAO whether the task is granted globally
 * or on one object group. Linking two instances clears the cache for the child, the parent and
 * every ancestor reached through references whose type is marked in BLLCacheManager.fullReference.
 */
namespace Welrevio.BLLCore
{
    using Welrevio.BLLArchive;
    using Welrevio.BLLEventLog;
    using Welrevio.BO;
    using Welrevio.BO.Archiving;
    using Welrevio.BO.Configuration;
    using Welrevio.BO.Dashboards;
    using Welrevio.BO.Localization;
    using Welrevio.BO.Objects;
    using Welrevio.BO.Property;
    using Welrevio.BO.Security;
    using Welrevio.BO.Security.Maestro;
    using Welrevio.BO.SystemTypes;
    using Welrevio.BO.Units;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Transactions;
    using System.Web;
    
    public sealed partial class BLLManager
    {
        #region "Read"
        /// <summary>
        /// Returns the object instances of one system type that the user may view, optionally paged
        /// from startObjectInstanceID, limited by count and filtered by application, by name or by
        /// one property value. languageId is not read.
        /// </summary>
        public List<EntityBase> GetListOfEntitiesBaseByFilter(Guid userGuid, CommonSystemTypesID systemTypeId, int? startObjectInstanceID = null, int? count = null, int? applicationId = null, int? propertyId = null, object propertyValue = null, string objectName = null, int languageId = 9)
        {
            List<ObjectInstance> ObjectInstances;
            int userID, taskID = -1;
            int objectGroupID;
            bool superUser = false;
            // Refusal of the Select task for this system type yields an empty list rather than an
            // error.
            if (!IsAuthorized(systemTypeId, userGuid, TaskTypes.Select))
            {
                return new List<EntityBase>();
            }
            ObjectInstances = new List<ObjectInstance>();
            switch (systemTypeId)
            {
                // These system types are not stored as object instances, so the method returns an
                // empty list for them even when the user is authorized.
                case CommonSystemTypesID.File:
                case CommonSystemTypesID.FileDirectory:
                case CommonSystemTypesID.FileArchive:
                case CommonSystemTypesID.FileSystemType:
                case CommonSystemTypesID.BackgroundImage:
                case CommonSystemTypesID.Event:                    
                case CommonSystemTypesID.EventLog:
                case CommonSystemTypesID.ArchivedObjectProperty:
                case CommonSystemTypesID.TextLocalization:
                case CommonSystemTypesID.TimeZone:
                    break;
                default:
                    // One DAO context serves both the user lookup and the instance query, and it
                    // is disposed when the block ends.
                    using (var ts = ObjectDAO.GetDaoContext())
                    {
                        // Resolves the user ID, super-user flag and Select task ID again, because
                        // the per-group checks below need them. A non-super user with no
                        // resolvable task gets an empty list.
                        if (!CheckUser(userGuid, out userID, out superUser) || (!superUser && !FindTaskID(systemTypeId, TaskTypes.Select, out taskID)))
                            return ObjectInstances.ConvertAll(x => x as EntityBase);

                        ObjectInstance[] objectListBase = null;
                        // A property filter applies only when both the property ID and the value
                        // are given; either one alone falls through to the unfiltered query.
                        if ((propertyId != null) && (propertyValue != null))
                        {
                            // The property's declared type decides how the value is passed to the
                            // DAO: as a double, as an invariant-culture date string, or as plain
                            // text.
                            var pt = PropertyType.GetPropertyType(PropertyDefinitionsLibrary.Instance[propertyId.Value].TypeID);
                            if (pt.IsNumerical())
                            {
                                // A value that does not implement IConvertible leaves
                                // objectListBase unset in the numeric branch.
                                var numVal = propertyValue as IConvertible;
                                if (numVal != null)
                                {
                                    double value = ((IConvertible)numVal).ToDouble(null);
                                    objectListBase = ObjectDAO.GetObjectInstancesByPropertyValue(ts, (int)systemTypeId, applicationId, propertyId.Value, value, objectName, startObjectInstanceID, count, true);
                                }
                            }
                            else if (pt.IsDateTime())
                                objectListBase = ObjectDAO.GetObjectInstancesByPropertyValue(ts, (int)systemTypeId, applicationId, propertyId.Value, Convert.ToDateTime(propertyValue).ToString(CultureInfo.InvariantCulture), objectName, startObjectInstanceID, count, true);
                            else
                                objectListBase = ObjectDAO.GetObjectInstancesByPropertyValue(ts, (int)systemTypeId, applicationId, propertyId.Value, propertyValue.ToString(), objectName, startObjectInstanceID, count, true);
                        }
                        else
                            objectListBase = ObjectDAO.GetObjectInstances(ts, (int)systemTypeId, applicationId, objectName, startObjectInstanceID, count, true);

                        // Authorization is checked once per distinct object group, not once per
                        // instance.
                        var ids = (from e in objectListBase select e.ObjectGroupID).Distinct();
                        foreach (var objectGroupId in ids)
                        {
                            objectGroupID = objectGroupId;
                            // Super users skip the group check. Other users need the Select task
                            // granted on that specific group. The result is ordered by group in
                            // first-seen order: groups [3,5,3] give instances 1 and 3, then
                            // instance 2.
                            if (superUser || IsAuthorized(userID, taskID, objectGroupId))
                            {
                                ObjectInstances.AddRange(objectListBase.Where(e => e.ObjectGroupID == objectGroupID));
                            }
                        }
                    }
                    break;
            }
            // The ConvertAll callback only casts, because ObjectInstance is used here as an
            // EntityBase.
            return ObjectInstances.ConvertAll(x => x as EntityBase);
        }

        /// <summary>
        /// Counts object instances of a system type with the same application and property
        /// filtering as GetListOfEntitiesBaseByFilter. It takes no user and no name, so the count
        /// does not reflect per-group permissions or a name filter.
        /// </summary>
        public int GetNumberOfEntitiesByFilter(CommonSystemTypesID systemTypeId, int? applicationId = null, int? propertyId = null, object propertyValue = null)
        {
            int cnt = 0;
            switch(systemTypeId)
            {
                // The same system types that the list method leaves empty count as zero here.
                case CommonSystemTypesID.File:
                case CommonSystemTypesID.FileDirectory:
                case CommonSystemTypesID.FileArchive:
                case CommonSystemTypesID.FileSystemType:
                case CommonSystemTypesID.BackgroundImage:
                case CommonSystemTypesID.Event:
                case CommonSystemTypesID.EventLog:
                case CommonSystemTypesID.ArchivedObjectProperty:
                case CommonSystemTypesID.TextLocalization:
                case CommonSystemTypesID.TimeZone:
                    cnt = 0;
                    break;
                default:
                    // Both the property ID and the value must be non-null for the property filter
                    // to apply, and the value is converted by the same three rules used for the
                    // list.
                    if ((propertyId != null) && (propertyValue != null))
                    {
                        var pt = PropertyType.GetPropertyType(PropertyDefinitionsLibrary.Instance[propertyId.Value].TypeID);
                        if (pt.IsNumerical())
                        {
                            var numVal = propertyValue as IConvertible;
                            if (numVal != null)
                            {
                                double value = ((IConvertible)numVal).ToDouble(null);
                                cnt = ObjectDAO.GetNumberOfObjectInstancesByPropertyValue((int)systemTypeId, applicationId, propertyId.Value, value);
                            }
                        }
                        else if (pt.IsDateTime())
                            cnt = ObjectDAO.GetNumberOfObjectInstancesByPropertyValue((int)systemTypeId, applicationId, propertyId.Value, Convert.ToDateTime(propertyValue).ToString(CultureInfo.InvariantCulture));
                        else
                            cnt = ObjectDAO.GetNumberOfObjectInstancesByPropertyValue((int)systemTypeId, applicationId, propertyId.Value, propertyValue.ToString());
                    }
                    else
                        cnt = ObjectDAO.GetNumberOfObjectInstances((int)systemTypeId, applicationId);
                    break;
            }
            return cnt;
        }
        #endregion
        #region "Mapping"

        /// <summary>
        /// Opens a DAO context only for this lookup and disposes it after the units are returned.
        /// </summary>
        public Unit[] GetUnitsByProperty(int propertyDefinitionID)
        {
            using (var ts = ObjectDAO.GetDaoContext())
                return ObjectDAO.GetUnitsByProperty(ts, propertyDefinitionID);
        }
        #endregion

        #region "Localization"

        /// <summary>
        /// Fetches the localized text for a key and language, with no authorization check.
        /// </summary>
        public TextLocalization GetTextLocalization(string textkey, int languageid)
        {
            return ObjectDAO.GetTextLocalization(textkey, languageid);
        }

        /// <summary>
        /// Fetches one time zone by ID, with no authorization check.
        /// </summary>
        public Welrevio.BO.Localization.TimeZone GetTimeZone(int timeZoneID)
        {
            return ObjectDAO.GetTimeZone(timeZoneID);
        }

        /// <summary>
        /// Fetches all time zones, with no authorization check.
        /// </summary>
        public Welrevio.BO.Localization.TimeZone[] GetTimeZones()
        {
            return ObjectDAO.GetTimeZones();
        }
        #endregion

        #region System types

        /// <summary>
        /// Stores a new system type only if it has a non-empty Name. A null argument returns
        /// NULL_OBJECT and an empty name returns EMPTY_DESCRIPTION, and both cases are logged.
        /// </summary>
        public ResultInfo Add(SystemType systemType)
        {
            ResultInfo result = Results.NULL_OBJECT;

            if (systemType == null)
                LOGGER.Error("Add system type failed : systemType in parameter is null");
            else
            {
                // A name of only spaces still passes, because only null and length zero are
                // rejected.
                if (systemType.Name != null && systemType.Name.Length > 0)
                    result = ObjectDAO.SetSystemType(systemType);
                else
                {
                    LOGGER.Error("Add system type failed : a system type should be specified");
                    result = Results.Localization.EMPTY_DESCRIPTION;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every system type from the DAO, with no filtering.
        /// </summary>
        public SystemType[] GetSystemTypes()
        {
            return ObjectDAO.GetSystemTypes();
        }

        /// <summary>
        /// Returns one system type by ID, with no authorization check.
        /// </summary>
        public SystemType GetSystemType(int systemTypeId)
        {
            return ObjectDAO.GetSystemType(systemTypeId);
        }
        #endregion

        #region System Type Settings

        /// <summary>
        /// Saves a system type setting, keyed on Key instead of Name but validated the same way as
        /// Add(SystemType), including the same EMPTY_DESCRIPTION result for an empty key.
        /// </summary>
        public ResultInfo Set(SystemTypeSetting systemTypeSetting)
        {
            ResultInfo result = Results.NULL_OBJECT;

            if (systemTypeSetting == null)
                LOGGER.Error("Add system type setting failed : systemTypeSetting in parameter is null");
            else
            {
                if (systemTypeSetting.Key != null && systemTypeSetting.Key.Length > 0)
                    result = ObjectDAO.SetSystemTypeSetting(systemTypeSetting);
                else
                {
                    LOGGER.Error("Add system type setting failed : a system type setting should be specified");
                    result = Results.Localization.EMPTY_DESCRIPTION;
                }
            }
            return result;
        }

        /// <summary>
        /// Removes a setting by ID and returns the DAO's result unchanged.
        /// </summary>
        public ResultInfo DeleteSystemTypeSetting(int systemTypeSettingId)
        {
            return ObjectDAO.DeleteSystemTypeSetting(systemTypeSettingId);
        }
        /// <summary>
        /// Each filter argument may be null. languageId is used only to resolve the names of the
        /// linked entities.
        /// </summary>
        public SystemTypeSetting[] GetSystemTypeSettings(int? applicationId, int? systemTypeId, int? entityId, int languageId)
        {
            var res = ObjectDAO.GetSystemTypeSettings(applicationId, systemTypeId, entityId);
            // Each setting tied to an entity triggers its own Get lookup, so the cost grows with
            // the number of such settings.
            foreach(var r in res.Where(e => e.EntityID != null))
            {
                var entity = Get(r.EntityID.Value, languageId, r.SystemTypeID, null, null);
                // If the linked entity cannot be loaded, EntityName becomes an empty string, never
                // null.
                r.EntityName = (entity == null? "" : entity.Name);
            }
            return res;
        }
        #endregion

        #region Archived objects properties
        /// <summary>
        /// Returns the archived properties of one object instance.
        /// </summary>
        public ArchivedObjectProperty[] GetArchivedObjectProperties(int objectInstanceID)
        {
            return ObjectDAO.GetArchivedObjectProperties(objectInstanceID);
        }

        /// <summary>
        /// Returns the archived record for one property of one object.
        /// </summary>
        public ArchivedObjectProperty GetArchivedObjectPropertyByObjectIDAndPropertyID(int objectID, int propertyID)
        {
            return ObjectDAO.GetArchivedObjectPropertyByObjectIDAndPropertyID(objectID, propertyID);
        }
        /// <summary>
        /// Returns all archived object properties of one application.
        /// </summary>
        public ArchivedObjectProperty[] GetArchivedObjectPropertiesByApplication(int applicationID)
        {
            return ObjectDAO.GetArchivedObjectPropertiesByApplication(applicationID);
        }
        #endregion

        #region Permissions
        
        /// <summary>
        /// Checks a task type against a whole system type with no object group, and exposes the
        /// resolved user ID, super-user flag and task ID to the caller. All three outputs start at
        /// -1 or false.
        /// </summary>
        public bool IsAuthorized(CommonSystemTypesID systemTypeID, Guid userGuid, TaskTypes taskType, out int userID, out bool superUser, out int taskID)
        {
            userID = -1;
            superUser = false;
            taskID = -1;
            var loggedIn = CheckUser(userGuid, out userID, out superUser);
            // A super user is granted access before any task lookup, so taskID stays -1 in that
            // case.
            if (superUser)
                return true;
            if (!loggedIn || !FindTaskID(systemTypeID, taskType, out taskID))
            {               
                return false;
            }
            // A null group sends the check to the user-to-task query, without any group
            // restriction.
            return IsAuthorized(userID, taskID, null);
        }

        /// <summary>
        /// Builds a full permission matrix with one UserAuthorization per CommonSystemTypesID
        /// value, each holding one TaskAuthorization per TaskTypes value. The matrix is returned in
        /// the Object of a success result.
        /// </summary>
        public ResultInfo GetUserAuthorizations(Guid userGuid)
        {
            int userID;
            bool su;
            int tid;
            bool tok = CheckUser(userGuid, out userID, out su);
            List<UserAuthorization> auths = new List<UserAuthorization>();
            // An unknown or ambiguous user Guid gives INVALID_PARAMETERS rather than an all-false
            // matrix.
            if (!tok)
                return Results.INVALID_PARAMETERS;
            UserAuthorization ua;
            foreach (CommonSystemTypesID t in Enum.GetValues(typeof(CommonSystemTypesID)))
            {
                ua = new UserAuthorization() { SystemType = t };
                foreach(TaskTypes tt in Enum.GetValues(typeof(TaskTypes)))
                {
                    // Super users get every task marked authorized. For other users, a system type
                    // with no resolvable task for a task type is marked unauthorized without
                    // querying grants.
                    if (su)
                        ua.TaskAuthorizations.Add(new TaskAuthorization() { TaskType = tt, Authorized = true });
                    else if (!FindTaskID(t, tt, out tid))
                    {
                        ua.TaskAuthorizations.Add(new TaskAuthorization() { TaskType = tt, Authorized = false });
                    }
                    else
                    {
                        ua.TaskAuthorizations.Add(new TaskAuthorization() { TaskType = tt, Authorized = IsAuthorized(userID, tid, null) });
                    }
                }
                auths.Add(ua);
            }
            var ret = Results.SUCCESS;
            ret.Object = auths;
            return ret;
        }

        /// <summary>
        /// Convenience overload that throws away the user ID, super-user flag and task ID.
        /// </summary>
        public bool IsAuthorized(CommonSystemTypesID systemTypeID, Guid userGuid, TaskTypes taskType)
        {
            int userID;
            bool superUser;
            int taskID;
            return IsAuthorized(systemTypeID, userGuid, taskType, out userID, out superUser, out taskID);
        }

        /// <summary>
        /// Loads the instance with -1 as the second argument and delegates. An instance that is not
        /// found leads to false in the next overload.
        /// </summary>
        public bool IsAuthorized(int objectInstanceId, Guid userGuid, TaskTypes taskType)
        {
            return IsAuthorized(GetObjectInstanceBase(objectInstanceId, -1), userGuid, taskType);
        }

        /// <summary>
        /// Checks a task type for one object instance, restricted to the instance's object group
        /// when one can be found.
        /// </summary>
        public bool IsAuthorized(ObjectInstanceBase objectInstanceBase, Guid userGuid, TaskTypes taskType)
        {
            if (objectInstanceBase == null)
                return false;
            int userID = -1;
            bool superUser = false;
            int taskID = -1;
            int? objectGroupID = null;
            // Any positive object type ID maps to the system type value -20, while zero or
            // negative IDs are used as the system type directly. For example, type 57 is checked
            // as -20, and type -7 is checked as -7.
            CommonSystemTypesID systemTypeId = (CommonSystemTypesID)(objectInstanceBase.ObjectTypeID > 0 ? -20 : objectInstanceBase.ObjectTypeID);
            var loggedIn = CheckUser(userGuid, out userID, out superUser);
            if (superUser)
                return true;
            if (!loggedIn || !FindTaskID(systemTypeId, taskType, out taskID))
            {
                return false;
            }
            var t = BLLCacheManager.GetBOType(systemTypeId);
            // An ObjectInstance already carries its group. A bare ObjectInstanceBase with a real
            // ID is reloaded only when the cached business type for this system type derives from
            // ObjectInstance. Otherwise the group stays null and a task-level check is used.
            if (objectInstanceBase is ObjectInstance)
            {
                objectGroupID = (objectInstanceBase as ObjectInstance).ObjectGroupID;
            }
            else if (objectInstanceBase.ID != -1 &&  typeof(ObjectInstance).IsAssignableFrom(t))
            {
                var io = GetObjectInstanceBase(objectInstanceBase.ID, -1);
                objectGroupID = (io as ObjectInstance).ObjectGroupID;
            }
            return IsAuthorized(userID, taskID, objectGroupID);
        }

        /// <summary>
        /// Same flow as the other overloads, but the task is found directly by its Guid, so no
        /// SystemTypeAttribute is consulted.
        /// </summary>
        public bool IsAuthorized(Guid userGuid, Guid taskGuid, int? objectGroupID)
        {
            int userID = -1;
            bool superUser = false;
            int taskID = -1;
            var loggedIn = CheckUser(userGuid, out userID, out superUser);
            if (superUser)
                return true;
            if (!loggedIn || !FindTaskID(taskGuid, out taskID))
            {
                return false;
            }
            return IsAuthorized(userID, taskID, objectGroupID);
        }

        /// <summary>
        /// Finds the task that governs a task type on a system type. It reads SystemTypeAttribute
        /// from the enum member through reflection, then looks up the task whose Guid matches.
        /// </summary>
        private bool FindTaskID(CommonSystemTypesID objectTypeID, TaskTypes taskType, out int taskID)
        {
            Guid taskGuid = Guid.Empty;
            taskID = -1;
            // Additional filter via permission inheritance.
            FieldInfo fi = typeof(CommonSystemTypesID).GetField(objectTypeID.ToString());
            // A value with no named enum member gives no field, leaves taskGuid empty and returns
            // false.
            if (fi != null)
            {
                if (fi.GetCustomAttributes(typeof(SystemTypeAttribute), true).Count() > 0)
                {
                    var attr = (fi.GetCustomAttributes(typeof(SystemTypeAttribute), true)[0] as SystemTypeAttribute);
                    // A governing system type replaces the attribute with that type's own
                    // attribute. The redirect is followed only one level: a governing type that
                    // points further is not chased.
                    if (attr.AccessGoverningSystemType != CommonSystemTypesID.None)
                    {
                        var fiLocal = typeof(CommonSystemTypesID).GetField(attr.AccessGoverningSystemType.ToString());
                        // A governing type without a SystemTypeAttribute denies access outright.
                        if (fiLocal.GetCustomAttributes(typeof(SystemTypeAttribute), true).Count() > 0)
                            attr = (fiLocal.GetCustomAttributes(typeof(SystemTypeAttribute), true)[0] as SystemTypeAttribute);
                        else
                            return false;
                    }
                    // Task types other than these four leave taskGuid empty, so the method returns
                    // false for them.
                    switch (taskType)
                    {
                        case TaskTypes.Select:
                            taskGuid = attr.ViewGUID;
                            break;
                        case TaskTypes.Update:
                            taskGuid = attr.UpdateGUID;
                            break;
                        case TaskTypes.Insert:
                            taskGuid = attr.CreationGUID;
                            break;
                        case TaskTypes.Delete:
                            taskGuid = attr.DeleteGUID;
                            break;
                    }                    
                }
            }

            if (taskGuid == Guid.Empty)
            {
                return false;
            }
            return FindTaskID(taskGuid, out taskID);
        }
        
        /// <summary>
        /// Finds the Task instance whose Guid property equals taskGuid. Exactly one match is
        /// required, and zero or several matches are logged as warnings and return false with
        /// taskID -1.
        /// </summary>
        private bool FindTaskID(Guid taskGuid, out int taskID)
        {
            taskID = -1;
            var lst = ObjectDAO.GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue((int)CommonSystemTypesID.Task, -1, (int)BO.Property.SecuritySystemPropertyDefinitionsID.Guid, taskGuid.ToString(), true);
            if (lst.Count() == 1)
            {
                taskID = lst[0];
            }
            else
            {
                if (lst.Count() > 1)
                {
                    LOGGER.Warn("Several tasks have been found for Guid:" + taskGuid.ToString());
                    return false;
                }
                LOGGER.Warn("No task have been found for Guid:" + taskGuid.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a user Guid to a User instance ID through its Guid property. It returns true
        /// whenever exactly one user matches, whether or not that user is a super user.
        /// </summary>
        internal bool CheckUser(Guid userGuid, out int userID, out bool superUser)
        {
            superUser = false;
            userID = -1;
            var lst = ObjectDAO.GetObjectInstanceIDFromObjectTypeIDAndStringPropertyValue((int)CommonSystemTypesID.User, -1, (int)BO.Property.SecuritySystemPropertyDefinitionsID.Guid, userGuid.ToString(), true);
            if (lst.Count() == 1)
            {
                userID = lst[0];
                //Test the super user property
                var o = ObjectDAO.GetObjectPropertyValue(userID, (int)BO.Property.ContactSystemPropertyDefinitionsID.SuperUser);
                // The super-user flag comes from the first stored value of the SuperUser property
                // and is converted with Convert.ToBoolean.
                superUser = Convert.ToBoolean(o.Values[0].Value);
                return true;
            }
            else if (lst.Count() > 1)
            {
                LOGGER.Warn("Several users have been found for Guid:" + userGuid.ToString());
                return false;
            }
            else
            {
                LOGGER.Warn("No user have been found for Guid:" + userGuid.ToString());
                return false;

            }
        }

        /// <summary>
        /// Turns a null group into the -1 value that the private overload reads as no group.
        /// </summary>
        internal bool IsAuthorized(int userID, int taskID, int? objectGroupID)
        {
            return IsAuthorized(userID, taskID, (objectGroupID.HasValue ? objectGroupID.Value : -1));           
        }

        /// <summary>
        /// With -1 the grant is checked for the task in general; any other value checks the grant
        /// on that object group. A real group ID of -1 therefore cannot be checked at group level
        /// through this path.
        /// </summary>
        private bool IsAuthorized(int userID, int taskID, int objectGroupID)
        {
            if (objectGroupID == -1)
            {
                return ObjectDAO.IsTaskAuthorizedForUserQuery(userID, taskID);
            }
            return ObjectDAO.IsTaskAuthorizedOnObjectGroupForUserQuery(userID, taskID, objectGroupID);
        }
        #endregion
        #region Security Maestro

        /// <summary>
        /// Opens its own DAO context and disposes it after the maestro is built.
        /// </summary>
        public UserMaestro GetUserMaestro(Guid userGuid, int? applicationID)
        {
            using (var ts = ObjectDAO.GetDaoContext())
                return GetUserMaestro(ts, userGuid, applicationID);
        }

        /// <summary>
        /// Builds the UserMaestro for a user Guid, optionally within one application, using the
        /// caller's DAO context.
        /// </summary>
        public UserMaestro GetUserMaestro(IDisposable daoContext, Guid userGuid, int? applicationID)
        {
            ObjectInstanceBase[] objectInstanceList = null;
            UserMaestro maestro;
            //The cache is no more used here because when the object is modified, the cache is not cleared.
            objectInstanceList = ObjectDAO.GetObjectInstancesByPropertyValue(daoContext, (int)CommonSystemTypesID.User, applicationID, (int)BO.Property.SecuritySystemPropertyDefinitionsID.Guid, userGuid.ToString(), null, null, null, true);
            // Returns null unless exactly one user has this Guid, so duplicate Guids hide the user
            // instead of picking one.
            if (objectInstanceList.Length == 0 || objectInstanceList.Length > 1)
                return null;
            maestro = new UserMaestro();
            // Fills the new maestro from the matched instance, reading through the same DAO
            // context.
            CastObjectInstanceToBusinessClass<UserMaestro>(daoContext, objectInstanceList[0], ref maestro);
            return maestro; 
        }
        #endregion
        /// <summary>
        /// Links a property definition to an object type at the given order, through the DAO.
        /// </summary>
        public ResultInfo SetObjectTypeProperty(int objectTypeID, int propertyDefinitionID, int order)
        {
            return ObjectDAO.SetObjectTypeProperty(objectTypeID, propertyDefinitionID, order);
        }
        /// <summary>
        /// Unlinks a property definition from an object type, through the DAO.
        /// </summary>
        public ResultInfo RemoveObjectTypeProperty(int objectTypeID, int propertyDefinitionID)
        {
            return ObjectDAO.RemoveObjectTypeProperty(objectTypeID, propertyDefinitionID);
        }
        #region Object Type references
        /// <summary>
        /// Declares that one object type may reference another, either as a single reference or as
        /// a collection.
        /// </summary>
        public ResultInfo SetObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID, bool isCollection)
        {
            return ObjectDAO.SetObjectTypeReference(parentObjectTypeID, referenceObjectTypeID, isCollection);
        }

        /// <summary>
        /// Same operation as the overload above, taking a prepared ObjectTypeReference.
        /// </summary>
        public ResultInfo SetObjectTypeReference(ObjectTypeReference objectTypeReference)
        {
            return ObjectDAO.SetObjectTypeReference(objectTypeReference);
        }

        /// <summary>
        /// Removes the reference declaration between two object types.
        /// </summary>
        public ResultInfo RemoveObjectTypeReference(int parentObjectTypeID, int referenceObjectTypeID)
        {
            return ObjectDAO.RemoveObjectTypeReference(parentObjectTypeID, referenceObjectTypeID);
        }

        public ResultInfo RemoveObjectTypeReference(ObjectTypeReference objectTypeReference)
        {
            return ObjectDAO.RemoveObjectTypeReference(objectTypeReference);
        }       
        #endregion

        #region Object_P Reference Object_C
        /// <summary>
        /// Lists the instance links made under one object type reference, optionally for one
        /// application.
        /// </summary>
        public ObjectInstanceReference[] GetObjectInstanceReferences(int objectTypeReferenceID, int? applicationID)
        {
            return ObjectDAO.GetObjectInstanceReferencesByReferenceAndApplicationID(objectTypeReferenceID, applicationID);
        }

        /// <summary>
        /// Lists the references tied to one object instance, optionally for one application.
        /// </summary>
        public ObjectInstanceReference[] GetObjectInstanceReferenceByInstanceID(int objectInstanceID, int? applicationID)
        {
            return ObjectDAO.GetObjectInstanceReferencesByInstanceID(objectInstanceID, applicationID);
        }

        /// <summary>
        /// Lists the references held by a parent instance. The DAO is passed true here, while
        /// RemoveParentFromCache passes false.
        /// </summary>
        public ObjectInstanceReference[] GetObjectInstanceReferenceByParentID(int parentObjectInstanceID, int? applicationID)
        {
            return ObjectDAO.GetObjectInstanceReferencesByParentID(parentObjectInstanceID, applicationID, true);
        }

        /// <summary>
        /// Opens and disposes a DAO context around the internal overload, so the link and the cache
        /// clearing share one context.
        /// </summary>
        public ResultInfo SetObjectInstanceReference(int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, int? order, bool invertedRelation = false)
        {
            using (IDisposable ts = ObjectDAO.GetDaoContext())
                return SetObjectInstanceReference(ts, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, order, invertedRelation);
        }
        internal ResultInfo SetObjectInstanceReference(IDisposable daoContext, int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, int? order, bool invertedRelation = false)
        {
            // The cache is touched only after the DAO reports success, so a failed link leaves
            // cached entities as they were.
            ResultInfo ret = ObjectDAO.SetObjectInstanceReference(daoContext, parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, order, invertedRelation);
            if (ret.IsSuccessful)
            {
                ObjectInstanceBase ch = ObjectDAO.GetObjectInstanceBase(daoContext, referenceObjectInstanceID);
                // The child's cache entry is cleared only when this reference type is present and
                // true in fullReference. The parent's entry is cleared whenever the parent can be
                // loaded.
                if (ch != null && BLLCacheManager.Instance.fullReference.ContainsKey((SystemObjectTypeReferenceID)objectTypeReferenceID) && BLLCacheManager.Instance.fullReference[(SystemObjectTypeReferenceID)objectTypeReferenceID])
                {
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)ch.ObjectTypeID, referenceObjectInstanceID);
                }
                ObjectInstanceBase pa = ObjectDAO.GetObjectInstanceBase(daoContext, parentObjectInstanceID);
                if (pa != null)
                {
                    BLLCacheManager.Instance.Clear((CommonSystemTypesID)pa.ObjectTypeID, parentObjectInstanceID);
                }
                //Go through the references of the children object instance and delete them from the cache if they have a relation with the parent
                RemoveParentFromCache(daoContext, parentObjectInstanceID);
            }
            return ret;
        }
        /// <summary>
        /// Starts the upward walk with the parent itself in the visited list, so a reference cycle
        /// that leads back to it does not loop.
        /// </summary>
        private void RemoveParentFromCache(IDisposable daoContext, int parentObjectInstanceID)
        {
            var parentList = new List<int>();
            parentList.Add(parentObjectInstanceID);
            RemoveParentFromCache(daoContext, parentObjectInstanceID, parentList);
        }
        /// <summary>
        /// Recursively clears the cache entries of instances that reference
        /// referenceObjectInstanceID through a full reference, then repeats the check from each of
        /// those instances.
        /// </summary>
        private void RemoveParentFromCache(IDisposable daoContext, int referenceObjectInstanceID, List<int> parentObjectInstanceIds)
        {
            // A null result ends this branch of the walk.
            var ch = ObjectDAO.GetObjectInstancesByReference(daoContext, referenceObjectInstanceID, null);
            if (ch != null)
            {
                foreach (var pa in ch)
                {
                    // Reloads the references held by each referencing instance, to find which
                    // reference type links it to the current instance.
                    var refInstanceList = ObjectDAO.GetObjectInstanceReferencesByParentID(pa.ID, -1, false);
                    // Only the first matching link is considered. If none is found, FirstOrDefault
                    // yields 0, and that key is looked up in fullReference like any other.
                    var objTypeRef = (from e in refInstanceList
                                      where (e.ReferenceObjectInstanceID == referenceObjectInstanceID)
                                      select e.ObjectTypeReferenceID).FirstOrDefault<int>();
                    // Instances linked through a reference type that is not full keep their cache
                    // entries, and the walk does not continue past them.
                    if (BLLCacheManager.Instance.fullReference.ContainsKey((SystemObjectTypeReferenceID)objTypeRef) && BLLCacheManager.Instance.fullReference[(SystemObjectTypeReferenceID)objTypeRef])
                    {
                        BLLCacheManager.Instance.Clear((CommonSystemTypesID)pa.ObjectTypeID, pa.ID);
                        // Each instance is recursed into at most once, which ends the walk on
                        // cycles. For example, with P referenced by G and G referenced by P, the
                        // walk clears G, finds P already in the list, and stops.
                        if (!parentObjectInstanceIds.Contains(pa.ID))
                        {
                            parentObjectInstanceIds.Add(pa.ID);
                            RemoveParentFromCache(daoContext, pa.ID, parentObjectInstanceIds);
                        }
                    }
                }
            }
        }
        #endregion
    }

}

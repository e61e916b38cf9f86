/*
 * Business-layer operations for generic object instances: an existence check that picks a
 * data-access getter by system type, creation of an instance followed by writing its properties,
 * loading one instance and converting it into its typed business class, and listing instances or
 * parent instances filtered by a FilterBase and by the caller's rights. Public entry points that
 * take no context open one from ObjectDAO and dispose it before returning, while internal
 * overloads reuse a context the caller owns. The listing methods share one authorization pattern:
 * map the object type to a system type, resolve the user and their see-data task, then keep only
 * instances whose object group the user may access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using System.Data;
using Welrevio.BO.Objects;
using System.Globalization;
using System.Data.Common;
using Welrevio.Utilities;
using Welrevio.BO.CMDefinitions;
using Welrevio.BO.Util;
using Welrevio.DAL;
using Welrevio.BO.Security;
using Welrevio.BO.Property;
using Welrevio.BO;
using Welrevio.BO.SystemTypes;
using Welrevio.BLLEventLog;

namespace Welrevio.BLLCore
{
    public sealed partial class BLLManager 
    {
        #region if an object instance with a given id exists
        /// <summary>
        /// Returns true when the getter chosen for systemTypeId finds a record for entityBaseId.
        /// Only the PropertyDefinition case and the default case pass daoContext; the other getters
        /// are called without it.
        /// </summary>
        internal bool ObjectInstanceExists(IDisposable daoContext, int entityBaseId, CommonSystemTypesID systemTypeId)
        {
            EntityBase eb;

            switch (systemTypeId)
            {
                case CommonSystemTypesID.PropertyDefinition:
                    eb = ObjectDAO.GetPropertyDefinition(daoContext, entityBaseId);
                    break;
                case CommonSystemTypesID.LibraryType:
                    eb = ObjectDAO.GetObjectLocalization(entityBaseId);
                    break;
                case CommonSystemTypesID.ArchivedObjectProperty:
                    eb = ObjectDAO.GetArchivedObjectProperty(entityBaseId);
                    break;
                // ArchiveObjectPropertyValue and UnitType have no getter here, so the method
                // returns false for them whatever the id.
                case CommonSystemTypesID.ArchiveObjectPropertyValue:
                case CommonSystemTypesID.UnitType:
                    eb = null;
                    break;
                case CommonSystemTypesID.Icon:
                    eb = ObjectDAO.GetIcon(entityBaseId);
                    break;
                case CommonSystemTypesID.Unit:
                    eb = ObjectDAO.GetUnit(entityBaseId);
                    break;
                case CommonSystemTypesID.Application:
                    eb = ObjectDAO.GetApplication(entityBaseId);
                    break;
                case CommonSystemTypesID.Language:
                    eb = ObjectDAO.GetLanguage(entityBaseId);
                    break;
                case CommonSystemTypesID.ArchiveDatabase:
                    eb = ObjectDAO.GetArchiveDatabase(entityBaseId);
                    break;
                // Any type not listed, including user-defined object types, is looked up as a
                // plain object instance base.
                default:
                    eb = ObjectDAO.GetObjectInstanceBase(daoContext, entityBaseId);
                    break;
            }

            return eb != null;
        }
        #endregion

        #region Add
        /// <summary>
        /// Add a new object instance physically in database
        /// </summary>
        /// <param name="instance">
        /// New object instance to add in database
        /// </param>
        /// <returns>
        /// ResultInfo object containing information about the operation
        /// </returns>
        public ResultInfo Add(ObjectInstanceBase instance)
        {
            // Owns its own DAO context for the whole insert-plus-properties sequence; the finally
            // block disposes it even when the inner Add throws.
            IDisposable daoContext = null;
            try
            {
                daoContext = ObjectDAO.GetDaoContext();
                return Add(daoContext, instance);
            }
            finally
            {
                if (daoContext != null)
                    daoContext.Dispose();
            }
        }

        /// <summary>
        /// Add a new object instance physically in database
        /// </summary>
        /// <param name="instance">
        /// New object instance to add in database
        /// </param>
        /// <returns>
        /// ResultInfo object containing information about the operation
        /// </returns>
        internal ResultInfo Add(IDisposable daoContext, ObjectInstanceBase instance, int? parentEntityID = null)
        {
            // boName is only used in the error message; when instance is null it falls back to the
            // base class name.
            string boName = instance != null ? instance.GetType().Name : typeof(ObjectInstanceBase).Name;
            // Starts as NULL_OBJECT so a null instance gets that result back after logging,
            // without touching the database.
            ResultInfo result = Results.NULL_OBJECT;

            if (instance == null)
                LOGGER.Error("Add " + boName + " failed : instance passed in argument is null");
            else
            {
                // objects
                result = ObjectDAO.CreateObjectInstance(daoContext, instance, parentEntityID); // insert instance data base

                // Properties are written only after the row insert succeeds, through the same
                // context. A failed property write replaces the creation result as the return
                // value; otherwise the creation result is returned.
                if (result.IsSuccessful)
                {
                    ResultInfo fieldsResult = SetObjectInstanceProperties(daoContext, instance, true);
                    if (fieldsResult.IsFailure)
                        return fieldsResult;
                }
            }

            return result;
        }
        #endregion

        #region GetObjectInstanceBase
        /// <summary>
        /// Charge d'un objet métier depuis la base de données
        /// et remplit ses propriétés à partir des clés-valeur associées.
        /// </summary>
        /// <param name="objectInstanceID">
        /// Clé de l'objet
        /// </param>
        /// <param name="languageID">
        /// Langue de l'objet
        /// </param>
        /// <returns>
        /// Business object.
        /// </returns>
        public ObjectInstanceBase GetObjectInstanceBase(int objectInstanceID, int languageID)
        {
            // Loads the base record without a shared context; a record that is not found falls
            // through every branch and null is returned at the end.
            ObjectInstanceBase objInst = ObjectDAO.GetObjectInstanceBase(objectInstanceID);

            /************ METHODO ***********/
            if (objInst != null
                && objInst.ObjectTypeID < 0)
            {
                // A negative ObjectTypeID marks a system type. The listed system types are filled
                // by their own static cast helpers from the instance's simple property values,
                // without using languageID; for example a Tag record comes back as a CMTag.
                switch (objInst.ObjectTypeID)
                {
                    case (int)CommonSystemTypesID.Tag:
                        {
                            CMTag tag = new CMTag();
                            CMTag.CastObjectInstanceToCMTag(
                                objInst,
                                this.GetObjectInstanceSimplePropertiesValues(objInst.ID),
                                ref tag);
                            return tag;
                        }
                    case (int)CommonSystemTypesID.Alarm:
                        {
                            CMAlarms alarm = new CMAlarms();
                            CMAlarms.CastObjectInstanceToCMAlarms(
                                objInst,
                                this.GetObjectInstanceSimplePropertiesValues(objInst.ID),
                                ref alarm);
                            return alarm;
                        }
                    case (int)CommonSystemTypesID.CMAlarmLevels:
                        {
                            CMAlarmLevels alarmLevel = new CMAlarmLevels();
                            CMAlarmLevels.CastObjectInstanceToCMAlarmLevels(
                                objInst,
                                this.GetObjectInstanceSimplePropertiesValues(objInst.ID),
                                ref alarmLevel);
                            return alarmLevel;
                        }
                    case (int)CommonSystemTypesID.CMObjPropTbl:
                        {
                            CMObjPropTbl tagProp = new CMObjPropTbl();
                            CMObjPropTbl.CastObjectInstanceToCMObjPropTbl(
                                objInst,
                                this.GetObjectInstanceSimplePropertiesValues(objInst.ID),
                                ref tagProp);
                            return tagProp;
                        }
                    case (int)CommonSystemTypesID.CMUM_Users_T:
                        {
                            CMUM_Users_T userInstance = new CMUM_Users_T();
                            CMUM_Users_T.CastObjectInstanceToCMUM_Users_T(
                                objInst,
                                this.GetObjectInstanceSimplePropertiesValues(objInst.ID),
                                ref userInstance);
                            return userInstance;
                        }
                    case (int)CommonSystemTypesID.CMUM_TimetableProfil_T:
                        {
                            CMUM_TimetableProfil_T profilInstance = new CMUM_TimetableProfil_T();
                            CMUM_TimetableProfil_T.CastObjectInstanceToCMUM_TimetableProfil_T(
                                objInst,
                                this.GetObjectInstanceSimplePropertiesValues(objInst.ID),
                                ref profilInstance);
                            return profilInstance;
                        }
                    // Any other system type is instantiated from the business type registered in
                    // BLLCacheManager and filled by the generic cast, which receives the
                    // application and language. Activator.CreateInstance needs that type to have a
                    // public parameterless constructor, and the final cast throws if the type does
                    // not derive from ObjectInstanceBase.
                    default:
                        {
                            // TYPE SYSTEME GÉNÉRIQUE
                            Type systemType = BLLCacheManager.GetBOType((CommonSystemTypesID)objInst.ObjectTypeID);
                            object systemTypeInstance = Activator.CreateInstance(systemType);

                            this.CastObjectInstanceToBusinessClass(
                                objInst,
                                ref systemTypeInstance,
                                objInst.ApplicationID,
                                languageID);

                            return (ObjectInstanceBase)systemTypeInstance;
                        }
                } // END_CASE objectTypeId
            }
            else if (objInst != null)
            {
                // Non-negative type ids are user-defined objects: a context is opened only for the
                // cast into a new ObjectInstance and is disposed once the result is returned.
                using (IDisposable context = ObjectDAO.GetDaoContext())
                {
                    ObjectInstance resultObject = new ObjectInstance();
                    this.CastObjectInstanceToBusinessClass(
                        context,
                        objInst,
                        ref resultObject,
                        objInst.ApplicationID,
                        languageID);
                    return resultObject;
                }
            }

            return objInst;
        }

        /// <summary>
        /// Charge d'un objet métier depuis la base de données
        /// et remplit ses propriétés à partir des clés-valeur associées.
        /// </summary>
        /// <param name="objectInstanceID">
        /// Clé de l'objet
        /// </param>
        /// <param name="languageID">
        /// Langue de l'objet
        /// </param>
        /// <returns>
        /// Business object.
        /// </returns>
        public ObjectInstanceBase GetObjectInstanceBase(IDisposable daoContext, int objectInstanceID, int languageID)
        {
            // Unlike the overload without a context, every system type goes through the generic
            // BLLCacheManager cast here, using the caller's context.
            ObjectInstanceBase objInst = ObjectDAO.GetObjectInstanceBase(daoContext, objectInstanceID);
            
            if (objInst != null
                && objInst.ObjectTypeID < 0)
            {                   
                // TYPE SYSTEME GÉNÉRIQUE
                Type systemType = BLLCacheManager.GetBOType((CommonSystemTypesID)objInst.ObjectTypeID);
                object systemTypeInstance = Activator.CreateInstance(systemType);

                this.CastObjectInstanceToBusinessClass(
                    daoContext,
                    objInst,
                    ref systemTypeInstance,
                    objInst.ApplicationID,
                    languageID);

                return (ObjectInstanceBase)systemTypeInstance;
            }
            else if (objInst != null)
                objInst.Name = this.GetLocalEntityName(daoContext,
                    CommonSystemTypesID.ObjectInstance,
                    objInst,
                    languageID,
                    (int)BO.Property.CommonSystemPropertyDefinitionsID.Name,
                    0);

            // For user objects the base record itself is returned, not converted to
            // ObjectInstance, with Name already replaced just above by the Name property localized
            // for languageID; null when the record was not found.
            return objInst;
        }
        #endregion


        #region GetAllObjectInstances
        private List<ObjectInstanceBase> GetAllObjectInstances(
            Guid userGuid,
            int languageID,
            int? applicationID = null,
            int? objectTypeID = null,
            int? parentObjectID = null,
            int? objectTypeReferenceID = null,
            bool rootOnly = true,
            bool lookForSub = true)
        {
            // Fetches the tree-node instances matching the optional application, type, parent and
            // reference filters before any rights are checked.
            ObjectInstanceBase[] instances = ObjectDAO.GetObjectInstancesTreeNode(
                applicationID,
                objectTypeID,
                parentObjectID,
                objectTypeReferenceID,
                rootOnly,
                lookForSub);

            List<ObjectInstanceBase> result = new List<ObjectInstanceBase>();

            // Autorisation
            int objectGroupId = -1;
            bool isAdmin = false;
            int userid = -1;

            // A negative objectTypeID is checked as that system type; a missing or non-negative
            // one is checked as a generic ObjectInstance. Example: -3 checks rights on system type
            // -3, while 12 checks rights on ObjectInstance.
            CommonSystemTypesID? commonSystemTypesID = objectTypeID.HasValue && objectTypeID.Value < 0 ? (CommonSystemTypesID?)objectTypeID : CommonSystemTypesID.ObjectInstance;

            // The see-data check yields the task's object group id, the admin flag and the user id
            // used below; a failed check leaves the result empty.
            if (this.IsAuthorized(commonSystemTypesID.Value, userGuid, TaskTypes.C_SEE_DATA, out objectGroupId, out isAdmin, out userid))
            {
                // Every instance is cast to ObjectInstance, so any other subtype in the array
                // throws. Results are grouped by object group in order of first appearance: groups
                // [2, 5, 2] yield both group-2 instances, then the group-5 one.
                foreach (int objectGroupID in instances.Select(e => ((ObjectInstance)e).ObjectGroupID).Distinct())
                {
                    // ADMIN ou bonne task d'accès?
                    if (isAdmin || this.IsAuthorized(objectGroupId, userid, objectGroupID))
                    {
                        result.AddRange(
                            instances.Where(
                                e => ((ObjectInstance)e).ObjectGroupID == objectGroupID));
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the object instances matching the filter that the user is allowed to see
        /// </summary>
        public List<ObjectInstanceBase> GetAllInstances(
            Guid userGuid,
            FilterBase filter)
        {
            // Returned empty when a non-admin user is unknown or lacks the see-data task for the
            // requested type.
            List<ObjectInstanceBase> obj = new List<ObjectInstanceBase>();

            // filter by objectGroupID           
            int objectGroupId = -1;
            bool isAdmin = false;
            int userid = -1;

            using (IDisposable daoContext = this.ObjectDAO.GetDaoContext())
            {
                // Positive type ids are user object types and are checked as ObjectInstance; a
                // negative system type is checked as itself. With no type given, no task check
                // happens and objectGroupId stays -1.
                CommonSystemTypesID? commonSystemTypesID = filter.CommonSystemTypesID.HasValue && filter.CommonSystemTypesID > 0 ? CommonSystemTypesID.ObjectInstance : filter.CommonSystemTypesID;

                // droit filtre niveau objet
                bool userFound = this.CheckUser(userGuid, out userid, out isAdmin);

                if (!isAdmin && commonSystemTypesID.HasValue)
                {
                    // Non-admins must both exist and hold the see-data task for the type;
                    // otherwise the empty list is returned at once.
                    if (!userFound || !this.FindTaskID(commonSystemTypesID.Value, TaskTypes.C_SEE_DATA, out objectGroupId))
                        return obj;
                }
                // end

                // get object by prop
                ObjectInstance[] objInstances = new ObjectInstance[0];

                // Exactly one selection strategy runs, in priority order: a single object by id, a
                // property-value match, or a name match.
                if (filter.ObjectID.HasValue)
                {
                    List<ObjectInstance> list = new List<ObjectInstance>();
                    list.Add(this.ObjectDAO.GetObjectInstance(filter.ObjectID.Value));
                    objInstances = list.ToArray();
                }
                else if (filter.IsGettingByProperty)
                {
                    // using property filter
                    if (filter.IsNumericalPropertyId)
                    {
                        // A value that is not IConvertible leaves the array empty, so the call
                        // returns no objects.
                        IConvertible convert = filter.PropertyValue as IConvertible;

                        if (convert != null)
                        {
                            double value = 0.0;
                            bool myBool;

                            if (Boolean.TryParse(convert.ToString(), out myBool))
                                value = Convert.ToDouble(myBool);
                            else
                                value = convert.ToDouble(null);

                            objInstances = this.ObjectDAO.GetObjectInstancesByPropertyValue(
                                daoContext,
                                (int?)filter.CommonSystemTypesID,
                                filter.ApplicationId,
                                filter.PropertyId,
                                value,
                                null, null, null,
                                filter.NonSystemObjectsOnly);
                        }
                    }
                    else
                    {
                        // TYPE DE LA PROPRIÉTÉ À VALEUR NON NUMÉRIQUE
                        PropertyType typeInfo = PropertyType.GetPropertyType(PropertyDefinitionsLibrary.Instance[filter.PropertyId.Value].TypeID);

                        // The property's type comes from PropertyDefinitionsLibrary, so PropertyId
                        // must be set here. Dates are rendered with the invariant culture so the
                        // searched text does not depend on the server's culture.
                        if (typeInfo.IsDateTime())
                        {
                            objInstances = this.ObjectDAO.GetObjectInstancesByPropertyValue(
                                daoContext,
                                (int?)filter.CommonSystemTypesID,
                                filter.ApplicationId,
                                filter.PropertyId,
                                Convert.ToDateTime(filter.PropertyValue).ToString(CultureInfo.InvariantCulture),
                                null, null, null,
                                filter.NonSystemObjectsOnly);
                        }
                        else
                        {
                            objInstances = this.ObjectDAO.GetObjectInstancesByPropertyValue(
                                daoContext,
                                (int?)filter.CommonSystemTypesID,
                                filter.ApplicationId,
                                filter.PropertyId,
                                filter.PropertyValue.ToString(),
                                null, null, null,
                                filter.NonSystemObjectsOnly);
                        }
                    }
                }
                else
                {
                    // only object name filtered
                    objInstances = this.ObjectDAO.GetObjectInstances(
                        daoContext,
                        (int?)filter.CommonSystemTypesID,
                        filter.ApplicationId,
                        filter.ObjectName,
                        null, null, 
                        filter.NonSystemObjectsOnly);
                }

                // The optional workflow filter keeps instances that have a state (WFStateID above
                // -1) when true, or those without one when false.
                if (filter.HasWFStatus.HasValue)
                {
                    if (filter.HasWFStatus.Value)
                        objInstances = objInstances.Where(instance => instance.WFStateID > -1).ToArray();
                    else
                        objInstances = objInstances.Where(instance => instance.WFStateID <= -1).ToArray();
                }

                // with object group filter
                foreach (int objectGroupID in objInstances.Select(e => e.ObjectGroupID).Distinct())
                {
                    // filter by admin AND ObjectGroupID
                    if (isAdmin || IsAuthorized(userid, objectGroupId, objectGroupID))
                    {
                        // Each object group present is added whole when the user is admin or is
                        // authorized for that group against the see-data task group.
                        obj.AddRange(
                            objInstances.Where(e => e.ObjectGroupID == objectGroupID));
                    }
                }

                // Plain instances are returned for ONLY_OBJECTS, when no type is given, and for
                // the User and ObjectInstance types; every other system type is cast into its
                // business class.
                if (filter.ReturnType == FilterBase.TypeToReturn.ONLY_OBJECTS
                    || !filter.CommonSystemTypesID.HasValue
                    || filter.CommonSystemTypesID == CommonSystemTypesID.User
                    || filter.CommonSystemTypesID == CommonSystemTypesID.ObjectInstance)
                    return obj;


                // Lazy loading is requested only for OBJECTS_AND_LAZY, and the cast receives the
                // user id, admin flag and task group id along with the workflow-filtered
                // instances.
                return this.CastObjectInstances(daoContext,
                    (int)filter.CommonSystemTypesID.Value,
                    filter.ApplicationId,
                    filter.LanguageId,
                    filter.ReturnType == FilterBase.TypeToReturn.OBJECTS_AND_LAZY ? true : false,
                    userid,
                    isAdmin,
                    objectGroupId,
                    objInstances);
            }
        }
        #endregion

        /// <summary>
        /// Cherche les objets parents qui contiennent l'objet fils qui est référencé par objectID (sinon tous)
        /// </summary>
        public List<ObjectInstanceBase> GetParentInstances(Guid userGuid, FilterBase filter)
        {
            // Collects, per object type, the instances that reference the child named in the
            // filter, under the same see-data rules as GetAllInstances.
            List<ObjectInstanceBase> obj = new List<ObjectInstanceBase>();

            // filter by objectGroupID           
            int objectGroupId = -1;
            bool isAdmin = false;
            int userid = -1;

            using (IDisposable daoContext = this.ObjectDAO.GetDaoContext())
            {
                // The user lookup runs once; unlike GetAllInstances, a missing user is handled per
                // type below instead of returning at once.
                bool userFound = this.CheckUser(userGuid, out userid, out isAdmin);

                // ChildObjectInstanceId and ReferenceId must be set, since their Value is read
                // unconditionally; the child supplies the application id for every cast below.
                ObjectInstanceBase childInstance = this.ObjectDAO.GetObjectInstanceBase(daoContext, filter.ChildObjectInstanceId.Value);

                ObjectInstance[] objInstances = this.ObjectDAO.GetObjectInstancesByReference(
                    daoContext,
                    filter.ChildObjectInstanceId.Value,
                    (int)filter.ReferenceId.Value);

                // si le filtrage se fait par propriété
                List<int> filteredinstances = null;
                // With a property filter, the matching ids come from a full GetAllInstances call
                // with the same filter and user, so they already reflect that method's rights
                // checks.
                if (filter.PropertyId.HasValue)
                {
                    filteredinstances = this.GetAllInstances(
                        userGuid,
                        filter)
                            .Select<ObjectInstanceBase, int>(instance => instance.ID).Distinct().ToList();
                }


                // for each objectTypeID
                foreach (int objectTypeID in objInstances.Select(e => e.ObjectTypeID).Distinct())
                {
                    // Same mapping as GetAllInstances: positive ids check ObjectInstance rights,
                    // others check their own system type. objectGroupId is refreshed by FindTaskID
                    // for each type.
                    CommonSystemTypesID commonSystemTypesID = objectTypeID > 0 ? CommonSystemTypesID.ObjectInstance : (CommonSystemTypesID)objectTypeID;

                    // Admin ? Bonne tache de l'utilisateur sinon ON skip au type d'objet suivant
                    if (!(isAdmin || (
                            userFound &&
                            this.FindTaskID(commonSystemTypesID, TaskTypes.C_SEE_DATA, out objectGroupId))))
                    {
                        // A type the user may not see is skipped while the other types still
                        // contribute.
                        continue;
                    }


                    // Without a property filter, or when filtering by Name, the property id and
                    // value are handed to the cast itself.
                    if (!filter.PropertyId.HasValue || filter.PropertyId == (int)BO.Property.CommonSystemPropertyDefinitionsID.Name)
                    {
                        obj.AddRange(this.CastObjectInstances(
                            daoContext,
                            objectTypeID,
                            childInstance.ApplicationID,
                            filter.LanguageId,
                            filter.ReturnType == FilterBase.TypeToReturn.OBJECTS_AND_LAZY ? true : false,
                            userid,
                            isAdmin,
                            objectGroupId,
                            objInstances.Where(e => e.ObjectTypeID == objectTypeID).ToArray(),
                            filter.PropertyId,
                            filter.PropertyValue));
                    }
                    // si le filtrage se fait par propriété
                    else if (filter.PropertyId.HasValue)
                    {
                        // For other properties, cast results are kept only when their ID is among
                        // the property-matched ids; since those ids are distinct, each result
                        // appears at most once. Example: cast ids [10, 11, 12] with matches [11,
                        // 30] keep only 11.
                        obj.AddRange(this.CastObjectInstances(
                                daoContext,
                                objectTypeID,
                                childInstance.ApplicationID,
                                filter.LanguageId,
                                filter.ReturnType == FilterBase.TypeToReturn.OBJECTS_AND_LAZY ? true : false,
                                userid,
                                isAdmin,
                                objectGroupId,
                                objInstances.Where(e => e.ObjectTypeID == objectTypeID).ToArray())
                                .SelectMany(t1 => filteredinstances, (t1, t2) => new { t1, t2 })
                                .Where(e => e.t1.ID == e.t2)
                                .Select(e => e.t1).ToList());
                    }
                    else
                    {
                        // CAST ET LazyLoad si demandé.
                        obj.AddRange(this.CastObjectInstances(
                            daoContext,
                            objectTypeID,
                            childInstance.ApplicationID,
                            filter.LanguageId,
                            filter.ReturnType == FilterBase.TypeToReturn.OBJECTS_AND_LAZY ? true : false,
                            userid,
                            isAdmin,
                            objectGroupId,
                            objInstances.Where(
                                e => e.ObjectTypeID == objectTypeID).ToArray()));
                    }
                }
            }
            // Results are concatenated in the order the types first appear among the referencing
            // instances.
            return obj;
        }

    }
}

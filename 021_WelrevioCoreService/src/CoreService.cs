/*
 * Exposes the core entity store as a per-session WCF service whose methods mostly follow one path:
 * check the static readiness flag, check the caller's right with BLLManager.IsAuthorized, hand the
 * work to the shared BLLManager, and on success send Creation, Update or Delete events through an
 * IPublisher. The readiness flag is set only by the background task started in
 * CreateSystemEntities, so that call must run and finish before the guarded methods return data.
 * Until then they return ENTITIES_NOT_CREATED, null or zero. All sessions share the static flag,
 * logger and BLLManager, while each session gets its own instance. Some members skip the guards
 * and pass straight through to BLLManager, such as the time-zone, event-log, import and export
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using NLog;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.UI.Grid;
using Welrevio.BO.Util;
using Welrevio.DiscoveryProxy;
using Welrevio.BLLArchive;
using Welrevio.BO.Services;
using System.IO;
using Welrevio.BO.Units;
using Welrevio.BLLCore;
using CalcEngine;
using System.Security.Cryptography.X509Certificates;
using Welrevio.BO.Security;
using Welrevio.Utilities;
using Welrevio.Utilities.Service;
using Welrevio.BO.DataManipulators;
using TimeZone = Welrevio.BO.Localization.TimeZone;

namespace Welrevio.CoreService
{
    /// <summary>
    /// WCF creates one instance per client session and, with single concurrency, handles one call
    /// at a time on that instance; calls from different sessions can still reach the static fields
    /// below at the same time. MaxItemsInObjectGraph is int.MaxValue, so the serializer does not
    /// cap how many objects a large entity graph may hold.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, Namespace = @"http://corehost.example/services/", MaxItemsInObjectGraph = 2147483647)]
    public class CoreService : Welrevio.BO.Services.RensanixBaseSvc, ICoreService
    {
        #region Class Variables

        /// <summary>
        /// Lock object used only by CreateSystemEntities, so its flag check and the start of the
        /// creation task do not interleave between sessions.
        /// </summary>
        static private Object _mylock = new Object();
        /// <summary>
        /// Shared readiness flag that most service methods test first. It starts false and is set
        /// to true only at the end of the creation task in CreateSystemEntities, and nothing in
        /// this class sets it back.
        /// </summary>
        internal static Boolean _entitiescreated = false;
        /// <summary>
        /// One NLog logger shared by every instance, used for authorization warnings, errors and
        /// creation progress.
        /// </summary>
        public static Logger logger = LogManager.GetCurrentClassLogger();

        //User_Guid for system created BO
        internal static Guid CoreServiceUserGuid = new Guid(@"3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");
        /// <summary>
        /// Read once when the type is initialised: the configured "ServiceName" value, or by
        /// default the machine's DNS host name followed by a backslash and MiviRo.
        /// </summary>
        internal static String CoreName = ConfigManager.GetConfigValue("ServiceName", System.Net.Dns.GetHostName() + "\\MiviRo", false);
        /// <summary>
        /// Single manager from BLLManager.GetManager shared by all sessions. Every entity read,
        /// write, authorization check and delete in this class goes through it.
        /// </summary>
        internal static BLLManager BLLManager = BLLManager.GetManager();
        /// <summary>
        /// Builds the certificate text in a fresh StringBuilder on each read and returns it as a
        /// new string.
        /// </summary>
        internal static string EmbeddedCertificate
        {
            get
            {
                var cert = new StringBuilder();
                cert.Append("<EMBEDDED_CERTIFICATE_PFX_BASE64>");
                return cert.ToString();
            }
        }
        #endregion
        
        #region Constructors
        public CoreService() : base(){}
        #endregion

        #region RensanixBaseSvc Service methods
        /// <summary>
        /// Any call fails with an exception, so this core service never accepts core registrations
        /// through the base-class contract.
        /// </summary>
        public override void RegisterCore(Guid coreGuid, string coreName, Uri coreUri)
        {
            throw new Exception("RegisterCore service method should not be called on core service");
        }
        #endregion

        /// <summary>
        /// Gets whether the system entities have been created or not.
        /// </summary>
        internal new static Boolean EntitiesCreated { get { return _entitiescreated;} }  
        /// <summary>
        /// Returns at once and does the work on a thread-pool task. Because the flag is set only
        /// when that task ends, calls that arrive during creation still get the not-created
        /// answers.
        /// </summary>
        public void CreateSystemEntities(Boolean createTasks)
        {
            // The flag test and the task start happen under the lock, so sessions calling this
            // together go through that step one at a time.
            lock (_mylock)
            {
                if (!_entitiescreated)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                       {
                           // Creation runs under the fixed system user GUID, with the caller's
                           // createTasks choice and the public methods of CoreService found by
                           // reflection.
                           CoreService.BLLManager.CreateSystemEntities(CoreServiceUserGuid, createTasks, typeof(CoreService).GetMethods());
                           CoreService._entitiescreated = true;
                           CoreService.logger.Debug("CreateSystemEntities done!!");
                       });
            }
        }

        /// <summary>
        /// Pass-through with no readiness or authorization check. The maximum length is looked up
        /// by the type name and property name strings.
        /// </summary>
        public int GetMaxLength(String type, string propertyName)
        {
            return BLLManager.GetMaxLength(type, propertyName);
        }

        #region Service methods
        public ResultInfo GetCache(EntityBase entityBase, string controlID)
        {
           return null;
        }
        public ResultInfo SetCache(EntityBase entityBase, string controlID)
        {
            return null;
        }
        #endregion

        #region Security
        /// <summary>
        /// Before entities exist this returns an empty list rather than null, so callers can loop
        /// over the result without a null check.
        /// </summary>
        public List<Welrevio.BO.Security.UserAuthorization> GetUserAuthorizations(Guid userGuid)
        {
            if (!_entitiescreated) return new List<UserAuthorization>();
            // The 'as' cast gives null when the result object is not a List<UserAuthorization>,
            // for example when the lookup produced no list.
            return BLLManager.GetUserAuthorizations(userGuid).Object as List<UserAuthorization>;
        }
        #endregion
        #region Service methods
        /// <summary>
        /// A readiness probe: it reports SUCCESS only after the creation task has finished and
        /// ENTITIES_NOT_CREATED before that.
        /// </summary>
        public ResultInfo Ping()
        {
            if (!_entitiescreated)
                return Results.ENTITIES_NOT_CREATED;
            return Results.SUCCESS;
        }
        #endregion

        #region Service methods
        /// <summary>
        /// Saves an entity through BLLManager.Set and tells listeners what changed. The result's
        /// IsCreation picks between Creation and Update for the saved entity, and a Delete event
        /// goes out for each object the save removed.
        /// </summary>
        public ResultInfo Set(EntityBase oib, System.Guid userGuid)
        {
            if (!_entitiescreated)
                return Results.ENTITIES_NOT_CREATED;
            if (oib == null)
            {
                // A null entity is refused before any BLL work, so no events are published.
                return Results.INVALID_PARAMETERS;
            }
            ResultInfo result = BLLManager.Set(oib, userGuid, null, null);
            // Events go out only after a successful save. A failed result is returned to the
            // caller with no notification.
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                   delegate(IPublisher service)
                   {
                       // The event uses the type and ID held by oib after the save, so a newly
                       // created entity is announced under the ID it was given while being saved.
                       if (result.IsCreation) service.Publish(oib.ObjectTypeID, oib.ID, null, EventType.Creation, "");
                       else service.Publish(oib.ObjectTypeID, oib.ID, null, EventType.Update, "");
                       // ObjectDeletedIDs maps each removed instance ID to its object type ID. For
                       // example, an entry {42: 7} publishes Delete for type 7, instance 42.
                       if (result.ObjectDeletedIDs != null)
                           foreach (int id in result.ObjectDeletedIDs.Keys)
                           {
                               service.Publish(result.ObjectDeletedIDs[id], id, null, EventType.Delete, "");
                           }
                   }
                );
            }
            return result;
        }

        /// <summary>
        /// Changes an archive database's connection string. It needs the Update right on the
        /// ArchiveDatabase system type, and the work is done by BLLArchiveManager, not by
        /// BLLManager.
        /// </summary>
        public ResultInfo UpdateConfiguration(string dbName, string connectionString, Guid userGuid)
        {
            if (!_entitiescreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ArchiveDatabase, userGuid, TaskTypes.Update))
            {
                return BLLArchiveManager.UpdateConfiguration(dbName, connectionString);
            }
            else
                return Results.NOT_AUTHORIZED;
        }
        #endregion

        #region Service methods
        /// <summary>
        /// Saves objectInstance as a child of the given parent under an optional reference. Unlike
        /// Set, it has no readiness or null check before calling BLLManager.SetChild.
        /// </summary>
        public ResultInfo SetChild(int parentEntityBaseID , EntityBase objectInstance, int? referenceID, Guid userGuid)
        {
            // The BLL call does the linking and saving, and its IsCreation and IsSuccessful flags
            // drive the events below.
            ResultInfo result = BLLManager.SetChild(parentEntityBaseID, objectInstance, referenceID, userGuid);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                service =>
                {
                    if (result.IsCreation) service.Publish(objectInstance.ObjectTypeID, objectInstance.ID, null, EventType.Creation, "");
                    else service.Publish(objectInstance.ObjectTypeID, objectInstance.ID, null, EventType.Update, "");
                    //if instance is inverted we must let the top-level parents know that their state has changed: their group property changed
                    if (referenceID != null)
                    {
                        // Asks for every parent that reaches this child through the given
                        // reference, so each of them can be told its state changed. The nullable
                        // referenceID is cast to the SystemObjectTypeReferenceID enum.
                        FilterBase filter = new FilterBase()
                        {
                            ChildObjectInstanceId = objectInstance.ID,
                            ReferenceId = (SystemObjectTypeReferenceID)referenceID.Value,
                            ReturnType = FilterBase.TypeToReturn.AllParents
                        };
                        // The parent lookup runs as the calling user, so parents hidden from that
                        // user by the filter are not notified.
                        List<EntityBase> parents = BLLManager.GetByFilters(userGuid, filter).ResultArray;
                        // A null or empty parent list skips this step, and only the child's own
                        // event is published.
                        if (parents != null && parents.Count > 0)
                        {
                            foreach (EntityBase parent in parents)
                            {
                                service.Publish(parent.ObjectTypeID, parent.ID, null, EventType.Update, "");
                            }
                        }
                    }
                });
            }
            return result;
        }

        /// <summary>
        /// Returns one entity, or null when entities are not ready, the user lacks the right or
        /// nothing is found. A user may always read their own user record: this applies when the
        /// type is User, propertyId is the Guid property and propertyValue is the caller's own GUID
        /// as a string.
        /// </summary>
        public Welrevio.BO.EntityBase Get(Int32 entityId, Welrevio.BO.SystemTypes.CommonSystemTypesID systemTypeId, System.Guid userGuid, Int32 languageId, Int32? propertyId = null, object propertyValue = null)
        {
            // Before creation completes, every request returns null, including self-lookups.
            if (!EntitiesCreated) return null;
          
            
            /* webportal asks if the supplied user has the required authorizations */
            EntityBase eb = null;
            /* gets to know if the requested user has the access to the requested action and object type instance */
            if (systemTypeId == CommonSystemTypesID.User && ((string)propertyValue == userGuid.ToString() && propertyId == (int)SecuritySystemPropertyDefinitionsID.Guid))
            {
                /* gets the user maestro form the database */
                eb = BLLManager.GetUserMaestro(new Guid((string)propertyValue), -1);
            }
            else if (BLLManager.IsAuthorized(systemTypeId, userGuid, TaskTypes.View))
            {// gets the required object instance using the BLLManager
                // Reached only when the View right on the requested system type is granted. The
                // lookup can use the entity ID or a property ID and value pair.
                eb = BLLManager.Get(entityId, languageId, systemTypeId, propertyId, propertyValue);            
            }
            else
            {
                // Only the log records a refusal. The caller gets null, the same value it gets
                // before entities exist.
                logger.Error("Get: " + Results.NOT_AUTHORIZED.Message);
            }

            return eb;
        }
        #endregion

        #region Service methods
        /// <summary>
        /// Deletes an instance, optionally with its children, and publishes a Delete event for each
        /// removed object. The result tells apart a missing instance, a refused user and an
        /// unexpected failure.
        /// </summary>
        public ResultInfo Delete(Int32 entityBaseId, CommonSystemTypesID objectTypeId, Guid userGuid, Boolean recursive, Int32? parentEntityBaseId)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = null;
            try
            {
                logger.Debug("Deleting entity base instance id " + entityBaseId);
                // The instance is loaded first so the Delete right can be checked against this
                // instance and not just against objectTypeId. A missing instance ends with
                // OBJECT_INSTANCE_ID_DOES_NOT_EXIST.
                ObjectInstanceBase objInstance = BLLManager.GetObjectInstanceBase(entityBaseId, -1);
                if (objInstance == null)
                    result = Results.OBJECT_INSTANCE_ID_DOES_NOT_EXIST;
                else
                {
                    if (BLLManager.IsAuthorized(objInstance, userGuid, TaskTypes.Delete))
                    {
                        // BLLManager.Delete fills this map through the ref parameter with every
                        // removed instance ID and its type ID, which may include children when
                        // recursive is true.
                        Dictionary<int, int> objectDeletedIDs = new Dictionary<int, int>();
                        result = BLLManager.Delete(entityBaseId, objectTypeId, recursive, parentEntityBaseId, ref objectDeletedIDs);
                        if (result.IsSuccessful)
                        {
                            ServiceConnection<IPublisher>.Use(
                               service =>
                               {
                                   // Each entry is published as its own Delete event. For example,
                                   // deleting instance 10 of type 3 with child 11 of type 4 gives
                                   // two events: (3, 10) and (4, 11).
                                   foreach (int id in objectDeletedIDs.Keys)
                                   {
                                       service.Publish(objectDeletedIDs[id], id, null, EventType.Delete, "");
                                   }
                               }
                            );
                        }
                    }
                    else
                        result = Results.NOT_AUTHORIZED;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into UNEXPECTED_ERROR, so it never reaches
                // the WCF caller as a fault.
                logger.Error("Exception occured while deleting object instance id" + entityBaseId, ex);
                result = Results.UNEXPECTED_ERROR;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Property information for one instance, wrapped by CreateGridResultInfo with the caller's
        /// grid settings. No authorization check is made here beyond passing userGuid to
        /// BLLManager.
        /// </summary>
        public GridResultInfo<ObjectPropertyInformation> GetObjectPropertiesInformation(Guid userGuid, int languageID, int objectInstanceID, GridSettings gridSettings)
        {
            if (!EntitiesCreated)
                return null;
            return GridResultInfo<ObjectPropertyInformation>.CreateGridResultInfo(BLLManager.GetObjectPropertiesInformation(userGuid, languageID, objectInstanceID),gridSettings);
        }

        /// <summary>
        /// Pass-through filter query. Any authorization is left to BLLManager, which receives the
        /// calling user.
        /// </summary>
        public GridResultInfo<EntityBase> GetByFilters(Guid userGuid, FilterBase filter)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetByFilters(userGuid, filter);
        }

        /// <summary>
        /// Optional parameters narrow the list by start ID, count, application, property value or
        /// name. The language defaults to English.
        /// </summary>
        public List<EntityBase> GetListOfEntitiesBaseByFilter(Guid userGuid, CommonSystemTypesID systemTypeId, int? startObjectInstanceID = null, int? count = null, int? applicationId = null, int? propertyId = null, object propertyValue = null, string objectName = null, int languageId = (int)Language.English)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetListOfEntitiesBaseByFilter(userGuid, systemTypeId, startObjectInstanceID, count, applicationId, propertyId, propertyValue, objectName, languageId);
        }
        /// <summary>
        /// Runs the same query as GetListOfEntitiesBaseByFilter but returns only the IDs, sorted in
        /// ascending order.
        /// </summary>
        public List<int> GetListOfEntitiesBaseIdByFilter(Guid userGuid, CommonSystemTypesID systemTypeId, int? startObjectInstanceID = null, int? count = null, int? applicationId = null, int? propertyId = null, object propertyValue = null, string objectName = null, int languageId = (int)Language.English)
        {
            if (!EntitiesCreated)
                return null;
            // The IDs are sorted here whatever order the BLL returns. For example, entities 9, 2
            // and 5 give [2, 5, 9].
            return (from e in BLLManager.GetListOfEntitiesBaseByFilter(userGuid, systemTypeId, startObjectInstanceID, count, applicationId, propertyId, propertyValue, objectName, languageId) orderby e.ID select e.ID).ToList();            
        }
        /// <summary>
        /// Before entities exist this returns 0, which callers cannot tell apart from an empty
        /// match. No user is passed, so no authorization applies.
        /// </summary>
        public int GetNumberOfEntitiesByFilter(CommonSystemTypesID systemTypeId, int? applicationId = null, int? propertyId = null, object propertyValue = null)
        {
            if (!EntitiesCreated)
                return 0;
            return BLLManager.GetNumberOfEntitiesByFilter(systemTypeId, applicationId, propertyId, propertyValue);
        }

        /// <summary>
        /// Needs the View right on the Unit system type. A refusal is logged and returns null, the
        /// same as the not-ready case.
        /// </summary>
        public Unit[] GetUnitsByProperty(int propertyDefinitionID, Guid userGuid)
        {
            if (!EntitiesCreated)
                return null;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.Unit, userGuid, TaskTypes.View))
            {
                return BLLManager.GetUnitsByProperty(propertyDefinitionID);
            }
            else
            {
                logger.Error("GetUnitsByProperty: " + Results.NOT_AUTHORIZED.Message);
                return null;
            }
        }

        /// <summary>
        /// Time-zone lookups go straight to BLLManager and do not depend on the readiness flag.
        /// </summary>
        public TimeZone GetTimeZone(int timeZoneID)
        {
            return BLLManager.GetTimeZone(timeZoneID);
        }

        /// <summary>
        /// Returns the full time-zone list shaped into a grid result by the caller's grid settings.
        /// </summary>
        public GridResultInfo<TimeZone> GetTimeZones(GridSettings gridSettings)
        {
            return GridResultInfo<TimeZone>.CreateGridResultInfo(BLLManager.GetTimeZones(), gridSettings);
        }

//SystemTypeSetting
        #region SystemTypeSettings
        public ResultInfo AddSystemTypeSetting(Guid userGuid, int languageId, SystemTypeSetting systemTypeSetting)
        {
            // Adding a setting needs the Create right twice: once on SystemTypeSetting itself and
            // once on the system type the setting targets.
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            // Both checks must pass. Because && short-circuits, the second check runs only when
            // the first one succeeds.
            if (BLLManager.IsAuthorized(CommonSystemTypesID.SystemTypeSetting, userGuid, TaskTypes.Create) && BLLManager.IsAuthorized(systemTypeSetting.SystemTypeID, userGuid, TaskTypes.Create))
            { 
                ResultInfo result= BLLManager.Set(systemTypeSetting);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           // When the setting is tied to a specific entity, that entity gets an
                           // Update event, so listeners of the target learn its settings changed.
                           if (systemTypeSetting.EntityID != null)
                               service.Publish((int)systemTypeSetting.SystemTypeID, (int)systemTypeSetting.EntityID, null, EventType.Update, "");
                           // The setting is always announced as a Creation here, whatever the save
                           // result's IsCreation says.
                           service.Publish((int)CommonSystemTypesID.SystemTypeSetting, systemTypeSetting.ID, null, EventType.Creation, "");
                       }
                    );
                }
                return result;
            }
            else
            {

                return Results.NOT_AUTHORIZED;
            }
        }

        /// <summary>
        /// Deleting needs only the Delete right on SystemTypeSetting. The setting's target type is
        /// not checked, unlike in add and set.
        /// </summary>
        public ResultInfo DeleteSystemTypeSetting(Guid userGuid, int systemTypeSettingID)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            // BLLManager deletes by ID alone, and a Delete event for that ID follows only on
            // success.
            if (BLLManager.IsAuthorized(CommonSystemTypesID.SystemTypeSetting, userGuid, TaskTypes.Delete))
            {
                ResultInfo result = BLLManager.DeleteSystemTypeSetting(systemTypeSettingID);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           service.Publish((int)CommonSystemTypesID.SystemTypeSetting, systemTypeSettingID, null, EventType.Delete, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                return Results.NOT_AUTHORIZED;
            }
        }

        /// <summary>
        /// Like AddSystemTypeSetting but needs the Update right on both types. It reports Creation
        /// or Update according to the save result and sends no event to the target entity.
        /// </summary>
        public ResultInfo SetSystemTypeSetting(Guid userGuid, int languageId, SystemTypeSetting systemTypeSetting)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.SystemTypeSetting, userGuid, TaskTypes.Update) && BLLManager.IsAuthorized(systemTypeSetting.SystemTypeID, userGuid, TaskTypes.Update))
            {
                ResultInfo result= BLLManager.Set(systemTypeSetting);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           // IsCreation lets this same method insert a setting that does not exist
                           // yet while still publishing the right event type.
                           service.Publish((int)CommonSystemTypesID.SystemTypeSetting, systemTypeSetting.ID, null, result.IsCreation ? EventType.Creation : EventType.Update, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                return Results.NOT_AUTHORIZED;
            }
        }

        /// <summary>
        /// Returns settings filtered by the optional application, type and instance, in grid form.
        /// A refusal comes back inside the grid result as NOT_AUTHORIZED, not as null.
        /// </summary>
        public GridResultInfo<SystemTypeSetting> GetSystemTypeSettings(Guid userGuid, int? systemType, int? applicationID, int languageId, int? objectInstanceId, GridSettings gridSettings)
        {
            if (!EntitiesCreated)
                return null;
            // With no systemType given, only the View right on SystemTypeSetting is needed. With
            // one given, View on that type is needed as well.
            if (BLLManager.IsAuthorized(CommonSystemTypesID.SystemTypeSetting, userGuid, TaskTypes.View)
                && (systemType == null || BLLManager.IsAuthorized((CommonSystemTypesID)systemType.Value, userGuid, TaskTypes.View)))
            {
                return GridResultInfo<SystemTypeSetting>.CreateGridResultInfo(BLLManager.GetSystemTypeSettings(applicationID, systemType, objectInstanceId, languageId), gridSettings);
            }
            else
            {
                return new GridResultInfo<SystemTypeSetting>(Results.NOT_AUTHORIZED);
            }
        }

        #endregion
//ObjectType
        #region ObjectTypes
        public ResultInfo AddObjectType(Guid userGuid, ObjectTypeGrid objectType)
        {
            // Needs the Create right on ObjectType. A refusal is logged as a warning with the
            // user's GUID.
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Create))
            {
                // The same BLLManager.Set overload serves both add and update. The method used
                // decides only which right is checked and how the event is labelled.
                ResultInfo result = BLLManager.Set(userGuid, objectType);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           // IsCreation decides the event, so saving an object type that already
                           // exists is announced as an Update.
                           service.Publish((int)CommonSystemTypesID.ObjectType, objectType.ID, null, result.IsCreation ? EventType.Creation : EventType.Update, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                // The refusal is logged at Warn with the user GUID before NOT_AUTHORIZED is
                // returned.
                logger.Warn("Attempt to add object type by not authorized user: " + userGuid);
                return Results.NOT_AUTHORIZED;
            }
        }

        /// <summary>
        /// Needs the Update right on ObjectType and always publishes Update on success, even if the
        /// save created the type.
        /// </summary>
        public ResultInfo UpdateObjectType(Guid userGuid, ObjectTypeGrid objectType)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Update))
            {
                // Calls the same save as AddObjectType, so the BLL decides whether it inserts or
                // updates.
                ResultInfo result = BLLManager.Set(userGuid, objectType);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           service.Publish((int)CommonSystemTypesID.ObjectType, objectType.ID, null, EventType.Update, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                logger.Warn("Attempt to edit object type by not authorized user: " + userGuid);
                return Results.NOT_AUTHORIZED;
            }
        }

        /// <summary>
        /// Needs the Delete right on ObjectType. Only the type itself is announced, and no events
        /// are sent for instances of that type.
        /// </summary>
        public ResultInfo DeleteObjectType(Guid userGuid, int objectTypeId)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Delete))
            {
                ResultInfo result = BLLManager.DeleteObjectType(objectTypeId);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeId, null, EventType.Delete, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                logger.Warn("Attempt to delete object type by not authorized user: " + userGuid);
                return Results.NOT_AUTHORIZED;
            }
        }

        /// <summary>
        /// Returns the object type for the given ID if the caller has View on ObjectType. A refusal
        /// and the not-ready case both return null.
        /// </summary>
        public ObjectType GetObjectType(Guid userGuid, int objectTypeId, int languageId)
        {
            if (!EntitiesCreated)
                return null;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                return BLLManager.GetObjectType(objectTypeId);
            }
            else
            {
                logger.Warn("Attempt to view object type by not authorized user: " + userGuid);
                return null;
            }
        }

        /// <summary>
        /// Lists each property definition of an object type as a KeyValues entry. The key is the
        /// definition ID, and the values are Name and IsString (the property type's string check as
        /// "True" or "False"). The list is sorted by name in the requested direction. Any exception
        /// is logged and gives null.
        /// </summary>
        public List<KeyValues> GetObjectTypePropertiesList(Guid userGuid, int objectTypeId, int languageId, SortOrder orderBy)
        {
            if (!EntitiesCreated)
                return null;
            try
            {
                if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
                {
                    ObjectType ot = BLLManager.GetObjectType(objectTypeId);
                    if (ot != null)
                    {
                        // One entry per property definition. For example, definition 12 named
                        // "Label" of a string type becomes Key "12" with values Name=Label and
                        // IsString=True.
                        List<KeyValues> ret = new List<KeyValues>();
                        foreach (PropertyDefinition pd in ot.PropertyDefinitions)
                        {
                            List<KeyValuePair> values = new List<KeyValuePair>();
                            values.Add(new KeyValuePair() { Key = "Name", Value = pd.Name });
                            // The property type is resolved from the definition's TypeID so
                            // IsString can be reported without sending the full type.
                            PropertyType propType = PropertyType.GetPropertyType(pd.TypeID);
                            values.Add(new KeyValuePair() { Key = "IsString", Value = propType.IsString().ToString() });
                            ret.Add(new KeyValues() { Key = pd.ID.ToString(), Values = values });
                        }
                        // Sorting uses Values[0], which is always the Name pair because it is
                        // added first. Moving that Add would change the sort key.
                        switch (orderBy)
                        {
                            case SortOrder.ASC: return ret.OrderBy(e => e.Values[0].Value).ToList();
                            case SortOrder.DESC: return ret.OrderByDescending(e => e.Values[0].Value).ToList();
                            // A sort order other than ASC or DESC gives null, not an unsorted
                            // list.
                            default: return null;
                        }
                    }
                    // A missing object type also gives null, so callers cannot tell it apart from
                    // a refusal.
                    return null;
                }
                else
                {
                    logger.Warn("Attempt to view object type by not authorized user: " + userGuid);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the object type ID, and the caller gets null.
                logger.Error("Exception occured while getting the properties from object type " + objectTypeId, ex);
                return null;
            }
        }

        /// <summary>
        /// Returns every object type to users with View on ObjectType. No readiness check is made
        /// first.
        /// </summary>
        public ObjectType[] GetAllObjectTypes(Guid userGuid, int languageId)
        {
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                return BLLManager.GetAllObjectTypes();
            }
            else
            {
                logger.Warn("Attempt to view object type by not authorized user: " + userGuid);
                return null;
            }
        }

        /// <summary>
        /// rootOnly is passed to BLLManager to restrict the user-defined types returned.
        /// </summary>
        public ObjectType[] GetUserDefinedObjectTypes(Guid userGuid, int languageId, bool rootOnly)
        {
            if (!EntitiesCreated)
                return null;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                return BLLManager.GetUserDefinedObjectTypes(rootOnly);
            }
            else
            {
                logger.Warn("Attempt to view object type by not authorized user: " + userGuid);
                return null;
            }
        }

        /// <summary>
        /// System-defined object types, under the same View right and readiness rules as the
        /// user-defined list.
        /// </summary>
        public ObjectType[] GetSystemObjectTypes(Guid userGuid, int languageId)
        {
            if (!EntitiesCreated)
                return null;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                return BLLManager.GetSystemObjectTypes();
            }
            else
            {
                logger.Warn("Attempt to view object type by not authorized user: " + userGuid);
                return null;
            }
        }

        /// <summary>
        /// Returns a grid result built from the user-defined object types.
        /// </summary>
        public GridResultInfo<ObjectType> GetObjectTypes(Guid userGuid, int parentObjectTypeID, int languageId, GridSettings gridSettings)
        {
            if (!EntitiesCreated)
                return null;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                // Asks BLLManager for user-defined types with rootOnly false and copies the array
                // into a list for CreateGridResultInfo.
                return GridResultInfo<ObjectType>.CreateGridResultInfo(new List<ObjectType>(BLLManager.GetUserDefinedObjectTypes(false)), gridSettings);
            }
            else
            {
                return new GridResultInfo<ObjectType>(Results.NOT_AUTHORIZED);
            }
        }

        #region ONLY TEST METHODS
        /// <summary>
        /// Pass-through export of the listed instances, using the token, language and base path
        /// given. There is no readiness or authorization check.
        /// </summary>
        public ResultInfo ExportObjectInstances(List<int> objectInstanceIDs, string token, int languageID, string basePath)
        {
            return BLLManager.ExportObjectInstances(objectInstanceIDs, token, languageID, basePath);
        }

        /// <summary>
        /// Pass-through import from a file into the given application and object group as the given
        /// user. There is no readiness or authorization check here.
        /// </summary>
        public ResultInfo ImportObjectInstances(string filePath, System.Guid userGuid, int applicationID, int objectGroupID)
        {
            return BLLManager.ImportObjectInstances(filePath, userGuid, applicationID, objectGroupID);
        }
        #endregion
        #endregion
        #region Service methods
        /// <summary>
        /// Grid of the properties attached to an object type, under the View right on ObjectType.
        /// </summary>
        public GridResultInfo<ObjectTypeProperty> GetObjectTypeProperties(Guid userGuid, int objectTypeId, int languageId, GridSettings gridSettings)
        {
            if (!EntitiesCreated)
                return null;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                ObjectTypeProperty[] objectTypeProperties = BLLManager.GetObjectTypeProperties(objectTypeId);
                // A null array from BLLManager is reported as OBJECT_TYPE_DNE, so an unknown type
                // ID does not give an empty grid.
                if (objectTypeProperties != null)
                {
                    return GridResultInfo<ObjectTypeProperty>.CreateGridResultInfo(objectTypeProperties, gridSettings);
                }
                else
                {
                    return new GridResultInfo<ObjectTypeProperty>(Results.ObjectTypes.OBJECT_TYPE_DNE);
                }
            }
            else
            {
                return new GridResultInfo<ObjectTypeProperty>(Results.NOT_AUTHORIZED);
            }
        }

        /// <summary>
        /// Attaches a property definition to an object type at the given order position. On
        /// success, Update is published for the object type.
        /// </summary>
        public ResultInfo SetObjectTypeProperty(Guid userGuid, int objectTypeID, int propertyDefinitionID, int order)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Update))
            {
                ResultInfo result = BLLManager.SetObjectTypeProperty(objectTypeID, propertyDefinitionID, order);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeID, null, EventType.Update, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                // The refusal is returned as a GridResultInfo carrying NOT_AUTHORIZED, even though
                // the method returns ResultInfo.
                return new GridResultInfo<ObjectTypeProperty>(Results.NOT_AUTHORIZED);
            }
        }

        /// <summary>
        /// Detaches a property definition from an object type under the Update right, then
        /// publishes Update for the type on success.
        /// </summary>
        public ResultInfo RemoveObjectTypeProperty(Guid userGuid, int objectTypeID, int propertyDefinitionID)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Update))
            {
                ResultInfo result = BLLManager.RemoveObjectTypeProperty(objectTypeID, propertyDefinitionID);
                if (result.IsSuccessful)
                {
                    ServiceConnection<IPublisher>.Use(
                       service =>
                       {
                           service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeID, null, EventType.Update, "");
                       }
                    );
                }
                return result;
            }
            else
            {
                return new GridResultInfo<ObjectTypeProperty>(Results.NOT_AUTHORIZED);
            }
        }

        /// <summary>
        /// Returns true only when entities exist, the caller has View on ObjectType, a definition
        /// ID can be worked out and BLLManager confirms it belongs to the type. Otherwise the
        /// answer is false.
        /// </summary>
        public bool IsPropertyDefinedFor(Guid userGuid, int objectTypeID, int? propertyDefinitionID, string propertyDefinitionName = null)
        {
            bool ret = false;
            if (EntitiesCreated && BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.View))
            {
                // A name is used only when no ID was given and the name is not empty. When both
                // are given, the ID wins.
                if (propertyDefinitionID == null && propertyDefinitionName != null && propertyDefinitionName.Length > 0)
                {
                    // The name is turned into an ID through the PropertyDefinitionsLibrary
                    // singleton's indexer.
                    propertyDefinitionID = PropertyDefinitionsLibrary.Instance[propertyDefinitionName];
                    
                }
                // A name that resolves to CommonPropertyDefinitionID.NONE counts as undefined, and
                // BLLManager is never asked.
                if (propertyDefinitionID != null && propertyDefinitionID.Value != (int)CommonPropertyDefinitionID.NONE)
                {
                    ret = BLLManager.IsPropertyDefinedFor(objectTypeID, (int)propertyDefinitionID.Value);
                }
            }
            return ret;
        }
        #endregion
        #region Service methods
        /// <summary>
        /// Lists the reference definitions of an object type. There is no user parameter and so no
        /// authorization check.
        /// </summary>
        public GridResultInfo<ObjectTypeReference> GetObjectTypeReferences(int parentObjectTypeID, int languageId, GridSettings gridSettings)
        {
            if (!EntitiesCreated)
                return null;
            ObjectType ot = BLLManager.GetObjectType(parentObjectTypeID);
            if (ot != null)
            {
                ObjectTypeReference[] refs = BLLManager.GetObjectTypeReferences(parentObjectTypeID);
                // A type with no references gives an empty grid result, not an error. For example,
                // a leaf type returns an empty, successful grid.
                if (refs != null && refs.Count() > 0)
                {
                    return GridResultInfo<ObjectTypeReference>.CreateGridResultInfo(refs.ToList(), gridSettings);
                }
                else
                {
                    return new GridResultInfo<ObjectTypeReference>();
                }
            }
            else
            {
                // An unknown parent type is reported as OBJECT_TYPE_DNE before any reference
                // lookup.
                return new GridResultInfo<ObjectTypeReference>(Results.ObjectTypes.OBJECT_TYPE_DNE);
            }
        }

        /// <summary>
        /// Adds or changes an object type reference under the Update right on ObjectType. The
        /// refusal check comes first, so a refused call does no BLL work.
        /// </summary>
        public ResultInfo SetObjectTypeReference(Guid userGuid, ObjectTypeReference objectTypeReference)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (!BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Update))
            {
                logger.Warn("Attempt to edit object type by not authorized user: " + userGuid);
                return Results.NOT_AUTHORIZED;
            }
            ResultInfo result = BLLManager.SetObjectTypeReference(objectTypeReference);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                   service =>
                   {
                       // The event is sent for the parent object type, since the reference is part
                       // of the parent's definition.
                       service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeReference.ParentObjectTypeID, null, EventType.Update, "");
                   }
                );
            }
            return result;
        }

        /// <summary>
        /// Removes an object type reference under the same rules as SetObjectTypeReference.
        /// </summary>
        public ResultInfo RemoveObjectTypeReference(Guid userGuid, ObjectTypeReference objectTypeReference)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            if (!BLLManager.IsAuthorized(CommonSystemTypesID.ObjectType, userGuid, TaskTypes.Update))
            {
                logger.Warn("Attempt to edit object type by not authorized user: " + userGuid);
                return Results.NOT_AUTHORIZED;
            }
            ResultInfo result = BLLManager.RemoveObjectTypeReference(objectTypeReference);
            // The extra null check keeps the publish delegate from reading ParentObjectTypeID on a
            // null reference when the BLL still reports success.
            if (result.IsSuccessful && objectTypeReference != null)
            {
                ServiceConnection<IPublisher>.Use(
                   service =>
                   {
                       service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeReference.ParentObjectTypeID, null, EventType.Update, "");
                   }
                );
            }
            return result;
        }
        
        /// <summary>
        /// Sets or reorders a link between two instances. The right checked is Update on the parent
        /// instance, not on the reference.
        /// </summary>
        public ResultInfo UpdateObjectInstanceReference(int parentObjectInstanceID, int referenceObjectInstanceID, int referenceObjectTypeReferenceID, int? order, Guid userGuid)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            // The parent is loaded with Language.None, which is enough for the not-found check and
            // the authorization check.
            int languageID = (int)Language.None;
            ObjectInstanceBase parentObj = BLLManager.GetObjectInstanceBase(parentObjectInstanceID, languageID);
            if (parentObj == null)
            {
                // A missing parent ends the call with NOT_FOUND before any authorization or
                // change.
                return Results.NOT_FOUND;
            }
            if (!BLLManager.IsAuthorized(parentObj, userGuid, TaskTypes.Update))
            {
                return Results.NOT_AUTHORIZED;
            }
            ResultInfo result = BLLManager.SetObjectInstanceReference(parentObjectInstanceID, referenceObjectInstanceID, referenceObjectTypeReferenceID, order, false);
            if (result.IsSuccessful)
            {
                // The parent is loaded again after the change so the event carries its current
                // type and ID.
                ObjectInstanceBase parentObj2 = BLLManager.GetObjectInstanceBase(parentObjectInstanceID, -1);
                ServiceConnection<IPublisher>.Use(
                   service =>
                   {
                       service.Publish(parentObj2.ObjectTypeID, parentObj2.ID, null, EventType.Update, "");
                   }
                );
            }
            return result;
        }

        /// <summary>
        /// Removes one link between two instances, with the same parent lookup, Update-right check
        /// and parent Update event as UpdateObjectInstanceReference.
        /// </summary>
        public ResultInfo RemoveObjectInstanceReference(int parentObjectInstanceID, int referenceObjectInstanceID, int objectTypeReferenceID, Guid userGuid)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            int languageID = (int)Language.None;
            ObjectInstanceBase parentObj = BLLManager.GetObjectInstanceBase(parentObjectInstanceID, languageID);
            if (parentObj == null)
            {
                return Results.NOT_FOUND;
            }
            if (!BLLManager.IsAuthorized(parentObj, userGuid, TaskTypes.Update))
            {
                return Results.NOT_AUTHORIZED;
            }
            // The parent's ID, the referenced instance and the type-reference ID together identify
            // which single link to drop.
            ResultInfo result = BLLManager.RemoveObjectInstanceReference(parentObjectInstanceID, referenceObjectInstanceID, objectTypeReferenceID, false);
            if (result.IsSuccessful)
            {
                ObjectInstanceBase parentObj2 = BLLManager.GetObjectInstanceBase(parentObjectInstanceID, -1);
                ServiceConnection<IPublisher>.Use(
                   service =>
                   {
                       service.Publish(parentObj2.ObjectTypeID, parentObj2.ID, null, EventType.Update, "");
                   }
                );
            }
            return result;
        }

        /// <summary>
        /// Deletes the references of objects having objectTypeReferenceID reference to the object designated by parentObjectInstanceID.
        /// </summary>
        /// <param name="parentObjectInstanceID"></param>
        /// <param name="objectTypeReferenceID"></param>
        /// <param name="userGuid"></param>
        /// <param name="invertedRelation">Tells not only whether the referring objects but also whether their parents recursively must be deleted or not.</param>
        /// <returns></returns>
        public ResultInfo RemoveObjectInstanceReferences(int parentObjectInstanceID, int objectTypeReferenceID, Guid userGuid, bool invertedRelation = false)
        {
            // The parent must exist and the caller needs the Update right on it before any
            // references are removed.
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            int languageID = (int)Language.None;
            ObjectInstanceBase parent = BLLManager.GetObjectInstanceBase(parentObjectInstanceID, languageID);
            if (parent == null)
            {
                return Results.NOT_FOUND;
            }
            if (!BLLManager.IsAuthorized(parent, userGuid, TaskTypes.Update))
            {
                return Results.NOT_AUTHORIZED;
            }
            // The parent's ApplicationID is passed on, so the removal is scoped to the parent's
            // application.
            ResultInfo result = BLLManager.RemoveObjectInstanceReferences(parentObjectInstanceID, objectTypeReferenceID, parent.ApplicationID, invertedRelation);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                   service =>
                   {
                       // Only the parent gets an event here. The instances whose references were
                       // removed get none.
                       service.Publish(parent.ObjectTypeID, parent.ID, null, EventType.Update, "");
                   }
                );
            }
            return result;
        }

        /// <summary>
        /// Returns the localized chain as text by calling ToString on the result's Object.
        /// </summary>
        public string GetLocalizedReferenceChain(string referenceChain, int languageID)
        {
            return BLLManager.GetLocalizedReferenceChain(referenceChain, languageID).Object.ToString();
        }

        #endregion
//Object Values
        #region Service methods
        public ResultInfo GetNumericalValue(int objectInstanceId, int propertyDefinitionId, ref double value, ref DateTime datetime)
        {
            // Before entities exist, both ref outputs are reset to zero and the default date, so
            // callers never read stale values.
            if (!EntitiesCreated)
            {
                value = 0;
                datetime = default(DateTime);
                return Results.ENTITIES_NOT_CREATED;
            }
            return BLLManager.GetNumericalValue(objectInstanceId, propertyDefinitionId, ref value, ref datetime);
        }

        /// <summary>
        /// After a successful write, Update is published with a null type, the instance ID and the
        /// property definition ID. Listeners must therefore match on the instance and property, not
        /// the type.
        /// </summary>
        public ResultInfo SetNumericalValue(int objectInstanceId, int propertyDefinitionId, double value, DateTime? datetime = null)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.SetNumericalValue(objectInstanceId, propertyDefinitionId, value, datetime);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        // A null object type is published because only the instance and property
                        // are known here.
                        service.Publish(null, objectInstanceId, propertyDefinitionId, EventType.Update, "");
                    }
                );
            }
            return result;
        }
        /// <summary>
        /// Reads an array value and its timestamp into the ref parameters. Before entities exist it
        /// returns ENTITIES_NOT_CREATED and leaves them unchanged.
        /// </summary>
        public ResultInfo GetNumericalArrayValues(int objectInstanceId, int propertyDefinitionId, ref double[] values, ref DateTime? datetime)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            return BLLManager.GetNumericalArrayValues(objectInstanceId, propertyDefinitionId, ref values, ref datetime);
        }
        /// <summary>
        /// Writes an array of numbers with an optional timestamp, then publishes the same
        /// instance-and-property Update as the single-value setter.
        /// </summary>
        public ResultInfo SetNumericalArrayValues(int objectInstanceId, int propertyDefinitionId, double[] values, DateTime? datetime = null)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.SetNumericalArrayValues(objectInstanceId, propertyDefinitionId, values, datetime);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        service.Publish(null, objectInstanceId, propertyDefinitionId, EventType.Update, "");
                    }
                );
            }
            return result;
        }
        /// <summary>
        /// Reads a string value and its timestamp into the ref parameters through BLLManager.
        /// </summary>
        public ResultInfo GetStringValue(int objectInstanceId, int propertyDefinitionId, ref string value,ref DateTime datetime)
        {
            if (!EntitiesCreated)
            {
                // The not-ready path clears the outputs to null and the default date, as the
                // numerical getter does.
                value = null;
                datetime = default(DateTime);
                return Results.ENTITIES_NOT_CREATED;
            }
            return BLLManager.GetStringValue(objectInstanceId, propertyDefinitionId, ref value, ref datetime);
        }
        /// <summary>
        /// Writes a string with an optional timestamp. On success it publishes an
        /// instance-and-property Update with a null type.
        /// </summary>
        public ResultInfo SetStringValue(int objectInstanceId, int propertyDefinitionId, string value, DateTime? datetime = null)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.SetStringValue(objectInstanceId, propertyDefinitionId, value, datetime);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        service.Publish(null, objectInstanceId, propertyDefinitionId, EventType.Update, "");
                    }
                );
            }
            return result;
        }
        /// <summary>
        /// Reads a string array and its timestamp into the ref parameters. The outputs are not
        /// reset when entities are not ready.
        /// </summary>
        public ResultInfo GetStringArrayValues(int objectInstanceId, int propertyDefinitionId, ref string[] values, ref DateTime? datetime)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            return BLLManager.GetStringArrayValues(objectInstanceId, propertyDefinitionId, ref values, ref datetime);
        }
        /// <summary>
        /// Writes a string array, then publishes an Update for the instance and property on
        /// success.
        /// </summary>
        public ResultInfo SetStringArrayValues(int objectInstanceId, int propertyDefinitionId, string[] values, DateTime? datetime = null)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.SetStringArrayValues(objectInstanceId, propertyDefinitionId, values, datetime);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        service.Publish(null, objectInstanceId, propertyDefinitionId, EventType.Update, "");
                    }
                );
            }
            return result;
        }
        /// <summary>
        /// Resets one property value through BLLManager. Listeners see this as an Update of that
        /// instance and property, the same as a write.
        /// </summary>
        public ResultInfo ResetValue(int objectInstanceId, int propertyDefinitionId)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.ResetValue(objectInstanceId, propertyDefinitionId);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        service.Publish(null, objectInstanceId, propertyDefinitionId, EventType.Update, "");
                    }
                );
            }
            return result;
        }

        /// <summary>
        /// Pairs an instance ID with a property definition ID to name one property value.
        /// </summary>
        private class PropertyId
        {
            public PropertyId(int objectInstanceId, int propertyDefinitionId)
            {
                this.objectInstanceId = objectInstanceId;
                this.propertyDefinitionId = propertyDefinitionId;
            }
            public int objectInstanceId { get; set; }
            public int propertyDefinitionId { get; set; }
        }
        /// <summary>
        /// Equality for PropertyId by value. Two pairs are equal only when both IDs match.
        /// </summary>
        private class PropertyIdComparer : IEqualityComparer<PropertyId>
        {
            public int GetHashCode(PropertyId id)
            {
                // The hash XORs the two IDs, so swapped pairs collide. For example, (3, 5) and (5,
                // 3) both hash to 6, and Equals then separates them.
                return id.objectInstanceId ^ id.propertyDefinitionId;
            }
            public bool Equals(PropertyId left, PropertyId right)
            {
                // Both fields are compared, so (3, 5) equals only another (3, 5).
                return left.objectInstanceId == right.objectInstanceId && left.propertyDefinitionId == right.propertyDefinitionId;
            }
        }

        /// <summary>
        /// Returns every property value of one instance in the full ObjectPropertyValue form, or
        /// null before entities exist.
        /// </summary>
        public ObjectPropertyValue[] GetObjectInstancePropertiesValues(int objectInstanceID)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetObjectInstancePropertiesValues(objectInstanceID);
        }

        /// <summary>
        /// The simple value form for one instance. An optional definition ID narrows the result to
        /// that property.
        /// </summary>
        public SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertiesValuesByInstanceID(int objectInstanceID, int? propertyDefinitionId = null)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetObjectInstanceSimplePropertiesValues(objectInstanceID, propertyDefinitionId);
        }

        /// <summary>
        /// Simple values for instances of one type and application, limited to the given from and
        /// to instance IDs.
        /// </summary>
        public SimpleObjectPropertyValue[] GetObjectInstanceSimplePropertiesValues(int objectTypeID, int applicationID, int fromObjectInstanceID, int toObjectInstanceID)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetObjectInstanceSimplePropertiesValues(objectTypeID, applicationID, fromObjectInstanceID, toObjectInstanceID);
        }

        /// <summary>
        /// Simple values for instances whose query property matches a number. The optional returned
        /// property limits which values come back.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByNumericalFilter(int objectTypeID, int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, double? queryPropertyValue = null)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetSimpleObjectPropertiesValuesByNumericalFilter(objectTypeID, applicationID, returnedPropertyId, queryPropertyId, queryPropertyValue);
        }

        /// <summary>
        /// The string version of the numerical filter lookup, with the same optional returned and
        /// query properties.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByStringFilter(int objectTypeID, int applicationID, int? returnedPropertyId = null, int? queryPropertyId = null, string queryPropertyValue = null)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetSimpleObjectPropertiesValuesByStringFilter(objectTypeID, applicationID, returnedPropertyId, queryPropertyId, queryPropertyValue);
        }

        /// <summary>
        /// Takes a list of filter tuples and passes them on with the ordering, count and
        /// order-by-name options.
        /// </summary>
        public SimpleObjectPropertyValue[] GetSimpleObjectPropertiesValuesByFilter(int objectTypeID, int applicationID, List<Tuple<int, double?, string, string>> filters, int? returnedPropertyId = null, bool bOrderAsc = true, int? count = null, bool bOrderByInstanceName = false)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetSimpleObjectPropertiesValuesByFilter(objectTypeID, applicationID, filters, returnedPropertyId, bOrderAsc, count, bOrderByInstanceName);
        }

        /// <summary>
        /// The instance's name from BLLManager, or null before entities exist.
        /// </summary>
        public string GetObjectInstanceName(int objectInstanceID)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetObjectInstanceName(objectInstanceID);
        }
        /// <summary>
        /// Replaces a string value across instances of a type, optionally limited to one instance
        /// or application. bReplaceSubstring is passed on to BLLManager.
        /// </summary>
        public ResultInfo UpdateStringObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID, string oldValue, string newValue, bool bReplaceSubstring)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.UpdateStringObjectPropertyValue(objectTypeID, propertyDefinitionID, objectInstanceID, applicationID, oldValue, newValue, bReplaceSubstring);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        // One Update is published for the object type and property, not one per
                        // instance changed. Listeners must refresh every instance of that type.
                        service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeID, propertyDefinitionID, EventType.Update, "");
                    }
                );
            }
            return result;
        }
        /// <summary>
        /// Replaces a numerical value across instances. A null oldValue and the optional scope are
        /// passed on to BLLManager as given.
        /// </summary>
        public ResultInfo UpdateNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? objectInstanceID, int? applicationID, double? oldValue, double newValue)
        {
            if (!EntitiesCreated)
                return Results.ENTITIES_NOT_CREATED;
            ResultInfo result = BLLManager.UpdateNumericalObjectPropertyValue(objectTypeID, propertyDefinitionID, objectInstanceID, applicationID, oldValue, newValue);
            if (result.IsSuccessful)
            {
                ServiceConnection<IPublisher>.Use(
                    service =>
                    {
                        // As in the string version, one type-level Update stands for all instances
                        // changed.
                        service.Publish((int)CommonSystemTypesID.ObjectType, objectTypeID, propertyDefinitionID, EventType.Update, "");
                    }
                );
            }
            return result;
        }
        /// <summary>
        /// The highest value of a numerical property across a type, optionally limited to one
        /// application. Returns null before entities exist.
        /// </summary>
        public double? GetMaxNumericalObjectPropertyValue(int objectTypeID, int propertyDefinitionID, int? applicationID)
        {
            if (!EntitiesCreated)
                return null;
            return BLLManager.GetMaxNumericalObjectPropertyValue(objectTypeID, propertyDefinitionID, applicationID);
        }

        #endregion
//Formula
        #region Formula
        public ResultInfo ValidateFormula(string formula)
        {
            // A new engine is made for each call, so no variables or state carry over between
            // validations.
            CalcEngine.CalcEngine engine = new CalcEngine.CalcEngine();
            try
            {
                // The formula is actually evaluated and the result thrown away. Only whether
                // evaluation throws decides validity.
                object result = engine.Evaluate(formula);
            }
            catch (Exception exception)
            {
                // Any evaluation exception gives a failed result with code -1, the exception's
                // message and the FORMULA_ERROR key, instead of a fault.
                return new ResultInfo(-1, exception.Message, "FORMULA_ERROR", false, false, false);
            }
            // Reached only when evaluation did not throw.
            return new ResultInfo(1, "Success", "SUCCESS", true, false, false);
        }
        #endregion
//Bindings
        #region Bindings
        public ObjectPropertyBinding[] GetObjectPropertyBindings(string userGuid, int objectInstanceID, int languageID)
        {
            // Returns the instance's bindings from BLLManager as they come, or null before
            // entities exist.
            if (!EntitiesCreated)
                return null;
            ObjectPropertyBinding[] bindings = BLLManager.GetObjectPropertyBindings(objectInstanceID);
            return bindings;
        }
        #endregion
//Discovery
        #region Discovery service
        public DorreLioUri[] GetAllServices(DorreLioType? myRensanixTypeSvc)
        {
            // Does not depend on entity readiness: it returns the services the discovery proxy
            // knows, passing on the optional service type.
            return DiscoveryProxyService.GetAvailableServices(myRensanixTypeSvc);
        }        
        #endregion
        #region Event Logs
        /// <summary>
        /// Returns event log entries within the optional date range and time zone, filtered by the
        /// given user GUIDs and optional version. No readiness check is made.
        /// </summary>
        public ObjectEventLogEntry[] GetEventLogEntries(Guid userGuid, DateTime? startDate, DateTime? endDate, int timezoneID, Guid[] userGuids, int? versionID = null)
        {
            return BLLManager.GetEventLogEntries(userGuid, startDate, endDate, timezoneID, userGuids, versionID);
        }
        /// <summary>
        /// Stores a batch of log entries and returns BLLManager's integer result as it is.
        /// </summary>
        public int SetEventLogEntries(List<ObjectEventLogEntry> values)
        {
            return BLLManager.SetEventLogEntries(values);
        }
        /// <summary>
        /// Stores one log entry and returns BLLManager's integer result.
        /// </summary>
        public int SetEventLogEntry(ObjectEventLogEntry value)
        {
            return BLLManager.SetEventLogEntry(value);
        }
        /// <summary>
        /// Builds and stores a log entry from its parts, including serialized entity and parameter
        /// text. It returns BLLManager's integer result.
        /// </summary>
        public int AddEventLogEntry(string actionName, string actionSource, string caller, string comment, ObjectEventLogEntry.EntryType entryType, int objectInstanceID, int objectTypeId, Guid userGUID, string serializedEntity, string serializedParameters, int statusID, int TimeZoneID)
        {
            return BLLManager.AddEventLogEntry(actionName, actionSource, caller, comment, entryType, objectInstanceID, objectTypeId, userGUID, serializedEntity, serializedParameters, statusID, TimeZoneID);
        }
        #endregion
    }
}

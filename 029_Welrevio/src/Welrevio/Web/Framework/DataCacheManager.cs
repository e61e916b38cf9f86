/*
 * Caches lookup data for the web layer in the ASP.NET application cache: entity arrays, object
 * types, time zones, currencies and ready-built select-option strings. Each item is loaded on
 * first use from MaestroHelpers.GetByFilters or the BLL service client. An instance is built from
 * the cache and an EnvironmentBase, and its constructor derives a per-user and a per-culture key
 * prefix. The constructor also registers the user, the culture and an empty object-type list in
 * shared registries. Getters look up their key and, on a miss, fetch the data, insert it with a
 * one-day sliding expiration and return it. The static Clear and ClearAll read the registries to
 * rebuild per-user and per-culture keys and remove entries for a changed system type, under the
 * same type-wide lock the constructor takes.
 */
namespace Welrevio.Web.Framework
{
    using Welrevio.BO;
    using Welrevio.BO.Applications;
    using Welrevio.BO.DataManipulators;
    using Welrevio.BO.DeviceTypes;
    using Welrevio.BO.UI.Grid;
    using Welrevio.BO.Util;
    using Welrevio.Web.Framework;
    using Welrevio.Web.Framework.Controllers;
    using Welrevio.Web.Framework.Helpers;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using TimeZone = BO.Localization.TimeZone;
    using PropertyDefinition = BO.Property.PropertyDefinition;
    using Icon = BO.Objects.Icon;
    using DashboardGadgetType = BO.Dashboards.DashboardGadgetType;
    using Language = BO.Localization.Language;

    public class DataCacheManager
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every cached entry key begins with one of these prefixes, and Clear rebuilds keys from
        /// them, so changing either value also changes which keys Clear removes.
        /// </summary>
        private static string ACTIVE_CULTURES_PREFIX = "RENSANIX_ActiveCultures_";
        private static string ACTIVE_USERS_PREFIX = "RENSANIX_Users_";

        /// <summary>
        /// Keys of the shared registries: the culture names seen so far, the user GUIDs seen so
        /// far, and the base of each user's list of object type IDs whose instances are cached.
        /// Clear walks these lists to find the entries it must remove.
        /// </summary>
        private static string ACTIVE_CULTURES_KEY = "RENSANIX_ActiveCultures";
        private static string ACTIVE_USERS_KEY = "RENSANIX_Users";
        private static string ACTIVE_OBJECT_TYPES_KEY = "RENSANIX_Object_Types";

        private System.Web.Caching.Cache _cache;
        private EnvironmentBase _environment;
        /// <summary>
        /// Set once in the constructor. For culture "de-DE" it is "RENSANIX_ActiveCultures_de-DE_",
        /// and every user in that culture shares the entries keyed with it.
        /// </summary>
        private string _cachePrefixByCulture;
        /// <summary>
        /// Built the same way from the user GUID, so entries under it belong to one user. Clear
        /// removes keys under this prefix for every GUID in the users registry.
        /// </summary>
        private string _cachePrefixByUser;

        public DataCacheManager(System.Web.Caching.Cache cache, EnvironmentBase environment)
        {
            _cache = cache;

            _environment = environment;
            _cachePrefixByCulture = ACTIVE_CULTURES_PREFIX + environment.Culture.Name + "_";
            _cachePrefixByUser = ACTIVE_USERS_PREFIX + environment.UserGuid + "_";

            // Requests and the pub/sub callback share these lists: they are read and changed under
            // the lock that Clear, which is synchronized, holds.
            lock (typeof(DataCacheManager))
            {
                // The registries are inserted with no expiration so Clear can still find every
                // user and culture that may own entries. They are changed in place, because the
                // in-process cache hands back the same List object on each read.
                if (_cache[ACTIVE_CULTURES_KEY] == null)
                {
                    _cache.Insert(ACTIVE_CULTURES_KEY,
                                                new List<string>(),
                                                null,
                                                System.Web.Caching.Cache.NoAbsoluteExpiration,
                                                System.Web.Caching.Cache.NoSlidingExpiration);
                }

                List<string> cultures = (List<string>)_cache[ACTIVE_CULTURES_KEY];

                // The Contains check keeps each culture listed once, so Clear removes that
                // culture's keys only once.
                if (!cultures.Contains(environment.Culture.Name))
                {
                    cultures.Add(environment.Culture.Name);
                }

                if (_cache[ACTIVE_USERS_KEY] == null)
                {
                    _cache.Insert(ACTIVE_USERS_KEY,
                                                new List<Guid>(),
                                                null,
                                                System.Web.Caching.Cache.NoAbsoluteExpiration,
                                                System.Web.Caching.Cache.NoSlidingExpiration);
                }

                List<Guid> users = (List<Guid>)_cache[ACTIVE_USERS_KEY];

                // Registering the GUID is what lets Clear reach this user's entries later; a user
                // never registered here would keep stale entries until they expire.
                if (!users.Contains(environment.UserGuid))
                {
                    users.Add(environment.UserGuid);
                }

                // This per-user list must exist before GetObjectInstances adds type IDs to it and
                // before Clear(ObjectInstance) iterates it.
                if (_cache[ACTIVE_OBJECT_TYPES_KEY + "_" + environment.UserGuid] == null)
                {
                    _cache.Insert(ACTIVE_OBJECT_TYPES_KEY + "_" + environment.UserGuid,
                                                new List<int>(),
                                                null,
                                                System.Web.Caching.Cache.NoAbsoluteExpiration,
                                                System.Web.Caching.Cache.NoSlidingExpiration);
                }
            }
        }

        /// <summary>
        /// Loads the user's property definitions in their language as strongly typed objects. On a
        /// miss, the caller gets the same array that was stored. On a hit, the stored array is read
        /// as object[] and ConvertAll copies it into a new PropertyDefinition[].
        /// Clear(PropertyDefinition) removes this entry.
        /// </summary>
        public BO.Property.PropertyDefinition[] PropertyDefinitions
        {
            get
            {
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.PropertyDefinition;

                if (_cache[cacheKey] == null)
                {
                    PropertyDefinition[] items = MaestroHelpers.GetByFilters<PropertyDefinition>(_environment.UserGuid,
                        new FilterBase()
                        {
                            CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.PropertyDefinition,
                            ReturnType = FilterBase.TypeToReturn.StronglyTyped,
                            LanguageId = _environment.LanguageId
                        });

                    // A sliding expiration of 86400 seconds keeps the entry as long as it is read
                    // at least once a day. The check and the insert run outside any lock, so two
                    // concurrent misses both fetch, and the later Insert replaces the earlier
                    // entry.
                    _cache.Insert(cacheKey, items,
                                  null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (PropertyDefinition)s);
            }
        }

        /// <summary>
        /// Follows the same load-and-cache path as PropertyDefinitions. The filter sets no
        /// ApplicationId, so the icon list is not narrowed to the current portal.
        /// </summary>
        public BO.Objects.Icon[] Icons
        {
            get
            {
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.Icon;

                if (_cache[cacheKey] == null)
                {
                    Icon[] items = MaestroHelpers.GetByFilters<Icon>(_environment.UserGuid,
                        new FilterBase()
                        {
                            CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.Icon,
                            ReturnType = FilterBase.TypeToReturn.StronglyTyped,
                            LanguageId = _environment.LanguageId
                        });

                    _cache.Insert(cacheKey, items,
                                  null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (Icon)s);
            }
        }

        /// <summary>
        /// Unlike most typed getters, this filter limits the result to the current PortalId and
        /// leaves ReturnType at its default. The key holds no portal, so within a day the entry
        /// keeps whichever portal's list this user fetched first.
        /// </summary>
        public BO.Dashboards.DashboardGadgetType[] GadgetTypes
        {
            get
            {
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.DashboardGadgetType;

                if (_cache[cacheKey] == null)
                {
                    DashboardGadgetType[] items = MaestroHelpers.GetByFilters<DashboardGadgetType>(_environment.UserGuid,
                        new FilterBase()
                        {
                            CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.DashboardGadgetType,
                            LanguageId = _environment.LanguageId,
                            ApplicationId = _environment.PortalId
                        });


                    _cache.Insert(cacheKey, items,
                                  null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (DashboardGadgetType)s);
            }
        }

        public BO.Localization.Language[] Languages
        {
            get
            {
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.Language;

                if (_cache[cacheKey] == null)
                {
                    // The grid search keeps only rows whose Available field equals "true".
                    // Languages feeds both LanguageSelectOptions and the culture join in
                    // CultureSelectOptions.
                    FilterBase filter = new FilterBase()
                    {
                        CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.Language,
                        LanguageId = _environment.LanguageId,
                        ReturnType = FilterBase.TypeToReturn.StronglyTyped,
                        GridSettings = GridSettings.CreateSearchByFieldValue("Available", "true", "and")
                    };

                    Language[] items = MaestroHelpers.GetByFilters<Language>(_environment.UserGuid, filter);

                    _cache.Insert(cacheKey, items,
                                  null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (Language)s);
            }
        }

        public string LanguageSelectOptions
        {
            // Goes through GetSelectOptions, whose Language case reads the Languages property, so
            // building these options also fills the typed Languages entry.
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Language, false); }
        }

        public Application[] Applications
        {
            get
            {
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.Application;

                if (_cache[cacheKey] == null)
                {
                    Application[] items = MaestroHelpers.GetByFilters<Application>(_environment.UserGuid,
                        new FilterBase()
                        {
                            CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.Application,
                            LanguageId = _environment.LanguageId,
                            ReturnType = FilterBase.TypeToReturn.StronglyTyped
                        });

                    _cache.Insert(cacheKey, items,
                                  null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);
                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (Application)s);
            }
        }

        public string ApplicationSelectOptions
        {
            get
            {
                // Asks for a leading option with value -1 whose text is the localized "ALL"
                // string. The applications follow, sorted by name and joined with a semicolon.
                return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Application, true, Localization.Localize.GetString("ALL"));
            }
        }

        public string ArchiveDatabaseSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.ArchiveDatabase, false); }
        }

        public string RecordModeSelectOptions
        {
            // Uses the enum overload, so the options come from the RecordModes enumeration and are
            // cached per culture, not per user.
            get { return GetSelectOptions(typeof(BO.Archiving.RecordModes), false, excludeNegativeValues: true); }
        }

        public string IconSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Icon, false); }
        }

        public string UnitSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Unit, false); }
        }

        public string StyleSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Style, false); }
        }

        public BO.Objects.ObjectType[] ObjectTypes
        {
            get
            {
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.ObjectType;

                if (_cache[cacheKey] == null)
                {
                    // A null from the service becomes an empty array. The empty array is still a
                    // non-null cache value, so it is cached and not refetched on every read until
                    // it expires or is cleared.
                    BO.Objects.ObjectType[] items = BLLServiceConnection.Client.GetUserDefinedObjectTypes
                                                                        (_environment.UserGuid, _environment.LanguageId, false) ?? new BO.Objects.ObjectType[0];

                    _cache.Insert(cacheKey, items, null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (BO.Objects.ObjectType)s);
            }
        }

        public BO.Objects.ObjectType[] RootObjectTypes
        {
            get
            {
                // The "Root" suffix, and the true flag passed to the service, keep this list apart
                // from ObjectTypes. Clear(ObjectType) removes this key by the same suffix.
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.ObjectType + "Root";

                if (_cache[cacheKey] == null)
                {
                    BO.Objects.ObjectType[] items = BLLServiceConnection.Client.GetUserDefinedObjectTypes
                                                                        (_environment.UserGuid, _environment.LanguageId, true) ?? new BO.Objects.ObjectType[0];

                    _cache.Insert(cacheKey, items, null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (BO.Objects.ObjectType)s);
            }
        }

        public BO.Objects.ObjectType[] SystemObjectTypes
        {
            get
            {
                // Clear(ObjectType) rebuilds the "SystemObjectTypes" suffix to remove this entry.
                // Like the other object-type getters, a null result is cached as an empty array.
                string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.ObjectType + "SystemObjectTypes";

                if (_cache[cacheKey] == null)
                {
                    BO.Objects.ObjectType[] items = BLLServiceConnection.Client.GetSystemObjectTypes
                                                                        (_environment.UserGuid, _environment.LanguageId) ?? new BO.Objects.ObjectType[0];

                    _cache.Insert(cacheKey, items, null,
                                  System.Web.Caching.Cache.NoAbsoluteExpiration,
                                  TimeSpan.FromSeconds(86400),
                                  CacheItemPriority.Normal, null);

                    return items;
                }

                return Array.ConvertAll((object[])_cache[cacheKey], s => (BO.Objects.ObjectType)s);
            }
        }

        public string ObjectTypeSelectOptions
        {
            // The ObjectType case in GetSelectOptions calls the service directly instead of
            // reading the ObjectTypes property. The true flag prepends a -1 option with empty
            // text.
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.ObjectType, true); }
        }

        public string SystemTypeSelectOptions
        {
            get
            {
                // Not cached: every read calls the service for all object types and builds the
                // options again, sorted by name.
                return AbstractMaestroController.BuildSelectOptions(
                            BLLServiceConnection.Client.GetAllObjectTypes(_environment.UserGuid, _environment.LanguageId).OrderBy(e => e.Name),
                            string.Empty);
            }
        }

        public string CustomDataSourceSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.CustomDataSource, false); }
        }

        public string ObjectGroupSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.ObjectGroup, false); }
        }

        public string CategorySelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Classification, true); }
        }

        public string AddressFormatSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.AddressFormat, true); }
        }

        public string DataPointHandlerSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.DataPointHandler, true); }
        }

        public string DeviceHandlerTypeSelectOptions
        {
            get
            {
                string options = GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.DeviceHandlerType, true);

                return options;
            }
        }

        public string PermissionSetSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.PermissionSet, false); }
        }

        public string PropertySelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.PropertyDefinition, false); }
        }

        public string RoleSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.Role, false); }
        }

        public string UserSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.User, false); }
        }

        public string CurrencySelectOptions
        {
            get
            {
                // Keyed by culture rather than user, even though the fetch passes the user GUID,
                // so users in one culture read whichever result was stored first. Clear never
                // removes this key; it leaves only by expiry.
                string cacheKey = _cachePrefixByCulture + "CurrencySelectOptions";

                if (_cache[cacheKey] == null)
                {
                    // The constant is passed to GetUnitsByProperty as the property ID, together
                    // with the user GUID.
                    const int ACCOUNT_CURRENCY_PROPERTY_ID = -4005;

                    string items = AbstractMaestroController.BuildSelectOptions(BLLServiceConnection.Client.GetUnitsByProperty
                                                                            (ACCOUNT_CURRENCY_PROPERTY_ID, _environment.UserGuid));

                    _cache.Insert(cacheKey, items, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromSeconds(86400),
                        CacheItemPriority.Normal, null);
                    return items;
                }

                return (string)_cache[cacheKey];
            }
        }

        public BO.Units.Unit[] Currencies
        {
            get
            {
                // This key is separate from CurrencySelectOptions, so the two getters each call
                // the service on their own miss. On a hit, the stored array itself is returned.
                string cacheKey = _cachePrefixByCulture + "Currency";

                if (_cache[cacheKey] == null)
                {
                    const int ACCOUNT_CURRENCY_PROPERTY_ID = -4005;
                    BO.Units.Unit[] items = BLLServiceConnection.Client.GetUnitsByProperty(ACCOUNT_CURRENCY_PROPERTY_ID, _environment.UserGuid);
                    _cache.Insert(cacheKey, items, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromSeconds(86400),
                        CacheItemPriority.Normal, null);
                    return items;
                }

                return (BO.Units.Unit[])_cache[cacheKey];
            }
        }

        /// <summary>
        /// Looks up an ID in the array from GetEntities and returns null when no entity has it.
        /// Single throws if the ID occurs more than once. For example, with cached IDs {3, 7},
        /// asking for 7 returns that entity and asking for 5 returns null.
        /// </summary>
        public BO.EntityBase GetEntity(BO.SystemTypes.CommonSystemTypesID systemType, int entityId)
        {
            BO.EntityBase[] entities = GetEntities(systemType);
            if (entities.Select(e => e.ID).Contains(entityId))
            {
                return entities.Single(e => e.ID == entityId);
            }
            return null;
        }

        public BO.EntityBase[] GetEntities(BO.SystemTypes.CommonSystemTypesID systemType)
        {
            // The key has the same form as the typed getters' keys. For example,
            // PropertyDefinition gives the same string used by PropertyDefinitions, so both read
            // and write one entry, and whichever filter filled it first decides its contents.
            string cacheKey = _cachePrefixByUser + systemType;

            if (_cache[cacheKey] == null)
            {
                BO.EntityBase[] items = MaestroHelpers.GetByFilters<BO.EntityBase>
                                            (_environment.UserGuid, new FilterBase()
                                                                                    {
                                                                                        CommonSystemTypesID = systemType,
                                                                                        LanguageId = _environment.LanguageId,
                                                                                        ApplicationId = _environment.PortalId
                                                                                    });

                _cache.Insert(cacheKey, items,
                                null,
                                System.Web.Caching.Cache.NoAbsoluteExpiration,
                                TimeSpan.FromSeconds(86400),
                                CacheItemPriority.Normal, null);
                return items;
            }

            // The hit path returns the stored array itself, so changes a caller makes to it are
            // seen by every later reader of this key.
            return (BO.EntityBase[])_cache[cacheKey];
        }

        /// <summary>
        /// Same lookup as GetEntity, over the instances of one object type from GetObjectInstances.
        /// It returns null when the ID is absent.
        /// </summary>
        public BO.Objects.ObjectInstanceBase GetObjectInstance(int objectTypeId, int entityId)
        {
            BO.Objects.ObjectInstanceBase[] entities = GetObjectInstances(objectTypeId);
            if (entities.Select(e => e.ID).Contains(entityId))
            {
                return entities.Single(e => e.ID == entityId);
            }
            return null;
        }

        public BO.Objects.ObjectInstanceBase[] GetObjectInstances(int objectTypeId)
        {
            // Each object type gets its own entry. For objectTypeId 12 the key ends in
            // "_ObjectInstance_12", the form Clear rebuilds from the user's object-type registry.
            string cacheKey = _cachePrefixByUser + BO.SystemTypes.CommonSystemTypesID.ObjectInstance + '_' + objectTypeId;

            if (_cache[cacheKey] == null)
            {
                Filter filter = new Filter();
                filter.rules = new Rule[1];
                filter.groupOp = "and";
                // A single equality rule on ObjectTypeID. The empty-string concatenation turns the
                // integer into the string data the rule carries.
                filter.rules[0] = new Rule()
                {
                    data = "" + objectTypeId,
                    field = "ObjectTypeID",
                    op = "eq"
                };

                // Only page 1 of at most 1000 instances is requested, sorted by Name ascending.
                // Instances beyond the first 1000 are not loaded into this entry.
                GridSettings gridSettings = new GridSettings()
                {
                    PageIndex = 1,
                    PageSize = 1000,
                    IsSearch = true,
                    SortColumn = "Name",
                    SortOrder = "asc",
                    Where = filter
                };
                FilterBase filterBase = new FilterBase()
                {
                    CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.ObjectInstance,
                    GridSettings = gridSettings,
                    LanguageId = _environment.LanguageId,
                    ApplicationId = _environment.PortalId
                };

                BO.Objects.ObjectInstanceBase[] items = MaestroHelpers.GetByFilters<BO.Objects.ObjectInstanceBase>(_environment.UserGuid, filterBase);
                _cache.Insert(cacheKey, items,
                                null,
                                System.Web.Caching.Cache.NoAbsoluteExpiration,
                                TimeSpan.FromSeconds(86400),
                                CacheItemPriority.Normal, null);

                // The type ID is recorded only on a miss, after the insert, so
                // Clear(ObjectInstance) can rebuild this key. The shared type lock keeps the list
                // from changing while Clear iterates or trims it.
                lock (typeof(DataCacheManager))
                {
                    List<int> objectTypes = (List<int>)_cache[ACTIVE_OBJECT_TYPES_KEY + "_" + _environment.UserGuid];

                    if (!objectTypes.Contains(objectTypeId))
                    {
                        objectTypes.Add(objectTypeId);
                    }
                }

                return items;
            }

            return Array.ConvertAll((object[])_cache[cacheKey], s => (BO.Objects.ObjectInstanceBase)s);
        }

        /// <summary>
        /// Builds option strings for a system type and caches them under the user prefix plus
        /// "SelectOptions". The key ignores addEmptyOption and defaultOption, so the call that
        /// fills the entry decides whether the -1 option is there for later callers of the same
        /// type.
        /// </summary>
        public string GetSelectOptions(BO.SystemTypes.CommonSystemTypesID systemType, bool addEmptyOption, string defaultOption = "")
        {
            string cacheKey = _cachePrefixByUser + systemType + "SelectOptions";

            if (_cache[cacheKey] == null)
            {
                string items;
                try
                {
                    // Application, Language and PropertyDefinition reuse the typed getters and so
                    // share their cached data. Unit sets no portal. ObjectType calls the service
                    // directly. The default case filters by the current portal.
                    switch (systemType)
                    {
                        case BO.SystemTypes.CommonSystemTypesID.Application:
                            items = AbstractMaestroController.BuildSelectOptions(Applications.OrderBy(e => e.Name));
                            break;
                        case BO.SystemTypes.CommonSystemTypesID.Language:
                            items = AbstractMaestroController.BuildSelectOptions(Languages.OrderBy(e => e.Name));
                            break;
                        case BO.SystemTypes.CommonSystemTypesID.PropertyDefinition:
                            items = AbstractMaestroController.BuildSelectOptions(PropertyDefinitions.OrderBy(e => e.Name));
                            break;
                        case BO.SystemTypes.CommonSystemTypesID.Unit:
                            BO.EntityBase[] units = MaestroHelpers.GetByFilters<BO.EntityBase>
                                                        (_environment.UserGuid, new FilterBase()
                                                        {
                                                            CommonSystemTypesID = BO.SystemTypes.CommonSystemTypesID.Unit,
                                                            LanguageId = _environment.LanguageId,
                                                            ReturnType = BO.Util.FilterBase.TypeToReturn.StronglyTyped
                                                        });
                            items = AbstractMaestroController.BuildSelectOptions(units.OrderBy(e => e.Name));
                            break;
                        case BO.SystemTypes.CommonSystemTypesID.ObjectType:
                            items = AbstractMaestroController.BuildSelectOptions(BLLServiceConnection.Client.GetUserDefinedObjectTypes
                                                                        (_environment.UserGuid, _environment.LanguageId, false).OrderBy(e => e.Name));
                            break;
                        default:
                            BO.EntityBase[] entities =
                                MaestroHelpers.GetByFilters<BO.EntityBase>
                                    (_environment.UserGuid,
                                        new FilterBase()
                                        {
                                            CommonSystemTypesID = systemType,
                                            LanguageId = _environment.LanguageId,
                                            ApplicationId = _environment.PortalId,
                                            ReturnType = BO.Util.FilterBase.TypeToReturn.StronglyTyped
                                        });

                            items = AbstractMaestroController.BuildSelectOptions(entities.OrderBy(e => e.Name));
                            break;
                    }
                }
                catch (Exception ex)
                {
                    _logger.ErrorException("GetSelectOptions: Could not get the entities of type " + systemType, ex);
                    items = "";
                }

                if (addEmptyOption)
                {
                    // With items "4:A;9:B" and defaultOption "X" this gives "-1:X;4:A;9:B". With
                    // no items it gives just "-1:X".
                    items = "-1:" + defaultOption + (string.IsNullOrEmpty(items) ? "" : ";" + items);
                }

                _cache.Insert(cacheKey, items, null,
                                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                                        TimeSpan.FromSeconds(86400),
                                        CacheItemPriority.Normal, null);
                return items;
            }

            return (string)_cache[cacheKey];
        }

        private string GetSelectOptions(Type enumerationType, bool addEmptyOption, string defaultOption = "", bool excludeNegativeValues = true)
        {
            // Keyed by culture plus the enum's simple type name, so all users in a culture share
            // the entry. Clear never removes these keys, so enum option lists change only on
            // expiry.
            string cacheKey = _cachePrefixByCulture + enumerationType.Name;

            if (_cache[cacheKey] == null)
            {
                string items = AbstractMaestroController.BuildSelectOptions(enumerationType, excludeNegativeValues);

                if (addEmptyOption)
                {
                    // Every caller in this class passes addEmptyOption as false, so this branch is
                    // not reached from here.
                    items = "-1:" + (String.Empty.Equals(items) ? defaultOption : ";" + items);
                }

                _cache.Insert(cacheKey, items, null,
                                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                                        TimeSpan.FromSeconds(86400),
                                        CacheItemPriority.Normal, null);
                return items;
            }

            return (string)_cache[cacheKey];
        }

        public string AcquisitionTypeSelectOptions
        {
            get { return GetSelectOptions(typeof(AcquisitionTypes), false, excludeNegativeValues: true); }
        }

		public string CommonSystemTypeSelectOptions
        {
            // Passes excludeNegativeValues as false, so enum members with negative values stay in
            // the list. FormatterSelectOptions does the same.
            get { return GetSelectOptions(typeof(BO.SystemTypes.CommonSystemTypesID), false, excludeNegativeValues: false); }
        }

		public string PropertyTypeSelectOptions
        {
            get { return GetSelectOptions(typeof(BO.Property.PropertyTypeID), false, excludeNegativeValues: true); }
        }

        public string DataSourceTypeSelectOptions
        {
            get { return GetSelectOptions(typeof(BO.DataSources.DataSourceTypes), false, excludeNegativeValues: true); }
        }

        public string DeviceTypeSelectOptions
        {
            get { return GetSelectOptions(BO.SystemTypes.CommonSystemTypesID.DeviceType, false); }
        }

        public string DataPointDataTypeSelectOptions
        {
            get { return GetSelectOptions(typeof(BO.DeviceTypes.DataPointDataTypes), false, excludeNegativeValues: true); }
        }

        public TimeZone[] TimeZones
        {
            get
            {
                // Keyed by culture. GetTimeZones pages through every zone the service returns
                // before the result is stored.
                string cacheKey = _cachePrefixByCulture + "TimeZones";

                if (_cache[cacheKey] == null)
                {
                    TimeZone[] items = GetTimeZones();

                    _cache.Insert(cacheKey, items, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromSeconds(86400),
                        CacheItemPriority.Normal, null);
                    return items;
                }

                return (TimeZone[])_cache[cacheKey];
            }
        }

        public string TimeZoneSelectOptions
        {
            get
            {
                string cacheKey = _cachePrefixByCulture + "TimeZoneSelectOptions";

                if (_cache[cacheKey] == null)
                {
                    // Reads TimeZones, so a miss here may also fill that entry. ID supplies each
                    // option's value and DisplayName its text, with options sorted by display
                    // name.
                    string items = AbstractMaestroController.BuildSelectOptions(TimeZones.OrderBy(e => e.DisplayName), "ID", "DisplayName");

                    _cache.Insert(cacheKey, items, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromSeconds(86400),
                        CacheItemPriority.Normal, null);
                    return items;
                }

                return (string)_cache[cacheKey];
            }
        }

        public string GranularitySelectOptions
        {
            get { return GetSelectOptions(typeof(Granularity), false, excludeNegativeValues: true); }
        }

        public string IdentifiersColumnsType
        {
            get { return GetSelectOptions(typeof(IdentifiersColumnsType), false, excludeNegativeValues: true); }
        }

        public string SortSelectOptions
        {
            get { return GetSelectOptions(typeof(SortOrder), false, excludeNegativeValues: true); }
        }

        public string AlignmentSelectOptions
        {
            get { return GetSelectOptions(typeof(Align), false, excludeNegativeValues: true); }
        }

        public string FormatterSelectOptions
        {
            get { return GetSelectOptions(typeof(Formatters), false, excludeNegativeValues: false); }
        }

        public string ActionSelectOptions
        {
            get { return GetSelectOptions(typeof(CustomGridControllerAction), false, excludeNegativeValues: true); }
        }

        public string ResponseDestinationSelectOptions
        {
            get { return GetSelectOptions(typeof(ResponseDestination), false, excludeNegativeValues: true); }
        }

        public string SummaryTypeSelectOptions
        {
            get { return GetSelectOptions(typeof(jqGridSummaryType), false, excludeNegativeValues: true); }
        }

        public string GroupingConfigurationSelectOptions
        {
            get { return GetSelectOptions(typeof(GroupingConfiguration), false, excludeNegativeValues: true); }
        }

        public string PeriodModeSelectOptions
        {
            get { return GetSelectOptions(typeof(PeriodMode), false, excludeNegativeValues: true); }
        }

        public string CultureSelectOptions
        {
            get
            {
                // The key is per culture while Languages is per user, so the first user in a
                // culture to miss here decides the list others in that culture see.
                string cacheKey = _cachePrefixByCulture + "CultureSelectOptions";

                if (_cache[cacheKey] == null)
                {
                    // Every .NET culture whose two-letter ISO language code matches some
                    // language's Iso_639_1 is kept. Distinct drops the duplicates the join
                    // produces when several languages share a code. LCID becomes each option's
                    // value.
                    CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);

                    var query = (from c in cultures
                                 join l in Languages on c.TwoLetterISOLanguageName equals l.Iso_639_1
                                 select c).Distinct();

                    string items = AbstractMaestroController.BuildSelectOptions(query.OrderBy(e => e.DisplayName), "LCID", "DisplayName");
                    _cache.Insert(cacheKey, items, null,
                        System.Web.Caching.Cache.NoAbsoluteExpiration,
                        TimeSpan.FromSeconds(86400),
                        CacheItemPriority.Normal, null);
                    return items;
                }

                return (string)_cache[cacheKey];
            }
        }

        /// <summary>
        /// Calls Clear once for each CommonSystemTypesID value. This removes the per-user entries
        /// Clear handles for every system type, plus the per-culture PropertyDefinition keys. Other
        /// culture-keyed entries, such as time zones, currencies and enum options, stay.
        /// </summary>
        public static void ClearAll(System.Web.Caching.Cache cache)
        {
            foreach (int objectTypeID in Enum.GetValues(typeof(BO.SystemTypes.CommonSystemTypesID)))
            {
                Clear(cache, objectTypeID);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void Clear(System.Web.Caching.Cache cache, int objectTypeID)
        {
            // An ID that is not a defined CommonSystemTypesID has no keys of its own, so the
            // method returns without touching the cache.
            if (!Enum.IsDefined(typeof(BO.SystemTypes.CommonSystemTypesID), objectTypeID))
            {
                return;
            }

            // Before the first request has built the lists, nothing is cached that a change could make stale.
            if (cache[ACTIVE_USERS_KEY] == null)
            {
                return;
            }

            BO.SystemTypes.CommonSystemTypesID enumObjectTypeID = (BO.SystemTypes.CommonSystemTypesID)objectTypeID;

            switch (enumObjectTypeID)
            {
                // PropertyDefinition first removes the culture-prefixed key for each registered
                // culture. It then jumps to default with goto, because C# does not allow falling
                // through from one case to the next.
                case BO.SystemTypes.CommonSystemTypesID.PropertyDefinition:

                    List<string> cultures = (List<string>)cache[ACTIVE_CULTURES_KEY];

                    foreach (string culture in cultures)
                    {
                        cache.Remove(ACTIVE_CULTURES_PREFIX + culture + "_" +
                                        BO.SystemTypes.CommonSystemTypesID.PropertyDefinition);
                    }

                    goto default;
                default:

                    // The loop runs over a copy of the users registry, so the registry can change
                    // without affecting the iteration.
                    List<Guid> cloneUsers = ((List<Guid>)cache[ACTIVE_USERS_KEY]).DeepClone();

                    foreach (Guid userGuid in cloneUsers)
                    {
                        // All four key forms are removed for every type. Cache.Remove returns null
                        // for a missing key, so removing the Root and SystemObjectTypes forms for
                        // types other than ObjectType does nothing.
                        cache.Remove(ACTIVE_USERS_PREFIX + userGuid + "_" + enumObjectTypeID + "Root");
                        cache.Remove(ACTIVE_USERS_PREFIX + userGuid + "_" + enumObjectTypeID + "SystemObjectTypes");
                        cache.Remove(ACTIVE_USERS_PREFIX + userGuid + "_" + enumObjectTypeID + "SelectOptions");
                        cache.Remove(ACTIVE_USERS_PREFIX + userGuid + "_" + enumObjectTypeID);

                        if (enumObjectTypeID == BO.SystemTypes.CommonSystemTypesID.ObjectInstance)
                        {
                            // The loop iterates a copy because it also removes each ID from the
                            // live list; removing from the list being enumerated would throw. A
                            // later miss in GetObjectInstances registers the ID again.
                            List<int> cloneObjectTypes = ((List<int>)cache[ACTIVE_OBJECT_TYPES_KEY + "_" + userGuid]).DeepClone();

                            foreach (int objectTypeId in cloneObjectTypes)
                            {
                                cache.Remove(ACTIVE_USERS_PREFIX + userGuid + "_" +
                                                        enumObjectTypeID + "_" + objectTypeId);
                                ((List<int>)cache[ACTIVE_OBJECT_TYPES_KEY + "_" + userGuid]).Remove(objectTypeId);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Collects all time zones, sorted by StandardName, in pages of 1000. The loop keeps
        /// requesting the next page while the last page was non-empty, and returns an empty array
        /// if the first call yields nothing.
        /// </summary>
        public static TimeZone[] GetTimeZones()
        {
            GridSettings gridSettings = new GridSettings()
            {
                SortColumn = "StandardName",
                SortOrder = "asc",
                PageIndex = 1,
                PageSize = 1000
            };
            var zones = BLLServiceConnection.Client.GetTimeZones(gridSettings);
            var lst = zones != null && zones.ResultArray != null ? zones.ResultArray.ToList() : new List<TimeZone>();
            // With 1500 zones, page 1 returns 1000, page 2 returns 500 and page 3 returns none, so
            // the service is called three times and 1500 zones come back. The loop also stops on a
            // null response or a null ResultArray.
            while (zones != null && zones.ResultArray != null && zones.ResultArray.Count > 0)
            {
                gridSettings.PageIndex += 1;
                zones = BLLServiceConnection.Client.GetTimeZones(gridSettings);
                if (zones != null && zones.ResultArray != null)
                    lst.AddRange(zones.ResultArray);
            }
            return lst.ToArray();
        }
    }
}

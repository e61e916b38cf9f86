/*
 * Keeps one process-wide cache of business entities in MemoryCache.Default and resolves which CLR
 * type backs each system type. Cache keys are built from the system type, instance ID, language,
 * grid flag and optional extra keys. Set stores a clone, and Get and GetStartsWith return clones,
 * so callers do not share the cached object. The Clear methods remove entries by exact key or by
 * matching key prefixes and suffixes, so they depend on the layout GetKey builds. The static type
 * lookups fill two lock-guarded dictionaries that CloneManager uses when copying entities.
 */
using Welrevio.BO;
using Welrevio.BO.Objects;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;

namespace Welrevio.BLLCore
{
    public class BLLCacheManager
    {
        /// <summary>
        /// Created empty in Instance before the singleton is published to other threads.
        /// </summary>
        public Dictionary<SystemObjectTypeReferenceID, bool> fullReference { get; set; }

        #region Lazy Properties
        private ObjectCache _cache = null;
        private CacheItemPolicy _cachePolicy = null;
        #endregion

        /// <summary>
        /// Holds the non-grid type per system type. A null result is stored too, so reflection runs
        /// once per ID. Positive IDs never enter this dictionary.
        /// </summary>
        private static Dictionary<CommonSystemTypesID, Type> BOTypes = new Dictionary<CommonSystemTypesID, Type>();
        private static Dictionary<CommonSystemTypesID, Type> BOGridTypes = new Dictionary<CommonSystemTypesID, Type>();

        #region Singleton
        private BLLCacheManager()
        {
            // MemoryCache.Default is process-wide, so the key scans in GetStartsWith and the Clear
            // methods walk every entry in it, not just this class's.
            _cache = MemoryCache.Default;
            _cachePolicy = new CacheItemPolicy();
            // Sliding expiration: an entry is evicted after 24 hours without access, and this one
            // policy object is reused by every Set.
            _cachePolicy.SlidingExpiration = TimeSpan.FromMinutes(1440); //1440=24H
        }
        private static volatile BLLCacheManager _instance = null;
        private static readonly object _instanceLock = new object();
        public static BLLCacheManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            // The instance is fully built, including fullReference, before it is
                            // assigned, so a thread passing the unlocked null check never sees a
                            // half-initialized object.
                            var instance = new BLLCacheManager();
                            instance.fullReference = new Dictionary<SystemObjectTypeReferenceID, Boolean>();
                            _instance = instance;
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        public bool ContainObjectInstance(CommonSystemTypesID systemTypeID, Int32 objectInstanceID, Int32 languageID, bool loadGridType, List<String> complementaryKeys = null)
        {
            String key = GetKey(systemTypeID, objectInstanceID, languageID, loadGridType, complementaryKeys);

            // This only checks presence, and an entry can expire before a later Get, which then
            // returns null.
            return _cache.Contains(key);
        }

        public EntityBase Get(CommonSystemTypesID systemTypeID, Int32 entityBaseId, Int32 languageId, bool loadGridType, List<String> complementaryKeys = null)
        {
            string key = GetKey(systemTypeID, entityBaseId, languageId, loadGridType, complementaryKeys);

            if (_cache.Contains(key))
            {
                // A clone is returned so caller edits do not change the cached copy. The grid flag
                // selects the type used for the copy.
                return ((EntityBase)_cache.Get(key)).Clone(loadGridType);
            }
            else
                return null;
        }

        public List<EntityBase> GetStartsWith(CommonSystemTypesID systemTypeID, Int32 entityBaseId, Int32 languageId, bool loadGridType, List<String> complementaryKeys = null)
        {
            var keyPrefix = GetKey(systemTypeID, entityBaseId, languageId, loadGridType, complementaryKeys);
            var lstResult = new List<EntityBase>();

            // Matches the exact key or keys that extend it after "_". When loadGridType is false,
            // grid variants are skipped. For prefix T_5_1 it matches T_5_1 and T_5_1_a, but not
            // T_5_1_Grid or T_5_1_Grid_a. When loadGridType is true, the prefix already ends in
            // _Grid.
            foreach (var key in _cache.Select(e => e.Key).Where(e => e == keyPrefix || (e.StartsWith(keyPrefix + "_") && (loadGridType || (e != keyPrefix + "_Grid" && !e.StartsWith(keyPrefix + "_Grid_"))))))
            {
                lstResult.Add(((EntityBase)_cache.Get(key)).Clone(loadGridType));
            }

            // Returns null, not an empty list, when nothing matches.
            return (lstResult.Count == 0) ? null : lstResult;
        }

        public void Set(Int32 objectInstanceID, Int32 languageID, bool loadGridType, EntityBase objectInstance, List<String> complementaryKeys = null)
        {
            // The system type comes from the entity's ObjectTypeID, so it must equal the
            // systemTypeID that callers later pass to Get.
            String key = GetKey((CommonSystemTypesID)objectInstance.ObjectTypeID, objectInstanceID, languageID, loadGridType, complementaryKeys);

            // Stores a clone so later changes to objectInstance do not reach the cache. An entry
            // under the same key is replaced.
            _cache.Set(key, objectInstance.Clone(loadGridType), _cachePolicy);
        }

        public void Clear(Int32 objectInstanceID, Int32 languageID, bool loadGridType, EntityBase objectInstance, List<String> complementaryKeys = null)
        {
            // Builds the same key as Set, so only the entry with this exact language, grid flag
            // and complementary keys is removed.
            String key = GetKey((CommonSystemTypesID)objectInstance.ObjectTypeID, objectInstanceID, languageID, loadGridType, complementaryKeys);

            _cache.Remove(key);
        }

        public void Clear(CommonSystemTypesID systemTypeID, Int32 objectInstanceID)
        {
            // Drops every language, grid and complementary variant of the instance. The trailing
            // "_" stops ID 5 from matching keys for ID 50.
            var keyPrefix = systemTypeID + "_" + objectInstanceID + "_";

            foreach (var key in _cache.Select(e => e.Key).Where(e => e.StartsWith(keyPrefix)))
            {
                _cache.Remove(key);
            }
        }

        public void ClearBySystemType(CommonSystemTypesID systemTypeID)
        {
            // The trailing "_" stops an enum name from matching a longer name that begins with it.
            var keyPrefix = systemTypeID + "_";

            foreach (var key in _cache.Select(e => e.Key).Where(e => e.StartsWith(keyPrefix)))
            {
                _cache.Remove(key);
            }
        }

        public void ClearByLanguage(int languageID)
        {
            var keySuffix = "_" + languageID;

            // Matches keys ending in "_" plus the language, or keys with any segment from the
            // third on equal to it. For language 3, both T_7_3 and T_7_3_Grid_a are removed.
            foreach (var key in _cache.Select(e => e.Key).Where(e => e.EndsWith(keySuffix) || e.Split('_').Skip(2).Contains(languageID.ToString())))
            {
                _cache.Remove(key);
            }
        }

        public static Type GetBOGridType(CommonSystemTypesID objectTypeID, Boolean loadGridType)
        {
            if (loadGridType)
                return GetBOGridType(objectTypeID);
            return GetBOType(objectTypeID);
        }

        public static Type GetBOType(CommonSystemTypesID objectTypeID)
        {
            Type cachedType;
            if (TryGetCachedType(BOTypes, objectTypeID, out cachedType))
            {
                return cachedType;
            }
            else if (((int)objectTypeID) > 0)
            {
                return typeof(ObjectInstance);
            }
            else
            {
                Type systemType = null;
                // Reads the SystemTypeAttribute on the enum member with this name. The first
                // attribute with both DllName and FullyQualifiedClassName set, and neither equal
                // to "empty" in any case, decides the type.
                FieldInfo info = typeof(CommonSystemTypesID).GetField(objectTypeID.ToString());
                foreach (var tmpAttribute in info.GetCustomAttributes(true))
                {
                    if (tmpAttribute is SystemTypeAttribute)
                    {
                        SystemTypeAttribute systemTypeAttribute = (SystemTypeAttribute)tmpAttribute;
                        if (!String.IsNullOrEmpty(systemTypeAttribute.DllName) && !String.IsNullOrEmpty(systemTypeAttribute.FullyQualifiedClassName))
                        {
                            if (!systemTypeAttribute.DllName.ToLower().Equals("empty") && !systemTypeAttribute.FullyQualifiedClassName.ToLower().Equals("empty"))
                            {
                                systemType = BOUtil.GetType(systemTypeAttribute, true);
                                break;
                            }
                        }
                    }
                }
                // Written under the same lock TryGetCachedType takes. Two threads may both resolve
                // the type, and the later write simply overwrites with the same lookup.
                lock (BOTypes)
                {
                    BOTypes[objectTypeID] = systemType;
                }
                return systemType;
            }
        }


        public static Type GetBOGridType(CommonSystemTypesID objectTypeID)
        {
            Type cachedType;
            if (TryGetCachedType(BOGridTypes, objectTypeID, out cachedType))
            {
                return cachedType;
            }
            else if (((int)objectTypeID) > 0)
            {
                return typeof(ObjectInstance);
            }
            else
            {
                Type systemTypeGrid = null;
                FieldInfo info = typeof(CommonSystemTypesID).GetField(objectTypeID.ToString());
                foreach (var tmpAttribute in info.GetCustomAttributes(true))
                {
                    if (tmpAttribute is SystemTypeAttribute)
                    {
                        SystemTypeAttribute systemTypeAttribute = (SystemTypeAttribute)tmpAttribute;
                        if (!String.IsNullOrEmpty(systemTypeAttribute.DllName) && !String.IsNullOrEmpty(systemTypeAttribute.FullyQualifiedClassName))
                        {
                            if (!systemTypeAttribute.DllName.ToLower().Equals("empty") && !systemTypeAttribute.FullyQualifiedClassName.ToLower().Equals("empty"))
                            {
                                // First tries a class named FullyQualifiedClassName plus "Grid" in
                                // the same DLL, then falls back to the attribute's own class if
                                // none is found.
                                systemTypeGrid = BOUtil.GetType(systemTypeAttribute.DllName, systemTypeAttribute.FullyQualifiedClassName + "Grid", false);

                                if (systemTypeGrid == null)
                                {
                                    systemTypeGrid = BOUtil.GetType(systemTypeAttribute, true);
                                }
                                break;
                            }
                        }
                    }
                }
                lock (BOGridTypes)
                {
                    BOGridTypes[objectTypeID] = systemTypeGrid;
                }
                return systemTypeGrid;
            }
        }

        #region Private Methods
        private static bool TryGetCachedType(Dictionary<CommonSystemTypesID, Type> types, CommonSystemTypesID objectTypeID, out Type type)
        {
            // The lock is needed because Dictionary does not support reads concurrent with the
            // writes in GetBOType and GetBOGridType.
            lock (types)
            {
                return types.TryGetValue(objectTypeID, out type);
            }
        }

        static string GetKey(CommonSystemTypesID systemTypeID, Int32 objectInstanceID, Int32 languageID, Boolean loadGridType, List<String> complementaryKeys = null)
        {
            string complementary = (complementaryKeys != null && complementaryKeys.Count() > 0) ? "_" + String.Join("_", complementaryKeys) : String.Empty;
            // For instance 42, language 1, grid set and complementary keys a and b, the key is the
            // enum name followed by _42_1_Grid_a_b. Without the grid flag or extra keys, those
            // parts are left out.
            string key = systemTypeID + "_" + objectInstanceID + "_" + languageID + (loadGridType ? "_Grid" : "") + complementary;

            return key;
        }
        #endregion
    }
}

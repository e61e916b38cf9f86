/*
 * Returns a display name for an entity, keyed by its kind, ID and language. Get builds the key and
 * calls Set on a miss, then checks the cache again. Set stores a name only for ObjInstance and
 * ObjType, loading it through BLLManager, so other kinds get null. All entries share the default
 * MemoryCache and one 24-hour sliding-expiration policy.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Welrevio.BLLCore
{
    public class BLLCacheNameManager
    {
        private static BLLCacheNameManager _instance = null;
        public static BLLCacheNameManager Instance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                // The single instance is created lazily on the first read of Instance.
                if (_instance == null)
                {
                    _instance = new BLLCacheNameManager();
                }
                return _instance;
            }
        }

        private System.Runtime.Caching.ObjectCache _cache = null;
        private System.Runtime.Caching.CacheItemPolicy _cachePolicy = null;

        private BLLCacheNameManager()
        {
            _cache = System.Runtime.Caching.MemoryCache.Default;
            _cachePolicy = new System.Runtime.Caching.CacheItemPolicy();
            // 1440 minutes is 24 hours, and each read of an entry restarts that period.
            _cachePolicy.SlidingExpiration = TimeSpan.FromMinutes(1440);
        }

        public string Get(BO.DataManipulators.EntityType datatype, int ID, int languageID)
        {
            string key = GetKey(datatype, ID, languageID);

            if (!_cache.Contains(key))
            {
                Set(datatype, ID, languageID);
            }
            // Set writes no entry for most kinds, so this second check makes Get return null for
            // them instead of casting a missing entry.
            if (!_cache.Contains(key))
            {
                return null;
            }
            return (string)_cache.Get(key);
        }
        private void Set(BO.DataManipulators.EntityType datatype, int ID, int languageID)
        {
            string key = GetKey(datatype, ID, languageID);

            switch (datatype)
            {
                case BO.DataManipulators.EntityType.Obj:
                    break;
                case BO.DataManipulators.EntityType.Property:
                    break;
                case BO.DataManipulators.EntityType.Type:
                    break;
                case BO.DataManipulators.EntityType.Link:
                    break;
                case BO.DataManipulators.EntityType.ObjInstance:
                    // languageID is used only in the key, so each language's key for one ID holds
                    // the same loaded name.
                    _cache.Set(key, BLLManager.GetManager().GetObjectInstanceName(ID), _cachePolicy);
                    break;
                case BO.DataManipulators.EntityType.ObjType:
                    _cache.Set(key, BLLManager.GetManager().GetObjectType(ID).Name, _cachePolicy);
                    break;
                case BO.DataManipulators.EntityType.Value:
                    break;
                default:
                    break;
            }
        }

        private string GetKey(BO.DataManipulators.EntityType datatype, int ID, int languageID)
        {
            // The enum prints by name, so ObjType, ID 5 and language 2 give "ObjType_5_2".
            return datatype + "_" + ID + "_" + languageID;
        }
    }
}

/*
 * Keeps entities in the process-wide MemoryCache under the strings of CacheKey objects, each entry
 * stored with the same 24-hour sliding-expiration policy, and shares one lazily created instance
 * through Current. Set, Clear and GetStartsWith take one lock, so these calls run one at a time.
 * GetStartsWith scans every entry in the cache, keeping those whose key starts with the given key
 * string and whose value is exactly of type T.
 */
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Caching;
using System;
using System.Runtime.CompilerServices;

namespace Welrevio.BLLCustomGrid
{
    internal class CustomGridCache
    {
        private readonly ObjectCache _cache = null;
        private readonly CacheItemPolicy _cachePolicy = null;
        private object _cacheLock = new object();

        private CustomGridCache()
        {
            this._cache = MemoryCache.Default;
            this._cachePolicy = new CacheItemPolicy();
            //Set the sliding expiration.  Items are held in cache until they are not accessed within a 24 hour timeframe.
            this._cachePolicy.SlidingExpiration = TimeSpan.FromMinutes(1440);
        }

        #region Logging

        protected static NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        private static CustomGridCache _instance = null;

        public static CustomGridCache Current
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (_instance == null)
                {
                    _instance = new CustomGridCache();
                }
                return _instance;
            }
        }

        public List<T> GetStartsWith<T>(CacheKey keyPrefix) where T : BO.EntityBase
        {
            var exactTypeEntityCollection = new List<T>();

            lock (_cacheLock)
            {
                // The exact type match skips values whose type only derives from T.
                var selectedCacheItems =
                    _cache.Where(c => c.Key.StartsWith(keyPrefix.Key) && typeof(T) == c.Value.GetType())
                          .Select(x => (T)x.Value);

                // AddRange runs the lazy query here, so the scan happens inside the lock.
                exactTypeEntityCollection.AddRange(selectedCacheItems);
            }

            return exactTypeEntityCollection;
        }

        public T GetIfExists<T>(CacheKey key) where T : BO.EntityBase
        {
            lock (_cacheLock)
            {
                return _cache.Get(key.Key) as T;
            }
        }

        public void Set<T>(CacheKey key, T entityBase) where T : BO.EntityBase
        {
            lock (_cacheLock)
            {
                _log.Debug(string.Format("Setting cache for: '{0}'", key.Key));

                // Overwrites any entry under the same key and restarts its expiry.
                _cache.Set(key.Key, entityBase, _cachePolicy);
            }
        }

        public void Clear(CacheKey key)
        {
            lock (_cacheLock)
            {
                _log.Debug(string.Format("Clearing cache for: '{0}'", key.Key));

                _cache.Remove(key.Key);
            }
        }
    }
}

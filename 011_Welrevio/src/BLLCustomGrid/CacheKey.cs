/*
 * Builds one cache key string from a system type, an instance ID, a language ID, an optional
 * "_Grid" flag and optional extra parts, all behind a fixed prefix; the string is built once in
 * the constructor, logged at debug level and exposed read-only through Key.
 */
using System.Collections.Generic;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BLLCustomGrid
{
    public class CacheKey
    {
        private readonly string _keyValue;

        public CacheKey(CommonSystemTypesID systemTypeID, int objectInstanceID, int languageID, bool loadGridType, List<string> complementaryKeys = null)
        {
            // Parts ["a","b"] give "_a_b"; null or an empty list adds nothing.
            var complementaryKey = complementaryKeys != null && complementaryKeys.Count > 0 ?
                                                                "_" + string.Join("_", complementaryKeys) : 
                                                                string.Empty;

            _keyValue = "{16431731-2454-4A89-B62F-A453D908A8A8}:" +
                            systemTypeID + "_" +
                            objectInstanceID + "_" +
                            languageID +
                            (loadGridType ? "_Grid" : "") +
                            complementaryKey;

            _log.Debug(string.Format("CacheKey '{0}'", _keyValue));
        }

        public string Key
        {
            get { return _keyValue; }
        }

        #region Logging

        protected static NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        #endregion
    }
}

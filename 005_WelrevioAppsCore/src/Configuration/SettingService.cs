/*
 * Reads and writes named key/value settings through the business-layer manager, and creates
 * ConfigurationProvider instances for typed settings classes. Every call uses one fixed identifier
 * as the acting user and the Application system type. Entries are grouped by Name. Keys are
 * trimmed and lower-cased before lookup, so "Mail.Port" and "mail.port " find the same entry. The
 * typed lookups and SetSetting all go through GetAllSettings, which rebuilds a key map from the
 * full settings list on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Welrevio.BLLCore;
using Welrevio.BO.Util;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.Configuration;

namespace Welrevio.Apps.Core.Configuration
{
    /// <summary>
    /// Setting manager
    /// </summary>
    public class SettingService
    {
        #region Ctor
       
        /// <summary>
        /// Obtained once in the constructor and shared by every call.
        /// </summary>
        private readonly BLLManager _bllmanager;

        // id: super admin
        private Guid superUserGUID = new Guid("3C0CCFE9-844D-4D8C-81CE-CB22FAFDAFDD");
        
        /// <summary>
        /// Stored here only for ConfigurationProvider to choose between database and file storage.
        /// </summary>
        public bool UseDB { get; private set; }
        /// <summary>
        /// Appended to the setting name to form a file name, and prefixed with "*" to form the
        /// search pattern.
        /// </summary>
        public string FileType { get; private set; }

        public SettingService(bool useDB, string fileType)
        {
            _bllmanager = BLLManager.GetManager();
            UseDB = useDB;
            FileType = fileType;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Insert and update both pass the entity to the same Set call, so they differ only in
        /// name.
        /// </summary>
        public virtual void InsertSetting(Setting setting)
        {
            if (setting == null)
                throw new ArgumentNullException("setting");

            _bllmanager.Set(setting, superUserGUID);
        }


        public virtual void UpdateSetting(Setting setting)
        {
            if (setting == null)
                throw new ArgumentNullException("setting");

            _bllmanager.Set(setting, superUserGUID);
        }
      

        public virtual Setting GetSettingById(int settingId)
        {
            // An ID of 0 is treated as "not stored" and returns null without calling the manager.
            if (settingId == 0)
                return null;

            var setting = (Setting)_bllmanager.Get(settingId, -1, CommonSystemTypesID.Application);
            return setting;
        }

        public virtual void DeleteSetting(Setting setting)
        {
            if (setting == null)
                throw new ArgumentNullException("setting");

            Dictionary<int, int> tablesDependces = new Dictionary<int, int>();

            // The dependency map is filled by the manager by reference, and it is not read
            // afterwards.
            _bllmanager.Delete(setting.ID, CommonSystemTypesID.Application, false, null, ref tablesDependces);
        }

        public virtual Setting GetSettingByKey(string name, string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            // GetAllSettings lower-cases the stored keys, so after this step the match ignores
            // case and surrounding spaces.
            key = key.Trim().ToLowerInvariant();
            var settings = GetAllSettings(name);

            if (settings.ContainsKey(key))
            {
                var settingId = settings[key].Key;
                // Loads the entity again by its ID, so the caller receives the full record and not
                // just its value.
                return GetSettingById(settingId);
            }

            return null;
        }

        public virtual T GetSettingByKey<T>(string name, string key, T defaultValue = default(T))
        {
            if (string.IsNullOrEmpty(key))
                return defaultValue;

            key = key.Trim().ToLowerInvariant();
            var settings = GetAllSettings(name);
            if (settings.ContainsKey(key))
            {
                var value = settings[key].Value;
                // The stored string is converted by the To<T> extension; defaultValue is returned
                // only when the key is empty or missing.
                return value.To<T>();
            }

            return defaultValue;
        }

        public virtual void SetSetting<T>(string name, string key, T value, bool clearCache = true)
        {
            // Only null is rejected here; an empty key continues and is stored as an empty key.
            if (key == null)
                throw new ArgumentNullException("key");

            key = key.Trim().ToLowerInvariant();
            var settings = GetAllSettings(name);

            Setting settingValue = null;
            // The string is produced with the invariant culture, matching
            // ConvertFromInvariantString in ConfigurationProvider.
            string valueStr = typeof(T).GetWelrevioCustomTypeConverter().ConvertToInvariantString(value);


            if (settings.ContainsKey(key))
            {
                var settingId = settings[key].Key;
                // An existing entry is updated in place and keeps its ID.
                settingValue = GetSettingById(settingId);
                settingValue.SettingValue = valueStr;

                settingValue.Name = name;
                
                UpdateSetting(settingValue);
            }
            else
            {
                // A new entry is saved with the trimmed, lower-cased key.
                settingValue = new Setting { Name = name, SettingKey = key, SettingValue = valueStr };

                InsertSetting(settingValue);
            }
        }

        public virtual IDictionary<string, KeyValuePair<int, string>> GetAllSettings(string name)
        {
            FilterBase filtroBase = new FilterBase();
            filtroBase.CommonSystemTypesID = CommonSystemTypesID.Application;

            // Fetches every application setting and filters them in memory. The Name comparison is
            // exact and case-sensitive, unlike the key comparison.
            var listSettings = _bllmanager.GetByFilters(superUserGUID, filtroBase).ResultArray.Select(a => (Setting)a).ToList();

            var querysettings = from s in listSettings
                                where s.Name == name
                                orderby s.SettingKey
                                select s;

            var settingsBy = querysettings.ToList();

            var dictionary = new Dictionary<string, KeyValuePair<int, string>>();

            foreach (var setting in settingsBy)
            {
                var resourceName = setting.SettingKey.ToLowerInvariant();
                // When two stored keys differ only in case, the first one in key order is kept and
                // the rest are ignored.
                if (!dictionary.ContainsKey(resourceName))
                {
                    dictionary.Add(resourceName, new KeyValuePair<int, string>(setting.ID, setting.SettingValue));
                }
            }

            return dictionary;
        }

        public virtual List<string> SettingsNames()
        {
            FilterBase filtroBase = new FilterBase();
            filtroBase.CommonSystemTypesID = CommonSystemTypesID.Application;

            var listItemSettings = _bllmanager.GetByFilters(superUserGUID, filtroBase).ResultArray.Select(a => (Setting)a).ToList();

            // Grouping by Name yields each distinct name once.
            var querySettings = from s in listItemSettings
                                group s by s.Name into groupName
                                select groupName.Key;

            return querySettings.ToList();
        }


        // CONFIGURATION PROVIDER

        /// <summary>
        /// Save a configuration provider
        /// </summary>
        /// <typeparam name="T">Setting of type T</typeparam>
        /// <param name="name">Name of setting</param>
        /// <param name="settingInstance">Instance of setting of type TSetting</param>
        public virtual void SaveSetting<T>(string name, T settingInstance) where T : ISettings, new()
        {
            // Constructing the provider with a name loads the stored instance first, which in XML
            // mode requires the file to exist before it is overwritten.
            var configuration = new ConfigurationProvider<T>(name, this);
            configuration.SaveSettings(settingInstance);
        }

        /// <summary>
        /// Delete a configuration provider
        /// </summary>
        /// <typeparam name="T">Setting of type T</typeparam>
        /// <param name="name">Name of setting</param>
        public virtual void DeleteSetting<T>(string name) where T : ISettings, new()
        {
            // In XML mode this also reads the file during construction, so deleting a file that is
            // missing throws before the delete is reached.
            var configuration = new ConfigurationProvider<T>(name, this);
            configuration.DeleteSettings();
        }

        /// <summary>
        /// Get settings
        /// </summary>
        /// <typeparam name="T">Setting of type T</typeparam>
        /// <param name="name">Name of setting</param>
        /// <returns>Settings</returns>
        public virtual T GetSettings<T>(string name) where T : ISettings, new()
        {
            var configurationProvider = new ConfigurationProvider<T>(name, this);

            return configurationProvider.Settings;
        }

        /// <summary>
        /// Get all settings
        /// </summary>
        /// <typeparam name="T">Setting of type T</typeparam>
        /// <returns>List of settings</returns>
        public virtual List<T> GetSettings<T>() where T : ISettings, new()
        {
            // The nameless provider skips the initial load and goes straight to reading all stored
            // instances.
            var configurationProvider = new ConfigurationProvider<T>(this);

            return configurationProvider.GetAllSettings();
        }

        #endregion
    }

  
}

using System.Configuration;
using System.Reflection;

namespace Welrevio.BO.Util
{
    /// <summary>
    /// Utility class for managing settings in the *.config
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Function to get the value of a key
        /// </summary>
        /// <param name="key">The key to query</param>
        /// <param name="defaultValue">If the key or value for the key do not exist then use this as the value</param>
        /// <param name="bUpdateConfigFile">Flag to indicate if we should inster the key into the config file</param>
        /// <returns>The string value of the key</returns>
        public static string GetConfigValue(string key, string defaultValue, bool bUpdateConfigFile = false)
        {
            //-------------------
            // Try and get the record from the config file
            //-------------------
            if (Assembly.GetEntryAssembly() != null)
            {
                var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
                if (config.AppSettings.Settings[key] != null)
                {
                    if (config.AppSettings.Settings[key].Value != null)
                        return config.AppSettings.Settings[key].Value;
                }
                
                if (bUpdateConfigFile)
                {
                    config.AppSettings.Settings.Add(key, defaultValue);
                    config.Save();
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Function to set the value of a key
        /// </summary>
        /// <param name="key">The key to query</param>
        /// <param name="value">The value to insert</param>
        public static void SetConfigValue(string key, string value)
        {
            if (Assembly.GetEntryAssembly() == null)
                return;

            var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
            if (config.AppSettings.Settings[key] != null && config.AppSettings.Settings[key].Value != null)
            {
                config.AppSettings.Settings[key].Value = value;
            }
            else
            {
                config.AppSettings.Settings.Add(key, value);
            }

            config.Save();
        }
    }
}

/*
 * Stands in for the OEM layer of the installed product: OEMGetCompany gives the company name that
 * names the registry branch Software\<company>\EWP, read here from the OEMCompany and OEMUrl
 * settings of this program's .config file. ReadRegistryValueData reads a value from the 64-bit or
 * the 32-bit view of a registry hive.
 */
using System;
using System.Configuration;
using Microsoft.Win32;

namespace NorsaRen
{
    public class InteropClass
    {
        /// <summary>
        /// Gives the OEM company name and web address; empty strings when they are not set.
        /// </summary>
        public void OEMGetCompany(out string company, out string url)
        {
            // The file is opened by name: on Mono, once Entity Framework has loaded System.Web in a
            // process without an entry assembly (a test host), ConfigurationManager.AppSettings
            // answers from System.Web's empty configuration.
            var map = new ExeConfigurationFileMap() { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            company = settings["OEMCompany"] != null ? settings["OEMCompany"].Value : string.Empty;
            url = settings["OEMUrl"] != null ? settings["OEMUrl"].Value : string.Empty;
        }

        /// <summary>
        /// Reads valueName under subKey of the hive of key, in the view named by hive. A multi-string
        /// value gives its strings, any other value its text; a missing key or value gives an empty
        /// array.
        /// </summary>
        public string[] ReadRegistryValueData(RegistryHive hive, RegistryKey key, string subKey, string valueName)
        {
            var view = hive == RegistryHive.Wow6432 ? RegistryView.Registry32 : RegistryView.Registry64;
            var baseHive = key.Name == Registry.CurrentUser.Name ? Microsoft.Win32.RegistryHive.CurrentUser : Microsoft.Win32.RegistryHive.LocalMachine;
            using (var baseKey = RegistryKey.OpenBaseKey(baseHive, view))
            using (var found = baseKey.OpenSubKey(subKey))
            {
                var value = found == null ? null : found.GetValue(valueName);
                if (value == null)
                    return new string[0];
                return value as string[] ?? new[] { value.ToString() };
            }
        }
    }
}

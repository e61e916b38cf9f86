/*
 * Maps a settings class onto stored configuration, one named instance at a time. Each readable and
 * writable public property is one entry. When the service's UseDB is set, entries are kept in the
 * database under the key "TypeName.PropertyName". Otherwise the whole object is XML-serialized to
 * the application root as the name followed by the service's FileType. Constructing the provider
 * with a name loads that instance into Settings at once. The nameless constructor only prepares
 * GetAllSettings, which reads every stored instance. SaveSettings and DeleteSettings write or
 * remove the instance under the constructor's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Welrevio.BO.Configuration;

namespace Welrevio.Apps.Core.Configuration
{
    /// <summary>
    /// Setting Configuration Provider. Return an instance of settings (whole filled or empty), reset settings value and recover from DB or XML file
    /// </summary>
    /// <typeparam name="TSettings">Type of setting provider</typeparam>
    public class ConfigurationProvider<TSettings> where TSettings : ISettings, new()
    {
        /// <summary>
        /// All storage calls and the UseDB and FileType switches go through this service, so every
        /// constructor that touches storage must receive it.
        /// </summary>
        private readonly SettingService _settingService;
        /// <summary>
        /// Groups the database entries of one instance, and in XML mode is also the file's base
        /// name; it stays null when the nameless constructors are used.
        /// </summary>
        private readonly string _settingName;

        /// <summary>
        /// Leaves both fields unset and Settings null.
        /// </summary>
        public ConfigurationProvider() { }

        /// <summary>
        /// Loads eagerly: once this returns, Settings holds the stored values, or defaults for
        /// anything not stored.
        /// </summary>
        public ConfigurationProvider(string name, SettingService settingService)
        {
            _settingService = settingService;
            _settingName = name;

            BuildConfiguration();
        }

        /// <summary>
        /// Does not load anything, so Settings stays null; use this form only for GetAllSettings.
        /// </summary>
        public ConfigurationProvider(SettingService settingService) 
        {
            _settingService = settingService;
        }

        /// <summary>
        /// Starts from a fresh TSettings so that any property with no stored entry keeps its
        /// default value.
        /// </summary>
        private void BuildConfiguration()
        {
            Settings = new TSettings();

            if (_settingService.UseDB)
            {
                // Each lookup goes through GetAllSettings on the service, which fetches all
                // application settings again, so the cost grows with the number of properties.
                var properties = from prop in typeof(TSettings).GetProperties()
                                 where prop.CanWrite && prop.CanRead

                                 // get each property and get the string value of the configuration
                                 select new
                                 {
                                     prop = prop,
                                     setting = _settingService.GetSettingByKey<string>(_settingName, typeof(TSettings).Name + "." + prop.Name)
                                 };

                // Skips a property when it has no stored entry, when its converter cannot read
                // strings, or when the stored text is not valid for the property type; such a
                // property keeps its default without raising an error.
                var propsValues = from a in properties
                                  where a.setting != null                 
                                  where a.prop.PropertyType.GetWelrevioCustomTypeConverter().CanConvertFrom(typeof(string))
                                  where a.prop.PropertyType.GetWelrevioCustomTypeConverter().IsValid(a.setting)
                                  
                                    // convert db value to propertyValue
                                  let convertedValue = a.prop.PropertyType.GetWelrevioCustomTypeConverter().ConvertFromInvariantString(a.setting)

                                  select new {
                                      a.prop,
                                      value = convertedValue
                                  };

                var newPropsValues = from p in propsValues
                                     let prop = p.prop
                                     let value = p.value
                                     select new
                                     {
                                        prop = prop,
                                        value = value
                                     };


                //list of convereted properties
                var convertedPropsValues = newPropsValues.ToList();

                /*set properties values of T instance*/
                convertedPropsValues.ForEach(p => p.prop.SetValue(Settings, p.value, null));
            }
            else
            {
                // With an empty name there is no file to read, so the default instance is kept.
                if (!String.IsNullOrEmpty(_settingName))
                {
                    // Open the file containing the data that you want to deserialize.
                    XmlSerializer x = new XmlSerializer(Settings.GetType());

                    // The path is the physical root plus name plus FileType, for example
                    // "C:\site\" + "mail" + ".xml". FileMode.Open throws when that file is
                    // missing, and HttpContext.Current exists only while a web request is running.
                    using (FileStream fs = new FileStream(
                        HttpContext.Current.Request.PhysicalApplicationPath + _settingName + _settingService.FileType,
                        FileMode.Open,
                        FileAccess.ReadWrite,
                        FileShare.ReadWrite))
                    {
                    // Deserialization replaces the default instance entirely, so none of its
                    // values survive.
                    Settings = (TSettings)x.Deserialize(fs);

                    fs.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reads one TSettings for every stored instance; in database mode the result follows the
        /// order of SettingsNames, and in XML mode the order of the directory listing.
        /// </summary>
        public List<TSettings> GetAllSettings()
        {
            var settingsList = new List<TSettings>();

            // if setting uses database
            if (_settingService.UseDB)
            {
                // Each distinct setting Name becomes one instance, built by the same property
                // lookup as BuildConfiguration.
                var settingsNames = _settingService.SettingsNames();

                settingsNames.ForEach(name =>
                {
                    TSettings settings = new TSettings();

                    var properties = from prop in typeof(TSettings).GetProperties()
                                     where prop.CanWrite && prop.CanRead

                                     // get each property and get the string value of the configuration
                                     select new
                                     {
                                         prop = prop,
                                         setting = _settingService.GetSettingByKey<string>(name, typeof(TSettings).Name + "." + prop.Name)
                                     };

                    var propsValues = from a in properties
                                      where a.setting != null
                                      where a.prop.PropertyType.GetWelrevioCustomTypeConverter().CanConvertFrom(typeof(string))
                                      where a.prop.PropertyType.GetWelrevioCustomTypeConverter().IsValid(a.setting)

                                        // convert db value to propertyValue
                                      let convertedValue = a.prop.PropertyType.GetWelrevioCustomTypeConverter().ConvertFromInvariantString(a.setting)

                                      select new
                                      {
                                          prop = a.prop,
                                          value = convertedValue
                                      };

                    var newPropsValues = from p in propsValues
                                         let prop = p.prop
                                         let value = p.value
                                         select new
                                         {
                                             prop = prop,
                                             value = value
                                         };

                    newPropsValues.ToList().ForEach(p => p.prop.SetValue(settings, p.value, null));

                    settingsList.Add(settings);
                });
            }
            else
            {
                // Every file in the application root whose name ends with FileType is treated as a
                // TSettings document; for ".xml" the pattern is "*.xml". XmlSerializer throws
                // InvalidOperationException for a matching file whose content it cannot read as
                // TSettings.
                foreach (var fileName in Directory.GetFiles(HttpContext.Current.Request.PhysicalApplicationPath, "*" + _settingService.FileType))
                {
                    var settings = new TSettings();

                    // Open the file containing the data that you want to deserialize.
                    XmlSerializer x = new XmlSerializer(settings.GetType());

                    using (FileStream fs = new FileStream(
                        fileName,
                        FileMode.Open,
                        FileAccess.ReadWrite,
                        FileShare.ReadWrite))
                    {
                    settings = (TSettings)x.Deserialize(fs);

                    fs.Close();
                    }

                    // Only non-null results are added; a stored nil root would otherwise add a
                    // null entry to the list.
                    if (settings != null)
                        settingsList.Add(settings);
                }
            }

            return settingsList;
        }

        /// <summary>
        /// Gets settings
        /// </summary>
        public TSettings Settings { get; protected set; }

        /// <summary>
        /// Saves the settings
        /// </summary>
        public void SaveSettings(TSettings settings)
        {
            // Only properties that are readable and writable, and whose converter can read
            // strings, are saved, so the same set can be loaded back by BuildConfiguration.
            if (_settingService.UseDB)
            {
                var properties = from prop in typeof(TSettings).GetProperties()
                                 where prop.CanWrite && prop.CanRead
                                 where prop.PropertyType.GetWelrevioCustomTypeConverter().CanConvertFrom(typeof(string))
                                 select prop;

                foreach (var prop in properties)
                {
                    var key = typeof(TSettings).Name + "." + prop.Name;

                    //Duck typing is not supported in C#. That's why we're using dynamic type
                    dynamic value = prop.GetValue(settings, null);

                    // Through dynamic dispatch, SetSetting<T> is bound to the value's runtime
                    // type, so that type's converter turns it into the stored string. A null value
                    // is saved as an empty string, which loading keeps only if the property type's
                    // converter reports it as valid.
                    if (value != null)
                        _settingService.SetSetting(_settingName, key, value, false);
                    else
                        _settingService.SetSetting(_settingName, key, "", false);

                }
            }
            else
            {
                // StreamWriter creates the file or overwrites it at the same path that
                // BuildConfiguration reads.
                XmlSerializer serializer = new XmlSerializer(settings.GetType());

                using (TextWriter textWriter = new StreamWriter(HttpContext.Current.Request.PhysicalApplicationPath
                    + _settingName + _settingService.FileType))
                {
                serializer.Serialize(textWriter, settings);

                textWriter.Close();
                }
            }

            // Settings is updated after the write, so a failed write leaves the previously loaded
            // values in place.
            Settings = settings;
        }

        /// <summary>
        /// Delete the stored settings
        /// </summary>
        public void DeleteSettings()
        {

            // Unlike the save and load paths, every public property is checked here, including
            // read-only ones.
            if (_settingService.UseDB)
            {
                var properties = from prop in typeof(TSettings).GetProperties()
                                 select prop;

                //recover list of setting properties
                List<Setting> listProp = new List<Setting>();

                // iterate properties and collect the stored settings
                foreach (var prop in properties)
                {
                    var key = typeof(TSettings).Name + "." + prop.Name;

                    var settingToDelete = _settingService.GetSettingByKey(_settingName, key);

                    if (settingToDelete != null) { listProp.Add(settingToDelete); }
                }

                //iterate list and delete setting properties
                foreach (Setting item in listProp)
                {
                    // Deletion starts only after all stored entries have been collected in the
                    // loop above.
                    _settingService.DeleteSetting(item);
                }
            }
            else
            {
                // File.Delete raises no error when the file is already gone.
                File.Delete(
                    HttpContext.Current.Request.PhysicalApplicationPath + _settingName + _settingService.FileType);
            }
        }
    }
}

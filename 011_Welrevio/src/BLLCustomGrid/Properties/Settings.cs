/*
 * Exposes the custom-grid business layer's application-scoped settings through one shared
 * instance. The only setting is a read-only timeout in seconds, which is 30 unless configuration
 * sets it.
 */
namespace Welrevio.BLLCustomGrid.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized lets several threads use the shared instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Seconds LiveEventsRowFormatting waits for the custom grid to be in the cache.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int EvaluateCustomGridTimeout
        {
            get { return ((int)(this["EvaluateCustomGridTimeout"])); }
        }
    }
}

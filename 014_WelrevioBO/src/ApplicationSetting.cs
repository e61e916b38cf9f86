namespace Welrevio.BO
{
    /// <summary>
    /// Keys and default values of the system type settings an application can set.
    /// </summary>
    public static class ApplicationSetting
    {
        /// <summary>
        /// Key of the setting that makes the names of a type unique (the data layer reads this key).
        /// </summary>
        public const string UNIQUE_NAME_SETTING = CommonSystemSetting.UNIQUE_NAME;

        /// <summary>
        /// Names are not unique unless a type says so.
        /// </summary>
        public const string UNIQUE_NAME_SETTING_DEF = "false";
    }
}

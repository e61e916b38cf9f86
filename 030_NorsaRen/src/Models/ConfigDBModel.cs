namespace NorsaRen.Models
{
    /// <summary>
    /// State of the DataBase page: the last connection test result and the authentication mode,
    /// "windowsauthentication" or "sqlauthentication".
    /// </summary>
    public class ConfigDBModel
    {
        public bool ConnectionTest { get; set; }

        /// <summary>
        /// Starts as SQL authentication, the page's default when no connection string is stored.
        /// </summary>
        public string SqlAuthenticationType { get; set; } = "sqlauthentication";
    }
}

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// Constant for reading and writing values in the app tune directory.
    /// </summary>
    public class AppTune
    {
        /// <summary>
        /// APP TUNE constant for the Web Root directory where web content is served.
        /// </summary>
        public const string APPTUNE_WEB_ROOT_DIRECTORY = "WEB_ROOT_DIRECTORY";
    }
}

/*
 * Holds the core version string that the engine looks for in each module's compatibility list.
 */
namespace Welrevio.Apps.Core
{
    public static class WelrevioVersion
    {
        /// <summary>
        /// Current version
        /// </summary>
        public static string CurrentVersion
        {
            get
            {
                return "3.7";
            }
        }
    }
}

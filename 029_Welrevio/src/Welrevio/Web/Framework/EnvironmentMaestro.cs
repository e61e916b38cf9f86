/*
 * Holds the signed-in user's id, name, culture code, culture and user object for the environment,
 * overriding EnvironmentBase's Culture and CurrentUser as settable properties.
 */
using System.Globalization;
using Welrevio.BO.Security.Maestro;
using Welrevio.Web.Framework.Localization;

namespace Welrevio.Web.Framework
{
    public class EnvironmentMaestro : EnvironmentBase
    {

        public int UserId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Kept alongside Culture; no shown code keeps the two in step.
        /// </summary>
        public string CultureCode { get; set; }

        /// <summary>
        /// Specific Culture
        /// </summary>
        public override CultureInfo Culture { get; set; }

        /// <summary>
        /// Specific User
        /// </summary>
        public override UserMaestro CurrentUser { get; set; }
    }
}

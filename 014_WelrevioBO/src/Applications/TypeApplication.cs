/*
 * Enumerates the client application kinds stored in IApplication.TypeApplication.
 */
namespace Welrevio.BO.Applications
{
    /// <summary>
    /// Defines application type.
    /// </summary>
    public enum TypeApplication
    {
        MAESTRO,
        CONTROLMAESTRO,
        CM2011,
        MaestroApplication,
        SocialApplication,
        MaestroWEB,
        ItemType,
        SpecificType,
        Desktop,
        Standalone,
        /// <summary>
        /// An alias with MAESTRO's value, so the two names compare equal.
        /// </summary>
        Maestro = MAESTRO,
    }
}

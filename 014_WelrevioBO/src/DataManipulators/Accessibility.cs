namespace Welrevio.BO.DataManipulators
{
    /// <summary>
    /// Describes the accessibility.
    /// </summary>
    public enum Accessibility
    {
        UNDEFINED = -1,
        /// <summary>
        /// None.
        /// </summary>
        NONE,
        /// <summary>
        /// By user.
        /// </summary>
        USER,
        /// <summary>
        /// By application.
        /// </summary>
        APPLICATION
    }
}

namespace Welrevio.BO.DataManipulators
{
    /// <summary>
    /// Describes the autosaving.
    /// </summary>
    public enum Autosave
    {
        UNDEFINED = -1,
        /// <summary>
        /// None.
        /// </summary>
        NONE,
        /// <summary>
        /// Each modification is saved at first the current user.
        /// </summary>
        USER_BASED,
        /// <summary>
        /// Each modification is saved at first application user.
        /// </summary>
        APPLICATION_BASED
    }
}

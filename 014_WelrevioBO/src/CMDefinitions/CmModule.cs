namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// CM modules whose files are looked up by path id (CMGetFilePathSufix).
    /// </summary>
    public enum CmModule : ushort
    {
        /// <summary>
        /// User management database (CMUM.MDB), in the folder of the registered users.
        /// </summary>
        CMUM = CmPathSupport.PATH_USERS,
    }
}

using System;

namespace Welrevio.BO.CustomGrids
{
    /// <summary>
    /// Describes direction of sorting.
    /// </summary>
    public enum SortDirection
    {
        NONE,
        ASCENDING,
        DESCENDING
    }

    /// <summary>
    /// Describes modes used for custom grid layout
    /// </summary>
    [Flags]
    public enum ModeGroup
    {
        /// <summary>
        /// Custom grid layout always displayed independently of the displaying mode (live or historical).
        /// </summary>
        ALWAYS = 1,
        /// <summary>
        /// Custom grid layout displayed in live mode.
        /// </summary>
        LIVE = 2,
        /// <summary>
        /// Custom grid layout displayed in historical mode.
        /// </summary>
        HISTORICAL = 4
    }

    /// <summary>
    /// Describes the behaviors allowed on selection.
    /// </summary>
    public enum RowSelection
    {
        DEFAULT = 0,
        SELECT_ALL = 1,
    }
}

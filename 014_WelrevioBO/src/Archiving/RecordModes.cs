/*
 * Archiving record modes, exposed to data contract serialization by member name.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.Archiving
{
    /// <summary>
    /// Represents archiving modes.
    /// </summary>
    [DataContract()]
    public enum RecordModes
    {
        /// <summary>
        /// Numbering starts at 1, so the default zero names no mode.
        /// </summary>
        [EnumMember()]
        Always = 1,
        [EnumMember()]
        OnChange = 2,
        [EnumMember()]
        OnInterval = 3,
        [EnumMember()]
        OnDisplay = 4,
    }
}

/*
 * Holds state for a partial class: one static, volatile instance field and property definitions
 * keyed by integer.
 */
#region Using Directives
using System.Collections.Generic;
#endregion

namespace Welrevio.BO.Property
{
    public partial class PropertyDefinitionsLibrary
    {
        #region Variables
        /// <summary>
        /// Being volatile, every read of this reference sees the most recently written value across
        /// threads.
        /// </summary>
        private static volatile PropertyDefinitionsLibrary _instance;
        private Dictionary<int, PropertyDefinition> _propertyDefinitions;
        #endregion
    }
}

/*
 * Classifies grid controller action values, so callers can tell real, runnable actions apart from
 * placeholder entries.
 */
using System.ComponentModel.Composition;
using Newtonsoft.Json;
using Welrevio.BO.Security;

namespace Welrevio.BO.DataManipulators
{
    public static class CustomGridControllerActionExtensions
    {
        /// <summary>
        /// Any enum value not listed below counts as an action, including values added to the enum
        /// later.
        /// </summary>
        public static bool IsAction(this CustomGridControllerAction action)
        {
            switch (action)
            {
                case CustomGridControllerAction.UNDEFINED:
                case CustomGridControllerAction.NONE:
                case CustomGridControllerAction.SEPARATOR:
                    return false;
                default:
                    return true;
            }
        }
    }
}

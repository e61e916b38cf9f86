/*
 * Decides whether an action method fits a request by looking in the posted form for a non-empty
 * value under any of the listed names. The requirement chosen in the constructor sets how names
 * are matched: exactly, or as case-insensitive key prefixes. The first name that yields a value
 * selects the method. An exception while reading the form for one name is swallowed, and that name
 * just counts as absent.
 */
namespace Welrevio.Web.Framework.Controllers {
    using System;
    using System.Reflection;
    using System.Web.Mvc;

    /// <summary>
    /// Used to determine the action to execute when HTML form has multiple submit buttons
    /// </summary>
    public class FormValueRequiredAttribute : ActionMethodSelectorAttribute {
        private readonly string[] _submitButtonNames;
        private readonly FormValueRequirement _requirement;

        /// <summary>
        /// With no requirement given, names must match form keys exactly.
        /// </summary>
        public FormValueRequiredAttribute(params string[] submitButtonNames)
            : this(FormValueRequirement.Equal, submitButtonNames) {
        }

        public FormValueRequiredAttribute(FormValueRequirement requirement, params string[] submitButtonNames) {
            this._submitButtonNames = submitButtonNames;
            this._requirement = requirement;
        }

        public override bool IsValidForRequest(ControllerContext controllerContext, MethodInfo methodInfo) {
            foreach (var submitButtonName in this._submitButtonNames) {
                try {
                    string value = "";
                    switch (_requirement) {
                        case FormValueRequirement.Equal:
                            value = controllerContext.HttpContext.Request.Form[submitButtonName];
                            break;
                        case FormValueRequirement.StartsWith:
                            // Only the first key in form order that has the prefix is read, so
                            // name "save" picks key "saveDraft"; if that value is empty, a later
                            // key "save2" is not tried.
                            foreach (var key in controllerContext.HttpContext.Request.Form.AllKeys) {
                                if (key.StartsWith(submitButtonName, StringComparison.InvariantCultureIgnoreCase)) {
                                    value = controllerContext.HttpContext.Request.Form[key];
                                    break;
                                }
                            }
                            break;
                    }
                    if (!String.IsNullOrEmpty(value))
                        return true;
                } catch (Exception) { }
            }

            // Reached when no names were given or none produced a non-empty value.
            return false;
        }
    }
}

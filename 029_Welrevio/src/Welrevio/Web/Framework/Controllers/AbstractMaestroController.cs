/*
 * Base MVC controller that gives derived controllers a per-application environment, turns grid
 * request models into business grid settings, wraps unexpected exceptions into uniform error
 * payloads, and builds dropdown data. The environment comes from session for Maestro applications
 * and from a new WelrevioContext for social ones, and is kept in a field for the life of the
 * controller instance. Select helpers turn entities or enum types into either a
 * semicolon-separated "id:name" string or SelectListItem lists, and one variant pulls its entities
 * from the cache using Environment.
 */
using Welrevio.Apps.Core.Infrastructure;
using Welrevio.BO;
using Welrevio.BO.Applications;
using Welrevio.BO.Interfaces;
using Welrevio.BO.SystemTypes;
using Welrevio.BO.UI;
using Welrevio.BO.UI.Grid;
using Welrevio.Models;
using Welrevio.Utilities.Service;
using Welrevio.Web.Framework.Localization;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using Filter = Welrevio.BO.UI.Grid.Filter;

namespace Welrevio.Web.Framework.Controllers
{
    public abstract class AbstractMaestroController : Controller
    {
        /// <summary>
        /// Backing field shared by both application branches; once set by the getter or the setter,
        /// it is returned as is, even if the session value later changes.
        /// </summary>
        private EnvironmentBase _environment;
        public EnvironmentBase Environment
        {
            get
            {
                switch (EngineContext.Current.Application.TypeApplication)
                {
                    case TypeApplication.MaestroApplication:
                        // The session entry is cast to EnvironmentMaestro, so another type there
                        // throws InvalidCastException; a missing entry leaves the field null and
                        // the session is read again on the next access.
                        if (_environment == null)
                            return _environment = (EnvironmentMaestro)HttpContext.Session["Environment"];
                        else
                            return _environment;
                    case TypeApplication.SocialApplication:
                        if (_environment == null)
                            return _environment = new WelrevioContext();
                        else
                            return _environment;
                    // Any other application type yields null, even if the setter stored a value.
                    default:
                        return null;
                }
            }
            set
            { this._environment = value; }
        }
        public static Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns null for a null input; a null Where stays null, otherwise the filter and its
        /// rules are copied through the overloads below.
        /// </summary>
        protected GridSettings Mapper(Framework.Models.Grid.GridSettings gridSettings)
        {
            if (gridSettings == null)
            {
                return null;
            }

            return new GridSettings
            {
                PageIndex = gridSettings.PageIndex,
                PageSize = gridSettings.PageSize,
                SortColumn = gridSettings.SortColumn,
                SortOrder = gridSettings.SortOrder,
                IsSearch = gridSettings.IsSearch,
                Where = gridSettings.Where == null ? null : Mapper(gridSettings.Where)
            };
        }

        /// <summary>
        /// Each rule becomes a new Rule in a fresh array, and the group operator is copied
        /// unchanged.
        /// </summary>
        protected Filter Mapper(Framework.Models.Grid.Filter filter)
        {
            return new Filter
            {
                groupOp = filter.groupOp,
                rules = filter.rules.Select(e => Mapper(e)).ToArray()
            };
        }

        protected Rule Mapper(Framework.Models.Grid.Rule rule)
        {
            return new Rule
            {
                data = rule.data,
                op = rule.op,
                field = rule.field
            };
        }

        /// <summary>
        /// Builds a failed result with Status -1 and the localized unexpected-error text, falling
        /// back to the built-in message when no translation exists; the exception object travels
        /// with the model.
        /// </summary>
        protected ReportErrorModel HandleException(Exception ex, string module, string method)
        {
            return new ReportErrorModel
            {
                IsSuccessful = false,
                Status = -1,
                Message = Localize.GetStringWithDefault(Results.UNEXPECTED_ERROR.TextKey, Results.UNEXPECTED_ERROR.Message),
                Exception = ex
            };
        }

        /// <summary>
        /// Sends the same failure shape as JSON with the exception text fields left empty and every
        /// counter zero, so ex itself is not serialized; AllowGet lets GET requests receive it.
        /// </summary>
        protected JsonResult HandleJsonException(Exception ex, string module, string method)
        {
            var obj = new
            {
                IsSuccessful = false,
                Status = -1,
                Message = Localize.GetStringWithDefault(Results.UNEXPECTED_ERROR.TextKey, Results.UNEXPECTED_ERROR.Message),
                ExMessage = "",
                ExStackTrace = "",
                ExInnerExceptionMessage = "",
                CurrentRecordIndex = 0,
                TotalRecordCount = 0,
                SuccessfulOperationsCount = 0
            };

            JsonResult output = Json(obj, JsonRequestBehavior.AllowGet);
            return output;
        }

        /// <summary>
        /// Same payload as HandleJsonException, but serialized by JsonNetResult with its default
        /// settings.
        /// </summary>
        protected JsonNetResult HandleJsonNetException(Exception ex, string module, string method)
        {
            var obj = new
            {
                IsSuccessful = false,
                Status = -1,
                Message = Localize.GetStringWithDefault(Results.UNEXPECTED_ERROR.TextKey, Results.UNEXPECTED_ERROR.Message),
                ExMessage = "",
                ExStackTrace = "",
                ExInnerExceptionMessage = "",
                CurrentRecordIndex = 0,
                TotalRecordCount = 0,
                SuccessfulOperationsCount = 0
            };

            return new JsonNetResult { Data = obj };
        }

        #region Select Helpers
        /// <summary>
        /// Shortcut that reads the public properties named ID and Name.
        /// </summary>
        public static string BuildSelectOptions<T>(IEnumerable<T> entities, string idPrefix = "")
        {
            return BuildSelectOptions<T>(entities, "ID", "Name", idPrefix);
        }

        /// <summary>
        /// Type.GetProperty returns null when T lacks a property with the given name, and the first
        /// GetValue then throws, so both names must be public properties of T. Example: rows {ID=3,
        /// Name="A&amp;B"} and {ID=5, Name="C;D"} with prefix "x" give "x3:A%26B;x5:C-D"; an empty
        /// sequence gives an empty string.
        /// </summary>
        public static string BuildSelectOptions<T>(IEnumerable<T> entities, string propertyNameID, string propertyNameName, string idPrefix = "")
        {
            //Get properties that are going to be used for building the options
            var properties = new Dictionary<string, PropertyInfo>();
            properties.Add("ID", typeof(T).GetProperty(propertyNameID));
            properties.Add("Name", typeof(T).GetProperty(propertyNameName));

            var buffer = new StringBuilder();

            bool isFirst = true;

            foreach (T t in entities)
            {
                if (!isFirst)
                    buffer.Append(";");
                else
                    isFirst = false;

                string id = Convert.ToString(properties["ID"].GetValue(t, null));
                // Only the name is escaped: & and ' become URL-style codes and ; becomes - so a
                // name cannot split entries; the ID and prefix are appended unchanged.
                string name = Convert.ToString(properties["Name"].GetValue(t, null)).Replace("&", "%26").Replace("'", "%27").Replace(";", "-");
                buffer.Append(idPrefix + id + ":" + name);
            }

            return buffer.ToString();
        }

        public static string BuildSelectOptions(Type enumeration, bool excludeNegativeFields = false)
        {
            var buffer = new StringBuilder();

            bool isFirst = true;

            // Fields are ordered by the string of their value, which for an enum is the member
            // name, so output is alphabetical by name; for enum { B = 1, A = 2 } the result is
            // "2:…;1:…".
            foreach (FieldInfo fi in enumeration.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField).OrderBy(e => e.GetValue(null).ToString()))
            {
                // Unboxing the field value to int succeeds only for enums whose underlying type is
                // int.
                int id = ((int)(fi.GetValue(null)));

                if (!excludeNegativeFields || id >= 0)
                {
                    if (!isFirst)
                        buffer.Append(";");
                    else
                        isFirst = false;

                    // Labels are looked up by the upper-cased member name, with the plain name as
                    // the fallback text.
                    buffer.Append((int)fi.GetValue(null) + ":" + Localize.GetStringWithDefault(fi.Name.ToUpper(), fi.Name));
                }
            }

            return buffer.ToString();
        }

        public static List<SelectListItem> BuildSelectListItem(Type enumeration, bool excludeNegativeFields = false)
        {
            var output = new List<SelectListItem>();
            bool isFirst = true;

            // Unlike the string overload, items are ordered by numeric value and labelled through
            // Localize.GetString with the exact member name.
            foreach (FieldInfo fi in enumeration.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField).OrderBy(e => (int)e.GetValue(null)))
            {
                int id = ((int)(fi.GetValue(null)));

                if (!excludeNegativeFields || id >= 0)
                {
                    SelectListItem item = new SelectListItem();
                    item.Value = id.ToString();
                    item.Text = Localize.GetString(fi.Name);
                    if (!isFirst)
                        item.Selected = true;
                    else
                        item.Selected = false;
                    output.Add(item);
                }
            }

            return output;
        }

        private static List<SelectListItem> BuildSelectListItemFromObjects(IEnumerable<EntityBase> objects, bool addNone = false, bool addAll = false)
        {
            var output = new List<SelectListItem>();
            // A requested placeholder takes the selection; otherwise the first object is selected
            // and isFirst is cleared right after it.
            bool isFirst = (addNone || addAll) ? false : true;

            // The placeholder carries value -1, and when both flags are set the NONE label wins.
            // Example: addAll with objects 7 and 9 gives -1 (ALL, selected), then 7 and 9
            // unselected.
            if (addNone || addAll)
            {
                SelectListItem item = new SelectListItem();
                item.Value = "-1";
                item.Text = addNone ? Localize.GetString("NONE") : Localize.GetString("ALL");
                item.Selected = true;
                output.Add(item);
            }

            foreach (EntityBase obj in objects)
            {
                SelectListItem item = new SelectListItem();
                item.Value = obj.ID.ToString();
                item.Text = obj.Name;
                if (isFirst)
                    item.Selected = true;
                else
                    item.Selected = false;
                isFirst = false;
                output.Add(item);
            }

            return output;
        }

        public List<SelectListItem> BuildSelectListItemFromObjectType(CommonSystemTypesID systemType, bool addNone = false, bool addAll = false)
        {
            // A new DataCacheManager is built on every call over the application cache and this
            // controller's Environment, which is null for application types other than Maestro and
            // Social.
            var dataCacheManager = new DataCacheManager(HttpContext.Cache, this.Environment);
            EntityBase[] objects = dataCacheManager.GetEntities(systemType);
            return BuildSelectListItemFromObjects(objects, addNone, addAll);
        }

        /// <summary>
        /// Lists object types without a placeholder, so the first type is selected.
        /// </summary>
        public static List<SelectListItem> BuildSelectObjectTypes(DataCacheManager dataCacheManager)
        {
            return BuildSelectListItemFromObjects(dataCacheManager.ObjectTypes);
        }
        #endregion
    }
}

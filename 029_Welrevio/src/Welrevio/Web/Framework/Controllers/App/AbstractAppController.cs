/*
 * Base for module controllers that finds their views by module folder and exposes the calling
 * container's context, which is read from the posted m2env form field. OnActionExecuting puts the
 * container ID into ViewBag before each action, and that first access builds the AppEnvironment.
 * The view helpers expand short names into full paths and return null instead of throwing.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using Welrevio.BO.Objects;
using Welrevio.BO.Util;

namespace Welrevio.Web.Framework.Controllers.App {
    public abstract class AbstractAppController : AbstractMaestroController {
        private AppEnvironment appEnvironment;

        public abstract ActionResult Load(int? id);

        protected override void OnActionExecuting(ActionExecutingContext filterContext) {
            ViewBag.AppContainerID = this.AppEnvironment.AppContainerID;
            base.OnActionExecuting(filterContext);
        }

        /// <summary>
        /// A name starting with ~ is used as given. Otherwise the folder comes from ModulePath, or
        /// from the controller name when ModulePath is Undefined: "List" under Reports gives
        /// ~/Views/Reports/List.cshtml, and under controller Orders with no module it gives
        /// ~/Views/Module/Orders/List.cshtml. The extension is added only when the name has no dot,
        /// and errors are logged before null is returned.
        /// </summary>
        protected override PartialViewResult PartialView(string viewName, object model) {
            try {
                string view;
                if (viewName.StartsWith("~")) {
                    view = viewName;
                }
                else {
                    if (ModulePath == ModuleTypes.Undefined) {
                        view = "~/Views/Module/" + RouteData.Values["controller"] + "/" + viewName;
                    }
                    else {
                        view = "~/Views/" + ModulePath.ToString() + "/" + viewName;
                    }
                }
                if (!viewName.Contains('.')) {
                    view += ".cshtml";
                }
                return base.PartialView(view, model);
            }
            catch (Exception ex) {
                Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Same path rules as PartialView, but any exception is swallowed without logging.
        /// </summary>
        protected ViewResult ViewModule(string viewName, object model = null) {
            try {
                string view;
                if (viewName.StartsWith("~")) {
                    view = viewName;
                }
                else {
                    if (ModulePath == ModuleTypes.Undefined) {
                        view = "~/Views/Module/" + RouteData.Values["controller"] + "/" + viewName;
                    }
                    else {
                        view = "~/Views/" + ModulePath.ToString() + "/" + viewName;
                    }
                }
                if (!viewName.Contains('.')) {
                    view += ".cshtml";
                }
                return View(view, model);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// The name is appended directly after ~/Views, so it needs its own leading slash:
        /// "/Admin/Users" gives ~/Views/Admin/Users.cshtml.
        /// </summary>
        protected ViewResult ViewModuleAbsolute(string viewName, object model = null) {
            try {
                string view = "~/Views" + viewName;
                if (!viewName.Contains('.')) {
                    view += ".cshtml";
                }
                return View(view, model);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Stays Undefined until a derived controller sets it. The enum member name is used
        /// directly as the view folder, so renaming a member changes the folder it points to.
        /// </summary>
        protected ModuleTypes ModulePath { get; set; }

        protected AppEnvironment AppEnvironment {
            // Created on first use and cached for the life of this controller instance, so the
            // form is parsed at most once.
            get { return appEnvironment ?? (appEnvironment = new AppEnvironment(HttpContext)); }
        }

        protected enum ModuleTypes {
            Undefined = 0,
            Admin = 1,
            Editors = 2,
            Security = 3,
            Settings = 4,
            Tools = 5,
            Reports = 6,
            Empty = 7,
            Read = 8,
            MobilePortal = 9,
            PlcObjects = 10,
        }
        
    }

    public sealed class AppEnvironment {
        /// <summary>
        /// If m2env is missing, empty or deserializes to null, all three properties stay null.
        /// ModuleContainerID takes precedence over AppContainerID when both are present.
        /// </summary>
        internal AppEnvironment(System.Web.HttpContextBase httpContext) {
            NameValueCollection form = httpContext.Request.Form;
            string m2Env = form["m2env"];
            if (!string.IsNullOrEmpty(m2Env)) {
                var environment = BOUtil.Deserialize<M2Env>(m2Env);
                if (environment != null) {
                    AppContainerID = environment.ModuleContainerID ?? environment.AppContainerID;
                    Context = environment.Context;
                    OptionalParameters = environment.OptionalParameters;
                }
            }
        }

        public string AppContainerID { get; private set; }
        public ContextObject[] Context { get; private set; }
        public string OptionalParameters { get; private set; }
        
        private class M2Env {
            public string AppContainerID { get; set; }
            public string ModuleContainerID { get; set; }
            public ContextObject[] Context { get; set; }
            public string OptionalParameters { get; set; }
        }
    }
}

/*
 * Finds modules with MEF by composing this engine from the executing assembly and every DLL in
 * that assembly's folder, which fills the application, descriptor and route provider imports. It
 * keeps only descriptors whose compatibility list contains the current core version and records
 * the names of the rest. Each route provider then registers its ignore routes into the global
 * route table, and only after all of them are done does each register its routes. Errors are
 * logged and rethrown, so any failure stops initialization.
 */
using System;
using System.Web.Routing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using System.IO;
using NLog;
using Welrevio.BO;
using Welrevio.BO.Applications;
using Welrevio.Apps.Core.Mvc.Apps;
using Welrevio.Apps.Core.Mvc.Routes;

namespace Welrevio.Apps.Core.Infrastructure
{
    /// <summary>
    /// WelrevioEngine composes the Apps and registers their routes
    /// </summary>
    public class WelrevioEngine : IEngine
    {
        /// <summary>
        /// Gets or sets referenced Apps descriptors
        /// </summary>
        public IEnumerable<IAppDescriptor> ReferencedApps { get; private set; }

        /// <summary>
        /// Gets or sets incompatible Apps system names
        /// </summary>
        public IEnumerable<string> IncompatibleApps { get; private set; }

        /// <summary>
        /// Logger
        /// </summary>
        public static Logger Logger = LogManager.GetCurrentClassLogger();

        #region MEF property

        /// <summary>
        /// Gets or sets the application framework
        /// </summary>
        [System.ComponentModel.Composition.Import]
        public IApplication Application { get; set; }

        /// <summary>
        /// Gets or sets reference to all app descriptors.
        /// </summary>
        [System.ComponentModel.Composition.ImportMany]
        IEnumerable<IAppDescriptor> _appDescriptors { get; set; }

        /// <summary>
        /// Gets or sets the route registrars
        /// </summary>
        [System.ComponentModel.Composition.ImportMany]
        List<IRouteProvider> _routeRegistrars { get; set; }

        #endregion

        /// <summary>
        /// Initialize components
        /// </summary>
        public void InitializeMEFComponents()
        {
            // CodeBase is a file URI, and LocalPath turns it into a filesystem path before the
            // folder is taken.
            string AppPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            try {
                //catalog including CLR components
                var catalog = new AggregateCatalog(
                    new AssemblyCatalog(Assembly.GetExecutingAssembly()),
                    new DirectoryCatalog(AppPath, "*.dll")
                    );
                var container = new CompositionContainer(catalog);
                // ComposeParts fills the imports on this instance. The single IApplication import
                // needs exactly one export or composition throws, while the ImportMany lists
                // accept zero.
                container.ComposeParts(this);
            } catch (ReflectionTypeLoadException ex) {
                // Each loader exception is logged separately because the outer exception's message
                // does not name the types that failed to load.
                foreach (var loaderEx in ex.LoaderExceptions) {
                    Logger.ErrorException(loaderEx.Message.ToString(), loaderEx);
                }
                throw ex;
            }

            try
            {

                //load Apps descriptors
                var descriptors = new List<IAppDescriptor>();
                var incompatibleApps = new List<string>();

                foreach (IAppDescriptor descriptor in _appDescriptors)
                {
                    // The version is compared without regard to case. A descriptor declaring
                    // {"1","2"} is kept, while one declaring only {"2"} is recorded as
                    // incompatible. This check runs before the name check, so an incompatible
                    // descriptor with no name is recorded rather than rejected.
                    if (!descriptor.AppCoreCompatibility.Contains(WelrevioVersion.CurrentVersion, StringComparer.InvariantCultureIgnoreCase))
                    {
                        incompatibleApps.Add(descriptor.Name);
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(descriptor.Name))
                    {
                        throw new Exception(string.Format("A app '{0}' has no system name. Try assigning the app a unique name and recompiling.", descriptor.AppFileName));
                    }
                    // Duplicates are found through the descriptor's own equality, so a repeated
                    // name is caught only if that equality compares names.
                    if (descriptors.Contains(descriptor))
                    {
                        throw new Exception(string.Format("A app with '{0}' system name is already defined", descriptor.Name));
                    }
                    descriptors.Add(descriptor);
                }

                // Both lists are published only after the whole loop succeeds, so a throw inside
                // the loop leaves them unset.
                ReferencedApps = descriptors;
                IncompatibleApps = incompatibleApps;

                //register route providers
                //ignore routes
                _routeRegistrars.ForEach(rp => rp.RegisterIgnoreRoutes(RouteTable.Routes));

                //ignore routes are registered before the routes
                _routeRegistrars.ForEach(rp => rp.RegisterRoutes(RouteTable.Routes));
            }
            catch (Exception ex)
            {
                //log error
                Logger.ErrorException(ex.Message, ex);
                // Route registration errors also end up here and are logged and rethrown.
                throw ex;
            }
        }
    }
}

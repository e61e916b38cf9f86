/*
 * Holds the embedded views found by EmbeddedViewResolver, by resource name, and serves them to the
 * web host: EmbeddedViewVirtualPathProvider answers a virtual path whose file name is an embedded
 * resource name (e.g. ~/Views/Welrevio.Apps.Viewer.BACnet.Views.ModulesBACnet.Object.cshtml), and
 * EmbeddedViewEngine lets a controller name such a view without its folder and extension.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Caching;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Welrevio.Web.Framework.EmbeddedViews
{
    [Serializable]
    public class EmbeddedViewTable
    {
        /// <summary>
        /// Keyed by resource name without regard to case. Adding a name again replaces the earlier
        /// assembly, so the last one added wins.
        /// </summary>
        private readonly Dictionary<string, EmbeddedViewMetadata> _viewCache = new Dictionary<string, EmbeddedViewMetadata>(StringComparer.InvariantCultureIgnoreCase);

        public void AddView(string viewName, string assemblyName)
        {
            _viewCache[viewName] = new EmbeddedViewMetadata { Name = viewName, AssemblyFullName = assemblyName };
        }

        public IList<EmbeddedViewMetadata> Views
        {
            // Returns a copy, so callers can change it without touching the table.
            get { return _viewCache.Values.ToList(); }
        }

        public bool ContainsEmbeddedView(string viewPath)
        {
            return FindEmbeddedView(viewPath) != null;
        }

        public EmbeddedViewMetadata FindEmbeddedView(string viewPath)
        {
            EmbeddedViewMetadata view;
            // Only the last path segment is compared, so any folder in front of the name matches.
            return _viewCache.TryGetValue(GetNameFromPath(viewPath), out view) ? view : null;
        }

        private static string GetNameFromPath(string viewPath)
        {
            // For example, "~/Views/A.B.cshtml" gives "A.B.cshtml". A path without '/' is used
            // whole, and a null or empty path becomes "".
            return string.IsNullOrEmpty(viewPath) ? string.Empty : viewPath.Substring(viewPath.LastIndexOf('/') + 1);
        }
    }

    public class EmbeddedViewVirtualPathProvider : VirtualPathProvider
    {
        private readonly EmbeddedViewTable _embeddedViews;

        public EmbeddedViewVirtualPathProvider(EmbeddedViewTable embeddedViews)
        {
            // A null table acts as empty, so every path falls through to the previous provider.
            _embeddedViews = embeddedViews ?? new EmbeddedViewTable();
        }

        public override bool FileExists(string virtualPath)
        {
            // Embedded views are checked first, so they win over a file with the same path on
            // disk.
            return _embeddedViews.ContainsEmbeddedView(virtualPath) || Previous.FileExists(virtualPath);
        }

        public override VirtualFile GetFile(string virtualPath)
        {
            var view = _embeddedViews.FindEmbeddedView(virtualPath);
            // An embedded view is wrapped in an EmbeddedResourceVirtualFile built from its
            // metadata; any other path goes to the previous provider.
            return view != null ? new EmbeddedResourceVirtualFile(view, virtualPath) : Previous.GetFile(virtualPath);
        }

        public override CacheDependency GetCacheDependency(string virtualPath, IEnumerable virtualPathDependencies, DateTime utcStart)
        {
            // Embedded views get no cache dependency, since they have no file to watch. Other
            // paths keep the previous provider's dependency.
            return _embeddedViews.ContainsEmbeddedView(virtualPath) ? null : Previous.GetCacheDependency(virtualPath, virtualPathDependencies, utcStart);
        }
    }

    public class EmbeddedViewEngine : RazorViewEngine
    {
        public EmbeddedViewEngine()
        {
            // {0} is the view name, so a controller naming "A.B" looks up ~/Views/A.B.cshtml,
            // which the path provider then matches by file name. Areas and masters use the same
            // single location.
            ViewLocationFormats = PartialViewLocationFormats = new[] { "~/Views/{0}.cshtml" };
            MasterLocationFormats = new[] { "~/Views/{0}.cshtml" };
            AreaViewLocationFormats = AreaPartialViewLocationFormats = AreaMasterLocationFormats = new[] { "~/Views/{0}.cshtml" };
        }
    }
}

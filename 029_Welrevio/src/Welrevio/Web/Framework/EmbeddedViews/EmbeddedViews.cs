/*
 * Finds page views embedded as manifest resources in loaded program libraries and serves them as
 * virtual files. EmbeddedViewResolver first loads, once per instance, every library in the bin or
 * base directory whose full name passes its name filters. It then scans each matching loaded
 * library for resource names containing ".views." and records each one, with its library's full
 * name, in an EmbeddedViewTable. EmbeddedResourceVirtualFile takes one such record and opens the
 * resource stream by finding the library again, by full name, among those loaded in the
 * application domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;

namespace Welrevio.Web.Framework.EmbeddedViews
{
    public class EmbeddedResourceVirtualFile : VirtualFile
    {
        /// <summary>
        /// Pairs the resource name with the full name of the library holding it; Open needs both.
        /// </summary>
        private readonly EmbeddedViewMetadata _embeddedViewMetadata;

        public EmbeddedResourceVirtualFile(EmbeddedViewMetadata embeddedViewMetadata, string virtualPath) : base(virtualPath)
        {
            if (embeddedViewMetadata == null)
            {
                throw new ArgumentNullException("embeddedViewMetadata"); 
            }
            _embeddedViewMetadata = embeddedViewMetadata;
        }

        /// <summary>
        /// Returns null rather than throwing when no loaded library has the recorded full name;
        /// GetManifestResourceStream also returns null when the library has no resource with that
        /// name.
        /// </summary>
        public override Stream Open()
        {
            var assembly = GetResourceAssembly();
            return assembly == null ? null : assembly.GetManifestResourceStream(_embeddedViewMetadata.Name);
        }

        /// <summary>
        /// Looks only at libraries already loaded in the current application domain, comparing full
        /// names without regard to case, and never loads a library itself. A subclass can override
        /// it to supply the library another way.
        /// </summary>
        protected virtual Assembly GetResourceAssembly()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => string.Equals(assembly.FullName, _embeddedViewMetadata.AssemblyFullName, StringComparison.InvariantCultureIgnoreCase))
                .FirstOrDefault();
        }
    }

    [Serializable]
    public class EmbeddedViewMetadata
    {
        public string Name { get; set; }
        public string AssemblyFullName { get; set; }
    }

    public class EmbeddedViewResolver
    {
        /// <summary>
        /// The default keeps every name; a library is used only if its full name matches this
        /// pattern and does not match the skip pattern.
        /// </summary>
        private string _assemblyRestrictToLoadingPattern = @".*";

        /// <summary>
        /// Every alternative is anchored at the start, so a full name beginning with any listed
        /// prefix, in any case, is excluded from both loading and scanning.
        /// </summary>
        private String _assemblySkipLoadingPattern = @"^System|^mscorlib|^Microsoft|^CppCodeProvider|^VJSharpCodeProvider|^WebDev|^Castle|^Iesi|^log4net|^NHibernate|^nunit|^TestDriven|^MbUnit|^Rhino|^QuickGraph|^TestFu|^Telerik|^ComponentArt|^MvcContrib|^AjaxControlToolkit|^Antlr3|^Remotion|^Recaptcha";

        /// <summary>
        /// The flag is per instance and is set before the directory is scanned, so a scan that
        /// throws is not retried by the same instance.
        /// </summary>
        private bool _binFolderAssembliesLoaded;

        /// <summary>
        /// Reads each DLL's identity with AssemblyName.GetAssemblyName, which does not load the
        /// file. The DLL is loaded only when its full name passes Matches and no matching library
        /// with that full name is loaded yet.
        /// </summary>
        private void LoadMatchingAssemblies(string directoryPath)
        {
            var loadedAssemblyNames = new List<String>();

            foreach (var a in GetAssemblies())
            {
                loadedAssemblyNames.Add(a.FullName);
            }

            // If the directory is missing, nothing is loaded and no error is raised.
            if (!System.IO.Directory.Exists(directoryPath))
            {
                return;
            }

            foreach (string dllPath in System.IO.Directory.GetFiles(directoryPath, "*.dll"))
            {
                try
                {
                    var an = AssemblyName.GetAssemblyName(dllPath);

                    if (Matches(an.FullName) && !loadedAssemblyNames.Contains(an.FullName))
                    {
                        System.AppDomain.CurrentDomain.Load(an);
                    }
                }
                catch (System.BadImageFormatException)
                {
                    //Not a .NET assembly. Ignore
                }
            }
        }

        /// <summary>
        /// Returns the loaded libraries that pass Matches, one per full name even if the domain
        /// lists a name twice.
        /// </summary>
        private IList<Assembly> GetAssemblies()
        {
            List<string> addedAssemblyNames = new List<string>();
            List<Assembly> assemblies = new List<Assembly>();

            AddAssembliesInAppDomain(addedAssemblyNames, assemblies);

            return assemblies;
        }

        private void AddAssembliesInAppDomain(List<string> addedAssemblyNames, List<Assembly> assemblies)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (Matches(assembly.FullName) && !addedAssemblyNames.Contains(assembly.FullName))
                {
                    assemblies.Add(assembly);
                    addedAssemblyNames.Add(assembly.FullName);
                }
            }
        }

        /// <summary>
        /// A library is kept only if it is not skipped and is allowed; for example, a full name
        /// starting "System.Web" hits the skip pattern and is rejected.
        /// </summary>
        private bool Matches(string assemblyFullName)
        {
            return (!(Regex.IsMatch(assemblyFullName, _assemblySkipLoadingPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase))
                     && Regex.IsMatch(assemblyFullName, _assemblyRestrictToLoadingPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Any exception while listing resources yields an empty array, so one unreadable library
        /// does not stop the scan of the others.
        /// </summary>
        private static string[] GetNamesOfAssemblyResources(Assembly assembly)
        {
            // may happen if assembly was injected manually in tests
            try
            {
                return assembly.GetManifestResourceNames();
            }
            catch 
            {
                return new string[0];
            }
        }

        public EmbeddedViewTable GetEmbeddedViews()
        {
            if (!_binFolderAssembliesLoaded)
            {
                //INFO: The assemblies in the bin folder are loaded only once to improve performance.
                _binFolderAssembliesLoaded = true;
                string binPath = string.Empty;

                // When hosted under ASP.NET, HttpRuntime.BinDirectory is used; otherwise the
                // application domain's base directory is used.
                if (HostingEnvironment.IsHosted)
                {   //Web Application
                    //Get the App bin path assuming it is a Web app
                    binPath = HttpRuntime.BinDirectory;
                }
                else
                {   //Desktop Application
                    binPath = AppDomain.CurrentDomain.BaseDirectory;
                }

                this.LoadMatchingAssemblies(binPath);
            }

            var assemblies = this.GetAssemblies();
            
            // Returns null when no library passes the filters, so callers must handle null as well
            // as an empty table.
            if ((assemblies == null) || (assemblies.Count == 0))
            {
                return null;
            }

            var result = new EmbeddedViewTable();
            foreach (var assembly in assemblies)
            {
                var resourceNames = GetNamesOfAssemblyResources(assembly);
                if ((resourceNames != null) && (resourceNames.Length > 0))
                {
                    foreach (var resourceName in resourceNames)
                    {
                        // The lowercased copy is used only for the test, so ".Views." matches in
                        // any case. For example, "Welrevio.Web.Views.Home.Index.cshtml" contains
                        // ".views." once lowercased and is added under its original casing.
                        var formattedResourceName = resourceName.ToLowerInvariant();
                        if ((formattedResourceName.Contains(".views.")))
                        {
                            result.AddView(resourceName, assembly.FullName);
                        }
                    }
                }
            }
            return result;
        }
    }
}

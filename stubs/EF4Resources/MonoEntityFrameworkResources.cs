// Stand-in for the embedded resources of System.Data.Entity (EF4) that Mono's build of that assembly
// leaves out: the CSDL/SSDL/MSL schemas it validates a model against and the SqlClient provider manifest.
// Without them no ObjectContext can load its model under Mono. Register() answers the runtime's
// resource lookups of System.Data.Entity with the same resources from Entity Framework 6.1's assemblies.
using System;
using System.IO;
using System.Reflection;

namespace EF4Resources
{
    public static class MonoEntityFrameworkResources
    {
        private static readonly object sync = new object();
        private static bool registered;
        private static Assembly schemas;
        private static Assembly sqlClient;

        /// <summary>
        /// Hooks the resource lookup of the application domain once; lookups other than the
        /// missing "System.Data.Resources.*" of System.Data.Entity are left unanswered.
        /// </summary>
        public static void Register()
        {
            lock (sync)
            {
                if (registered)
                {
                    return;
                }
                AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
                registered = true;
            }
        }

        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (args.RequestingAssembly == null || args.RequestingAssembly.GetName().Name != "System.Data.Entity"
                || !args.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal))
            {
                return null;
            }
            lock (sync)
            {
                if (args.Name.StartsWith("System.Data.Resources.SqlClient.", StringComparison.Ordinal))
                {
                    return sqlClient ?? (sqlClient = Load("EntityFramework.SqlServer.dll"));
                }
                return schemas ?? (schemas = Load("EntityFramework.dll"));
            }
        }

        private static Assembly Load(string name)
        {
            using (Stream stream = typeof(MonoEntityFrameworkResources).Assembly.GetManifestResourceStream(name))
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return Assembly.Load(bytes.ToArray());
            }
        }
    }
}

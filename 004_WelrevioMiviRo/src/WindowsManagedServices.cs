/*
 * Hosts a set of WCF services inside a Windows service: construction fills a numbered table of
 * ServiceHost objects, OnStart opens them in ascending key order and then sets up core entities,
 * and OnStop forces timeout-resource cleanup and closes them in descending order. The table starts
 * with a discovery proxy that listens for announcements. Next come one host per MEF-exported
 * IServiceWelrevio found in the DLLs beside the entry executable, sorted by Order, and last the
 * core service host. Each plug-in host gets the embedded certificate as its service credential and
 * a custom client-certificate validator. Start and Kill let a console run drive the same
 * lifecycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.ServiceModel.Security;
using System.IdentityModel.Selectors;
using System.Security.Cryptography.X509Certificates;

using System.ServiceProcess;

using System.Reflection;

using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Services;
using static Welrevio.BO.Util.SecurityUtil;

using System.IO;
using System.Security.Principal;

using Welrevio.DiscoveryProxy;

using NLog;

namespace Welrevio.MiviRo
{
    public class WindowsManagedServices : ServiceBase
    {
        //==================================================================================================================================
        private static Logger logger = LogManager.GetCurrentClassLogger();
        //==================================================================================================================================
        [ImportMany]
        private IEnumerable<IServiceWelrevio> WelrevioServices { get; set; }

        //==================================================================================================================================
        private Dictionary<int, ServiceHost> ServiceHosts;
        //==================================================================================================================================

        //==================================================================================================================================
        private string EmbeddedCertificate
        {
            // Returns the base64 PFX text that BuildServiceHosts decodes once for every plug-in
            // host.
            get
            {
                StringBuilder b = new StringBuilder();
                b.Append("<BASE64_PFX_CERTIFICATE>");
                return b.ToString();
            }
        }
        //==================================================================================================================================
        private void BuildServiceHosts()
        {
            // An existing table is emptied rather than replaced, so a rebuild never keeps hosts
            // from an earlier build.
            if (ServiceHosts == null)
            {
                ServiceHosts = new Dictionary<int, ServiceHost>();
            }
            else
            {
                ServiceHosts.Clear();
            }

            logger.Info("Building services for " + Util.ServiceName);

            // Keys fix the lifecycle order: OnStart opens in ascending key order and OnStop closes
            // in descending order, so the discovery proxy at key 0 opens first and closes last.
            int count = 0;

            // Discovery Host
            var discoveryHost = new ServiceHost(new DiscoveryProxyService());
            // Announcement Endpoint
            var announcementEndpoint = new AnnouncementEndpoint(new NetTcpBinding(), new EndpointAddress(Util.AnnouncementAddress));
            // Add to the service host description as a service endpoint
            discoveryHost.AddServiceEndpoint(announcementEndpoint);
            ServiceHosts.Add(count, discoveryHost);
            count++;

            // Only DLLs directly in the entry assembly's folder are scanned; subfolders are not
            // searched.
            DirectoryInfo executableLocation = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            FileSystemInfo[] files = executableLocation.GetFileSystemInfos("*.dll");

            AggregateCatalog assemblies = new AggregateCatalog();

            // Load assemblies
            foreach (FileSystemInfo fi in files)
            {
                try
                {
                    AssemblyCatalog asmCatalog = new AssemblyCatalog(Assembly.LoadFile(fi.FullName));
                    // Enumerating Parts forces the catalog to load its types now, so a type-load
                    // failure surfaces inside this try and the assembly is left out, instead of
                    // breaking composition later.
                    asmCatalog.Parts.ToArray();
                    assemblies.Catalogs.Add(asmCatalog);
                }
                catch (ReflectionTypeLoadException e)
                {
                    logger.Error("Could not load " + fi.Name);
                    // LoaderExceptions holds one entry for each type that failed to load.
                    foreach (Exception ex in e.LoaderExceptions)
                    {
                        logger.ErrorException(ex.Message.ToString(), ex);
                    }
                }
                catch (Exception e)
                {
                    // Any other failure, such as a native DLL that Assembly.LoadFile rejects, is
                    // logged and the file is skipped.
                    logger.Error("Could not load {0} " + e.Message, fi.Name);
                }

            }

            var container = new CompositionContainer(assemblies);

            // This fills WelrevioServices from every assembly loaded above.
            container.ComposeParts(this);

            // Ascending Order gives lower values lower keys, so they open earlier and close later;
            // OrderBy is stable, so ties keep discovery order.
            foreach (var service in from ser in WelrevioServices orderby ser.Order select ser)
            {
                Type type = service.GetType();

                // Only the type's interfaces are inspected, not the class itself; when several
                // carry the attribute, the first one returned by GetInterfaces wins.
                var attributes = from TInterface in type.GetInterfaces() where TInterface.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).Any() select (TInterface.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false)[0]);
                // First throws when no interface of the type carries ServiceWelrevioAttribute. That
                // ends the build, and the constructor only logs it, leaving the hosts added so
                // far.
                ServiceWelrevioAttribute attr = (ServiceWelrevioAttribute)attributes.First();

                logger.Info("Building service: " + attr.GetBaseAddress().AbsoluteUri);

                // The host is built from the type, so WCF creates its own instances; the composed
                // instance only supplies Order and the type.
                ServiceHost host = new ServiceHost(type);

                string protocol = attr.Protocol;
                var binding = Welrevio.BO.Utilities.ServiceUtil.GetFullCommunicationBinding(protocol);
                
                // MaxValue stops the binding from closing sessions that sit idle.
                binding.ReceiveTimeout = TimeSpan.MaxValue;
                
                // MachineKeySet keeps the private key in the machine store, which a service
                // account without a loaded user profile can reach.
                X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(EmbeddedCertificate), "", X509KeyStorageFlags.MachineKeySet);
                        
                host.Credentials.ServiceCertificate.Certificate = cert;
                // Custom mode replaces the built-in chain check with the validator set below,
                // which is given the same certificate.
                host.Credentials.ClientCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                host.Credentials.ClientCertificate.Authentication.CustomCertificateValidator = new MyX509CertificateValidator(cert);
                host.Credentials.IssuedTokenAuthentication.RevocationMode = X509RevocationMode.NoCheck;

                ServiceDebugBehavior debugBehavior = host.Description.Behaviors.Find<ServiceDebugBehavior>();

                // Behaviors is keyed by type and rejects a second ServiceDebugBehavior, so one is
                // added only when configuration did not supply it.
                if (debugBehavior == null)
                {
                    host.Description.Behaviors.Add(new ServiceDebugBehavior { IncludeExceptionDetailInFaults = false });
                }

                // Each plug-in host gets one endpoint, at the address its attribute builds.
                host.AddServiceEndpoint(attr.ContractType, binding, attr.GetBaseAddress());

                ServiceHosts.Add(count, host);
                count++;
            }

            // Taking the last key, the core service opens after every plug-in host and closes
            // before them.
            ServiceHost coreSvchost = new RensanixServiceHost(typeof(Welrevio.CoreService.CoreService));

            ServiceDebugBehavior serviceDebugBehavior = coreSvchost.Description.Behaviors.Find<ServiceDebugBehavior>();

            if (serviceDebugBehavior == null)
            {
                coreSvchost.Description.Behaviors.Add(new ServiceDebugBehavior { IncludeExceptionDetailInFaults = false });
            }

            ServiceHosts.Add(count, coreSvchost);
        }

        //==================================================================================================================================
        public WindowsManagedServices()
        {
            try
            {
                // Failures are only logged, so the service object still exists; the table was
                // created before anything could throw, so it holds the hosts added so far and
                // OnStart will not rebuild it.
                BuildServiceHosts();
            }
            catch (Exception ex)
            {
                logger.Error("Init Services failed: '{0}'", ex.Message);
            }
        }
        //==================================================================================================================================
        /// <summary>
        /// Useful for developers to force the service to start. Use only in console windows services.
        /// </summary>
        public void Start()
        {
            // Passing null is enough because OnStart never reads its arguments.
            OnStart(null);
        }

        //==================================================================================================================================
        protected override void OnStart(string[] args)
        {
            logger.Info("Starting services...");

            try
            {
                // OnStop sets the table to null, so a Start after a Stop rebuilds every host and
                // rescans the DLLs.
                if (ServiceHosts == null)
                {
                    BuildServiceHosts();
                }

                // A failed Open aborts that host and rethrows, which ends the loop: hosts with
                // lower keys stay open, and those with higher keys are never opened.
                ServiceHosts.OrderBy(dict => dict.Key).Select(dict => dict.Value).ToList().ForEach(delegate (ServiceHost service)
                {
                    if (service != null)
                    {
                        try
                        {
                            service.Open();
                        }
                        catch
                        {
                            service.Abort();
                            throw;
                        }

                        Uri adr = service.Description.Endpoints.First().Address.Uri;

                        logger.Info(string.Format("Service {0} opened", adr));
                    }
                });



                // Start service queues and systems Ent
                var coreService = new Welrevio.CoreService.CoreService();
                try
                {
                    // Runs only after every host has opened.
                    coreService.CreateSystemEntities(true);

                    var cm = new Welrevio.CoreService.ServiceComManager();
                }
                catch (Exception initEx)
                {
                    logger.Error(initEx.Message);
                    // Logged here with the inner message, then passed on so the outer handler logs
                    // it again and OnStart fails.
                    throw initEx;
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error while starting services: " + ex.Message);
                throw ex;
            }

        }

        //==================================================================================================================================
        public void Kill()
        {
            // Console counterpart of Start, running the same shutdown as the service controller.
            OnStop();
        }

        //==================================================================================================================================
        protected override void OnStop()
        {
            logger.Info("Stopping services...");

            var manager = Welrevio.Utilities.Lifetime.TimeoutResourceManager.GetManager;
            // Forced resource cleanup runs before any host is closed.
            manager.CleanupForced(true);

            // ToList takes a snapshot, so clearing the table afterwards cannot disturb the loop;
            // descending keys close the core service first and the discovery proxy last.
            ServiceHosts.OrderByDescending(dict => dict.Key).Select(dict => dict.Value).ToList().ForEach(delegate (ServiceHost service)
            {
                if (service != null)
                {
                    logger.Info(string.Format("Service {0} closed", service.Description.Endpoints.First().Address.Uri));

                    service.Close();
                }
            });

            logger.Info("Services stopped");

            // Setting the table to null makes the next OnStart rebuild it from scratch.
            ServiceHosts.Clear();
            ServiceHosts = null;
        }
    }
}

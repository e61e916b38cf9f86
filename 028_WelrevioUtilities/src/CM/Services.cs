/*
 * Loads every DLL in the calling assembly's folder into a MEF catalog, composes it to collect the
 * IServiceCM exports, and hosts each one in a WCF ServiceHost with a single endpoint. The
 * contract, address and protocol come from the ServiceWelrevioAttribute on one of the service
 * type's interfaces. A certificate decoded from the embedded Base64 text is both the host's own
 * credential and the input to a custom client-certificate validator. Opened hosts live in
 * ServiceHosts, which StopServices aborts and empties; StartServices calls it first, and a failed
 * Open tears down all hosts opened so far before rethrowing.
 */
using Welrevio.BO;
using static Welrevio.BO.Util.SecurityUtil;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Utilities;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Configuration.Install;
using System.IdentityModel.Selectors;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Text;
namespace Welrevio.Utilities.CM
{
    /// <summary>
    /// Services process
    /// </summary>
    public class Services
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// List of Hosts services
        /// </summary>
        List<ServiceHost> ServiceHosts = new List<ServiceHost>();

        /// <summary>
        /// Filled by ComposeParts in StartServices with one instance per IServiceCM export found in
        /// the scanned assemblies; it holds nothing before composition.
        /// </summary>
        [ImportMany]
        private IEnumerable<IServiceCM> WelrevioServices { get; set; }

        /// <summary>
        /// Embeded certificate
        /// </summary>
        private string EmbeddedCertificate
        {
            get
            {

                StringBuilder s = new StringBuilder();

                // Decoded with Convert.FromBase64String when each host is built, so this text must
                // stay valid Base64 of a PFX.
                s.Append("BASE64_PFX_CERTIFICATE_PLACEHOLDER");

                return s.ToString();                
            }
        }

        /// <summary>
        /// Start all services
        /// </summary>
        public void StartServices()
        {
            // Handed to each service attribute as its ConfigurationFileName; it is the first
            // command-line argument with ".exe" appended.
            string fileName = System.Environment.GetCommandLineArgs()[0] + ".exe";

            // The folder of the assembly that called this method, not necessarily the entry
            // executable, decides which DLLs are scanned.
            string pathExe = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);

            // Clears any hosts from an earlier start so a second call does not leave duplicate
            // hosts listening.
            StopServices();

            #region Import Export MEF
            DirectoryInfo dir = new DirectoryInfo(pathExe);
            FileSystemInfo[] files = dir.GetFileSystemInfos("*.dll");

            AggregateCatalog catalog = new AggregateCatalog();

            foreach (var file in files)
            {
                try
                {
                    AssemblyCatalog asmCat = new AssemblyCatalog(Assembly.LoadFile(file.FullName));
                    // Enumerating the parts here makes type-load errors surface inside this try,
                    // so one bad DLL is logged and skipped instead of failing composition later.
                    asmCat.Parts.ToArray();
                    catalog.Catalogs.Add(asmCat);
                }
                catch (ReflectionTypeLoadException rtlex)
                {
                    logger.Error("Could not load " + file.Name);
                    foreach (Exception rexSub in rtlex.LoaderExceptions)
                    {
                        logger.ErrorException(rexSub.Message.ToString(), rexSub);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("Could not load {0} " + ex.Message, file.Name);
                }
            }


            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
            #endregion

            #region Generando Services Hosting
            foreach (var eService in WelrevioServices)
            {
                Type TService = eService.GetType();

                // Only interfaces carrying ServiceWelrevioAttribute count; First throws if the
                // service type implements none, which stops the whole start.
                var attributes = TService.GetInterfaces()
                    .Where(TInterface => TInterface.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).Any())
                    .Select(TInterface => TInterface.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false)[0]);

                ServiceWelrevioAttribute eServiceAttr = (ServiceWelrevioAttribute)attributes.First();
                eServiceAttr.ConfigurationFileName = fileName;

                logger.Info("Building service: " + eServiceAttr.GetBaseAddress().AbsoluteUri);

                ServiceHost serviceHost = new ServiceHost(TService);

                string protocol = eServiceAttr.Protocol;
                Binding communicationBinding = ServiceUtil.GetFullCommunicationBinding(protocol);


                // With an unlimited receive timeout, idle connections are not dropped for
                // inactivity.
                communicationBinding.ReceiveTimeout = TimeSpan.MaxValue;

                X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(EmbeddedCertificate), string.Empty, X509KeyStorageFlags.MachineKeySet);
                serviceHost.Credentials.ServiceCertificate.Certificate = certificate;
                // Client certificates are checked only by the custom validator, which is built
                // from the same certificate the service presents.
                serviceHost.Credentials.ClientCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.Custom;
                serviceHost.Credentials.ClientCertificate.Authentication.CustomCertificateValidator = new MyX509CertificateValidator(certificate);
                serviceHost.Credentials.IssuedTokenAuthentication.RevocationMode = X509RevocationMode.NoCheck;

                ServiceDebugBehavior debugBehavior = serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>();

                // Whether or not a debug behavior already exists, exception details end up
                // excluded from faults.
                if (debugBehavior == null)
                {
                    serviceHost.Description.Behaviors.Add(new ServiceDebugBehavior() { IncludeExceptionDetailInFaults = false });
                }
                else
                {
                    if (debugBehavior.IncludeExceptionDetailInFaults)
                    {
                        debugBehavior.IncludeExceptionDetailInFaults = false;
                    }
                }
                

                // Every host gets exactly one endpoint, which StopServices relies on when it reads
                // Endpoints.First().
                serviceHost.AddServiceEndpoint(eServiceAttr.ContractType, communicationBinding, eServiceAttr.GetBaseAddress());


                try
                {
                    // On failure the half-built host is aborted and StopServices aborts those
                    // already opened, so a start either fully succeeds or leaves no hosts running.
                    serviceHost.Open();
                }
                catch
                {
                    serviceHost.Abort();
                    StopServices();
                    throw;
                }

                // Only hosts that opened successfully are tracked for later shutdown.
                ServiceHosts.Add(serviceHost);
            }
            #endregion
        }

        /// <summary>
        /// Stop all Services
        /// </summary>
        public void StopServices()
        {
            foreach (ServiceHost service in ServiceHosts)
            {
                if (service != null)
                {
                    logger.Info(string.Format("Service {0} closed", service.Description.Endpoints.First().Address.Uri));
                    // Abort ends the host at once without waiting for in-progress calls to finish.
                    service.Abort();
                }
            }
            // Emptying the list lets StartServices rebuild hosts from scratch.
            ServiceHosts.Clear();
        }
    }
}

/*
 * WCF ServiceHost that, in every constructor, sets certificate credentials from an embedded
 * certificate. It then adds one endpoint for each implemented contract carrying
 * ServiceWelrevioAttribute, with a binding chosen from the attribute's protocol. After opening, a
 * background task announces every endpoint online to a discovery proxy, taking address, port,
 * credentials, retry count and delay from configuration, and retries until an attempt succeeds or
 * the retries run out. On close it announces the endpoints offline once and logs any failure, and
 * both paths release the client through CloseAnnouncementClient.
 */
using Welrevio.BO.Util;
using Welrevio.BO.Utilities;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Welrevio.BO.Services {
    public class RensanixServiceHost : ServiceHost {

        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Private Properties

        /// <summary>
        /// Reset by AddDefaultEndPoints and written by the OnOpened retry loop from its background
        /// task.
        /// </summary>
        private Boolean IsRegistredToProxy { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Every constructor ends in AddDefaultEndPoints, so credentials and endpoints are set
        /// before the host is opened.
        /// </summary>
        public RensanixServiceHost() : base() {
            this.AddDefaultEndPoints();
        }

        public RensanixServiceHost(object singletonInstance, params Uri[] baseAddresses) : base(singletonInstance, baseAddresses) {
            this.AddDefaultEndPoints();
        }

        public RensanixServiceHost(Type serviceType, params Uri[] baseAddresses) : base(serviceType, baseAddresses) {
            this.AddDefaultEndPoints();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Registration runs in a task started after base.OnOpened, so opening returns without
        /// waiting on the proxy.
        /// </summary>
        protected override void OnOpened() {
            
            base.OnOpened();

            Task.Factory.StartNew(() =>
            {
                int proxyDelay;
                // The config values are the seconds between tries and the number of tries allowed;
                // unparsable values fall back to 30 and -1.
                if (!int.TryParse(ConfigManager.GetConfigValue("ProxyDelay", "30", false), out proxyDelay))
                    proxyDelay = 30;

                int proxyNbRetry;
                if (!int.TryParse(ConfigManager.GetConfigValue("ProxyNbRetry", "-1", false), out proxyNbRetry))
                    proxyNbRetry = -1;

                // A count of -1 means retry without limit. For example, ProxyNbRetry 3 allows at
                // most three attempts, because each failure decrements the count before the next
                // test: 3, 2, 1, then 0 ends the loop.
                while (!IsRegistredToProxy && (proxyNbRetry == -1 || proxyNbRetry > 0)) {
                    // Set before the attempt and cleared in the catch block, so the loop ends only
                    // after a pass in which no announcement threw.
                    IsRegistredToProxy = true;
                    AnnouncementClient announcementClient = null;
                    try {
                        String proxyUrl = "net.tcp://" + ConfigManager.GetConfigValue("ProxyAddress", "localhost", false) +
                                    ":" + ConfigManager.GetConfigValue("ProxyPort", "9021", false) + "/Announcement";
                        AnnouncementEndpoint announcementEndpoint = new AnnouncementEndpoint(new NetTcpBinding(), new EndpointAddress(new Uri(proxyUrl)));
                        announcementClient = new AnnouncementClient(announcementEndpoint);
                        String domain = ConfigManager.GetConfigValue("ProxyDomain", string.Empty, false);
                        // Windows credentials are set only for non-empty values; otherwise the
                        // client's defaults stay in place.
                        if (domain.Length > 0)
                            announcementClient.ClientCredentials.Windows.ClientCredential.Domain = domain;
                        String user = ConfigManager.GetConfigValue("ProxyUser", string.Empty, false);
                        if (user.Length > 0)
                            announcementClient.ClientCredentials.Windows.ClientCredential.UserName = user;
                        String password = ConfigManager.GetConfigValue("ProxyPassword", string.Empty, false);
                        // The configured password is decrypted by SecurityUtil before it is
                        // assigned.
                        if(password.Length > 0)
                            announcementClient.ClientCredentials.Windows.ClientCredential.Password = SecurityUtil.Decrypt(password);

                        // Endpoints are announced in turn. A failure partway leaves the earlier
                        // ones announced, and the whole set is sent again on the next try.
                        foreach (var endpoint in Description.Endpoints) {
                            announcementClient.AnnounceOnline(EndpointDiscoveryMetadata.FromServiceEndpoint(endpoint));
                        }
                    }
                    catch (Exception ex) {
                        IsRegistredToProxy = false;
                        logger.Error("AnnounceOnline endpoints to proxy failed, {0}", ex.Message);
                        // Waits proxyDelay seconds on the background thread before the loop tests
                        // its condition again.
                        Thread.Sleep(proxyDelay * 1000);
                        if (proxyNbRetry != -1)
                            proxyNbRetry--;
                    }
                    finally {
                        // Runs on success and on failure, so each attempt's client is closed or
                        // aborted before a new one is made.
                        CloseAnnouncementClient(announcementClient);
                    }
                };
                logger.Info("AnnounceOnline endpoints to proxy succeed");
            });
        }

        /// <summary>
        /// The offline announcement is one synchronous attempt with the same address settings, but
        /// without credentials or retries.
        /// </summary>
        protected override void OnClosed() {
            base.OnClosed();

            AnnouncementClient announcementClient = null;
            try {
                String proxyUrl = "net.tcp://" + ConfigManager.GetConfigValue("ProxyAddress", "localhost", false) +
                                ":" + ConfigManager.GetConfigValue("ProxyPort", "9021", false) + "/Announcement";
                AnnouncementEndpoint announcementEndpoint = new AnnouncementEndpoint(new NetTcpBinding(), new EndpointAddress(new Uri(proxyUrl)));
                announcementClient = new AnnouncementClient(announcementEndpoint);
                foreach (var endpoint in Description.Endpoints) {
                    announcementClient.AnnounceOffline(EndpointDiscoveryMetadata.FromServiceEndpoint(endpoint));
                }
            }
            catch (Exception ex) {
                logger.Error("AnnounceOffline endpoints to proxy failed, {0}", ex.Message);
            }
            finally {
                CloseAnnouncementClient(announcementClient);
            }
            logger.Info("AnnounceOffline endpoints to proxy succeed");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Close shuts the client down gracefully. If that throws, for example on a faulted
        /// channel, Abort tears it down instead.
        /// </summary>
        private static void CloseAnnouncementClient(AnnouncementClient announcementClient) {
            if (announcementClient == null)
                return;
            try {
                announcementClient.Close();
            }
            catch (Exception) {
                ((ICommunicationObject)announcementClient).Abort();
            }
        }

        /// <summary>
        /// Runs from every constructor. It resets the proxy registration flag and configures
        /// credentials before adding endpoints.
        /// </summary>
        private void AddDefaultEndPoints() {            
            IsRegistredToProxy = false;

            // Prepare the service certificate to all endpoints.
            X509Certificate2 serviceCertificate = new X509Certificate2(Convert.FromBase64String(ServiceUtil.EmbeddedCertificate), "", X509KeyStorageFlags.MachineKeySet);
            this.Credentials.ServiceCertificate.Certificate = serviceCertificate;

            // Certificate validation type set to custom mode.
            this.Credentials.ClientCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;

            // Set the validator to check our certificate.
            this.Credentials.ClientCertificate.Authentication.CustomCertificateValidator = new SecurityUtil.MyX509CertificateValidator(serviceCertificate);

            // Issued certificate for certificate sharing is trusted for any user.
            this.Credentials.IssuedTokenAuthentication.RevocationMode = X509RevocationMode.NoCheck;

            // Set the default endpoint and service behavior.
            foreach (var contractDescription in this.ImplementedContracts) {
                // ImplementedContracts is keyed by contract type name, and Type.GetType resolves
                // that name, returning null when the type cannot be found.
                Type contractType = Type.GetType(contractDescription.Key);
                object[] contractAttributes = contractType.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false);

                // Get the endpoint protocol
                if (contractAttributes.Count() > 0) {
                    ServiceWelrevioAttribute serviceWelrevioContractAttribute = (ServiceWelrevioAttribute)contractAttributes.First();
                    // The protocol selects the binding through ServiceUtil. The endpoint address
                    // comes from the attribute's GetBaseAddress, not from the host's base
                    // addresses.
                    string endpointProtocol = serviceWelrevioContractAttribute.Protocol;
                    Binding communicationBinding = ServiceUtil.GetFullCommunicationBinding(endpointProtocol);
                    // A MaxValue receive timeout keeps idle connections from being closed by the
                    // receive timeout.
                    communicationBinding.ReceiveTimeout = TimeSpan.MaxValue;

                    // Create basic endpoint service for this service.
                    this.AddServiceEndpoint(serviceWelrevioContractAttribute.ContractType, communicationBinding, serviceWelrevioContractAttribute.GetBaseAddress());
                    logger.Info("Add endpoint: " + serviceWelrevioContractAttribute.GetBaseAddress().AbsoluteUri);
                }
            }
        }
        #endregion
    }
}

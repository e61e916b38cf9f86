/*
 * Abstract WCF service base. On construction it finds an implemented interface marked with
 * ServiceWelrevioAttribute, takes its service type, builds a host-qualified service name, and
 * loads a service Guid from configuration or creates and stores one. The getters return these
 * three values, singly or together through out parameters. ServiceBehavior makes the host use one
 * instance that serves one call at a time. Subclasses supply RegisterCore.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Util;
using NLog;

namespace Welrevio.BO.Services {
    /// <summary>
    /// With single instance and single concurrency, one object serves all calls and calls never run
    /// against these properties at the same time.
    /// </summary>
    [ServiceBehavior(  InstanceContextMode = InstanceContextMode.Single,
                       ConcurrencyMode =  ConcurrencyMode.Single,
                       Namespace = "http://welrevio.com/services/")]
    public abstract class RensanixBaseSvc : IRensanixBaseSvc {

        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Private Properties

        private Guid ServiceGuid { get; set; }

        private String ServiceName { get; set; }

        private Guid CoreGuid { get; set; }
        private String CoreName { get; set; }

        #endregion

        #region Protected Properties

        protected DorreLioType ServiceType { get; set; }

        protected Boolean IsCoreRegistred { get; set; }

        #endregion

        #region Public Methods 

        /// <summary>
        /// Only interfaces carrying ServiceWelrevioAttribute count. If several do, the first one
        /// returned supplies the attribute, and GetInterfaces has no defined order, so one marked
        /// interface per service keeps the result stable.
        /// </summary>
        public RensanixBaseSvc() {
            // Check if the current service has attribut, set it else service cannot be created.
            var serviceInterface = this.GetType().GetInterfaces()
                                                 .Where(TInterface => TInterface.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).Any());

            if (serviceInterface.Count() > 0) {
                var serviceWelrevioAttribute = (ServiceWelrevioAttribute)serviceInterface.Select(TInterface => TInterface.GetCustomAttributes(typeof(ServiceWelrevioAttribute), false)[0])
                                                                                          .First();

                ServiceType = serviceWelrevioAttribute.ServiceType;

                Guid serviceGuid = Guid.Empty;
                // The name is the host name, a backslash, then the Servicename config value or,
                // when that is absent, the attribute's name. For example, host SRV1 and name Meter
                // give SRV1\Meter.
                ServiceName = System.Net.Dns.GetHostName() + "\\" + ConfigManager.GetConfigValue("Servicename", serviceWelrevioAttribute.ServiceName, true);
                // Set the service GUID of this service and serialize it.
                String serviceGuidValue = ConfigManager.GetConfigValue("ServiceGuid", string.Empty, false);
                // A stored value that is empty or not a valid Guid leaves serviceGuid empty, which
                // sends control into the generation branch below.
                if(serviceGuidValue.Length > 0) {
                    if(!Guid.TryParse(serviceGuidValue, out serviceGuid))
                        serviceGuid = Guid.Empty;
                    ServiceGuid = serviceGuid;
                }
                // A new Guid is written back under ServiceGuid, so later reads of that key find it
                // instead of generating another.
                if(serviceGuid == Guid.Empty) {                    
                    ServiceGuid = Guid.NewGuid();

                    // set the GUID to properties
                    ConfigManager.SetConfigValue("ServiceGuid", ServiceGuid.ToString());
                }
            }
            else {
                // Throwing here stops creation of the service instance when no implemented
                // interface carries the attribute.
                throw new Exception("Service should define ServiceWelrevio attribute.");
            }
        }

        public Guid GetServiceGuid() {
            return ServiceGuid;
        }

        public string GetServiceName() {
            return ServiceName;
        }

        public DorreLioType GetServiceType() {
            return ServiceType;
        }

        /// <summary>
        /// Returns in one call the same values that the three single getters return.
        /// </summary>
        public void GetServiceInfo(out Guid serviceGuid, out string serviceName, out DorreLioType serviceType) {
            serviceGuid = ServiceGuid;
            serviceType = ServiceType;
            serviceName = ServiceName;
        }

        #endregion

        /// <summary>
        /// Each concrete service decides how to handle the core's Guid, name and URI.
        /// </summary>
        public abstract void RegisterCore(Guid coreGuid, String coreName, Uri coreUri);
    }
}

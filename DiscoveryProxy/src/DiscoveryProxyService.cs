/*
 * Keeps a live table of announced services. The announcement events run Online on a task and
 * Offline directly. Online resolves the first announced contract that is an IRensanixBaseSvc, asks
 * that service for GetServiceInfo and stores the answer by endpoint URI; Offline removes the URI.
 * Both dictionaries are static, so all instances share them, and GetAvailableServices reads them
 * while announcements may still be changing them.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Threading.Tasks;
using System.Xml;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Services;
using Welrevio.Utilities.Service;
using NLog;

namespace Welrevio.DiscoveryProxy
{
    /// <summary>
    /// The discovery proxy of the service process: it receives the online/offline announcements the
    /// RensanixServiceHost of each service sends, asks each announced service who it is
    /// (IRensanixBaseSvc.GetServiceInfo) and keeps the list of the services and their addresses.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DiscoveryProxyService : AnnouncementService
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// OK is declared first, so OrderBy puts OK services before BadConnection ones.
        /// </summary>
        public enum ConnectionStatus
        {
            OK,
            BadConnection
        }

        /// <summary>
        /// A contract name is looked up as this prefix plus the name, in the assembly of
        /// IRensanixBaseSvc. A contract from anywhere else resolves to null and is skipped.
        /// </summary>
        private const string _interfaceNamespace = "Welrevio.BO.Interfaces.";

        // Announced services by endpoint address, and the last connection status seen for each service GUID.
        private static ConcurrentDictionary<Uri, DorreLioUri> _services = new ConcurrentDictionary<Uri, DorreLioUri>();
        private static ConcurrentDictionary<Guid, ConnectionStatus> _status = new ConcurrentDictionary<Guid, ConnectionStatus>();

        public DiscoveryProxyService()
        {
            // Online makes a remote call, so it runs off the announcement thread; failures of that
            // call are caught inside Online.
            OnlineAnnouncementReceived += (sender, e) => Task.Factory.StartNew(() => Online(e.EndpointDiscoveryMetadata));
            OfflineAnnouncementReceived += (sender, e) => Offline(e.EndpointDiscoveryMetadata);
        }

        /// <summary>
        /// The announced services of the given type (all of them for null), those with a good connection first.
        /// </summary>
        public static DorreLioUri[] GetAvailableServices(DorreLioType? serviceType)
        {
            // A null serviceType takes every service, and a GUID with no status counts as OK.
            // OrderBy is stable, so services with equal status keep the dictionary's unspecified
            // order.
            return _services.Values.Where(s => serviceType == null || s.Svc.Type == serviceType.Value)
                                   .OrderBy(s => GetConnectionStatus(s.Svc.Guid))
                                   .ToArray();
        }

        public static void SetConnectionStatus(Guid serviceGuid, ConnectionStatus status)
        {
            // Only a change is stored and logged, so a repeated report writes just one log line.
            if (_status.TryGetValue(serviceGuid, out ConnectionStatus previous) && previous == status)
                return;
            _status[serviceGuid] = status;
            logger.Info("Service {0} connection: {1}", serviceGuid, status);
        }

        private static ConnectionStatus GetConnectionStatus(Guid serviceGuid)
        {
            ConnectionStatus status;
            return _status.TryGetValue(serviceGuid, out status) ? status : ConnectionStatus.OK;
        }

        private static void Online(EndpointDiscoveryMetadata metadata)
        {
            Uri uri = metadata.Address.Uri;
            // Only the first contract that resolves is used: the return at the end of the loop
            // body ends Online whether the call succeeded or failed.
            foreach (XmlQualifiedName contractName in metadata.ContractTypeNames)
            {
                Type contract = Type.GetType(_interfaceNamespace + contractName.Name + "," + typeof(IRensanixBaseSvc).Assembly.GetName().Name);
                if (contract == null || !typeof(IRensanixBaseSvc).IsAssignableFrom(contract))
                    continue;
                try
                {
                    // The same connection the core uses to reach a service (ServiceConnection<contract>).
                    MethodInfo getClient = typeof(ServiceConnection<>).MakeGenericType(contract).GetMethod("GetRensanixBaseSvcClientWithUri", BindingFlags.Public | BindingFlags.Static);
                    IRensanixBaseSvc client = (IRensanixBaseSvc)getClient.Invoke(null, new object[] { uri });
                    Guid guid;
                    string name;
                    DorreLioType type;
                    client.GetServiceInfo(out guid, out name, out type);

                    // A re-announced URI replaces its entry, and the GUID is reset to OK, clearing
                    // any earlier BadConnection.
                    _services[uri] = new DorreLioUri(uri, new DorreLio { Guid = guid, Name = name, Type = type });
                    _status[guid] = ConnectionStatus.OK;
                    logger.Info("Service {0} ({1}) online at {2}", name, guid, uri);
                }
                catch (Exception ex)
                {
                    // Invoke wraps the target's exception in TargetInvocationException, so the
                    // inner message is logged when there is one. The service is not added.
                    logger.Error("Announced service at {0} did not answer: {1}", uri, (ex.InnerException ?? ex).Message);
                }
                return;
            }
        }

        private static void Offline(EndpointDiscoveryMetadata metadata)
        {
            DorreLioUri service;
            // Only the URI entry is removed; the GUID's status stays until Online resets it.
            if (_services.TryRemove(metadata.Address.Uri, out service))
                logger.Info("Service {0} ({1}) offline", service.Svc.Name, service.Svc.Guid);
        }
    }
}

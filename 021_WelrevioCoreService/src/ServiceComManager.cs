/*
 * Tracks the peer services known to the core, keeping one client and connection state per service
 * Guid in a shared static dictionary. The constructor waits until core entities exist, then calls
 * CheckServices. CheckServices subscribes for pub/sub messages, seeds the dictionary from stored
 * DorreLio instances and starts an endless loop that runs CheckService on each entry. Each entry
 * moves through discovery and connection, then registration of the core, then a ping whose timing
 * sets the discovery connection status. Receive rechecks or drops entries when TCP or stop events
 * arrive.
 */
namespace Welrevio.CoreService
{
    using Welrevio.BLLCore;
    using Welrevio.BO;
    using Welrevio.BO.Interfaces;
    using Welrevio.BO.Services;
    using Welrevio.BO.SystemTypes;
    using Welrevio.BO.Util;
    using Welrevio.DiscoveryProxy;
    using Welrevio.Utilities.Service;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Handles duplex callbacks without capturing a synchronization context, so Receive runs on a
    /// WCF worker thread and relies on the static locks rather than on any UI or context thread.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class ServiceComManager : IPubSubContract
    {

        public static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The '#' is replaced with the enum name of the service type, and the text before
        /// ".Interfaces" doubles as the assembly name when resolving the type.
        /// </summary>
        private static string _interfaceNamePattern = "Welrevio.BO.Interfaces.I#Service";
        /// <summary>
        /// Tuple holds the client, a flag set once GetServiceGuid has answered on that client, and
        /// a flag set once RegisterCore has succeeded. Lookups match on Svc.Guid rather than on key
        /// equality, so a Guid should appear under at most one key.
        /// </summary>
        private static Dictionary<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>> _rensanixServices = new Dictionary<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>();
        /// <summary>
        /// Guards _rensanixServices; where both locks are taken, _lockCheckService is always
        /// acquired first, as in CheckServices and Receive.
        /// </summary>
        private static Object _lock = new Object();
        private static Object _lockCheckService = new Object();

        /// <summary>
        /// Identifies this core; CheckService skips the entry with this Guid and sends it to peers
        /// in RegisterCore.
        /// </summary>
        internal static Guid CoreGuid = new Guid(ConfigManager.GetConfigValue("ServiceGuid", string.Empty, false));

        /// <summary>
        /// Set on the first CheckServices call so later calls return before subscribing or starting
        /// a second loop.
        /// </summary>
        private static bool _runTask = false;

        public ServiceComManager()
        {
            // Runs off the constructing thread, polling once a second until
            // CoreService.EntitiesCreated, because CheckServices reads DorreLio instances through
            // the BLL manager.
            Task.Factory.StartNew(() =>
            {
                logger.Info("ServiceComManager started");
                while (!CoreService.EntitiesCreated)
                    Thread.Sleep(1000);

                this.CheckServices();
            });
        }

        /// <summary>
        /// Returns the cached client for the service's Guid, or builds one by reflection when there
        /// is no entry or its client is null. For a type named Foo, the interface is
        /// "Welrevio.BO.Interfaces.IFooService,Welrevio.BO", and the public static methodName on
        /// ServiceConnection of that interface is invoked. The URI argument is passed only to the
        /// two "WithUri" factory methods. A new client is stored with both state flags false.
        /// </summary>
        private static IRensanixBaseSvc getClient(DorreLioUri whatService, String methodName)
        {
            IEnumerable<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>> src = _rensanixServices.Where<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>(it => it.Key.Svc.Guid == whatService.Svc.Guid);
            if (src == null || !src.Any<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>() || (src.Any<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>() && (src.First<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>().Value == null || src.First<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>().Value.Item1 == null)))
            {
                String name = _interfaceNamePattern.Replace("#", Enum.GetName(typeof(DorreLioType), whatService.Svc.Type));
                Type type = Type.GetType(name + "," + _interfaceNamePattern.Substring(0, _interfaceNamePattern.IndexOf(".Interfaces")));
                Type serviceConnection = typeof(ServiceConnection<>).MakeGenericType(type);
                System.Reflection.MethodInfo method = serviceConnection.GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
                List<object> parameters = new List<object>();
                if (methodName.Equals("ResolveWithUri") || methodName.Equals("GetRensanixBaseSvcClientWithUri"))
                    parameters.Add(whatService.Uri);
                IRensanixBaseSvc client = (IRensanixBaseSvc)method.Invoke(null, parameters.ToArray());
                lock (_lock)
                {
                    if (src == null || !src.Any<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>())
                    {
                        _rensanixServices.Add(whatService, new Tuple<IRensanixBaseSvc, bool, bool>(client, false, false));
                    }
                    else
                    {
                        _rensanixServices[whatService] = new Tuple<IRensanixBaseSvc, bool, bool>(client, false, false);
                    }
                }
                return client;
            }
            return _rensanixServices.Where<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>(it => it.Key.Svc.Guid == whatService.Svc.Guid).First<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>().Value.Item1;
        }

        /// <summary>
        /// Loads the DorreLio by id and asks discovery for services of its type. It returns null
        /// when nothing is found or no entry has its Guid; otherwise it pairs the first matching
        /// URI with the loaded DorreLio object.
        /// </summary>
        public static DorreLioUri GetDorreLioUriFromId(int dorreLioId)
        {
            DorreLio dorreLio = CoreService.BLLManager.GetObjectInstanceBase(dorreLioId, -1) as DorreLio;
            DorreLioUri[] availableServices = DiscoveryProxyService.GetAvailableServices(dorreLio.Type);
            if (availableServices == null || !availableServices.Any<DorreLioUri>())
            {
                return null;
            }
            IEnumerable<DorreLioUri> src = from svc in availableServices
                                         where svc.Svc.Guid == dorreLio.Guid
                                         select svc;
            if (src == null || !src.Any<DorreLioUri>())
            {
                return null;
            }
            return new DorreLioUri(src.First<DorreLioUri>().Uri, dorreLio);
        }

        /// <summary>
        /// Queries discovery with a null type and returns the first entry with a matching Guid as
        /// discovery gave it, or null.
        /// </summary>
        public static DorreLioUri GetDorreLioUriFromGuid(Guid guid)
        {
            DorreLioUri[] availableServices = DiscoveryProxyService.GetAvailableServices(null);
            if (availableServices == null || !availableServices.Any<DorreLioUri>())
            {
                return null;
            }
            IEnumerable<DorreLioUri> src = from svc in availableServices
                                         where svc.Svc.Guid == guid
                                         select svc;
            if (src == null || !src.Any<DorreLioUri>())
            {
                return null;
            }
            return src.First<DorreLioUri>();
        }

        /// <summary>
        /// The cached client is used as the channel itself; T must be the service contract so the
        /// double cast through object succeeds. Any exception inside func aborts the channel and
        /// yields default(TResult) with UNEXPECTED_ERROR.
        /// </summary>
        public static TResult CallServiceMethod<T, TResult>(DorreLioUri whatService, Func<T, TResult> func, out ResultInfo result)
        {
            TResult local = default(TResult);
            IClientChannel channel = (IClientChannel)getClient(whatService, "GetRensanixBaseSvcClientWithUri");
            try
            {
                local = func((T)(object)channel);
                result = Results.SUCCESS;
            }
            catch (Exception)
            {
                channel.Abort();
                result = Results.UNEXPECTED_ERROR;
            }
            return local;
        }

        public void CheckServices()
        {
            if (_runTask)
                return;
            _runTask = true;
            // Registers this instance as the duplex callback before subscribing, so messages
            // published for the filter reach Receive.
            ServiceDuplexConnection<ISubscriber, ServiceComManager>.SetCallback(this);

            var filter = new ServiceFilterBase()
            {
                ObjectTypeID = -100
            };

            ServiceDuplexConnection<ISubscriber, ServiceComManager>.Use(x => x.Subscribe(filter));


            logger.Info("Checking services...");
            // Seeds the dictionary with every stored DorreLio not yet present by Guid, using a
            // null URI and null client so the first pass resolves it through discovery.
            List<DorreLio> list = CoreService.BLLManager.GetAllInstances(CoreService.CoreServiceUserGuid, new FilterBase
            {
                CommonSystemTypesID = CommonSystemTypesID.DorreLio
            }).Cast<DorreLio>().ToList<DorreLio>();

            lock (_lock)
            {
                foreach (DorreLio svc in list)
                {
                    if ((from val in _rensanixServices.Keys where val.Svc.Guid == svc.Guid select val).Any<DorreLioUri>())
                        continue;
                    _rensanixServices.Add(new DorreLioUri(null, svc), new Tuple<IRensanixBaseSvc, bool, bool>(null, false, false));
                }
            }
            Task.Factory.StartNew(() =>
            {
                // Runs at below-normal priority and never exits.
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

                do
                {
                    lock (_lockCheckService)
                    lock (_lock)
                    {
                        // Indexes a fresh key array each time because CheckService can remove and
                        // re-add entries. Enumerating Keys directly would fail on that
                        // modification. Exceptions are logged per service so one bad peer does not
                        // end the pass.
                        for (int index = 0; index < _rensanixServices.Keys.Count; index++)
                        {
                            DorreLioUri elementService = _rensanixServices.Keys.ToArray<DorreLioUri>()[index];
                            lock (_lockCheckService)
                            {
                                try
                                {
                                    CheckService(new KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>(elementService, _rensanixServices[elementService]));
                                }
                                catch (Exception ex)
                                {
                                    logger.Error<Guid, string>("Problem with service {0}, check failed ({1})", elementService.Svc.Guid, ex.Message);
                                }
                            }
                        }
                    }

                    // Waits the configured number of seconds between passes, parsed as a short;
                    // with the default "45" each pass starts about 45 seconds after the last one
                    // ends.
                    Thread.Sleep(new TimeSpan(0, 0, (int)short.Parse(ConfigManager.GetConfigValue("CoreCheckLoopTime", "45", false))));

                } while (true);

            });
        }

        /// <summary>
        /// Advances one entry at most as far as the steps allow in a single call. The local
        /// elementService is rebuilt after each success so the next step sees the updated flags.
        /// Any failure resets the entry to (null, false, false), so the next pass starts again from
        /// discovery.
        /// </summary>
        private static void CheckService(KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>> elementService)
        {
            logger.Debug<Guid, string>("Check service Guid = {0}, Name = {1}", elementService.Key.Svc.Guid, elementService.Key.Svc.Name);
            if (elementService.Key.Svc.Guid == CoreGuid)
                return;

            // Not yet connected: refresh the URI and DorreLio from discovery, mutating the key
            // object itself. If that key is not in the dictionary, older keys with the same Guid
            // are removed first so the Guid stays unique.
            if (!elementService.Value.Item2)
            {
                DorreLioUri dorreLioUriFromGuid = GetDorreLioUriFromGuid(elementService.Key.Svc.Guid);
                if (dorreLioUriFromGuid == null)
                {
                    logger.Error<Guid>("Problem with service {0}, no communication found", elementService.Key.Svc.Guid);
                    return;
                }
                elementService.Key.Uri = dorreLioUriFromGuid.Uri;
                elementService.Key.Svc = dorreLioUriFromGuid.Svc;
                if (!_rensanixServices.ContainsKey(elementService.Key))
                {
                    List<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>> source = _rensanixServices.Where<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>(it => it.Key.Svc.Guid == elementService.Key.Svc.Guid).ToList<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>();
                    if (source.Any<KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>>())
                    {
                        foreach (var keyValuePair in source)
                            _rensanixServices.Remove(keyValuePair.Key);
                    }
                }
                try
                {
                    IRensanixBaseSvc client = getClient(elementService.Key, "GetRensanixBaseSvcClientWithUri");
                    // The returned Guid is unused; a successful call is what marks the client
                    // connected.
                    Guid guid = client.GetServiceGuid();
                    _rensanixServices[elementService.Key] = new Tuple<IRensanixBaseSvc, bool, bool>(client, true, false);
                    elementService = new KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>(elementService.Key, _rensanixServices[elementService.Key]);
                }
                catch (Exception)
                {
                    _rensanixServices[elementService.Key] = new Tuple<IRensanixBaseSvc, bool, bool>(null, false, false);
                    logger.Error<Guid>("Problem with service {0}, communication could not be established", elementService.Key.Svc.Guid);
                }
            }
            if (elementService.Value.Item2 && !elementService.Value.Item3)
            {
                try
                {
                    // Registers this core with the peer, sending the core's own URI looked up from
                    // discovery.
                    elementService.Value.Item1.RegisterCore(CoreGuid, CoreService.CoreName, GetDorreLioUriFromGuid(CoreGuid).Uri);
                    _rensanixServices[elementService.Key] = new Tuple<IRensanixBaseSvc, bool, bool>(elementService.Value.Item1, elementService.Value.Item2, true);
                    elementService = new KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>(elementService.Key, _rensanixServices[elementService.Key]);
                }
                catch (Exception ex)
                {
                    _rensanixServices[elementService.Key] = new Tuple<IRensanixBaseSvc, bool, bool>(null, false, false);
                    logger.Error<Guid, string>("Problem with service {0}, communication could not be established ({1})", elementService.Key.Svc.Guid, ex.Message);
                }
            }
            // Connected and registered: a negative ping means failure and more than three seconds
            // counts as slow. Either case marks the connection bad and resets the entry. For
            // example, 1.2 s sets OK, while 4 s logs 4000 milliseconds and forces a reconnect.
            if (elementService.Value.Item2 && elementService.Value.Item3)
            {
                TimeSpan timeSpan = PingService(elementService.Key);
                if (timeSpan.TotalSeconds < 0.0)
                {
                    DiscoveryProxyService.SetConnectionStatus(elementService.Key.Svc.Guid, DiscoveryProxyService.ConnectionStatus.BadConnection);
                    _rensanixServices[elementService.Key] = new Tuple<IRensanixBaseSvc, bool, bool>(null, false, false);
                    logger.Error("Problem with service {0}, communication could not be established", elementService.Key.Svc.Name);
                }
                else if (timeSpan.TotalSeconds > 3.0)
                {
                    DiscoveryProxyService.SetConnectionStatus(elementService.Key.Svc.Guid, DiscoveryProxyService.ConnectionStatus.BadConnection);
                    _rensanixServices[elementService.Key] = new Tuple<IRensanixBaseSvc, bool, bool>(null, false, false);
                    logger.Warn<string, double>("Problem with service {0}, ping response took {1} milliseconds", elementService.Key.Svc.Name, timeSpan.TotalMilliseconds);
                }
                else
                    DiscoveryProxyService.SetConnectionStatus(elementService.Key.Svc.Guid, DiscoveryProxyService.ConnectionStatus.OK);
            }
        }

        /// <summary>
        /// Times a GetServiceGuid round trip. Any exception returns minus one minute, which
        /// CheckService reads as failure through TotalSeconds being -60.
        /// </summary>
        internal static TimeSpan PingService(DorreLioUri whatService)
        {
            IRensanixBaseSvc client = getClient(whatService, "GetRensanixBaseSvcClientWithUri");
            DateTime now = DateTime.Now;

            try
            {
                Guid serviceGuid = client.GetServiceGuid();
                return DateTime.Now - now;
            }
            catch (Exception)
            {
                return new TimeSpan(0, -1, 0);
            }
        }

        #region IPubSubContract Members

        /// <summary>
        /// Ignores messages without an object instance id. The id is loaded as a DorreLio to decide
        /// which entries to touch.
        /// </summary>
        public void Receive(ServiceMessageBase message)
        {
            logger.Debug("Message received: Object instance id = {0}, Event Type = {1}", message.ObjectInstanceID ?? -1, message.EventType.ToString());
            if (message.ObjectInstanceID != null)
            {
                var dorreLio = CoreService.BLLManager.GetObjectInstanceBase(message.ObjectInstanceID.Value, -1) as DorreLio;

                switch (message.EventType)
                {
                    case EventType.TcpWent:
                    case EventType.TcpBack:
                        lock (_lockCheckService)
                        lock (_lock)
                        {
                            // Checks a new key with a null URI and cleared flags, which forces
                            // rediscovery. Because the new key is not in the dictionary, older
                            // entries for the same Guid are removed before the new client is
                            // stored.
                            CheckService(new KeyValuePair<DorreLioUri, Tuple<IRensanixBaseSvc, bool, bool>>(new DorreLioUri(null, dorreLio), new Tuple<IRensanixBaseSvc, bool, bool>(null, false, false)));
                        }
                        break;
                    case EventType.ServiceStopped:
                        lock (_lock)
                        {
                            // Removes every key carrying the stopped service's Guid, one at a
                            // time, until none is left.
                            while (_rensanixServices.Keys.Where(x => x.Svc.Guid == dorreLio.Guid).Any())
                                _rensanixServices.Remove(_rensanixServices.Keys.Where(x => x.Svc.Guid == dorreLio.Guid).First());
                        }
                        break;
                }
            }
        }

        #endregion
    }
}

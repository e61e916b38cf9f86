/*
 * Builds and caches WCF client channels for the service contract T, and runs caller code against
 * them with retries. Resolve and ResolveWithUri read the ServiceWelrevioAttribute on T for its
 * protocol and address, set up a ChannelFactory with an embedded client certificate and a custom
 * server-certificate validator, and store the channel in Singleton<T>, either as the single
 * Instance or keyed by URI. A Faulted handler clears the stored entry, so the next resolve builds
 * a fresh channel. The Use overloads resolve a channel, set its operation timeout, run the
 * delegate, and on timeout or communication errors abort and drop the cached channel, retrying up
 * to maxRetryCount times before rethrowing.
 */
using System;
using System.IdentityModel.Selectors;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.Threading;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Utilities;
using NLog;
using Welrevio.Utilities.WindowsService;
using System.ServiceModel.Channels;
using System.Security.Cryptography;

namespace Welrevio.Utilities.Service
{
    /// <summary>
    /// Every member is static, so the retry settings, logger and cached connections are shared by
    /// all callers of the same closed type T.
    /// </summary>
    public class ServiceConnection<T>
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Number of attempts each Use overload makes; with 3, a call fails over at most twice and
        /// the third failure is rethrown.
        /// </summary>
        private static int maxRetryCount = 3;
        /// <summary>
        /// Public and writable; it is read on every attempt, so a change applies to the next
        /// channel use. With 30, OperationTimeout becomes 00:00:30.
        /// </summary>
        public static int timeOutInSeconds = 30;


        /// <summary>
        /// First() throws InvalidOperationException when T carries no ServiceWelrevioAttribute.
        /// </summary>
        public static Uri GetBaseAddress()
        {
            ServiceWelrevioAttribute AttWelrevio =
         (ServiceWelrevioAttribute)
         typeof(T).GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).First();
            return AttWelrevio.GetBaseAddress();
        }

        /// <summary>
        /// Returns the channel cached for myUri, or builds, caches and returns a new one; the whole
        /// check-and-create runs under the lock so two threads cannot both create a channel for the
        /// same URI.
        /// </summary>
        public static T ResolveWithUri(Uri myUri)
        {
            // The same lock object guards Resolve, so URI-keyed and default channels are never
            // created at the same time.
            lock (Singleton<T>.LockInstance)
            {
                // An entry cleared to default(T) by the Faulted handler or by Use counts as
                // missing and leads to a rebuild.
                if (Singleton<T>.GetConnection(myUri) != null && !Singleton<T>.GetConnection(myUri).Equals(default(T)))
                {
                    // Do nothing
                }
                else
                {
                    ServiceWelrevioAttribute AttWelrevio =
                        (ServiceWelrevioAttribute)
                        typeof (T).GetCustomAttributes(typeof (ServiceWelrevioAttribute), false).First();

                    // Contracts marked with a callback are refused here before any factory is
                    // built.
                    if (AttWelrevio.HasCallback)
                        throw new InvalidOperationException("This service has a callback. Use ServiceDuplexConnection class");

                    Binding wsBinding = ServiceUtil.GetFullCommunicationBinding(AttWelrevio.Protocol);

                    // Removes the binding's receive time limit; per-call limits come from
                    // OperationTimeout, which Use sets.
                    wsBinding.ReceiveTimeout = TimeSpan.MaxValue;


                    ChannelFactory<T> factory = new ChannelFactory<T>(wsBinding);

                    // A new X509Certificate2 is loaded from the embedded base64 data each time a
                    // channel is built; it serves both as the client credential and as input to
                    // the server-certificate validator below.
                    X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(InstallerUtil.EmbeddedCertificate), "", X509KeyStorageFlags.MachineKeySet);

                    factory.Credentials.ClientCertificate.Certificate = certificate;

                    factory.Credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.NoCheck;
                    // Custom mode makes WCF hand the server certificate to
                    // CustomCertificateValidator instead of the built-in chain checks.
                    factory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                    factory.Credentials.ServiceCertificate.Authentication.CustomCertificateValidator = new Welrevio.BO.Util.SecurityUtil.MyX509CertificateValidator(certificate);


                    // Raises the serializer item limit on every operation that has a
                    // DataContractSerializerOperationBehavior, so large object graphs are not
                    // rejected during (de)serialization; operations without that behavior are left
                    // unchanged.
                    foreach (OperationDescription op in factory.Endpoint.Contract.Operations)
                    {
                        DataContractSerializerOperationBehavior dataContractBehavior =
                        op.Behaviors.Find<DataContractSerializerOperationBehavior>()
                            as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                        }
                    }


                    // Create new instance
                    T newInstancia = factory.CreateChannel(new EndpointAddress(myUri,
                        EndpointIdentity.CreateDnsIdentity("localhost"),
                        new AddressHeader[0]));






                    // The channel is stored before the handlers are attached; the handlers then
                    // act on the stored object.
                    Singleton<T>.SetConnection(myUri, newInstancia);

                    // On fault the channel is aborted and its URI entry reset to default(T), so
                    // the next ResolveWithUri creates a new channel. The Closed handler then
                    // aborts the factory, which belongs only to this channel.
                    EventHandler msad;
                    ((ICommunicationObject)Singleton<T>.GetConnection(myUri)).Faulted += msad = (sender, e) =>
                    {
                        ((ICommunicationObject) sender).Abort();
                        Singleton<T>.SetConnection(myUri, default(T));
                    };
                    ((ICommunicationObject)newInstancia).Closed += (sender, e) => factory.Abort();
                }


                // Returns whatever is stored now, either the existing channel or the one just
                // created.
                return Singleton<T>.GetConnection(myUri);
            }
        }

        /// <summary>
        /// Same construction as ResolveWithUri, but the address comes from the attribute and the
        /// channel is kept in Singleton&lt;T&gt;.Instance instead of the URI map.
        /// </summary>
        public static T Resolve()
        {
            lock (Singleton<T>.LockInstance)
            {
            if (Singleton<T>.Instance != null && !Singleton<T>.Instance.Equals(default(T)))
            {
                // Do nothing
            }
            else
            {
                ServiceWelrevioAttribute AttWelrevio = (ServiceWelrevioAttribute)typeof(T).GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).First();

                if (AttWelrevio.HasCallback)
                    throw new InvalidOperationException("This service has a callback. Use ServiceDuplexConnection class");

                Uri myUri = AttWelrevio.GetBaseAddress();
                Binding wsBinding = ServiceUtil.GetFullCommunicationBinding(AttWelrevio.Protocol);

                wsBinding.ReceiveTimeout = TimeSpan.MaxValue;
                ChannelFactory<T> factory = new ChannelFactory<T>(wsBinding);




                X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(InstallerUtil.EmbeddedCertificate), "", X509KeyStorageFlags.MachineKeySet);

                factory.Credentials.ClientCertificate.Certificate = certificate;

                factory.Credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.NoCheck;
                factory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.Custom;
                factory.Credentials.ServiceCertificate.Authentication.CustomCertificateValidator = new Welrevio.BO.Util.SecurityUtil.MyX509CertificateValidator(certificate);


                foreach (OperationDescription op in factory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                // Create new instance
                T newInstancia = factory.CreateChannel(new EndpointAddress(myUri, EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));

                // Instance and Address are set together so Address names the endpoint of the
                // cached channel.
                Singleton<T>.Instance = newInstancia;
                Singleton<T>.Address = myUri;

                ((ICommunicationObject)Singleton<T>.Instance).Faulted += delegate(object sender, EventArgs e)
                { ((ICommunicationObject)sender).Abort(); Singleton<T>.Instance = default(T); };
                ((ICommunicationObject)newInstancia).Closed += delegate(object sender, EventArgs e) { factory.Abort(); };
            }

            return Singleton<T>.Instance;
            }
        }

        /// <summary>
        /// Acts only on the default Instance and only when it is Opened; it neither takes the lock
        /// nor clears Instance, so a later Resolve returns the same aborted channel.
        /// </summary>
        public static void Abort()
        {
            if (Singleton<T>.Instance != null)
            {
                IClientChannel x = (IClientChannel) Singleton<T>.Instance;
                if (x.State == CommunicationState.Opened)
                    x.Abort();
            }

        }

        /// <summary>
        /// Graceful counterpart of Abort with the same conditions; URI-keyed channels are not
        /// touched.
        /// </summary>
        public static void Close()
        {
            if (Singleton<T>.Instance != null)
            {
                IClientChannel x = (IClientChannel)Singleton<T>.Instance;
                if (x.State == CommunicationState.Opened)
                    x.Close();
            }
        }

        /// <summary>
        /// GetInterfaces lists the interfaces T implements or inherits, so when T is
        /// IRensanixBaseSvc itself the check fails and default(T) is returned. Otherwise
        /// GetServiceGuid is called through Use as a round trip, with its retries, and the cached
        /// URI channel is returned; if all attempts fail, the exception propagates.
        /// </summary>
        public static T GetRensanixBaseSvcClientWithUri(Uri myUri)
        {
            bool partOf = (from interf in typeof(T).GetInterfaces()
                           where interf == typeof(IRensanixBaseSvc)
                           select interf).Any();

            if (!partOf)
                return default(T);

            Use(myUri, (fn) => ((IRensanixBaseSvc)fn).GetServiceGuid());

            return Singleton<T>.GetConnection(myUri);
        }

        /// <summary>
        /// Default-address version: checks via Use(Action) and returns Singleton&lt;T&gt;.Instance.
        /// </summary>
        public static T GetRensanixBaseSvcClient()
        {
            bool partOf = (from interf in typeof(T).GetInterfaces()
                           where interf == typeof(IRensanixBaseSvc)
                           select interf).Any();

            if (!partOf)
                return default(T);

            Use((fn) => ((IRensanixBaseSvc)fn).GetServiceGuid());

            return Singleton<T>.Instance;
        }




        /// <summary>
        /// Each pass resolves a channel, which may be newly built after a failed pass. Trace: a
        /// timeout on pass 0 logs, aborts, clears the entry, sleeps 100 ms and loops; a failure on
        /// pass 2 (maxRetryCount - 1) is rethrown. Exceptions other than TimeoutException and
        /// CommunicationException pass through on the first attempt without clearing the cache.
        /// </summary>
        public static void Use(Uri myUri, Action<T> act)
        {

            for (int i = 0; i < maxRetryCount; i++)
            {
                IClientChannel channel = (IClientChannel)ResolveWithUri(myUri);
                // Set on every pass because the channel may be a fresh one without the setting.
                channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);

                try
                {
                    act((T)channel);
                    i = maxRetryCount; // salimos del for
                }
                catch (TimeoutException e)
                {
                    logger.Error("The service operation timed out. " + e.Message);

                    channel.Abort();
                    channel = null;
                    // Clearing the entry makes ResolveWithUri build a new channel on the next pass
                    // instead of returning the aborted one.
                    Singleton<T>.SetConnection(myUri, default(T));

                    Thread.Sleep(100);

                    if (i == (maxRetryCount - 1))
                        throw;
                }
                catch (CommunicationException e)
                {
                    // Logs the innermost exception's message and stack trace, which usually name
                    // the transport-level cause.
                    logger.Error("There was a communication problem. " + e.GetBaseException().Message + e.GetBaseException().StackTrace);

                    channel.Abort();

                    Thread.Sleep(100);
                    channel = null;
                    Singleton<T>.SetConnection(myUri, default(T));

                    if (i == (maxRetryCount - 1))
                        throw;
                }
            }

        }

        /// <summary>
        /// Default-address version of Use(Uri, Action): resolves through Resolve and resets
        /// Singleton&lt;T&gt;.Instance on failure.
        /// </summary>
        public static void Use(Action<T> act)
        {

            for (int i = 0; i < maxRetryCount; i++)
            {
                IClientChannel channel = (IClientChannel)Resolve();
                channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);

                try
                {
                    act((T)channel);
                    i = maxRetryCount; // salimos del for
                }
                catch (TimeoutException e)
                {
                    logger.Error("The service operation timed out. " + e.Message);

                    channel.Abort();

                    Thread.Sleep(100);

                    channel = null;
                    // Resetting Instance lets the next Resolve rebuild the channel.
                    Singleton<T>.Instance = default(T);

                    if (i == (maxRetryCount - 1))
                        throw;
                }
                catch (CommunicationException e)
                {
                    logger.Error("There was a communication problem. " + e.GetBaseException().Message + e.GetBaseException().StackTrace);

                    channel.Abort();

                    Thread.Sleep(100);

                    channel = null;
                    Singleton<T>.Instance = default(T);

                    if (i == (maxRetryCount - 1))
                        throw;
                }
            }
        }



        /// <summary>
        /// Returns the delegate's result directly on success; failures follow the same retry and
        /// rethrow steps as Use(Uri, Action).
        /// </summary>
        public static TResult Use<TResult>(Uri myUri, Func<T, TResult> func)
        {
            //Create the channel, execute function and return the result
            for (int i = 0; i < maxRetryCount; i++)
            {
                IClientChannel channel = (IClientChannel)ResolveWithUri(myUri);
                channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);

                try
                {
                    TResult result = func((T)channel);

                    return result;
                }
                catch (TimeoutException e)
                {
                    logger.Error("The service operation timed out. " + e.Message);

                    channel.Abort();

                    Thread.Sleep(100);

                    channel = null;
                    Singleton<T>.SetConnection(myUri, default(T));

                    if (i == (maxRetryCount - 1))
                        throw;
                }
                catch (CommunicationException e)
                {
                    // Unlike the Action overloads, this logs the outer exception's message and
                    // stack trace, not the base exception's.
                    logger.Error("There was a communication problem. " + e.Message + e.StackTrace);

                    channel.Abort();
                    Thread.Sleep(100);

                    channel = null;
                    Singleton<T>.SetConnection(myUri, default(T));

                    if (i == (maxRetryCount - 1))
                        throw;
                }
            }
            // Reached only if the loop makes no pass; with maxRetryCount at 3 the last failed
            // attempt rethrows instead.
            return default(TResult);
        }



        /// <summary>
        /// Default-address version of Use&lt;TResult&gt;(Uri, Func), resolving through Resolve and
        /// resetting Instance on failure.
        /// </summary>
        public static TResult Use<TResult>(Func<T, TResult> func)
        {
            //Create the channel, execute function and return the result
            for (int i = 0; i < maxRetryCount; i++)
            {
                IClientChannel channel = (IClientChannel)Resolve();
                channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);

                try
                {
                    TResult result = func((T)channel);

                    return result;
                }
                catch (TimeoutException e)
                {
                    logger.Error("The service operation timed out. " + e.Message);

                    channel.Abort();

                    Thread.Sleep(100);

                    channel = null;
                    Singleton<T>.Instance = default(T);

                    if (i == (maxRetryCount - 1))
                        throw;
                }
                catch (CommunicationException e)
                {
                    logger.Error("There was a communication problem. " + e.Message + e.StackTrace);

                    channel.Abort();

                    Thread.Sleep(100);

                    channel = null;
                    Singleton<T>.Instance = default(T);

                    if (i == (maxRetryCount - 1))
                        throw;
                }
            }
            // As in the URI overload, this runs only when the loop makes no pass.
            return default(TResult);
        }


    }



}

/*
 * Gives client code a cached duplex channel to a service contract T, with calls from the service
 * dispatched to one shared TCallback object, and runs calls over that channel with retries.
 * SetCallback must be called first, because both channel builders throw when no callback is set.
 * ResolveWithUri caches one channel per URI through Singleton<T>.GetConnection and SetConnection.
 * Resolve caches a single channel in Singleton<T>.Instance at the address from the contract's
 * ServiceWelrevioAttribute, and Abort and Close act only on that one. Each Use overload runs the
 * call on a worker thread, drops and rebuilds the cached channel after a timeout or communication
 * failure, and rethrows the kept error on the caller's thread.
 */
using Welrevio.BO;
using Welrevio.Utilities.WindowsService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security.Tokens;
using System.ServiceModel.Channels;
using System.Configuration.Install;
using NLog;
using System.Threading;

namespace Welrevio.Utilities.Service
{
    /// <summary>
    /// Class for duplex communication with services
    /// </summary>
    public class ServiceDuplexConnection<T,TCallback>
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Participa ao client il numero massimo di tentativi prima di abortire il canale.
        /// </summary>
        static int maxRetryCount = 3;
        /// <summary>
        /// Imposta i secondi dopo i quali viene timeouttato il servizio. 30 secondi di default.
        /// </summary>
        public static int timeOutInSeconds = 30;

        private static Dictionary<Uri, Tuple<T, TCallback>> _connections = new Dictionary<Uri, Tuple<T, TCallback>>();

        /// <summary>
        /// Restituisce un istanza di di connessione al servizio, impostando l'uri dello stesso. L'istanza restituita deve essere castata nell'interfaccia del servizio.
        /// </summary>
        /// <param name="myUri">Uri del service</param>
        /// <returns>Ogetto in singleton per la connessione al servizio</returns>
        public static T ResolveWithUri(Uri myUri)
        {
            // Lookup, creation and caching of the channel happen under the same lock that Resolve
            // uses, so two threads asking for one URI do not both build a channel. The service
            // call made later in Use is outside this lock.
            lock (Singleton<T>.LockInstance)
            {
            T retValue = Singleton<T>.GetConnection(myUri);
            // A missing entry, or one cleared to default(T) by the fault handler or a Use retry,
            // makes a new channel be built.
            if (retValue == null || retValue.Equals(default(T)))
            {
                if (Singleton<TCallback>.Instance == null)
                {
                    throw new ArgumentNullException("The callback implementation is null. Set with the methode 'SetCallback'.");
                }


                // First() throws InvalidOperationException if T carries no
                // ServiceWelrevioAttribute. That attribute supplies the protocol and says whether
                // the contract declares a callback.
                ServiceWelrevioAttribute att = (ServiceWelrevioAttribute)typeof(T).GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).First();

                if (!att.HasCallback)
                {
                    throw new InvalidOperationException("This service hasn't a callback. Use ServiceConnection");
                }

                Binding myBinding = Welrevio.BO.Utilities.ServiceUtil.GetFullCommunicationBinding(att.Protocol);
                // The receive timeout is set to its maximum so the channel is not dropped while it
                // waits, idle, for callbacks that may arrive at any time.
                myBinding.ReceiveTimeout = TimeSpan.MaxValue;

                //The context of callback as argument
                InstanceContext context = new InstanceContext(Singleton<TCallback>.Instance);

                // The InstanceContext built above binds the shared callback object to this
                // factory, so callbacks on the channel reach that object as it was at build time.
                DuplexChannelFactory<T> duplexFactory = new DuplexChannelFactory<T>(context, myBinding);

                // The client certificate is decoded from the base64 string in
                // InstallerUtil.EmbeddedCertificate and loaded with an empty password into the
                // machine key set. The same certificate is also handed to the custom validator
                // that checks the service's certificate.
                X509Certificate2 ce = new X509Certificate2(Convert.FromBase64String(InstallerUtil.EmbeddedCertificate),"", X509KeyStorageFlags.MachineKeySet);
                duplexFactory.Credentials.ClientCertificate.Certificate = ce;


                duplexFactory.Credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.NoCheck;
                duplexFactory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.Custom;
                duplexFactory.Credentials.ServiceCertificate.Authentication.CustomCertificateValidator = new Welrevio.BO.Util.SecurityUtil.MyX509CertificateValidator(ce);

                // Raising MaxItemsInObjectGraph on every operation that uses the data contract
                // serializer lets large object graphs pass without reaching the serializer's
                // default item limit.
                foreach (OperationDescription op in duplexFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                // The endpoint identity is fixed to the DNS name localhost, whatever host myUri
                // names.
                var channel = duplexFactory.CreateChannel(new EndpointAddress(myUri, new DnsEndpointIdentity("localhost")));
                // The channel is cached before its first use, so later calls for this URI reuse
                // it. The handlers below clear the entry on fault and abort the factory once the
                // channel closes.
                Singleton<T>.SetConnection(myUri, channel);
                retValue = channel;

                //Utility to let reinstanciate channel in next use
                ((ICommunicationObject)channel).Faulted += new EventHandler(delegate(object sender, EventArgs e)
                {
                    ((ICommunicationObject)sender).Abort();
                    // Aborting the channel and clearing its entry on fault makes the next
                    // ResolveWithUri for this URI build a fresh channel rather than return the
                    // faulted one.
                    Singleton<T>.SetConnection(myUri, default(T));
                });
                ((ICommunicationObject)channel).Closed += (sender, e) => duplexFactory.Abort();
            }
            return retValue;
            }
        }

        /// <summary>
        /// Resolve the connection with the service. The service must have specified the Uri.
        /// </summary>
        /// <returns></returns>
        static private T Resolve()
        {
            // This is the same lock object that ResolveWithUri uses, so the two builders never run
            // at the same time for one T.
            lock (Singleton<T>.LockInstance)
            {
            // This path caches its channel in Singleton<T>.Instance, not in the per-URI entries
            // that ResolveWithUri uses.
            if (Singleton<T>.Instance == null)
            {
                if (Singleton<TCallback>.Instance == null)
                {
                    throw new ArgumentNullException("The callback implementation is null. Set with the methode 'SetCallback'.");
                }


                ServiceWelrevioAttribute att = (ServiceWelrevioAttribute)typeof(T).GetCustomAttributes(typeof(ServiceWelrevioAttribute), false).First();

                if (!att.HasCallback)
                {
                    throw new InvalidOperationException("This service hasn't a callback. Use ServiceConnection");
                }

                Uri serviceUri = (Uri)att.GetBaseAddress();                
                Binding myBinding = Welrevio.BO.Utilities.ServiceUtil.GetFullCommunicationBinding(serviceUri.AbsoluteUri.Split(':')[0]);
                myBinding.ReceiveTimeout = TimeSpan.MaxValue;

                //The context of callback as argument
                InstanceContext context = new InstanceContext(Singleton<TCallback>.Instance);

                DuplexChannelFactory<T> duplexFactory = new DuplexChannelFactory<T>(context, myBinding);

                X509Certificate2 ce = new X509Certificate2(Convert.FromBase64String(InstallerUtil.EmbeddedCertificate), "", X509KeyStorageFlags.MachineKeySet);
                duplexFactory.Credentials.ClientCertificate.Certificate = ce;


                duplexFactory.Credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.NoCheck;
                duplexFactory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.Custom;
                duplexFactory.Credentials.ServiceCertificate.Authentication.CustomCertificateValidator = new Welrevio.BO.Util.SecurityUtil.MyX509CertificateValidator(ce);

                foreach (OperationDescription op in duplexFactory.Endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }

                var channel = duplexFactory.CreateChannel(new EndpointAddress(serviceUri, new DnsEndpointIdentity("localhost")));
                // The channel is stored before its first use, so every later Resolve returns it
                // until the fault handler or a Use retry clears Instance.
                Singleton<T>.Instance = channel;

                Singleton<T>.Address = serviceUri;

                //Utility to let reinstanciate channel in next use
                ((ICommunicationObject)channel).Faulted += new EventHandler(delegate(object sender, EventArgs e)
                {
                    ((ICommunicationObject)sender).Abort();
                    // Clearing Instance on fault makes the next Resolve build a new channel.
                    Singleton<T>.Instance = default(T);


                });
                ((ICommunicationObject)channel).Closed += (sender, e) => duplexFactory.Abort();
            }
            // The value is read inside the lock, so it is either the channel just built or the one
            // already cached.
            return Singleton<T>.Instance;
            }
        }

        /// <summary>
        /// Imposta l'istanza dell'obbligatoria classe di callback.
        /// </summary>
        /// <param name="callback">Istanza della classe di callback.</param>
        public static void SetCallback(TCallback callback)
        {
            // Must be called before the first Resolve or ResolveWithUri. Channels already built
            // keep the callback object they were created with, because it is bound into their
            // InstanceContext when their factory is made.
            Singleton<TCallback>.Instance = callback;
        }

        /// <summary>
        /// Abort a service connection.
        /// </summary>
        public static void Abort()
        {
            // Only the single channel from Resolve is touched here; channels cached per URI are
            // not.
            if (Singleton<T>.Instance != null)
            {
                IClientChannel channel = (IClientChannel)Singleton<T>.Instance;

                // Channels in any other state, such as Created or Faulted, are left as they are.
                if (channel.State == CommunicationState.Opened)
                {
                    channel.Abort();
                }
            }
        }

        /// <summary>
        /// Close a service connection.
        /// </summary>
        public static void Close()
        {
            if (Singleton<T>.Instance != null)
            {
                IClientChannel channel = (IClientChannel)Singleton<T>.Instance;

                if (channel.State == CommunicationState.Opened)
                {
                    // Closing lets pending work finish, unlike Abort. It also raises Closed, whose
                    // handler then aborts the channel's factory.
                    channel.Close();
                }
            }
        }


        /// <summary>
        /// Use the service with Uri Override
        /// </summary>
        /// <param name="myUri"></param>
        /// <param name="act"></param>
        public static void Use(Uri myUri, Action<T> act)
        {
            // The worker thread keeps any failure here, and it is rethrown on the caller's thread
            // after Join, since an exception thrown on the worker would not reach the caller.
            Exception exToRethrow = null;
            // The call runs on a new thread while the caller blocks in Join until it ends, so Use
            // stays synchronous for the caller.
            var t = new Thread(() =>
            {
                try
                {
                for (int i = 0; i < maxRetryCount; i++)
                {
                    // The channel is resolved again on every attempt, so once a failure clears the
                    // cache entry, the next attempt gets a newly built channel.
                    var channel = (IClientChannel)ResolveWithUri(myUri);
                    channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);
                    try
                    {

                        // Exceptions other than TimeoutException and CommunicationException leave
                        // the loop at once through the outer catch, with no retry.
                        act((T)channel);
                    }

                    catch (TimeoutException timeProblem)
                    {
                        logger.Error("The service operation timed out. " + timeProblem.Message);
                        // The failed channel is aborted and its cache entry cleared before the 100
                        // ms pause, so the retry never reuses it.
                        channel.Abort();
                        channel = null;
                        Singleton<T>.SetConnection(myUri, default(T));
                        Thread.Sleep(100);
                        // On the last attempt, i = 2 when there are three attempts, the error is
                        // kept for rethrow instead of being retried.
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = timeProblem;
                            break;
                        }
                        continue;
                    }

                    catch (CommunicationException commProblem)
                    {
                        logger.Error("There was a communication problem. " + commProblem.GetBaseException().Message + commProblem.GetBaseException().StackTrace);
                        channel.Abort();
                        Thread.Sleep(100);
                        channel = null;
                        Singleton<T>.SetConnection(myUri, default(T));
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = commProblem;
                            break;
                        }
                        continue;
                    }
                    // Reached only when the call returned normally, which ends the retries.
                    break;
                }
                }
                catch (Exception ex)
                {
                    // This also catches failures from ResolveWithUri itself, such as a missing
                    // callback or attribute, which are rethrown without a retry.
                    exToRethrow = ex;
                }
            });
            t.Start();
            t.Join();
            if (exToRethrow != null)
            {
                logger.Trace("Rethrowing exception", exToRethrow);
                throw exToRethrow;
            }
        }


        /// <summary>
        /// Runs the same retry loop as the URI overload, but over the single channel from Resolve,
        /// which is cleared through Singleton&lt;T&gt;.Instance after a failure.
        /// </summary>
        public static void Use(Action<T> act)
        {
            Exception exToRethrow = null;

            var t = new Thread(() =>
            {
                try
                {
                for (int i = 0; i < maxRetryCount; i++)
                {
                    var channel = (IClientChannel)Resolve();
                    channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);
                    try
                    {
                        act((T)channel);
                    }

                    catch (TimeoutException timeProblem)
                    {
                        logger.Error("The service operation timed out. " + timeProblem.Message);
                        channel.Abort();
                        Thread.Sleep(100);
                        Singleton<T>.Instance = default(T);
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = timeProblem;
                            break;
                        }
                        continue;
                    }

                    catch (CommunicationException commProblem)
                    {
                        logger.Error("There was a communication problem. " + commProblem.GetBaseException().Message + commProblem.GetBaseException().StackTrace);
                        channel.Abort();
                        Thread.Sleep(100);
                        Singleton<T>.Instance = default(T);
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = commProblem;
                            break;
                        }
                        continue;
                    }
                    break;
                }
                }
                catch (Exception ex)
                {
                    exToRethrow = ex;
                }
            });
            t.Start();
            t.Join();

            if (exToRethrow != null)
            {
                logger.LogException(LogLevel.Error, "Rethrowing exception", exToRethrow);
                throw exToRethrow;
            }
        }

        /// <summary>
        /// Works like the URI action overload, except that the worker writes func's result into
        /// output. The caller reads output only after Join, and returns it only when no error was
        /// kept, since otherwise it throws.
        /// </summary>
        public static TResult Use<TResult>(Uri myUri, Func<T, TResult> func)
        {
            TResult output = default(TResult);
            Exception exToRethrow = null;
            var t = new Thread(() =>
            {
                try
                {
                for (int i = 0; i < maxRetryCount; i++)
                {
                    var channel = (IClientChannel)ResolveWithUri(myUri);
                    channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);
                    try
                    {

                        output = func((T)channel);
                    }

                    catch (TimeoutException timeProblem)
                    {
                        logger.Error("The service operation timed out. " + timeProblem.Message);
                        channel.Abort();
                        Thread.Sleep(100);
                        channel = null;
                        Singleton<T>.SetConnection(myUri, default(T));
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = timeProblem;
                            break;
                        }
                        continue;
                    }

                    catch (CommunicationException commProblem)
                    {
                        // This overload logs the CommunicationException's own message and stack
                        // trace rather than those of its base exception.
                        logger.Error("There was a communication problem. " + commProblem.Message + commProblem.StackTrace);
                        channel.Abort();
                        Thread.Sleep(100);
                        channel = null;
                        Singleton<T>.SetConnection(myUri, default(T));
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = commProblem;
                            break;
                        }
                        continue;
                    }
                    break;
                }
                }
                catch (Exception ex)
                {
                    exToRethrow = ex;
                }
            });
            t.Start();
            t.Join();
            if (exToRethrow != null)
            {
                logger.LogException(LogLevel.Error, "Rethrowing exception", exToRethrow);
                throw exToRethrow;
            }
            return output;
            
        }


        /// <summary>
        /// The result-returning form over the single channel from Resolve. output starts as
        /// default(TResult), and whenever an error is kept the method throws instead of returning
        /// it.
        /// </summary>
        public static TResult Use<TResult>(Func<T, TResult> func)
        {
            TResult output;
            Exception exToRethrow = null;
            output = default(TResult);

            var t = new Thread(() =>
            {
                try
                {
                for (int i = 0; i < maxRetryCount; i++)
                {
                    // The channel is resolved on every attempt, so after a failure clears
                    // Instance, Resolve builds a fresh channel for the next try.
                    var channel = (IClientChannel)Resolve();
                    channel.OperationTimeout = new TimeSpan(0, 0, timeOutInSeconds);
                    try
                    {
                        
                        output = func((T)channel);
                    }

                    catch (TimeoutException timeProblem)
                    {
                        logger.Error("The service operation timed out. " + timeProblem.Message);
                        channel.Abort();
                        Thread.Sleep(100);
                        channel = null;
                        Singleton<T>.Instance = default(T);
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = timeProblem;
                            break;
                        }
                        continue;
                    }

                    catch (CommunicationException commProblem)
                    {
                        logger.Error("There was a communication problem. " + commProblem.Message + commProblem.StackTrace);
                        channel.Abort();
                        Thread.Sleep(100);
                        channel = null;
                        Singleton<T>.Instance = default(T);
                        if (i == maxRetryCount - 1)
                        {
                            exToRethrow = commProblem;
                            break;
                        }
                        continue;
                    }
                    break;
                    
                }
                }
                catch (Exception ex)
                {
                    // Failures from Resolve, such as an unset callback, land here and are rethrown
                    // after Join without a retry.
                    exToRethrow = ex;
                }
                
            });
            t.Start();
            t.Join();
            if (exToRethrow != null)
            {
                logger.LogException(LogLevel.Error, "Rethrowing exception", exToRethrow);
                throw exToRethrow;
            }
            return output;
        }

    }

    

}

/*
 * Delivers published events to subscribers. Each publish call asks SubscriptionUtil for a table
 * that maps one freshly built message per matching filter to that filter's callback channels.
 * CallbackPublication then sends each message to every channel in its list. Database events are
 * matched and sent on a thread-pool thread, while Connection Monitor messages are handled on the
 * calling thread. Any channel whose Receive throws is collected and, once every send has finished,
 * removed from all filter lists.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Util;
using Welrevio.PublishSubscribeService;
using NLog;
using PublishSubscribeService;


namespace Welrevio.PublishSubscribeService
{
    [Export(typeof(IServiceWelrevio))]
    [ServiceBehavior(Namespace = "http://welrevio.com/services/", InstanceContextMode = InstanceContextMode.PerCall, AddressFilterMode = AddressFilterMode.Any, MaxItemsInObjectGraph = Int32.MaxValue)]
    public class PubService : IPublisher, IServiceWelrevio
    {
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();
        public int Order
        {
            get
            {
                return 13;
            }
        }
        #region Interfaz IPubSub

        /// <summary>
        /// Implementación del metodo Publish de la interfaz IPublisher.
        /// </summary>
        /// <param name="objectTypeID"></param>
        /// <param name="objectInstanceID"></param>
        /// <param name="propertyDefinitionID"></param>
        /// <param name="eventType"></param>
        /// <param name="jsonData"></param>
        public void Publish(int? objectTypeID, int? objectInstanceID, int? propertyDefinitionID, EventType eventType, string jsonData = "")
        {
            // Publish returns before any matching or delivery happens, so the caller never learns
            // whether delivery succeeded.
            ThreadPool.QueueUserWorkItem(stateInfo =>
            {
                ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>> subscribers = SubscriptionUtil.GetObservers(objectTypeID, objectInstanceID, propertyDefinitionID, eventType, jsonData);
                // GetObservers returns null when no filter matched or when no matching filter
                // named a valid message type.
                if (subscribers != null)
                {
                    CallbackPublication(subscribers);
                }
            }
            );
        }
        /// <summary>
        /// Publica un mensaje del Connection Monitor a los suscriptores, de acuerdo al tipo de mensaje y el id.
        /// </summary>
        /// <param name="CMMsgType">Tipo de Mensaje: ("NSMSG")</param>
        /// <param name="id">Identificador del mensaje</param>
        /// <param name="timeZoneName"></param>
        /// <param name="eventType"></param>
        public void PublishFromCM(string CMMsgType, uint? id, string timeZoneName, EventType eventType)
        {
            // This runs synchronously, so the caller waits until every Receive has completed or
            // failed. Each Receive is bounded by the channel's operation timeout.
            ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>> subscribers = SubscriptionUtil.GetCMObservers(CMMsgType, id, timeZoneName, eventType);
            if (subscribers == null)
                return;
            CallbackPublication(subscribers);
        }

        /// <summary>
        /// Envía a cada suscriptor su mensaje y desuscribe a los que fallan.
        /// </summary>
        /// <param name="subscribers">Suscriptores</param>
        private void CallbackPublication(ConcurrentDictionary<ServiceMessageBase, List<IPubSubContract>> subscribers)
        {

            ConcurrentBag<IPubSubContract> pubSubContractsToRemove = new ConcurrentBag<IPubSubContract>();
            // The snapshot lets the filters' messages go out in parallel. Channels within one
            // filter's list are still called one after another.
            Parallel.ForEach(subscribers.ToArray(), observer =>
            {
                List<IPubSubContract> pubSubContracts = observer.Value;
                // Copying the list lets Subscribe or UnSubscribe change the shared list during
                // slow callbacks without breaking this loop.
                foreach (IPubSubContract pubSubContract in pubSubContracts.ToArray())
                {
                    try
                    {
                        pubSubContract.Receive(observer.Key);
                    }
                    catch (Exception ex)
                    {
                        LOGGER.ErrorException("Failed to publish message: " + ex.Message, ex);
                        // A channel that fails for several messages is added once per failure.
                        // Repeated removals simply find nothing left to remove.
                        pubSubContractsToRemove.Add(pubSubContract);
                    }
                }
            });

            // Removal waits until all sends are done, and it takes the channel out of every
            // filter's list. A client that failed once gets no further messages until it
            // subscribes again.
            foreach (IPubSubContract pubSubContract in pubSubContractsToRemove)
                pubSubContract.UnSubscribe();
        }

        #endregion
    }
}

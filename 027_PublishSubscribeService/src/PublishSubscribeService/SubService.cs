/*
 * Registers and removes the calling client's callback channel under a filter by handing both to
 * SubscriptionUtil, whose shared table of filters and channel lists is what publishing reads. Each
 * session gets its own instance, and the channel is always taken from the current operation
 * context.
 */
using System;
using Welrevio.BO;
using System.ServiceModel;
using System.ComponentModel.Composition;
using Welrevio.BO.Interfaces;
using System.Collections.Concurrent;
using Welrevio.BO.Util;
using NLog;


namespace PublishSubscribeService
{
    [Export(typeof(IServiceWelrevio))]
    [ServiceBehavior(Namespace = "http://welrevio.com/services/", InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Reentrant, MaxItemsInObjectGraph = Int32.MaxValue)]
    public class SubService : ISubscriber, IServiceWelrevio
    {
        public int Order
        {
            get
            {
                return 12;
            }
        }
        #region ISubscriber Members

        public void Subscribe(ServiceFilterBase filter)
        {
            // The 10-second timeout applies to later calls made back through this channel. A
            // publish to an unresponsive client therefore fails instead of waiting indefinitely,
            // and a failed send gets the client unsubscribed.
            IPubSubContract subscriber = OperationContext.Current.GetCallbackChannel<IPubSubContract>();
            ((IClientChannel)subscriber).OperationTimeout = TimeSpan.FromSeconds(10);
            SubscriptionUtil.Subscribe<ServiceFilterBase>(subscriber, filter);
        }

        public void UnSubscribe(ServiceFilterBase filter)
        {
            // The caller's channel is fetched again and removed from the list kept under an equal
            // filter. The filter itself is dropped once its list becomes empty.
            IPubSubContract subscriber = OperationContext.Current.GetCallbackChannel<IPubSubContract>();
            SubscriptionUtil.UnSubscribe<ServiceFilterBase>(subscriber, filter);
        }

        #endregion

    }
}

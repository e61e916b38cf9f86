/*
 * Receives the pub/sub service's messages for this web application: a change to objects of a type
 * clears that type's cached lists, so the next request reads them again.
 */
using System.ServiceModel;
using System.Web.Caching;
using Welrevio.BO.Interfaces;
using Welrevio.BO.Util;

namespace Welrevio.Web.Framework
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class PubSubCallback : IPubSubContract
    {
        private readonly Cache _cache;

        public PubSubCallback(Cache cache)
        {
            _cache = cache;
        }

        public void Receive(ServiceMessageBase message)
        {
            if (message != null && message.ObjectTypeID.HasValue)
                DataCacheManager.Clear(_cache, message.ObjectTypeID.Value);
        }
    }
}

/*
 * Static gateway that gives controllers service clients and resolved services through the generic
 * ServiceConnection helpers. It also opens duplex pub/sub subscriptions whose callback is built on
 * the current request's cache.
 */
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using Welrevio.Utilities.Service;
using System;
using System.Web;

namespace Welrevio.Web.Framework
{
    public class BLLServiceConnection
    {
        public static ICoreService Client
        {
            get { return ServiceConnection<ICoreService>.GetRensanixBaseSvcClient(); }
        }

        public static TService Service<TService>()
        {
            return ServiceConnection<TService>.Resolve();
        }

        public static TResult Service<T, TResult>(Func<T, TResult> func)
        {
            return ServiceConnection<T>.Use(func);
        }

        public static void ServiceSubscription(Action<ISubscriber> act)
        {
            // The callback is registered only while no PubSubCallback singleton instance exists,
            // so later subscriptions skip this step.
            if (Singleton<PubSubCallback>.Instance == null)
                ServiceDuplexConnection<ISubscriber, PubSubCallback>.SetCallback(new PubSubCallback(HttpContext.Current.Cache));

            ServiceDuplexConnection<ISubscriber, PubSubCallback>.Use(act);
        }

        static NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}

/*
 * Defines the duplex contract through which clients add and remove filters. Messages reach them
 * through the IPubSubContract callback.
 */
using System.ServiceModel;
using Welrevio.BO.Util;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract(Namespace = "http://welrevio.com/services/", CallbackContract = typeof(IPubSubContract))]
    [ServiceWelrevio("Subscriber", typeof(ISubscriber), 8050, true)]
    public interface ISubscriber
    {
        [OperationContract(IsOneWay = false)]
        void Subscribe(ServiceFilterBase filter);

        [OperationContract(IsOneWay = false)]
        void UnSubscribe(ServiceFilterBase filter);
    }
}

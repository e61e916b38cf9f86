/*
 * Defines the one-way Receive callback that ISubscriber names as its callback contract.
 */
using System.ServiceModel;
using Welrevio.BO.Util;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract()]
    public interface IPubSubContract
    {
        [OperationContract(IsOneWay = true)]
        void Receive(ServiceMessageBase message);
    }
}

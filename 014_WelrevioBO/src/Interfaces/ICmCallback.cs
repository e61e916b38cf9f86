/*
 * Declares one one-way WCF operation that delivers a CmMsg without waiting for a reply.
 */
using System.ServiceModel;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    public interface ICmCallback
    {
        [OperationContract(IsOneWay = true)]
        void GetMessage(CmMsg message);
    }
}

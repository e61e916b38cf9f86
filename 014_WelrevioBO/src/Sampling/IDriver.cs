/*
 * Declares a WCF service contract. No operation is marked one-way, so every call waits for the
 * service's reply.
 */
using System.ServiceModel;

namespace Welrevio.BO.Sampling
{
    [ServiceContract]
    public interface IDriver
    {
        /// <summary>
        /// In WCF a ref parameter goes to the service and comes back with the reply, so changes the
        /// service makes to data reach the caller. ReadGate and WriteGate work the same way.
        /// </summary>
        [OperationContract]
        ResultInfo Init(ref DriverInit data);

        [OperationContract]
        bool IsDriverReady();

        [OperationContract]
        void Start();

        [OperationContract]
        void ParseGate();

        [OperationContract]
        ResultInfo ReadGate(ref DriverReadWrite data);

        [OperationContract]
        ResultInfo WriteGate(ref DriverReadWrite data);

        [OperationContract]
        void Shutdown();

        [OperationContract]
        DriverInformation GetInformation();

        [OperationContract]
        void ChangeParams();

        [OperationContract]
        void BrowseAddress();

        [OperationContract]
        DriverKeys GetKeys();
    }
}

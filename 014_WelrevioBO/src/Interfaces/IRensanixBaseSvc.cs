/*
 * Defines base WCF operations for reporting a service's guid, name and type, singly or together
 * through out parameters, and for registering a core by guid, name and URI.
 */
using System;
using System.ServiceModel;
using Welrevio.BO.Services;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    public interface IRensanixBaseSvc 
    {
        [OperationContract]
        Guid GetServiceGuid();

        [OperationContract]
        string GetServiceName();

        [OperationContract]
        DorreLioType GetServiceType();

        [OperationContract]
        void GetServiceInfo(out Guid serviceGuid, out string serviceName, out DorreLioType serviceType);

        [OperationContract]
        void RegisterCore(Guid coreGuid, string coreName, Uri coreUri);
    }    
}

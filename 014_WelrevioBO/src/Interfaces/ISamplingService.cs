/*
 * Defines the WCF contract for sampling services. It offers the same driver queries as
 * IRouterService without an ID, plus a device cache that maps each device to its property bindings
 * for a handler type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.Sampling;

namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// Inherits IRensanixBaseSvc, so those operations are exposed too. The extra ServiceWelrevio
    /// argument is DorreLioType.Sampling.
    /// </summary>
    [ServiceContract(Namespace = "http://welrevio.com/services/")]
    [ServiceWelrevio("RensanixSamplingSvc", typeof(ISamplingService), 8051, false, Services.DorreLioType.Sampling)]
    public interface ISamplingService:IRensanixBaseSvc
    {
        // Sampling Related
        [OperationContract]
        int GetNumberOfDrivers();

        [OperationContract]
        List<string> GetListOfDrivers();

        [OperationContract]
        Dictionary<string, DriverInformation> GetDriversInformation();

        [OperationContract]
        DriverInformation GetDriverInformation(string moduleName);

        // Objects and Properties    
        [OperationContract]
        Dictionary<DataSources.Device, List<Objects.ObjectPropertyBinding>> GetDeviceCache(string handlerType);
    }
}

/*
 * Defines the WCF contract for querying sampling drivers: their count and names, all driver
 * information keyed by string, or one driver by module name. Each call takes a dorreLioId.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Welrevio.BO.Sampling;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract()]
    [ServiceWelrevio("Router", typeof(IRouterService), 8050, false)]
    public interface IRouterService
    {
        // Sampling Related Information
        [OperationContract]
        int Sampling_GetNumberOfDrivers(int dorreLioId);

        [OperationContract]
        List<string> Sampling_GetListOfDrivers(int dorreLioId);

        [OperationContract]
        Dictionary<string, DriverInformation> Sampling_GetDriversInformation(int dorreLioId);

        [OperationContract]
        DriverInformation Sampling_GetDriverInformation(int dorreLioId, string moduleName);
    }
}

/*
 * Defines the WCF contract for station lookups: name by ID, ID by name, reading and writing the
 * local station configuration, station definitions by index, and the last station index.
 */
using System.ServiceModel;

namespace Welrevio.BO.Interfaces
{
    [ServiceContract]
    [ServiceWelrevio("LantaRelNetwork", typeof(ILantaRelNetworkService), 8053, false)]
    public interface ILantaRelNetworkService
    {
        [OperationContract]
        ResultInfo CMNetworkGetStationNameById(ushort stnId, out string stnName);

        /// <summary>
        /// Here the out ID comes before the input name, the reverse of CMNetworkGetStationNameById.
        /// </summary>
        [OperationContract]
        ResultInfo CMNetworkGetStationIdByName(out ushort stnId, string stnName);

        /// <summary>
        /// The getter returns pipAddress and reserved, neither of which the setter accepts.
        /// </summary>
        [OperationContract]
        ResultInfo CMNetworkGetLocalStationCfg(out string stnName, out ushort stnId, out string pipAddress, out ushort reserved, out uint attr, out string serverName, out uint pbackupTime);

        [OperationContract]
        ResultInfo CMNetworkSetLocalStationCfg(string stnName, ushort stnId, uint attr, string serverName, uint backupTime);

        [OperationContract]
        ResultInfo CMNetworkGetStationDef(uint stnIdx, out string stnName, out ushort stnId, out uint attr);

        [OperationContract]
        ResultInfo CMNetworkGetNetInfo(out uint lastStnIdx);
    }
}

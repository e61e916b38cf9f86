/*
 * Exposes the LANTAREL Network calls as a WCF service, and through the MEF export of IServiceCM as
 * a discoverable component. Each public method passes its arguments to the matching Network call
 * and lets that call fill ref locals. It then copies those locals into the out parameters and
 * returns the call's ResultInfo unchanged. The one exception is the local station configuration,
 * whose IP address is replaced by one read from DNS on this host. The class holds no state of its
 * own.
 */
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using System.ComponentModel.Composition;
using System.ServiceModel;

namespace ZalmeTor
{
    [ServiceBehavior(Namespace = "http://maker.example/services/")]
    [Export(typeof(IServiceCM))]
    public class LantaRelNetworkService : ILantaRelNetworkService, IServiceCM
    {
        public int Order { get { return 12; } }

        public ResultInfo CMNetworkGetStationNameById(ushort stnId, out string pstnName)
        {
            // An unassigned out parameter cannot be passed as ref, so each value goes through a
            // local that is set first; if the call leaves it untouched, the caller gets the empty
            // string.
            string local_pstnName = string.Empty;
            var factoryResult = Welrevio.LANTAREL.Network.GetStationNameById(stnId, ref local_pstnName);

            pstnName = local_pstnName;

            return factoryResult;

        }

        public ResultInfo CMNetworkGetStationIdByName(out ushort pstnId, string stnName)
        {
            ushort local_pstnId = 0;
            var factoryResult = Welrevio.LANTAREL.Network.GetStationIdByName(ref local_pstnId, stnName);

            pstnId = local_pstnId;

            return factoryResult;

        }


        public ResultInfo CMNetworkGetLocalStationCfg(out string pstnName, out ushort pstnId, out string pipAddress,
            out ushort preserved, out uint pattr, out string pserverName, out uint pbackupTime)
        {

            string local_pstnName = string.Empty;
            string local_pserverName = string.Empty;
            string local_pipAddress = string.Empty;
            ushort local_pstnId = 0;
            ushort local_preserved = 0;
            uint local_pattr = 0;
            uint local_pbackupTime = 0;
            var factoryResult = Welrevio.LANTAREL.Network.GetLocalStationCfg(ref local_pstnName, ref local_pstnId, ref local_pipAddress, ref local_preserved,
                                                                               ref local_pattr, ref local_pserverName, ref local_pbackupTime);

            pstnName = local_pstnName;
            pstnId = local_pstnId;
            preserved = local_preserved;
            pattr = local_pattr;
            pserverName = local_pserverName;
            pbackupTime = local_pbackupTime;

            // The address filled in by GetLocalStationCfg is thrown away, so the caller receives
            // this host's IPv4 address from DNS instead, or "" when DNS lists none.
            pipAddress = LocalIPAddress(); 

            return factoryResult;
        }

        /// <summary>
        /// Resolves this machine's own name through DNS and scans every returned address. Each IPv4
        /// match overwrites localIP, so the last InterNetwork entry wins; with two IPv4 entries,
        /// the second is returned. IPv6 entries are skipped.
        /// </summary>
        private string LocalIPAddress()
        {
            System.Net.IPHostEntry host;
            string localIP = "";
            host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                }
            }
            return localIP;
        }

        public ResultInfo CMNetworkSetLocalStationCfg(string stnName, ushort stnId, uint attr, string serverName, uint backupTime)
        {

            var factoryResult = Welrevio.LANTAREL.Network.SetLocalStationCfg(stnName, stnId, attr, serverName, backupTime);

            return factoryResult;
        }

        public ResultInfo CMNetworkGetStationDef(uint stnIdx, out string pstnName, out ushort pstnId, out uint pattr)
        {
            string local_pstnName = string.Empty;
            ushort local_pstnId = 0;
            uint local_pattr = 0;
            var factoryResult = Welrevio.LANTAREL.Network.GetStationDef(stnIdx, ref local_pstnName, ref local_pstnId,
                                                                           ref local_pattr);

            pstnId = local_pstnId;
            pstnName = local_pstnName;
            pattr = local_pattr;
            return factoryResult;
        }

        public ResultInfo CMNetworkGetNetInfo(out uint plastStnIdx)
        {

            uint local_plastStnIdx = 0;
            var factoryResult = Welrevio.LANTAREL.Network.GetNetInfo(ref local_plastStnIdx);

            // If GetNetInfo does not set the value, plastStnIdx comes back as 0.
            plastStnIdx = local_plastStnIdx;

            return factoryResult;
        }
    }
}

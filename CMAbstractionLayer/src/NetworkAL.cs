/*
 * Lists the runtime's network stations. It reads the local station's number, then the last station
 * index, and walks every index from zero up to that index. For each one it asks the runtime for
 * the station's definition and address, and it marks the station whose number matches the local
 * one. A failure of either of the first two calls throws CMException, and no list is returned.
 */
using System.Collections.Generic;
using Welrevio.BO.Network;
using Welrevio.BO.Session;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>The stations of the runtime's network.</summary>
    public class NetworkAL
    {
        public static List<Station> GetStationList(Session session, byte hook)
        {
            int localId = GetLocalStationId(session, hook);
            uint lastStnIdx = 0;
            // lastStnIdx is the last index, not a count: with 3, the loop reads slots 0 to 3.
            ushort status = native_functions.CMNetworkGetNetInfo(hook, ref lastStnIdx);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }

            var stations = new List<Station>();
            for (uint idx = 0; idx <= lastStnIdx; idx++)
            {
                string name = string.Empty;
                ushort id = 0;
                uint attr = 0;
                if (native_functions.CMNetworkGetStationDef(hook, idx, ref name, ref id, ref attr) != native_functions.CM_OK)
                {
                    // A slot whose definition the runtime refuses is skipped, so positions in the
                    // list need not match the slot indexes.
                    continue;
                }
                string ipAddress = string.Empty;
                // The status is not checked here. A failed lookup leaves the address empty, and
                // the station is still listed.
                native_functions.CMNetworkGetStationAddress(hook, id, ref ipAddress);
                stations.Add(new Station() { Number = id, Name = name, IPAddress = ipAddress, IsLocal = id == localId });
            }
            return stations;
        }

        public static int GetLocalStationId(Session session, byte hook)
        {
            string name = string.Empty, serverName = string.Empty, ipAddress = string.Empty;
            ushort id = 0, reserved = 0;
            uint attr = 0, backupTime = 0;
            // Only the id is used; the call fills the other out values, and they are discarded.
            ushort status = native_functions.CMNetworkGetLocalStationCfg(hook, ref name, ref id, ref ipAddress, ref reserved, ref attr, ref serverName, ref backupTime);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status);
            }
            return id;
        }
    }
}

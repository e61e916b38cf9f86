using System.Collections.Generic;
using Welrevio.BO.Driver;
using Welrevio.BO.Session;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>The drivers loaded on the runtime's VPIs.</summary>
    public class DriverAL
    {
        public const ushort MaxVpi = 31;

        /// <summary>The drivers by VPI; a VPI without a driver is left out.</summary>
        public static Dictionary<int, Driver> GetDrivers(Session session, byte hook)
        {
            var drivers = new Dictionary<int, Driver>();
            for (ushort vpi = 0; vpi <= MaxVpi; vpi++)
            {
                string name = string.Empty;
                if (native_functions.CMGetVpiDriverName(hook, vpi, ref name) == native_functions.CM_OK)
                {
                    drivers.Add(vpi, new Driver() { Id = vpi, DriverName = name, LogicName = name });
                }
            }
            return drivers;
        }
    }
}

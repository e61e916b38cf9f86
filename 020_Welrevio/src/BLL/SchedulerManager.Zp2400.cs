/*
 * Builds a ZP2400 time program for a tag. The tag's address must be a ZP2400 address; the new
 * Zp2400TimeScheduler takes its server from the tag name's station and its US and MFA from that
 * address.
 */
using System.Reflection;
using Welrevio.BO.PlcObject;
using Welrevio.BO.Session;
using Welrevio.BO.Tag;

namespace Welrevio.BLL
{
    public partial class SchedulerManager
    {
        /// <summary>The ZP2400 time program of a tag: its station and the US and MFA of its address.</summary>
        private void PopulateZp2400TimeScheduler(Session session, ref TimeScheduler ts, TagName tagName, TagAddress address)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            var zp2400Address = address as Zp2400TagAddress;
            if (zp2400Address == null)
            {
                // Any other address type, or a null address, leaves ts set to TimeScheduler.Empty,
                // so the caller always gets a value back.
                ts = TimeScheduler.Empty;
                return;
            }
            var ts24 = new Zp2400TimeScheduler();
            // The program is cleared before its fields are set, and ts is replaced only after it
            // is filled.
            ts24.Clear();
            ts24.Server = tagName.Station;
            ts24.US = zp2400Address.US;
            ts24.MFA = zp2400Address.MFA;
            ts = ts24;
        }
    }
}

using System.Threading;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>
    /// The connection of this process to the CM runtime. The hook is opened on first use and handed to
    /// every call of the layer; the sync event is the one the host waits on until it is asked to stop.
    /// </summary>
    public class CMAPI
    {
        private static readonly CMAPI _instance = new CMAPI();
        private static readonly object _lock = new object();

        private byte _hook;
        private bool _hookOpen;
        private ManualResetEvent _syncEvent;

        public static CMAPI Instance
        {
            get
            {
                return _instance;
            }
        }

        public byte Hook
        {
            get
            {
                lock (_lock)
                {
                    if (!_hookOpen)
                    {
                        ushort status = native_functions.CMOpenHook(ref _hook);
                        if (status != native_functions.CM_OK)
                        {
                            throw new CMException(status, "Could not open a hook on the CM runtime");
                        }
                        _hookOpen = true;
                    }
                    return _hook;
                }
            }
        }

        public void SetSyncEvent(ManualResetEvent evt)
        {
            _syncEvent = evt;
        }

        /// <summary>Signals the sync event, so the host that waits on it closes.</summary>
        public void Shutdown()
        {
            if (_syncEvent != null)
            {
                _syncEvent.Set();
            }
        }
    }
}

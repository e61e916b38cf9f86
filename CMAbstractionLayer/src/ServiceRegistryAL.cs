using Welrevio.BLL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>The log and the session manager of the host, handed to the layer at start.</summary>
    public class ServiceRegistryAL
    {
        private static readonly ServiceRegistryAL _instance = new ServiceRegistryAL();

        public static ServiceRegistryAL GetInstance()
        {
            return _instance;
        }

        public ILog Log { get; private set; }

        public ISessionManager SessionManager { get; private set; }

        public void SetLogInstance(ILog log)
        {
            Log = log;
        }

        public void SetSessionManager(ISessionManager sessionManager)
        {
            SessionManager = sessionManager;
        }
    }
}

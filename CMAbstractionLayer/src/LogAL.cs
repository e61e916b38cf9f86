using Welrevio.BO.Session;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>Writes the service's messages into the CM runtime's log.</summary>
    public class LogAL
    {
        public static void LogMessage(Session session, string type, string message)
        {
            bool infoMode = type != "Error" && type != "Exception";
            Welrevio.LANTAREL.native_functions.CMLog(CMAPI.Instance.Hook, string.Format("CMService {0}: {1}", type, message), infoMode);
        }
    }
}

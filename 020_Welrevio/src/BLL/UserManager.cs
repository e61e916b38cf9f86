/*
 * Reads and stores per-user settings through UserDAL. Each call checks the ReadOnlyPermission and
 * makes sure the settings database is ready with CheckDataBase before the read or write.
 */
using Welrevio.BO.Security;
using Welrevio.BO.Session;
using Welrevio.CMAbstractionLayer;
using Welrevio.DAL;

namespace Welrevio.BLL
{
    class UserManager
    {
        private static string MODULE = "BLL.UserManager";
        public static UserSetting GetUserSettings(Session session, int userID)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetUserSettings");
            SessionManager.GetManager().DemandPermission(session, Permission.ReadOnlyPermission);
            UserDAL.CheckDataBase(session);
            return UserDAL.GetUserSettings(session, userID);
        }

        public static void SetUserSettings(Session session, int userID, UserSetting userSetting)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetUserSettings");
            // A negative user ID is logged and ignored before any permission check or database
            // access, so nothing is written.
            if(userID < 0)
            {
                Log.GetInstance().LogError(session, MODULE, "invalid user ID");
                return;
            }
            SessionManager.GetManager().DemandPermission(session, Permission.ReadOnlyPermission);
            UserDAL.CheckDataBase(session);
            UserDAL.SetUserSettings(session, userID, userSetting);
        }
    }
}

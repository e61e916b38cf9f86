using Welrevio.BO.Session;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>Folders of the CM runtime the services read.</summary>
    public enum CMPath
    {
        Logs,
        PROJECT,
        SYSTEM_PATH_EVENTS
    }

    /// <summary>Folders and databases of the running CM project.</summary>
    public class Config
    {
        private const string JetConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}{1};Persist Security Info=False";

        /// <summary>The folder (ending with a separator) and the file suffix of a runtime path.</summary>
        public static void GetFilePathSufix(Session session, byte hook, CMPath cmPath, out string path, out string sufix)
        {
            path = string.Empty;
            sufix = string.Empty;
            ushort status = native_functions.CMGetPathByName(hook, cmPath.ToString(), ref path, ref sufix);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status, "Path not defined: " + cmPath);
            }
        }

        /// <summary>The value of a variable of the runtime's environment.</summary>
        public static string GetEnv(Session session, byte hook, string envSelector)
        {
            string value = string.Empty;
            ushort status = native_functions.CMGetEnv(hook, envSelector, ref value);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status, "Variable not defined: " + envSelector);
            }
            return value;
        }

        /// <summary>The project's application database (tab configurations, favorites, image cache, tags).</summary>
        public static string GetConnectionStringAppData(Session session, byte hook)
        {
            return GetProjectDatabase(session, hook, "AppData.mdb");
        }

        /// <summary>The user management database (UM_Users_T, UM_UserSetting).</summary>
        public static string GetConnectionStringUserAccessDB(Session session, byte hook)
        {
            return GetProjectDatabase(session, hook, "CMUM.MDB");
        }

        /// <summary>The address database of the ZP3600 driver (AddressList).</summary>
        public static string GetConnectionStringZp3600DbAddress(Session session, byte hook)
        {
            return GetProjectDatabase(session, hook, "ZP3600.mdb");
        }

        private static string GetProjectDatabase(Session session, byte hook, string fileName)
        {
            string path, sufix;
            GetFilePathSufix(session, hook, CMPath.PROJECT, out path, out sufix);
            return string.Format(JetConnectionString, path, fileName);
        }
    }
}

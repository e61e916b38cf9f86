/*
 * Finds the project name from the project folder by taking the first file with the .cmp extension
 * and returning its name without the extension.
 */
using System.Reflection;
using Welrevio.BO.Tag;
using Welrevio.CMAbstractionLayer;
using Welrevio.BO.Session;
using Welrevio.BO.PlcObject;
using System.Data.OleDb;
using Welrevio.BO.Security;

namespace Welrevio.BLL
{
    class ProjectManager
    {
        private static string MODULE = "BLL.ProjectManager";
        private static readonly ProjectManager _instance = new ProjectManager();

        public static ProjectManager GetManager()
        {
            return _instance;
        }

        public string GetProjectName(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);

            string prjPath = string.Empty;
            string prjPathExtra = string.Empty;
            Config.GetFilePathSufix(session, CMAPI.Instance.Hook, CMPath.PROJECT, out prjPath, out prjPathExtra);
            var prjFiles = System.IO.Directory.GetFiles(prjPath, "*.cmp");
            // With no .cmp file, an error is logged and the fixed text "No project name" is
            // returned instead of throwing.
            if (prjFiles.Length < 1)
            {
                Log.GetInstance().LogError(session, MODULE, "Could not project name.");
                return "No project name";
            }
            // With several .cmp files, an error is logged but the first one returned by
            // Directory.GetFiles is still used.
            if (prjFiles.Length > 1)
            {
                Log.GetInstance().LogError(session, MODULE, "More than expected files with extension cmp in project folder.");
           }
            return System.IO.Path.GetFileNameWithoutExtension(prjFiles[0]);
        }

    }
}

/*
 * Starts the communication-management service in the foreground process. Main hands the shared log
 * and session manager to the service registry before anything else, so service code reached
 * through the registry has both before any request arrives. StartAsConsole then sets up file
 * logging, opens the WCF host, blocks until told to stop, and closes the host.
 */
using System;
using Welrevio;
using Welrevio.BO.Session;
using LogFlag = Welrevio.LogFlag;
using WELREVIO.CMServiceHost.Properties;

namespace WELREVIO.CMServiceHost
{
    class Program
    {
        private static string MODULE = "CMServiceHost.Program";

        static void Main(string[] args)
        {
            Log.GetInstance().LogTrace(Session.Empty, MODULE, "Main");
            Welrevio.CMAbstractionLayer.ServiceRegistryAL.GetInstance().SetLogInstance(Log.GetInstance());
            Welrevio.CMAbstractionLayer.ServiceRegistryAL.GetInstance().SetSessionManager(Welrevio.BLL.SessionManager.GetManager());

            Program.StartAsConsole(true);
        }

        private static void StartAsConsole(bool blockOnEvent)
        {
            Log.GetInstance().LogTrace(Session.Empty, MODULE, "StartAsConsole");
            // The event starts unsignalled and is handed to CMAPI, so with blockOnEvent the
            // process waits below until that event is set instead of reading the console.
            System.Threading.ManualResetEvent evt = new System.Threading.ManualResetEvent(false);
            evt.Reset();
            Welrevio.CMAbstractionLayer.CMAPI.Instance.SetSyncEvent(evt);

            string logsDir = string.Empty;
            string configsDir = string.Empty;
            Welrevio.CMAbstractionLayer.Config.GetFilePathSufix(Session.Empty, Welrevio.CMAbstractionLayer.CMAPI.Instance.Hook, Welrevio.CMAbstractionLayer.CMPath.Logs, out logsDir, out configsDir);
            if (Settings.Default.UseLogFile)
            {
                // LogFlags is stored as an int setting and cast straight to LogFlag, and file
                // logging stays off unless UseLogFile is true.
                Log.GetInstance().LogFlag = (LogFlag)Settings.Default.LogFlags;
                Log.GetInstance().SetLogFile(logsDir + "\\CMServiceHost.txt");
            }

            WcfServiceHost cmServiceHost = new WcfServiceHost();
            cmServiceHost.Open();
            if (blockOnEvent)
            {
                Log.GetInstance().LogDebug(Session.Empty, MODULE, "evt.WaitOne();");
                evt.WaitOne();
            }
            else
            {

                Log.GetInstance().LogDebug(Session.Empty, MODULE, "Press <Enter> to stop the service.");
                Console.WriteLine("Press <Enter> to stop the service.");
                Console.ReadLine();
            }

            cmServiceHost.Close();
            Console.WriteLine("Closed.");
        }
    }
}

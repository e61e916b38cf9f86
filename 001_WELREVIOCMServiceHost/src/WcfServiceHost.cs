/*
 * Hosts CMService over WCF and recovers from a refused HTTP address by reserving the URLs for the
 * current user. Open builds a ServiceHost from the application's configuration and opens it. If
 * that throws AddressAccessDeniedException, it takes the base addresses from the failed host, runs
 * netsh for each one to delete and then re-add a URL reservation naming the current user, and
 * opens a fresh host. Every failure is logged and rethrown to the caller.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Diagnostics;
using CMServices;
using System.Security.Principal;
using Welrevio.BO.Session;
using Welrevio.BO;
using Welrevio;
using Welrevio.BLL;
using WELREVIO.CMServiceHost.Properties;
using Welrevio.CMAbstractionLayer;

namespace WELREVIO.CMServiceHost
  {
    class WcfServiceHost
    {
        private static string MODULE = "CMServiceHost.WcfServiceHost";

        public System.ServiceModel.ServiceHost serviceHost;
        public void Open()
        {
            Log.GetInstance().LogTrace(Session.Empty, MODULE, "Open");
            try
            {

                // A host from an earlier Open is closed before it is replaced, so a second Open
                // does not leave two hosts listening.
                if(this.serviceHost != null)
                    this.serviceHost.Close();

                serviceHost = new System.ServiceModel.ServiceHost(typeof(CMService));
                serviceHost.Faulted += new EventHandler(host_Faulted);
                serviceHost.Open();
                Console.WriteLine("Listening...");
            }
            catch (System.ServiceModel.AddressAccessDeniedException)
            {
                try
                {
                    Log.GetInstance().LogInfo(Session.Empty, MODULE, "AddressAccessDeniedException, configure urlacl to allow current user");

                    Console.WriteLine("Configuring urlacl to allow current user");

                    // serviceHost still holds the host whose Open just failed, so its configured
                    // base addresses are the ones to reserve.
                    var baseAddresses = this.serviceHost.BaseAddresses.ToList();

                    // delete the old bindings first
                    foreach (var baseAddress in baseAddresses)
                    {
                        var netsh = new System.Diagnostics.Process();
                        var startInfo = new ProcessStartInfo();
                        startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        startInfo.FileName = "netsh.exe";
                        // The "runas" verb asks the shell to start netsh elevated, because
                        // changing URL reservations needs administrator rights; WaitForExit keeps
                        // the calls strictly one after another.
                        startInfo.Verb = "runas";
                        startInfo.Arguments = "http delete urlacl url=\"http://+:" + baseAddress.Port + baseAddress.AbsolutePath + "\"";
                        netsh.StartInfo = startInfo;
                        Log.GetInstance().LogInfo(Session.Empty, MODULE, "Attempting to delete URL permission for: " + startInfo.Arguments);
                        netsh.Start();
                        netsh.WaitForExit();
                    }

                    foreach (var baseAddress in baseAddresses)
                    {
                        // add the new specific user
                        var netsh = new System.Diagnostics.Process();
                        var startInfo = new ProcessStartInfo();
                        startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        startInfo.FileName = "netsh.exe";
                        startInfo.Verb = "runas";
                        // Quote characters are stripped from the user name so it cannot end the
                        // quoted user value early.
                        startInfo.Arguments = "http add urlacl url=\"http://+:" + baseAddress.Port + baseAddress.AbsolutePath + "\" user=\"" + GetNetShCompatibleUserName().Replace("\"", string.Empty) + "\"";
                        netsh.StartInfo = startInfo;
                        Log.GetInstance().LogInfo(Session.Empty, MODULE, "Attempting to set URL permission for: " + startInfo.Arguments);
                        netsh.Start();
                        netsh.WaitForExit();
                    }

                    // The retry builds a new host rather than reopening the old one, because a
                    // ServiceHost whose Open threw cannot be opened again.
                    serviceHost = new System.ServiceModel.ServiceHost(typeof(CMService));
                    serviceHost.Faulted += new EventHandler(host_Faulted);
                    serviceHost.Open();
                    Console.WriteLine("Listening...");
                }
                catch (Exception ex)
                {
                    Log.GetInstance().LogException(Session.Empty, MODULE, ex);
                    throw;
                }
            }
            catch (Exception ex)
            {
                Log.GetInstance().LogException(Session.Empty, MODULE, ex);
                throw;
            }
        }

        /// <summary>
        /// Splits the Windows identity into DOMAIN and user, and drops the prefix when it equals
        /// the machine name. On machine PC1, "PC1\alice" yields "alice", while "CORP\alice" is
        /// returned whole. A name without exactly one backslash is logged and returned unchanged.
        /// </summary>
        private string GetNetShCompatibleUserName()
        {
            var wi = WindowsIdentity.GetCurrent().Name ?? string.Empty;
            var domain = System.Environment.MachineName ?? string.Empty;

            var credentialParts = wi.Split('\\');
            if (credentialParts.Length != 2)
            {
                Log.GetInstance().LogError(Session.Empty, MODULE, string.Format("credentialParts.Length != 2: '{0}', '{1}', '{2}'", wi, domain, credentialParts.Length));
                return wi;
            }

            if (credentialParts[0] == domain)
            {
                Log.GetInstance().LogInfo(Session.Empty, MODULE, "Identified as workgroup");
                return credentialParts[1];
            }
            else
            {
                Log.GetInstance().LogInfo(Session.Empty, MODULE, "Identified as domain");
                return wi;
            }
        }

        public void Close()
        {
            Log.GetInstance().LogTrace(Session.Empty, MODULE, "Close");
            try
            {
                Console.WriteLine("Closing...");
                // The null check covers a Close that comes before Open ever created a host.
                if (this.serviceHost != null)
                    this.serviceHost.Close();
            }
            catch(Exception ex)
            {
                Log.GetInstance().LogException(Session.Empty, MODULE, ex);
                throw;
            }
        }

        /// <summary>
        /// Only logs the fault; nothing here closes or reopens the faulted host.
        /// </summary>
        static void host_Faulted(object sender, EventArgs e)
        {
            Log.GetInstance().LogError(Session.Empty, MODULE, "hostFaulted");
        }
    }
  }

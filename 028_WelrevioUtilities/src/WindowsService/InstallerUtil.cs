/*
 * Installs and uninstalls the running program's entry assembly as a Windows service through
 * ManagedInstallerClass, and holds the base64 client certificate that ServiceDuplexConnection
 * decodes. Install and uninstall errors are logged and never thrown, so a caller cannot tell from
 * the call whether it succeeded.
 */
using System;
using System.Text;
using System.Configuration.Install;
using System.Reflection;
using NLog;

namespace Welrevio.Utilities.WindowsService
{
    public class InstallerUtil
    {
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A new string is built on each read. ServiceDuplexConnection decodes it from base64 into
        /// the client certificate for every channel it builds.
        /// </summary>
        internal static string EmbeddedCertificate
        {
            get
            {
                StringBuilder cert = new StringBuilder();
                cert.Append("<EMBEDDED_CLIENT_CERTIFICATE_PFX_BASE64>");
                return cert.ToString();
            }
        }

        /// <summary>
        /// serviceName is used only in log messages. The installer itself always acts on the entry
        /// assembly's location.
        /// </summary>
        public static void InstallService(string serviceName)
        {
            try
            {
                ManagedInstallerClass.InstallHelper(
                new string[] { "/i", Assembly.GetEntryAssembly().Location }
                );
            }
            catch (InvalidOperationException ioe)
            {
                // An InvalidOperationException from the first install is taken to mean the service
                // already exists, so it is uninstalled and then installed again. A failure at
                // either step is logged and the method returns.
                try
                {
                    // the service already exists so uninstall before re-installing

                    ManagedInstallerClass.InstallHelper(
                        new string[] { "/u", Assembly.GetEntryAssembly().Location }
                    );
                }
                catch (Exception uex)
                {
                    logger.Error("Failed to uninstall '{0}', error is '{1}'", serviceName, uex.Message);
                    return;
                }

                logger.Debug("Service '{0}' uninstalled successfully", serviceName);


                try
                {
                    // re-install

                    ManagedInstallerClass.InstallHelper(
                        new string[] { "/i", Assembly.GetEntryAssembly().Location }
                    );
                }
                catch (Exception rex)
                {
                    logger.Error("Failed to install '{0}', error is '{1}'", serviceName, rex.Message);
                    return;
                }
            } // assume service doesnt exist
            catch (Exception e)
            {
                // Any other install failure is logged and not retried.
                logger.Error("Failed to install '{0}', error is '{1}'", serviceName, e.Message);
                return;
            }


            logger.Debug("Service '{0}' installed successfully", serviceName);
        }

        public static void UninstallService(string serviceName)
        {
            try
            {
                ManagedInstallerClass.InstallHelper(
                new string[] { "/u", Assembly.GetEntryAssembly().Location }
                );
            }
            catch (Exception x)
            {
                logger.Error("Failed to uninstall '{0}', error is '{1}'", serviceName, x.Message);

                return;
            }

            logger.Debug("Service '{0}' uninstalled successfully", serviceName);

        }
    }
}

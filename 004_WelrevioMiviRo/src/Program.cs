using System;
using System.Threading;
using NLog;

namespace Welrevio.MiviRo
{
    /// <summary>
    /// Console start of the service process: builds and starts the services, waits for Enter or
    /// Ctrl+C, then stops them.
    /// </summary>
    class Program
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        static void Main(string[] args)
        {
            // Mono's System.Data.Entity lacks the schemas the data layer's model loads against.
            EF4Resources.MonoEntityFrameworkResources.Register();

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();

            WindowsManagedServices services = new WindowsManagedServices { ServiceName = Util.ServiceName };
            try
            {
                services.Start();
                logger.Info("Services started. Press Enter or Ctrl+C to stop.");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Starting the services failed");
            }

            stop.WaitOne();
            try
            {
                services.Kill();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Stopping the services failed");
            }
        }
    }
}

/*
 * Starts the CM runtime services, blocks until Ctrl+C or a line on standard input sets the stop
 * event, then stops them.
 */
using System;
using System.Threading;
using NLog;

namespace CMRuntimeServices
{
    /// <summary>
    /// Starts the CM runtime services, waits for Enter or Ctrl+C, then stops them.
    /// </summary>
    class Program
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        static void Main(string[] args)
        {
            Welrevio.Utilities.CM.Services services = new Welrevio.Utilities.CM.Services();
            ManualResetEvent stop = new ManualResetEvent(false);
            // Cancelling Ctrl+C keeps the process alive, so StopServices below still runs.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => services.StopServices();
            // ReadLine gives null at the end of input, as with empty redirected input; then only
            // Ctrl+C can stop the program.
            new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();

            try
            {
                services.StartServices();
                logger.Info("CM runtime services started. Press Enter or Ctrl+C to stop.");
            }
            catch (Exception ex)
            {
                // A start failure is logged, and the program still waits for the stop signal.
                logger.Error(ex, "Starting the CM runtime services failed");
            }

            stop.WaitOne();
            services.StopServices();
            logger.Info("CM runtime services stopped.");
        }
    }
}

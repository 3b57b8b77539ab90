/*
 * Entry point. It installs the unhandled-exception handler from application settings, prepares
 * Windows Forms and logging, and sets Remoting lease time to zero. It then parses the arguments
 * into a CommandLine and runs it. It returns -1 after reporting a parse error and 0 once Run
 * returns. Any other exception is traced and rethrown, and the handler is cleaned up on every
 * path.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.Remoting.Lifetime;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    /// <summary>
    /// File Messaging Prc Program
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Settings settings = Settings.Default;
            // Installed before the try, so the Cleanup in finally always pairs with it.
            UnhandledExceptionHandler.Setup(settings.ErrorReportingEnabled, 
                "Quant Analysis - FileMessagingPrc", 
                settings.ErrorReportingEmailAddress, 
                settings.DumpLogOnNormalExit, true);

            try
            {
                // Both calls must come before the first window is created;
                // SetCompatibleTextRenderingDefault throws if it is called afterwards.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // ログのトレースリスナーをセットアップ
                ServiceObject.SetupLogTraceListener(Properties.Settings.Default.LogFile);

                // Turn off lifetime leases for all objects
                LifetimeServices.LeaseTime = TimeSpan.Zero;

                // Parse command line and run application
                CommandLine cmd = new CommandLine();

                CommandLineParser parser = new CommandLineParser();
                try
                {
                    // Fills cmd's properties from the arguments according to their switch
                    // attributes.
                    parser.Parse(args, cmd);
                }
                catch (CommandLineException ce)
                {
                    Trace.WriteLineIf(ts.TraceError, ce, "[ERROR] Program");
                    Utilities.ShowMessage(null,
                        ce.Message,
                        typeof(Program).Assembly.GetName().Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return -1;
                }

                // Run!
                cmd.Run();

                // 0 is returned whenever Run returns, including after it has shown a culture or
                // queued-task warning.
                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, "[ERROR] Program");
                throw;
            }
            finally
            {
                UnhandledExceptionHandler.Cleanup();
            }
        }
    }
}

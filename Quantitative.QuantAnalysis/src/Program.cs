using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The entry point of the main quant window.
    /// </summary>
    internal static class Program
    {
        private const string CatError = "[ERROR] Program";

        [STAThread]
        private static int Main(string[] args)
        {
            // Set up before anything else, so that errors of the command line and of the window's start
            // are reported too.
            bool errorReporting = String.Equals(ConfigurationManager.AppSettings["ErrorReportingEnabled"], "true", StringComparison.OrdinalIgnoreCase);
            UnhandledExceptionHandler.Setup(errorReporting, "QuantAnalysis", ConfigurationManager.AppSettings["ErrorReportingEmailAddress"], false, true);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The shared configuration keeps what the user interface remembers (folders, recent batches).
            AppConfiguration.Initialize(Application.ExecutablePath);
            try
            {
                return Run(args);
            }
            finally
            {
                AppConfiguration.Cleanup(true);
                UnhandledExceptionHandler.Cleanup();
            }
        }

        /// <summary>
        /// Returns 0, or -1 when the command line or the culture is refused; the window is then not shown.
        /// </summary>
        private static int Run(string[] args)
        {
            CommandLine cmdLine = new CommandLine();
            MainForm form;
            SplashScreen screen = new SplashScreen();
            try
            {
                new CommandLineParser().Parse(args, cmdLine);
                if (!String.IsNullOrEmpty(cmdLine.Culture))
                {
                    CultureInfo culture = new CultureInfo(cmdLine.Culture);
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }

                screen.Show(typeof(SplashScreenDialog), 2000, SplashAnimation.None);
                form = new MainForm(InstrumentType.NotSpecified);
                // A batch named on the command line is opened once the window is shown.
                if (!String.IsNullOrEmpty(cmdLine.BatchPath) && !String.IsNullOrEmpty(cmdLine.BatchFile))
                    form.SetStartBatch(cmdLine.BatchPath, cmdLine.BatchFile);
            }
            catch (CommandLineException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                screen.Dispose();
                Utilities.ShowExceptionMessage(null, ex);
                return -1;
            }
            catch (ArgumentException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                screen.Dispose();
                Utilities.ShowExceptionMessage(null, ex);
                return -1;
            }
            screen.Dispose();

            using (form)
            {
                Application.Run(form);
            }
            return 0;
        }
    }
}

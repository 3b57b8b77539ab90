/*
 * Starts the compliance configuration editor: sets up error reporting from the application
 * settings, parses the command line, applies any requested culture, then runs EditorForm until it
 * closes. The finally block cleans up the handler on every exit, including the early return.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Properties.Settings settings = Properties.Settings.Default;
            UnhandledExceptionHandler.Setup(settings.ErrorReportingEnabled, "Quant Analysis - ComplianceConfiguration", settings.ErrorReportingEmailAddress, settings.DumpLogOnNormalExit, true);
            try
            {
                Application.EnableVisualStyles();
                // Both calls must come before any window is created, including the error message
                // box below.
                Application.SetCompatibleTextRenderingDefault(false);

                CommandLine commandLine = new CommandLine();
                try
                {
                    new CommandLineParser().Parse(args, commandLine);
                    if (!String.IsNullOrEmpty(commandLine.Culture))
                    {
                        // An unknown culture name throws CultureNotFoundException, an
                        // ArgumentException, so it is reported below with exit code -1.
                        CultureInfo culture = new CultureInfo(commandLine.Culture);
                        Thread.CurrentThread.CurrentCulture = culture;
                        // Both are set before EditorForm exists, so its formatting and resources
                        // follow the requested culture.
                        Thread.CurrentThread.CurrentUICulture = culture;
                    }
                }
                catch (Exception ex) when (Utilities.IsKnownException(ex, typeof(CommandLineException), typeof(ArgumentException)))
                {
                    Utilities.ShowExceptionMessage(null, ex);
                    return -1;
                }

                Application.Run(new EditorForm());
                return 0;
            }
            finally
            {
                UnhandledExceptionHandler.Cleanup();
            }
        }
    }
}

/*
 * Entry point. It installs unhandled-exception reporting, parses the arguments into a CommandLine,
 * and applies the optional Culture to the current thread. It then returns the exit code from
 * CommandLine.Run. Argument errors and unusable culture names end the program with -1 after a
 * message is shown.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportUI;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportUI.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var settings = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportUI.Properties.Settings.Default;
            // This is set up before any parsing or UI so that failures from here on are reported,
            // and it is cleaned up in the finally block at the end.
            UnhandledExceptionHandler.Setup(settings.ErrorReportingEnabled, "Quant Analysis - QuantReport", settings.ErrorReportingEmailAddress, settings.DumpLogOnNormalExit, true);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CommandLine CommandLine = new CommandLine();
            try
            {
                CommandLineParser parser = new CommandLineParser();
                // Only exceptions recognised as CommandLineException are caught here; other
                // exceptions propagate.
                parser.Parse(args, CommandLine);
            }
            catch (Exception ex) when (Utilities.IsKnownException(ex, typeof(CommandLineException)))
            {
                Utilities.ShowExceptionMessage(null, ex);
                return -1;
            }

            if (!String.IsNullOrEmpty(CommandLine.Culture))
            {
                try
                {
                    // Both cultures are set before Run creates any form, so the wizard's text and
                    // formatting follow the requested culture.
                    CultureInfo cultureInfo = new CultureInfo(CommandLine.Culture);

                    System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
                }
                catch (ArgumentException ex)
                {
                    Utilities.ShowExceptionMessage(null, ex);
                    return -1;
                }
                catch (NotSupportedException ex)
                {
                    Utilities.ShowExceptionMessage(null, ex);
                    return -1;
                }
            }

            try
            {
                return CommandLine.Run();
            }
            finally
            {
                // Runs even if Run throws, so cleanup always pairs with Setup.
                UnhandledExceptionHandler.Cleanup();
            }
        }
    }
}

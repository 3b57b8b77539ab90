/*
 * Main is the console entry point: it installs the error handler and application configuration,
 * parses the arguments into a CommandLine wrapper, optionally switches the thread culture, then
 * runs the wrapper. Most switches are forwarded to the shared CommandLine object, whose static
 * ExitCode becomes the process result. A CommandLineException during parsing returns 65538. Any
 * other exception caught here sets 65536. TraceLevels decides which trace messages are written.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.Remoting.Lifetime;
using System.Globalization;
using System.IO;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantConsole.Properties;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantConsole
{
    /// <summary>
    /// Both properties read one TraceSwitch, whose levels are cumulative, so TraceVerbose being
    /// true implies TraceError is true.
    /// </summary>
    static class TraceLevels
    {
        /// <summary>
        /// The level comes from the switch named "QuantConsole" in the application configuration,
        /// and is Off when none is set.
        /// </summary>
        static System.Diagnostics.TraceSwitch _ts = new TraceSwitch("QuantConsole", "QuantConsole");
        internal static bool TraceError { get { return _ts.TraceError; } }
        internal static bool TraceVerbose { get { return _ts.TraceVerbose; } }
    }

    class Program
    {
        private const string CatBase = "Program";
        private const string CatVerbose = "[VERBOSE] Program";
        private const string CatError = "[ERROR] Program";
        private const string CatInfo = "[INFO] Program";

        [STAThread]
        static int Main(string[] args)
        {
            QuantConsole.Properties.Settings settings = QuantConsole.Properties.Settings.Default;
            // Setup runs before configuration and parsing, so its handler is already in place for
            // both.
            UnhandledExceptionHandler.Setup(settings.ErrorReportingEnabled,
                "QuantConsole",
                settings.ErrorReportingEmailAddress, settings.DumpLogOnNormalExit, false);
            Trace.WriteLineIf(TraceLevels.TraceVerbose, "exception handler is set" , CatVerbose);

            // Pairs with AppConfiguration.Cleanup(false) in the outer finally, which only covers
            // steps from the try onward.
            AppConfiguration.Initialize(typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine).Assembly.Location);
            // Remoting kills socket connections used for remote results when initialized to 2 minutes.  Disable it.
            LifetimeServices.LeaseTime = TimeSpan.Zero;

            // Written unconditionally; only the executable path and argument count are logged,
            // so argument values such as -password never reach a trace listener.
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1} arguments)",
                Environment.GetCommandLineArgs()[0], args.Length), CatInfo);
            try
            {
                CommandLine parameters = new CommandLine();
                Trace.WriteLineIf(TraceLevels.TraceVerbose, "Parsing command line", CatVerbose);
                CommandLineParser clp = new CommandLineParser();
                try
                {
                    // Fills the wrapper's switch properties. Most of them write straight through
                    // to the shared CommandLine object.
                    clp.Parse(args, parameters);
                }
                catch (Exception exc)
                {
                    Trace.WriteLineIf(TraceLevels.TraceError, exc, CatError);
                    // Only a CommandLineException found in the exception counts as a usage error
                    // here. The message goes to standard error, and the logo and help go to
                    // standard output.
                    System.Exception[] exceptions = Utilities.FindKnownExceptions(exc,
                        typeof(CommandLineException)
                        );
                    if ((exceptions != null) && (0 < exceptions.Length))
                    {
                        Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
                        Console.Out.WriteLine();
                        Console.Error.WriteLine(Resources.Error, exceptions[0].Message);
                        Console.Out.WriteLine();
                        CommandLine.ShowHelp(Console.Out);
                        // Returning from inside the outer try still runs its finally, so cleanup
                        // happens for usage errors too.
                        return 65538;
                    }
                    else
                    {
                        // Other parse failures reach the outer handler below and end with exit
                        // code 65536.
                        throw;
                    }
                }

                // The culture is applied before Run, so the logo, help text and script output use
                // it.
                if (!string.IsNullOrEmpty(parameters.Culture))
                {
                    CultureInfo culture = new CultureInfo(parameters.Culture);
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }

                // Run's return value becomes the static ExitCode that Main returns, which the
                // handler below may overwrite.
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine.ExitCode = parameters.Run();
            }
            catch (Exception exc)
            {
                Trace.WriteLineIf(TraceLevels.TraceError, exc, CatError);
                // For any exception type in this list, only its message is printed. Everything
                // else goes to HandleConsoleException. Both paths set 65536, which keeps them
                // apart from the 65538 usage error.
                System.Exception[] exceptions = Utilities.FindKnownExceptions(exc,
                    typeof(CommandLineException),
                    typeof(IOException),
                    typeof(SecurityException),
                    typeof(UnauthorizedAccessException),
                    typeof(ApplicationCommandException),
                    typeof(ArgumentException),
                    typeof(NotSupportedException)
                    );
                if ((exceptions != null) && (0 < exceptions.Length))
                {
                    Console.Error.WriteLine(Resources.Error, exceptions[0].Message);
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine.ExitCode = 65536;
                }
                else
                {
                    UnhandledExceptionHandler.HandleConsoleException(exc);
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine.ExitCode = 65536;
                }
            }
            finally
            {
                UnhandledExceptionHandler.Cleanup();
                AppConfiguration.Cleanup(false);
            }
            // This is the value Run returned, or 65536 if an exception was caught above.
            return Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLine.ExitCode;
        }
    }
}

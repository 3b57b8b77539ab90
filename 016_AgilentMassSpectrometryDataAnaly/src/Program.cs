/*
 * Runs the report graphics generator as a console command and turns its outcome into a process
 * exit code. Main sets up error reporting from the application settings, parses the arguments into
 * a ReportGraphicsGeneratorCommandLine and calls its Run, whose return value becomes the exit code
 * when nothing throws. A caught exception is traced and then sorted by type: command line errors
 * give -1 with usage help, a cancel signal gives -3, known operational failures give -2, and
 * anything else goes to the unhandled exception handler with -1.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Remoting.Lifetime;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;

    class Program
    {
        /// <summary>
        /// Console program mainline.  Runs the application framework.
        /// </summary>
        /// <param name="args">Program arguments.</param>
        /// <returns>Exit code.</returns>
        private static int Main(string[] args)
        {
            //////////////////////////////////////////////////
            // signup for automatic error reporting
            UnhandledExceptionHandler.Setup(Settings.Default.ErrorReportingEnabled, 
                                            "Quant Analysis - ReportGraphicsGenerator", 
                                            Settings.Default.ErrorReportingEmailAddress,
                                            Settings.Default.DumpLogOnNormalExit, 
                                            false);
            //////////////////////////////////////////////////

            int exitCode = 0;

            // A default lease time of zero gives remoted objects an unlimited lifetime. Lease
            // setup, parsing and running all sit inside this try, so any exception they raise
            // reaches the classification below, and the handler set up above is cleaned up in
            // finally on every path.
            try
            {
                //////////////////////////////////////////////////
                // disable remoting lifetime service
                LifetimeServices.LeaseTime = TimeSpan.Zero;
                //////////////////////////////////////////////////

                ReportGraphicsGeneratorCommandLine app = new ReportGraphicsGeneratorCommandLine();
                // Parse receives app so it can set app's switch properties from args; Run reads
                // those values, so parsing has to come first.
                CommandLineParser parser = new CommandLineParser();

                ////////////////////////////////////////
                // Parse the command
                parser.Parse(args, app);
                ////////////////////////////////////////

                ////////////////////////////////////////
                // Run the command.
                exitCode = app.Run();
                ////////////////////////////////////////
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex, "[ERROR]");
                if (Utilities.IsKnownException(ex, typeof(CommandLineException)))
                {
                    // Command line errors get a second trace under this program's own Main
                    // category, apart from the plain [ERROR] trace above.
                    Trace.WriteLine(ex, CatError);

                    // With verbose tracing each raw argument is also traced, one per line, to show
                    // what the parser was given.
                    if (TraceSwitches.TraceVerbose)
                    {
                        Trace.WriteLine("Arguments:");
                        foreach (string arg in args)
                        {
                            Trace.WriteLine(arg);
                        }
                    }

                    // The user sees the banner, the error messages and then the switch help, and
                    // the exit code is -1, the same value Run returns when a required path is
                    // missing.
                    Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
                    Console.Out.WriteLine();
                    DisplayExceptionMessage(ex);
                    Console.Out.WriteLine();
                    ReportGraphicsGeneratorCommandLine.Usage(Console.Out);
                    exitCode = -1;
                }
                else if (Utilities.IsKnownException(ex, typeof(CancelSignalDetectedException)))
                {
                    // A cancel signal prints only its message, with no usage help, and its own
                    // exit code of -3.
                    DisplayExceptionMessage(ex);
                    exitCode = -3;
                }
                else if (Utilities.IsKnownException(ex,
                                                    typeof(ApplicationCommandException),
                                                    typeof(IOException),
                                                    typeof(System.Security.SecurityException),
                                                    typeof(AuditTrailException),
                                                    typeof(System.ComponentModel.Win32Exception)))
                {
                    // Expected runtime failures, including a bad culture name wrapped by
                    // SetupCulture as ApplicationCommandException, print only their messages and
                    // exit with -2.
                    DisplayExceptionMessage(ex);
                    exitCode = -2;
                }
                else
                {
                    // Any other exception goes to the handler set up at the start of Main, and the
                    // exit code is -1.
                    UnhandledExceptionHandler.HandleConsoleException(ex);
                    exitCode = -1;
                }
            }
            finally
            {
                //////////////////////////////////////////////////
                UnhandledExceptionHandler.Cleanup();
                //////////////////////////////////////////////////
            }

            return exitCode;
        }

        /// <summary>
        /// Writes the message of ex and of each inner exception to standard error, one line each,
        /// prefixed by Resources.Error. TargetInvocationException wrappers print nothing, but the
        /// loop still moves on to their inner exceptions; for example, a TargetInvocationException
        /// wrapping an IOException prints only the IOException line.
        /// </summary>
        private static void DisplayExceptionMessage(Exception ex)
        {
            //////////////////////////////
            // Unravel exceptions, ignore nested TargetInvocationExceptions
            // at most 100 inner exceptions, in case of a cycle.
            for (int depth = 0; ex != null && 100 > depth; ex = ex.InnerException, depth++)
            {
                if (!(ex is TargetInvocationException))
                {
                    Console.Error.Write(Resources.Error);
                    Console.Error.WriteLine(ex.Message);
                }
            }
            //////////////////////////////
        }

        #region Traceswitch

        /// <summary>
        /// Category tag for the command line error trace in Main.
        /// </summary>
        private const string CatBase = "ReportGraphicsGenerator.Main";
        private const string CatError = "[ERROR] " + CatBase;

        #endregion

    }
}

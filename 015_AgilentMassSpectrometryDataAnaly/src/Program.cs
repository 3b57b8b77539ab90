/*
 * Entry point of the report generator. It sets up unhandled-exception reporting from the
 * application settings and turns off the .NET Remoting lease timeout. The parser then fills a
 * ReportGeneratorCommandLine from the arguments, and that object's Run result becomes the exit
 * code. On failure, the catch block maps the exception to an exit code. Command-line errors show
 * the usage text and return -1, a fixed set of expected exception types print their messages and
 * return -1, and any other exception goes to the handler and returns -2. Cleanup runs in finally
 * on every path.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report.Properties;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report
{
    class Program
    {
        static int Main(string[] args)
        {
            #region REPORT - Generation Application

            // Initialize Error Reporting
            int ret = 0;
            // This runs before the try block, so every path through the try is matched by the
            // Cleanup call in finally.
            UnhandledExceptionHandler.Setup(Settings.Default.ErrorReportingEnabled,
                                            "Quant Analysis - ReportGenerator",
                                            Settings.Default.ErrorReportingEmailAddress,
                                            Settings.Default.DumpLogOnNormalExit,
                                            false);

            // Disable .NET Remoting lease timeout
            System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.Zero;

            try
            {
                // Parse Command Line
                ReportGeneratorCommandLine reportCommandLine = new ReportGeneratorCommandLine();
                CommandLineParser commandLineParser = new CommandLineParser();
                // Parse sets the switch properties from args. An invalid switch value, such as an
                // unknown name given to the InstrumentType setter, throws a CommandLineException
                // that lands in the catch below.
                commandLineParser.Parse(args, reportCommandLine);
                ret = reportCommandLine.Run();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
                if (Utilities.IsKnownException(ex, typeof(CommandLineException)))
                {
                    Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, System.Console.Out);
                    System.Console.Out.WriteLine();
                    DisplayExceptionMessage(ex);
                    ReportGeneratorCommandLine.Usage(Console.Out);
                    ret = -1;
                }
                else if (Utilities.IsKnownException(ex, typeof(IOException), typeof(ApplicationCommandException), typeof(SecurityException), typeof (AuditTrailException), typeof (Win32Exception)))
                {
                    DisplayExceptionMessage(ex);
                    ret = -1;
                }
                else
                {
                    // The value -2 keeps unexpected failures apart from the expected ones, which
                    // return -1.
                    UnhandledExceptionHandler.HandleConsoleException(ex);
                    ret = -2;
                }
            }
            finally
            {
                UnhandledExceptionHandler.Cleanup();
            }
            #endregion

            return ret;
        }

        private static void DisplayExceptionMessage(Exception ex)
        {
            // This walks down the InnerException chain and stops after 100 levels. It skips
            // TargetInvocationException wrappers and prints every other message through the
            // Resources.Error format.
            for (int i = 0; (ex != null) && i < 100; ex = ex.InnerException, i++)
            {
                if (!(ex is System.Reflection.TargetInvocationException))
                {
                    Console.Error.WriteLine(Resources.Error, ex.Message);
                }
            }
        }

    }
 }

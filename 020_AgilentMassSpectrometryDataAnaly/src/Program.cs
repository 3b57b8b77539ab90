/*
 * Main sets up the unhandled-exception handler and parses the arguments into a CommandLine, whose
 * switch properties drive Run. It then runs it and turns failures into exit codes. Command-line
 * errors print the logo, the messages and the usage text and return -1. IO, command, security,
 * audit-trail and application exceptions print only their messages and return -1. Anything else
 * goes to the handler and returns -2, and the handler is cleaned up on every path.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsAnalysisConsole {
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Security;

  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;


  /// <summary>
  /// Program entry point for QuantUnknownsAnalysisConsole.
  /// </summary>
  internal class Program {

    /// <summary>
    /// QuantUnknownsAnalysisConsole entry point.
    /// </summary>
    /// <param name="args">The arguments from the command line.</param>
    /// <returns>
    /// 0 to indicate success, non zero error codes represent failure.
    /// </returns>
    static int Main(string[] args) {
      int result = 0;

      UnhandledExceptionHandler.Setup(
        Properties.Settings.Default.ErrorReportingEnabled,
        "Quant Analysis - QuantUnknownsAnalysisConsole",
        Properties.Settings.Default.ErrorReportingEmailAddress,
        Properties.Settings.Default.DumpLogOnNormalExit,
        false);
      try {
        CommandLine cla = new CommandLine();
        CommandLineParser clp = new CommandLineParser();
        // Parse sets CommandLine properties from the switch attributes, so Run sees the parsed
        // values.
        clp.Parse(args, cla);
        result = cla.Run();
      }
      catch (Exception ex) {
        Trace.WriteLine(ex);
        if (Utilities.IsKnownException(ex, typeof(CommandLineException))) {
          // Prints the logo the way Run does when NoLogo is not set, ahead of the error and usage.
          Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
          Console.Out.WriteLine();
          DisplayExceptionMessage(ex);
          CommandLine.Usage(Console.Out);
          result = -1;
        }
        else if (Utilities.IsKnownException(ex, typeof(IOException), typeof(ApplicationCommandException), typeof(SecurityException), typeof(AuditTrailException), typeof(ApplicationException))) {
          DisplayExceptionMessage(ex);
          result = -1;
        }
        else {
          UnhandledExceptionHandler.HandleConsoleException(ex);
          result = -2;
        }
      }
      finally {
        UnhandledExceptionHandler.Cleanup();
      }
      return result;
    }

    private static void DisplayExceptionMessage(Exception ex) {
      // Kept because the loop below reassigns ex while it walks the inner exceptions.
      Exception exception = ex;
      // Prints each message in the inner-exception chain, at most 100 levels, skipping
      // TargetInvocationException wrappers.
      for (int level = 0; ex != null && level < 100; ex = ex.InnerException, level++) {
        if (ex is System.Reflection.TargetInvocationException) {
          continue;
        }
        Console.Error.WriteLine(Properties.Resources.Error, ex.Message);
      }
      Console.Error.WriteLine();
      // Ends with the original exception's ToString, which includes its stack trace.
      Console.Error.WriteLine(exception);
    }
  }
}

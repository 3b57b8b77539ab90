using System;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CheckBatchFilesConsole.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CheckBatchFilesConsole
{
    class Program
    {
        static int Main(string[] args)
    {
      UnhandledExceptionHandler.Setup(Settings.Default.ErrorReportingEnabled, "Quant Analysis - CheckBatchFilesConsole", Settings.Default.ErrorReportingEmailAddress, Settings.Default.DumpLogOnNormalExit, false);

      int result = -1;

      try
      {

      CommandLineParser p;

      try 
      {
        using (CommandLine options = new CommandLine()) 
        {
          //Parse the command line
          p = new CommandLineParser();
          try 
          {
            p.Parse(args, options);
          }
          catch (CommandLineException ex) 
          {
            System.Diagnostics.Trace.WriteLine(ex, "[ERROR]");

            Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
            Console.WriteLine();
            Console.Error.WriteLine(Resources.Error, ex.Message);
            Console.Out.WriteLine();
            CommandLine.Usage(System.Console.Out);

            // Returning here still passes through the using disposal and the outer finally, so
            // Cleanup runs on this path too.
            return -1;
          }

          result = options.Run();
        }

      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine(ex, "[ERROR]");

        Utilities.DisplayConsoleCopyright(typeof(Program).Assembly, Console.Out);
        Console.Out.WriteLine();
        Exception[] knownExceptions = Utilities.FindKnownExceptions(ex, typeof(System.IO.IOException), typeof(System.UnauthorizedAccessException), typeof(System.ArgumentException));
        if (knownExceptions != null && knownExceptions.Length > 0)
        {
          Console.Error.WriteLine(Resources.Error, knownExceptions[0].Message);
          result = -1;

        }
        else
        {
          UnhandledExceptionHandler.HandleConsoleException(ex);
          result = -2;
        }
      }
      }
      finally
      {
         UnhandledExceptionHandler.Cleanup();
      }
      
      return result;
    }


    }
}

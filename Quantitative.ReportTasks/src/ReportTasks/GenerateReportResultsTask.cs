using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportTasks
{
    /// <summary>
    /// Generates the report results and graphics of a batch into the output folder by running
    /// ReportGraphicsGenerator (016) as a process of its own. Its exit code
    /// -3 (canceled) becomes a CancelSignalDetectedException, any other failure a
    /// QueuedTaskException with its messages.
    /// </summary>
    [Serializable]
    public class GenerateReportResultsTask : IQueuedTask
    {
        public string BatchFolder { get; set; }
        public string BatchFile { get; set; }
        public string OutputPath { get; set; }
        public string ReporterName { get; set; }
        public InstrumentType InstrumentType { get; set; }
        public bool NoGraphics { get; set; }
        public string SettingsFile { get; set; }
        public string FixedGraphicsFile { get; set; }

        public IQueuedTaskAction[] Actions
        {
            get { return null; }
        }

        public void Process()
        {
            List<string> args = new List<string>();
            args.Add("/NoLogo");
            args.Add("/BatchPath:" + BatchFolder);
            args.Add("/BatchFile:" + BatchFile);
            args.Add("/OutputPath:" + OutputPath);
            args.Add("/Instrument:" + InstrumentType);
            if (!String.IsNullOrEmpty(ReporterName))
                args.Add("/ReporterName:" + ReporterName);
            if (NoGraphics)
                args.Add("/NoGraphics");
            if (!String.IsNullOrEmpty(SettingsFile))
                args.Add("/SettingsFile:" + SettingsFile);
            if (!String.IsNullOrEmpty(FixedGraphicsFile))
                args.Add("/FixedGraphicsFile:" + FixedGraphicsFile);

            // CodeBase: where the program lies, also when this assembly was loaded from a shadow copy.
            ProcessStartInfo info = new ProcessStartInfo(new Uri(typeof(ReportGraphicsGeneratorCommandLine).Assembly.CodeBase).LocalPath,
                String.Join(" ", args.ConvertAll(a => "\"" + a + "\"").ToArray()));
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardError = true;
            using (Process process = System.Diagnostics.Process.Start(info))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (-3 == process.ExitCode)
                    throw new CancelSignalDetectedException(errors.Trim());
                if (0 != process.ExitCode)
                    throw new QueuedTaskException(String.Format(CultureInfo.CurrentCulture, "ReportGraphicsGenerator failed ({0}): {1}",
                        process.ExitCode, errors.Trim()));
            }
        }
    }
}

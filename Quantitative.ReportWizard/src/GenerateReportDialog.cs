using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportWizard
{
    /// <summary>
    /// The report dialog that the wizard replaced: the wizard's pages, set up through the dialog's own
    /// properties. It also gives the default report folder of a batch.
    /// </summary>
    public class GenerateReportDialog : GenerateReportWizard
    {
        private const string ReportsFolder = "QuantReports";

        /// <summary>
        /// The default report folder of a batch: QuantReports\&lt;batch name&gt; in the batch folder; empty
        /// when no batch is given.
        /// </summary>
        public static string GenerateDefaultOutputDirectory(string batchDir, string batchFile)
        {
            if (String.IsNullOrEmpty(batchDir) || String.IsNullOrEmpty(batchFile))
                return String.Empty;
            // "a.batch.bin" gives "a", as the batch's own name.
            string name = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(batchFile));
            return Path.Combine(Path.Combine(batchDir, ReportsFolder), name);
        }

        public bool GenerateReportResultsFile
        {
            get { return PushTask.GenerateReportResults; }
            set { PushTask.GenerateReportResults = value; }
        }

        public string BatchFolder
        {
            get { return PushTask.BatchFolder; }
            set { PushTask.BatchFolder = value; }
        }

        public string BatchFile
        {
            get { return PushTask.BatchFile; }
            set { PushTask.BatchFile = value; }
        }

        public string ReportFolder
        {
            get { return PushTask.OutputPath; }
            set { PushTask.OutputPath = value; }
        }

        public void AddDestination(ReportDestination destination)
        {
            if (null == PushTask.Destinations)
                PushTask.Destinations = new List<ReportDestination>();
            PushTask.Destinations.Add(destination);
        }
    }
}

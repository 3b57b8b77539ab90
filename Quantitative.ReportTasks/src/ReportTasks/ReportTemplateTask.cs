using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportTasks
{
    /// <summary>
    /// Makes one report of a destination: reads the report results of the output folder, keeps
    /// only the samples and compounds asked for, and has the spreadsheet host fill the template
    /// with them. A single-sample report makes one report file per sample, named
    /// &lt;report&gt;_&lt;sample id&gt;&lt;extension&gt;.
    /// </summary>
    [Serializable]
    public class ReportTemplateTask : IQueuedTask
    {
        public string OutputPath { get; set; }
        public ReportDestination Destination { get; set; }
        public List<ReportFilterItem> Samples { get; set; }
        public List<ReportFilterItem> Compounds { get; set; }
        public bool SingleSampleReport { get; set; }

        public IQueuedTaskAction[] Actions
        {
            get { return null; }
        }

        public void Process()
        {
            QuantitationDataSet results = ReadResults();
            string reportFile = Path.Combine(OutputPath, Destination.ReportFileName);
            if (!SingleSampleReport)
            {
                ExcelHost.ReportWorkbook.Generate(Destination.Template, results, reportFile, Destination.Printer, Destination.PublishFormat);
                return;
            }
            foreach (QuantitationDataSet.BatchRow sample in results.Batch.Select())
            {
                QuantitationDataSet one = ReadResults();
                Keep(one.Batch, "SampleID", new List<ReportFilterItem> { new ReportFilterItem(sample.SampleID, null) });
                string file = Path.Combine(Path.GetDirectoryName(reportFile), String.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}",
                    Path.GetFileNameWithoutExtension(reportFile), sample.SampleID, Path.GetExtension(reportFile)));
                ExcelHost.ReportWorkbook.Generate(Destination.Template, one, file, Destination.Printer, Destination.PublishFormat);
            }
        }

        /// <summary>
        /// The report results of the output folder, narrowed to the samples and compounds.
        /// </summary>
        private QuantitationDataSet ReadResults()
        {
            QuantitationDataSet results = new QuantitationDataSet();
            results.Namespace = ReportGraphicsGeneratorProxy.ResultsNamespace;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(Path.Combine(OutputPath, FileUtilities.ReportResultFileName), settings))
            {
                results.ReadXml(reader, XmlReadMode.IgnoreSchema);
            }
            Keep(results.Batch, "SampleID", Samples);
            Keep(results.TargetCompound, "CompoundID", Compounds);
            return results;
        }

        /// <summary>
        /// Removes the rows (and, through the relations, their child rows) whose id is not in
        /// the filter; an empty filter keeps all.
        /// </summary>
        private static void Keep(DataTable table, string idColumn, List<ReportFilterItem> filter)
        {
            if (filter == null || filter.Count == 0)
                return;
            List<short> ids = filter.ConvertAll(item => item.Id);
            foreach (DataRow row in table.Select())
            {
                if (!ids.Contains((short)row[idColumn]))
                    row.Delete();
            }
            table.DataSet.AcceptChanges();
        }
    }
}

using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportTasks;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A report of a batch as the report programs set it up: the results (and graphics) are
    /// generated from the batch into OutputPath when GenerateReportResults is set, then one report
    /// is made per destination from the results in OutputPath, narrowed to Samples and Compounds
    /// when given. CreateSubTasks gives these steps as tasks; PushTask pushes them to the queue.
    /// </summary>
    [Serializable]
    public class PushReportTask : IQueuedTask
    {
        public string OutputPath { get; set; }
        public string ReporterName { get; set; }
        public InstrumentType InstrumentType { get; set; }
        public bool GenerateReportResults { get; set; }
        public string BatchFolder { get; set; }
        public string BatchFile { get; set; }
        public bool GenerateGraphicsFiles { get; set; }
        public bool LoadGraphicsSettings { get; set; }
        public string GraphicsSettingsFile { get; set; }
        public bool LoadFixedGraphicsFile { get; set; }
        public string FixedGraphicsFile { get; set; }
        public List<ReportFilterItem> Samples { get; set; }
        public List<ReportFilterItem> Compounds { get; set; }
        public bool SingleSampleReport { get; set; }
        public IList<ReportDestination> Destinations { get; set; }

        public IQueuedTaskAction[] Actions
        {
            get { return null; }
        }

        /// <summary>
        /// The steps of the report as tasks, in the order they run.
        /// </summary>
        public IEnumerable<IQueuedTask> CreateSubTasks()
        {
            List<IQueuedTask> tasks = new List<IQueuedTask>();
            if (GenerateReportResults)
            {
                GenerateReportResultsTask results = new GenerateReportResultsTask();
                results.BatchFolder = BatchFolder;
                results.BatchFile = BatchFile;
                results.OutputPath = OutputPath;
                results.ReporterName = ReporterName;
                results.InstrumentType = InstrumentType;
                results.NoGraphics = !GenerateGraphicsFiles;
                results.SettingsFile = LoadGraphicsSettings ? GraphicsSettingsFile : null;
                results.FixedGraphicsFile = LoadFixedGraphicsFile ? FixedGraphicsFile : null;
                tasks.Add(results);
            }
            if (Destinations != null)
            {
                foreach (ReportDestination destination in Destinations)
                {
                    ReportTemplateTask report = new ReportTemplateTask();
                    report.OutputPath = OutputPath;
                    report.Destination = destination;
                    report.Samples = Samples;
                    report.Compounds = Compounds;
                    report.SingleSampleReport = SingleSampleReport;
                    tasks.Add(report);
                }
            }
            return tasks;
        }

        /// <summary>
        /// Pushes the steps to the task queue, with the configured client notifications.
        /// </summary>
        public void PushTask()
        {
            List<IQueuedTask> tasks = new List<IQueuedTask>(CreateSubTasks());
            TaskQueue.PushTasks("Report_" + (String.IsNullOrEmpty(BatchFile) ? OutputPath : BatchFile),
                ReportTasksConfiguration.CreateClientNotifications(), tasks.ToArray());
        }

        /// <summary>
        /// Runs the steps in place.
        /// </summary>
        public void Process()
        {
            foreach (IQueuedTask task in CreateSubTasks())
                task.Process();
        }
    }
}

/*
 * Runs an unknowns analysis over one batch, optionally queues one report per resulting batch, and
 * relays progress as events. The constructor captures the calling thread's cultures. Analyze,
 * called directly or through BeginAnalyze/EndAnalyze, builds a fresh command context, analysis
 * object and presentation state, subscribes to the state's six progress events, and then DoAnalyze
 * opens the batch table, runs the analysis, closes the table and pushes report tasks. The three
 * phase-start handlers advance a shared overall counter and raise UnknownAnalysisStep, while the
 * step handlers raise SubtaskStep. Analyze's finally block tears the objects down again, so each
 * call starts from nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportTasks;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis
{
    /// <summary>
    /// Provides services for performing unknowns analysis.
    /// </summary>
    public sealed class Context : IDisposable
    {
        /// <summary>
        /// Captured in the constructor and reapplied in DoAnalyze on whatever thread runs the
        /// analysis, which under BeginAnalyze is a thread-pool thread rather than the caller's.
        /// </summary>
        private CultureInfo m_culture;
        private CultureInfo m_uiCulture;
        private InstrumentType m_instrument;
        private EventHandler m_ehAnalyze;
        private AppCommandContext m_context;
        private UnknownsAnalysis.UnknownsAnalysis m_analysis;
        private PresentationState m_state;
        private string m_batchFolder;
        private string m_batchFile;
        private string m_library;
        private bool m_generateReports;
        private string m_reportDestination;
        private string m_reportTemplate;
        private string m_reportPrinter;
        /// <summary>
        /// Incremented once by each deconvolution, compound identification and analysis start
        /// event. The maximum is three per unknown sample: with 4 samples it is 12, and the
        /// messages read "(1/12)" up to "(12/12)" if every phase reports its start.
        /// </summary>
        private int m_overallSteps;
        private int m_overallMaximumSteps;
        /// <summary>
        /// Taken from StepCount of the latest deconvolution or compound identification start and
        /// used as the denominator in their step messages. OnAnalysisStart leaves it unchanged.
        /// </summary>
        private int m_subTaskMaximumSteps;
        /// <summary>
        /// Stays null until a run gets past closing the batch table. It is not reset on a later
        /// call, so it keeps the previous run's names if Run throws.
        /// </summary>
        private string[] m_generatedBatchFiles;

        /// <summary>
        /// Backing delegates for the public events with explicit add/remove; they are raised only
        /// through the matching On... helpers below.
        /// </summary>
        private EventHandler<AnalysisEventArgs> m_analysisStart;
        private EventHandler<AnalysisEventArgs> m_analysisStep;
        private EventHandler<AnalysisEventArgs> m_subtaskStart;
        private EventHandler<AnalysisEventArgs> m_subtaskStep;

        /// <summary>
        /// Initializes a new instance of the <see cref="Context"/> class.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        public Context(InstrumentType instrumentType)
        {
            // preserve the thread's current culture
            m_culture = Thread.CurrentThread.CurrentCulture;
            m_uiCulture = Thread.CurrentThread.CurrentUICulture;
            m_instrument = instrumentType;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all unmanaged resources allocated by the object of this type.
        /// </summary>
        public void Dispose()
        {
            // Repeats the teardown in Analyze's finally block; after Analyze has returned or
            // thrown, all three fields are already null and only finalization is suppressed.
            if (null != m_analysis)
            {
                m_analysis = null;
            }

            if (null != m_state)
            {
                // Handlers are removed before disposing so the state no longer holds references
                // back to this Context.
                m_state.DeconvolutionStart -= OnDeconvolutionStart;
                m_state.DeconvolutionStep -= OnDeconvolutionStep;
                m_state.CompoundIdentificationStart -= OnCompoundIdentificationStart;
                m_state.CompoundIdentificationStep -= OnCompoundIdentificationStep;
                m_state.AnalysisStart -= OnAnalysisStart;
                m_state.AnalysisStep -= OnAnalysisStep;
                m_state.Dispose();
                m_state = null;
            }

            if (null != m_context)
            {
                m_context.Dispose();
                m_context = null;
            }

            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Gets or sets the batch folder.
        /// </summary>
        /// <value>The batch folder.</value>
        public string BatchFolder
        {
            get { return m_batchFolder; }
            set { m_batchFolder = value; }
        }

        /// <summary>
        /// Gets or sets the name of the batch file.
        /// </summary>
        /// <value>The name of the batch file.</value>
        public string BatchFile
        {
            get { return m_batchFile; }
            set { m_batchFile = value; }
        }

        /// <summary>
        /// Gets or sets the library.
        /// </summary>
        /// <value>The library.</value>
        public string Library
        {
            get { return m_library; }
            set { m_library = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [generate reports].
        /// </summary>
        /// <value><c>true</c> if [generate reports]; otherwise, <c>false</c>.</value>
        public bool GenerateReports
        {
            get { return m_generateReports; }
            set { m_generateReports = value; }
        }

        /// <summary>
        /// Gets or sets the report destination.
        /// </summary>
        /// <value>The report destination.</value>
        public string ReportDestination
        {
            get { return m_reportDestination; }
            set { m_reportDestination = value; }
        }

        /// <summary>
        /// Gets or sets the report template.
        /// </summary>
        /// <value>The report template.</value>
        public string ReportTemplate
        {
            get { return m_reportTemplate; }
            set { m_reportTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the report printer.
        /// </summary>
        /// <value>The report printer.</value>
        public string ReportPrinter
        {
            get { return m_reportPrinter; }
            set { m_reportPrinter = value; }
        }

        /// <summary>
        /// Gets the generated batch files.
        /// </summary>
        /// <returns></returns>
        public string[] GetGeneratedBatchFiles()
        {
            // Returns the stored array itself, not a copy; null before the first run that reaches
            // the end of the analysis.
            return m_generatedBatchFiles;
        }

        /// <summary>
        /// Begins the analysis of the unknowns.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginAnalyze(AsyncCallback callback, object state)
        {
            // The delegate is created once and reused; EndAnalyze relies on this same field, so it
            // must only be called with a result from BeginAnalyze.
            if (null == m_ehAnalyze)
            {
                m_ehAnalyze = new EventHandler(_Analyze);
            }

            // _Analyze discards the names Analyze returns, so asynchronous callers can read
            // results only through GetGeneratedBatchFiles.
            return m_ehAnalyze.BeginInvoke(this, EventArgs.Empty, callback, state);
        }

        private void _Analyze(object sender, EventArgs e)
        {
            this.Analyze();
        }

        /// <summary>
        /// Waits for the asynchronous analysis to end.
        /// </summary>
        /// <param name="result"></param>
        public void EndAnalyze(IAsyncResult result)
        {
            // Blocks until the analysis finishes and rethrows any exception Analyze raised on the
            // worker thread.
            m_ehAnalyze.EndInvoke(result);
        }

        /// <summary>
        /// Analyzes the unknowns in the specified batch table.
        /// </summary>
        public string[] Analyze()
        {
            try
            {
                // A new context is built on every call; the instrument's number format must be set
                // before the analysis and presentation state are created on top of it.
                m_context = new AppCommandContext();
                m_context.NumberFormat = new UIUtils.NumericFormat(m_instrument);

                m_analysis = new UnknownsAnalysis.UnknownsAnalysis(m_context);

                m_state = new PresentationState(m_context, m_instrument);
                // Subscriptions are made before DoAnalyze so progress from opening the batch and
                // from Run reaches the handlers.
                m_state.DeconvolutionStart += this.OnDeconvolutionStart;
                m_state.DeconvolutionStep += this.OnDeconvolutionStep;
                m_state.CompoundIdentificationStart += this.OnCompoundIdentificationStart;
                m_state.CompoundIdentificationStep += this.OnCompoundIdentificationStep;
                m_state.AnalysisStart += this.OnAnalysisStart;
                m_state.AnalysisStep += this.OnAnalysisStep;

                return DoAnalyze();
            }
            finally
            {
                // Runs on success or failure. The null checks cover a constructor above throwing
                // before the field was assigned, and nulling the fields lets a later Analyze or
                // Dispose start clean.
                if (null != m_state)
                {
                    m_state.DeconvolutionStart -= this.OnDeconvolutionStart;
                    m_state.DeconvolutionStep -= this.OnDeconvolutionStep;
                    m_state.CompoundIdentificationStart -= this.OnCompoundIdentificationStart;
                    m_state.CompoundIdentificationStep -= this.OnCompoundIdentificationStep;
                    m_state.AnalysisStart -= this.OnAnalysisStart;
                    m_state.AnalysisStep -= this.OnAnalysisStep;
                    m_state.Dispose();
                    m_state = null;
                }

                m_analysis = null;

                if (null != m_context)
                {
                    m_context.Dispose();
                    m_context = null;
                }
            }
        }

        private string[] DoAnalyze()
        {
            // set the thread's current culture to what was provided by
            // the command line
            Thread.CurrentThread.CurrentCulture = m_culture;
            Thread.CurrentThread.CurrentUICulture = m_uiCulture;

            string[] names = null;

            // The command's result is cast to short and used as the batch identifier for both Run
            // and CmdCloseBatchTable.
            AppCommandBase command = new CmdOpenBatchTable(m_context, m_batchFolder, m_batchFile, true);
            short iBatch = (short)m_state.ExecuteCommand(command);
            try
            {
                m_overallSteps = 0;
                // UnknownsSampleCount is read after the batch table is open, since it depends on
                // the opened batch.
                m_overallMaximumSteps = m_analysis.UnknownsSampleCount * 3;
                // Listeners get the overall total with step 0 before any phase handler increments
                // the counter.
                this.OnUnknownAnalysisStart(new AnalysisEventArgs(m_overallMaximumSteps, 0));
                names = m_analysis.Run(iBatch, m_library);
            }
            finally
            {
                // always close just to remove it from the context
                command = new CmdCloseBatchTable(m_context, iBatch);
                m_state.ExecuteCommand(command);
            }

            // Read after the table is closed; reached only when Run did not throw, because the
            // exception leaves through the finally above.
            m_generatedBatchFiles = m_analysis.UnknownsBatchNames;
            if (m_generateReports)
            {
                string extension, workingName;
                foreach (string unknownsBatchName in m_analysis.UnknownsBatchNames)
                {
                    // Rebuilt on each pass because the same variable is reassigned to the binary
                    // extension below.
                    extension = "." + FileUtilities.XmlBatchFileExtension;
                    workingName = unknownsBatchName;
                    // Strips the XML batch extension, then the binary one, each with a leading dot, so
                    // "run1.batch.bin" style names reduce to "run1". Both comparisons ignore case.
                    if (workingName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        workingName = workingName.Substring(0, workingName.Length - extension.Length);
                    }
                    extension = "." + FileUtilities.BinBatchFileExtension;
                    if (workingName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        workingName = workingName.Substring(0, workingName.Length - extension.Length);
                    }
                    // Each batch gets its own output folder named after its stripped name under
                    // the report destination, e.g. destination "D:\Reports" and batch
                    // "run1.batch.bin" give "D:\Reports\run1"; the reporter is the current user
                    // name and the batch file keeps its full name.
                    PushReportTask task = new PushReportTask
                    {
                        OutputPath = Path.Combine(m_reportDestination, workingName),
                        ReporterName = Environment.UserName,
                        GenerateReportResults = true,
                        GenerateGraphicsFiles = false,
                        BatchFolder = m_batchFolder,
                        BatchFile = unknownsBatchName,
                        LoadGraphicsSettings = false,
                        InstrumentType = m_state.InstrumentType,
                    };
                    // One destination per task, using the shared printer and template with a file
                    // name built from the template and the stripped batch name.
                    ReportDestination destination = new ReportDestination
                    {
                        Printer = m_reportPrinter,
                        Template = m_reportTemplate,
                        ReportFileName = GenerateReportFileName(m_reportTemplate, workingName),
                    };
                    task.Destinations = new ReportDestination[] { destination };
                    task.PushTask();
                }
            }

            return names;
        }

        /// <summary>
        /// Joins the template's bare name and the batch name and picks a workbook extension from
        /// the template's, ignoring case. Example: template "C:\T\Summary.xltx" with batch "run1"
        /// gives "Summary_run1.xlsx". Only ".xlt" maps to ".xls" and ".xltm" to ".xlsm"; any other
        /// extension, or none, yields ".xlsx". The template's directory is dropped.
        /// </summary>
        private static string GenerateReportFileName(string template, string batch)
        {
            String workingName = Path.GetFileNameWithoutExtension(template);
            String extension = Path.GetExtension(template);
            String filename = workingName + "_" + batch;
            if (String.Compare(extension, ".xlt", StringComparison.OrdinalIgnoreCase) == 0)
            {
                filename += ".xls";
            }
            else if (String.Compare(extension, ".xltx", StringComparison.OrdinalIgnoreCase) == 0)
            {
                filename += ".xlsx";
            }
            else if (String.Compare(extension, ".xltm", StringComparison.OrdinalIgnoreCase) == 0)
            {
                filename += ".xlsm";
            }
            else
            {
                filename += ".xlsx";
            }
            return filename;
        }

        #region Events

        /// <summary>
        /// Occurs when the unknowns analysis starts.
        /// </summary>
        public event EventHandler<AnalysisEventArgs> UnknownAnalysisStart
        {
            add { m_analysisStart += value; }
            remove { m_analysisStart -= value; }
        }

        private void OnUnknownAnalysisStart(AnalysisEventArgs e)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            var handler = m_analysisStart;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when the unknowns analysis progresses.
        /// </summary>
        public event EventHandler<AnalysisEventArgs> UnknownAnalysisStep
        {
            add { m_analysisStep += value; }
            remove { m_analysisStep -= value; }
        }

        private void OnUnknownAnalysisStep(AnalysisEventArgs e)
        {
            var handler = m_analysisStep;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when a subtask of the analysis starts.
        /// </summary>
        public event EventHandler<AnalysisEventArgs> SubtaskStart
        {
            add { m_subtaskStart += value; }
            remove { m_subtaskStart -= value; }
        }

        private void OnSubtaskStart(AnalysisEventArgs e)
        {
            var handler = m_subtaskStart;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when a subtask progresses.
        /// </summary>
        public event EventHandler<AnalysisEventArgs> SubtaskStep
        {
            add { m_subtaskStep += value; }
            remove { m_subtaskStep -= value; }
        }

        private void OnSubTaskStep(AnalysisEventArgs e)
        {
            var handler = m_subtaskStep;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Counts one overall step, then reports the phase as an overall step with -1 in place of
        /// the step count. It then starts a subtask whose total is the incoming StepCount and whose
        /// text is the prepare message, prefixed by the sample file name when one is known.
        /// </summary>
        private void OnDeconvolutionStart(Object sender, AnalysisEventArgs e)
        {
            ++m_overallSteps;
            string fileName = GetCurrentSampleFileName((PresentationState)sender);
            StringBuilder args = new StringBuilder();
            if (!String.IsNullOrEmpty(fileName))
            {
                args.Append(fileName);
                args.Append(" - ");
            }
            args.Append(Resources.Msg_Deconvoluting);
            // Appends the overall position, e.g. "x.d - <deconvolution message>  (2/12)" on the
            // second phase start of a 4-sample run.
            args.AppendFormat(CultureInfo.CurrentUICulture, "  ({0}/{1})", m_overallSteps, m_overallMaximumSteps);
            this.OnUnknownAnalysisStep(new AnalysisEventArgs(-1, m_overallSteps, args.ToString()));
            // Must be stored before the deconvolution step events arrive, since
            // OnDeconvolutionStep uses it as the denominator.
            this.m_subTaskMaximumSteps = e.StepCount;
            args = new StringBuilder();
            if (!String.IsNullOrEmpty(fileName))
            {
                args.Append(fileName);
                args.Append(" - ");
            }
            args.Append(Resources.Msg_PreparingDeconvolution);
            this.OnSubtaskStart(new AnalysisEventArgs(e.StepCount, e.CurrentStep, args.ToString()));
        }

        private void OnDeconvolutionStep(Object sender, AnalysisEventArgs e)
        {
            string fileName = GetCurrentSampleFileName((PresentationState)sender);
            StringBuilder args = new StringBuilder();
            if (!String.IsNullOrEmpty(fileName))
            {
                args.Append(fileName);
                args.Append(" - ");
            }
            args.Append(e.AnalysisTarget);
            // CurrentStep is shown one-based, so step 0 of 25 appears as "(1/25)"; the forwarded
            // args also carry CurrentStep + 1.
            args.AppendFormat(CultureInfo.CurrentUICulture, "  ({0}/{1})", e.CurrentStep + 1, m_subTaskMaximumSteps);
            this.OnSubTaskStep(new AnalysisEventArgs(e.StepCount, e.CurrentStep + 1, args.ToString()));
        }

        private void OnCompoundIdentificationStart(Object sender, AnalysisEventArgs e)
        {
            ++m_overallSteps;
            string fileName = GetCurrentSampleFileName((PresentationState)sender);
            StringBuilder args = new StringBuilder();
            if (!String.IsNullOrEmpty(fileName))
            {
                args.Append(fileName);
                args.Append(" - ");
            }
            args.Append(Resources.Msg_IdentifyingCompound);
            args.AppendFormat(CultureInfo.CurrentUICulture, "  ({0}/{1})", m_overallSteps, m_overallMaximumSteps);
            this.OnUnknownAnalysisStep(new AnalysisEventArgs(-1, m_overallSteps, args.ToString()));
            this.m_subTaskMaximumSteps = e.StepCount;
            // Unlike deconvolution, the subtask start is forwarded with the incoming args
            // unchanged, so it carries no file-name prefix.
            this.OnSubtaskStart(e);
        }

        private void OnCompoundIdentificationStep(Object sender, AnalysisEventArgs e)
        {
            string fileName = GetCurrentSampleFileName((PresentationState)sender);
            StringBuilder args = new StringBuilder();
            if (!String.IsNullOrEmpty(fileName))
            {
                args.Append(fileName);
                args.Append(" - ");
            }
            args.Append(e.AnalysisTarget);
            args.AppendFormat(CultureInfo.CurrentUICulture, "  ({0}/{1})", e.CurrentStep + 1, m_subTaskMaximumSteps);
            // Same one-based shift as the deconvolution steps, using the total recorded in
            // OnCompoundIdentificationStart.
            this.OnSubTaskStep(new AnalysisEventArgs(e.StepCount, e.CurrentStep + 1, args.ToString()));
        }

        private void OnAnalysisStart(Object sender, AnalysisEventArgs e)
        {
            ++m_overallSteps;
            string fileName = GetCurrentSampleFileName((PresentationState)sender);
            StringBuilder args = new StringBuilder();
            if (!String.IsNullOrEmpty(fileName))
            {
                args.Append(fileName);
                args.Append(" - ");
            }
            args.Append(Resources.Msg_Analyzing);
            args.AppendFormat(CultureInfo.CurrentUICulture, "  ({0}/{1})", m_overallSteps, m_overallMaximumSteps);
            this.OnUnknownAnalysisStep(new AnalysisEventArgs(-1, m_overallSteps, args.ToString()));
            // Does not update m_subTaskMaximumSteps; the incoming args are forwarded as they are.
            this.OnSubtaskStart(e);
        }

        private void OnAnalysisStep(Object sender, AnalysisEventArgs e)
        {
            // Analysis steps are passed through unchanged, without a file-name prefix or a counter
            // suffix.
            this.OnSubTaskStep(e);
        }

        /// <summary>
        /// Walks the active method setup session down to the data file name and returns null if any
        /// link is missing, so callers then omit the prefix. Otherwise it returns the name without
        /// its directory. The handlers cast sender to PresentationState, which holds because they
        /// are attached only to m_state.
        /// </summary>
        private static string GetCurrentSampleFileName(PresentationState state)
        {
            AppCommandContext appContext = state.Context;
            MethodSetupSession methodSetup = MethodSetupSession.IsActive(appContext) ? MethodSetupSession.GetInstance(appContext) : null;
            var compoundSetup = (null != methodSetup) ? methodSetup.CompoundSetup : null;
            var fileInfo = (null != compoundSetup) ? compoundSetup.FileInformation : null;
            var name = (null != fileInfo) ? fileInfo.DataFileName : null;
            if (null == name)
            {
                return null;
            }
            return Path.GetFileName(name);
        }

        #endregion
    }
}

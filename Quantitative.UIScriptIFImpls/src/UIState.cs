/*
 * Presents the main window to tool handlers, scripts and add-ins through IUIState, adapting the
 * command context, the DataNavigator, the main frame and the panes. Commands are built by
 * reflection with the context as the first constructor argument. They run through
 * PresentationState while the worktable is suspended, and the table is refreshed afterwards. The
 * current batch id is the shared state: -1 means no batch is open. SetBatch stores the id, moves
 * the navigator to the batch and its first sample, refreshes the table and raises BatchChanged.
 * Opening or creating a batch closes the open one first, and recent batches are kept in the UI
 * configuration as a '|'-joined list of at most nine paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The state of the main quant window that its tool handlers, scripts and add-ins work on: the
    /// presentation state (the command context), the current batch, sample and compound (DataNavigator),
    /// the window and its panes. The window creates it once its panes exist.
    /// </summary>
    public partial class UIState : IUIState
    {
        /// <summary>
        /// Category passed to Trace.WriteLineIf by ShowExceptionMessage and ExceptionAbort.
        /// </summary>
        private const string CatError = "[ERROR] UIState";
        /// <summary>
        /// Cap of the recent-batch list; AddRecentBatch drops anything past the ninth entry.
        /// </summary>
        private const int MaxRecentBatches = 9;

        private readonly PresentationState m_presentationState;
        private readonly DataNavigator m_navigator;
        private readonly IMainFrame m_mainFrame;
        private readonly IToolbarsManager m_toolbarsManager;
        private readonly WorktablePane m_worktablePane;
        private readonly IStatusBar m_statusBar;
        private readonly ISynchronizeInvoke m_synchronizeInvoke;
        private readonly ScriptInterface m_scriptInterface;
        /// <summary>
        /// Created empty with the state and handed out through Constants for callers to fill.
        /// </summary>
        private readonly Dictionary<string, string> m_constants = new Dictionary<string, string>();
        /// <summary>
        /// -1 means no batch is open; the batch queries, the dialogs and the BatchDataSet wrapper
        /// all take their batch from this id.
        /// </summary>
        private short m_batchId = -1;
        /// <summary>
        /// Nesting count kept by BeginCommandGroup and EndCommandGroup; it never drops below zero.
        /// </summary>
        private int m_commandGroupDepth;
        /// <summary>
        /// True only while ExecuteCommandWithProgressDialog shows its dialog; read through
        /// IsExecutingCommand.
        /// </summary>
        private bool m_executingCommand;

        public UIState(PresentationState presentationState, DataNavigator navigator, IMainFrame mainFrame, IToolbarsManager toolbarsManager,
            WorktablePane worktablePane, IStatusBar statusBar, ISynchronizeInvoke synchronizeInvoke)
        {
            m_presentationState = presentationState;
            m_navigator = navigator;
            m_mainFrame = mainFrame;
            m_toolbarsManager = toolbarsManager;
            m_worktablePane = worktablePane;
            m_statusBar = statusBar;
            m_synchronizeInvoke = synchronizeInvoke;
            // Scripts see this state through the interface, which wraps this instance;
            // BeginRunScript hands it to the script host, and the compliance checks below go
            // through it.
            m_scriptInterface = new ScriptInterface(this);
        }

        /// <summary>Raised when a batch is created, opened, saved or closed (the window's title follows it).</summary>
        public event EventHandler BatchChanged;

        public PresentationState PresentationState { get { return m_presentationState; } }
        public DataNavigator DataNavigator { get { return m_navigator; } }
        /// <summary>
        /// Shortcut to the presentation state's command context, which holds the batch data set,
        /// the undo stack and the method-editing state used below.
        /// </summary>
        private AppCommandContext Context { get { return m_presentationState.Context; } }

        #region Commands

        /// <summary>Creates the command of <paramref name="commandType"/> on the context with the parameters and runs it.</summary>
        public object ExecuteCommand(IWin32Window parent, Type commandType, params object[] parameters)
        {
            // One slot more than the parameters because the context goes first; two parameters
            // give an array of three, and null parameters give just the context.
            object[] arguments = new object[(null == parameters ? 0 : parameters.Length) + 1];
            arguments[0] = Context;
            // a lone attribute (NameValue) goes to the constructor that takes the attributes (NameValue[])
            for (int i = 0; null != parameters && i < parameters.Length; i++)
                arguments[i + 1] = parameters[i] is NameValue ? new NameValue[] { (NameValue)parameters[i] } : parameters[i];
            // Activator picks the constructor whose parameter types fit the argument list, e.g.
            // (context, folder, fileName, false) for CmdOpenBatchTable in OpenBatch; when none
            // fits it throws MissingMethodException before the table is suspended.
            AppCommandBase command = (AppCommandBase)Activator.CreateInstance(commandType, arguments);
            // The table is suspended while the command changes the data set.
            m_worktablePane.SuspendTable();
            try
            {
                return m_presentationState.ExecuteCommand(command);
            }
            finally
            {
                // Runs on the failure path too, so the table never stays suspended after the
                // command throws.
                m_worktablePane.RefreshTable();
            }
        }

        /// <summary>Runs the command while a progress dialog shows its name; an error of the command is thrown here.</summary>
        public object ExecuteCommandWithProgressDialog(Type commandType, params object[] parameters)
        {
            // Set by the DoWork handler and read only after the dialog has closed.
            object result = null;
            using (ProgressDialog dialog = new ProgressDialog())
            {
                dialog.Text = Application.ProductName;
                // A type named CmdSaveBatch shows "SaveBatch..."; a name without the
                // case-sensitive "Cmd" prefix shows as it stands, without the dots.
                dialog.Message = commandType.Name.StartsWith("Cmd", StringComparison.Ordinal) ? commandType.Name.Substring(3) + "..." : commandType.Name;
                dialog.Marquee = true;
                // The command runs inside the dialog's DoWork handler, and its return value is
                // captured into result.
                dialog.DoWork += delegate(object sender, DoWorkEventArgs e) { result = ExecuteCommand(null, commandType, parameters); };
                // Raised before the dialog opens and cleared in finally, so IsExecutingCommand
                // reads false again even when showing the dialog throws.
                m_executingCommand = true;
                try
                {
                    dialog.ShowDialog(m_mainFrame);
                }
                finally
                {
                    m_executingCommand = false;
                }
                // A failure caught by the dialog is rethrown here, so callers see it as if the
                // command had run directly, and no result is returned.
                if (null != dialog.Exception)
                    throw dialog.Exception;
            }
            return result;
        }

        /// <summary>
        /// Whether a command runs on the progress dialog's worker thread: the data set is not to be read then
        /// (a DataTable is not safe to read while another thread changes it).
        /// </summary>
        public bool IsExecutingCommand { get { return m_executingCommand; } }

        public void BeginCommandGroup()
        {
            m_commandGroupDepth++;
        }

        public void EndCommandGroup()
        {
            // Surplus EndCommandGroup calls are ignored.
            if (0 < m_commandGroupDepth)
                m_commandGroupDepth--;
        }

        public bool CanUndo { get { return Context.CanUndo; } }
        public bool CanRedo { get { return Context.CanRedo; } }

        public void Undo()
        {
            Context.Undo();
            // Undo and redo change the data set through the context, not through ExecuteCommand,
            // so the table is refreshed here as well.
            m_worktablePane.RefreshTable();
        }

        public void Redo()
        {
            Context.Redo();
            m_worktablePane.RefreshTable();
        }

        #endregion

        #region Batch

        /// <summary>Creates the batch file <paramref name="fileName"/> in the QuantResults folder of <paramref name="folder"/> and shows it.</summary>
        public void NewBatch(string folder, string fileName)
        {
            // Only one batch is current at a time; CloseBatch returns at once when none is open.
            CloseBatch();
            // A batch made while compliance is installed keeps an audit trail.
            SetBatch(Context.BatchDataSet.NewBatchTable(folder, fileName, m_scriptInterface.Compliance.IsInstalled));
        }

        public void OpenBatch(string folder, string fileName)
        {
            CloseBatch();
            // The command's result is unboxed to the new batch id, so it must be a boxed short or
            // the cast throws.
            SetBatch((short)ExecuteCommand(m_mainFrame, typeof(CmdOpenBatchTable), folder, fileName, false));
            // The batch is recorded as recent only after the open has succeeded; an exception from
            // the command skips this step.
            AddRecentBatch(folder, fileName);
        }

        public void SaveBatch()
        {
            Context.BatchDataSet.SaveBatchTable(m_batchId);
            // Folder and name are read after the save, from the batch file of the current id.
            AddRecentBatch(BatchDirectory, BatchFileName);
            OnBatchChanged();
        }

        public void SaveBatchAs(string folder, string fileName)
        {
            Context.BatchDataSet.SaveBatchTableAs(m_batchId, folder, fileName);
            AddRecentBatch(folder, fileName);
            OnBatchChanged();
        }

        public void CloseBatch()
        {
            // With no batch open there is nothing to close, and no event is raised.
            if (-1 == m_batchId)
                return;
            short batchId = m_batchId;
            // The state is reset to -1 before the batch's table is closed, so the navigator, the
            // table refresh and BatchChanged handlers already see no batch.
            SetBatch(-1);
            Context.BatchDataSet.CloseBatchTable(batchId);
            m_worktablePane.RefreshTable();
        }

        private void SetBatch(short batchId)
        {
            m_batchId = batchId;
            m_navigator.NavigateBatch(batchId);
            if (-1 != batchId)
            {
                // Picks this batch's rows ordered by SampleID; batch 3 gives the filter "BatchID =
                // 3", and the first row then holds the lowest sample id.
                QuantitationDataSet.BatchRow[] samples = (QuantitationDataSet.BatchRow[])Context.BatchDataSet.Batch.Select("BatchID = " + batchId, "SampleID");
                // An empty batch leaves the navigator on the batch with no sample chosen.
                if (0 < samples.Length)
                    m_navigator.NavigateSample(batchId, samples[0].SampleID);
            }
            // The refresh and the event also run for -1, which is how CloseBatch clears the view
            // and updates the title.
            m_worktablePane.RefreshTable();
            OnBatchChanged();
        }

        private void OnBatchChanged()
        {
            // The delegate is copied to a local so a handler removed between the check and the
            // call cannot leave a null to invoke.
            EventHandler handler = BatchChanged;
            if (null != handler)
                handler(this, EventArgs.Empty);
        }

        private BatchFile CurrentBatchFile
        {
            // Null when no batch is open or the id is not among the data set's batch files;
            // HasBatch, BatchDirectory, BatchFileName and IsBatchDirty build on it.
            get { return -1 != m_batchId && Context.BatchDataSet.BatchFiles.Contains(m_batchId) ? Context.BatchDataSet.BatchFiles[m_batchId] : null; }
        }

        public bool HasBatch { get { return null != CurrentBatchFile; } }

        public string BatchDirectory
        {
            // Trailing separators of either slash kind are trimmed, e.g. "C:\Batches\" gives
            // "C:\Batches".
            get { return null == CurrentBatchFile ? null : CurrentBatchFile.DataPath.TrimEnd(Path.DirectorySeparatorChar, '\\', '/'); }
        }

        public string BatchFileName { get { return null == CurrentBatchFile ? null : CurrentBatchFile.FileName; } }
        public bool IsBatchDirty { get { return null != CurrentBatchFile && CurrentBatchFile.IsDirty; } }

        /// <summary>The recent batches, newest first, as full paths (folder and file name), from the configuration.</summary>
        public string[] GetRecentBatches()
        {
            string value = UIConfiguration.RecentBatches;
            // An empty or missing setting gives no entries; otherwise the value is split at '|',
            // the separator that AddRecentBatch joins with.
            return String.IsNullOrEmpty(value) ? new string[0] : value.Split('|');
        }

        public void ClearRecentBatches()
        {
            UIConfiguration.RecentBatches = String.Empty;
        }

        public void AddRecentBatch(string batchPath, string batchFile)
        {
            List<string> recent = new List<string>(GetRecentBatches());
            string path = Path.Combine(batchPath, batchFile);
            // Paths compare without regard to case, so reopening a batch under different casing
            // moves it to the top instead of adding a second entry.
            recent.RemoveAll(delegate(string item) { return String.Equals(item, path, StringComparison.OrdinalIgnoreCase); });
            recent.Insert(0, path);
            // With nine entries and a new path, the list holds ten after the insert, and the tenth
            // and oldest entry is removed.
            if (MaxRecentBatches < recent.Count)
                recent.RemoveRange(MaxRecentBatches, recent.Count - MaxRecentBatches);
            UIConfiguration.RecentBatches = String.Join("|", recent.ToArray());
        }

        #endregion

        #region Current items

        public short CurrentBatchId { get { return m_batchId; } }
        public short CurrentSampleId { get { return m_navigator.SampleId; } }
        public short CurrentCompoundId { get { return m_navigator.CompoundId; } }
        public short CurrentQualifierId { get { return m_navigator.QualifierId; } }
        /// <summary>
        /// -1 when there is no current compound row or its PrimaryHitPeakID is DBNull.
        /// </summary>
        public short CurrentPeakId { get { QuantitationDataSet.TargetCompoundRow row = CurrentCompoundRow; return null == row || row.IsNull("PrimaryHitPeakID") ? (short)-1 : row.PrimaryHitPeakID; } }
        /// <summary>
        /// Always -1; no calibration level is tracked here.
        /// </summary>
        public short CurrentLevelId { get { return -1; } }
        /// <summary>
        /// A sample counts only when a batch is open and the navigator holds a sample id other than
        /// -1.
        /// </summary>
        public bool IsCurrentSampleValid { get { return HasBatch && -1 != CurrentSampleId; } }
        public bool IsCurrentTargetCompoundValid { get { return null != CurrentCompoundRow; } }

        private QuantitationDataSet.TargetCompoundRow CurrentCompoundRow
        {
            // Looked up by batch, sample and compound ids; null when no row matches, including
            // when no batch is open (id -1).
            get { return Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, CurrentSampleId, CurrentCompoundId); }
        }

        public bool HasIstd
        {
            // Requires an existing row whose ISTDCompoundID is neither DBNull nor -1;
            // CurrentIstdCompoundId and CurrentIstdCompoundName check this first.
            get { QuantitationDataSet.TargetCompoundRow row = CurrentCompoundRow; return null != row && !row.IsNull("ISTDCompoundID") && -1 != row.ISTDCompoundID; }
        }

        public short CurrentIstdCompoundId
        {
            get { return HasIstd ? CurrentCompoundRow.ISTDCompoundID : (short)-1; }
        }

        public string CurrentIstdCompoundName
        {
            get
            {
                if (!HasIstd)
                    return null;
                // The ISTD is looked up as a compound of the same batch and sample; the name is
                // null when that row is missing or its name is DBNull.
                QuantitationDataSet.TargetCompoundRow istd = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, CurrentSampleId, CurrentIstdCompoundId);
                return null == istd || istd.IsNull("CompoundName") ? null : istd.CompoundName;
            }
        }

        public void NavigateSample(short sampleId)
        {
            // The navigator gets the batch id from this state; compound navigation below passes
            // only the compound id.
            m_navigator.NavigateSample(m_batchId, sampleId);
        }

        public void NavigateCompound(short compoundId)
        {
            m_navigator.NavigateCompound(compoundId);
        }

        #endregion

        #region Window and panes

        public InstrumentType InstrumentType { get { return m_presentationState.InstrumentType; } }
        public IMainFrame MainFrame { get { return m_mainFrame; } }
        public IToolbarsManager ToolbarsManager { get { return m_toolbarsManager; } }
        public IScriptInterface ScriptInterface { get { return m_scriptInterface; } }
        public ISynchronizeInvoke SynchronizeInvoke { get { return m_synchronizeInvoke; } }
        public IDictionary<string, string> Constants { get { return m_constants; } }

        /// <summary>The pane that has the focus; the batch table when none has.</summary>
        public IPane ActivePane
        {
            // Order of choice: a focused plot pane, then the chromatogram pane if it is a Control
            // holding the focus, then the method table while a method is edited, else the
            // worktable. With no focus anywhere and no method editing, the worktable is returned.
            get { return FocusedPlotPane ?? (ChromSpecPane is Control && ((Control)ChromSpecPane).ContainsFocus ? (IPane)ChromSpecPane : EditingMethod ? (IPane)MethodTablePane : m_worktablePane); }
        }
        public IWorktablePane WorktablePane { get { return m_worktablePane; } }
        public IStatusBar StatusBar { get { return m_statusBar; } }
        // The method-editing panes and the chromatogram pane are the window's (set once it has made them).
        public ISampleDataPane SampleDataPane { get { return m_sampleDataPane; } }
        public IMetricsPlot MetricsPlot { get { return m_metricsPlot; } }
        public IChromSpecPane ChromSpecPane { get; set; }
        public ICalCurvePane CalCurvePane { get { return m_calCurvePane; } }
        public IMethodTasksPane MethodTasksPane { get; set; }
        public IMethodErrorListPane MethodErrorListPane { get; set; }
        public IMethodTablePane MethodTablePane { get; set; }
        /// <summary>
        /// Reads return the same window until it is disposed, then a new one owned by the main
        /// frame.
        /// </summary>
        public ICompoundsAtAGlance CompoundsAtAGlanceView { get { return GetCompoundsAtAGlance(); } }

        public IEditMethodState EditMethodState
        {
            // Each read makes a new wrapper around the presentation state's edit-method state.
            get { return new EditMethodStateItem(m_presentationState.EditMethodState); }
        }

        public IBatchDataSet BatchDataSet
        {
            // The delegate reads m_batchId each time it is called, so the wrapper sees the id
            // current at that moment rather than the id at creation.
            get { return new BatchDataSetItem(Context, delegate { return m_batchId; }); }
        }

        public IMethodDataSet MethodDataSet
        {
            get { return new MethodDataSetItem(Context); }
        }

        public IPane GetPane(string paneId)
        {
            // The worktable is matched by Name first; other ids go to the plot panes, and the
            // result is null when none matches.
            return paneId == m_worktablePane.Name ? m_worktablePane : GetPlotPane(paneId);
        }

        public void ShowExceptionMessage(Exception ex)
        {
            // Traced under CatError when ts.TraceError is true, then shown to the user over the
            // main frame.
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(m_mainFrame, ex);
        }

        public void ExceptionAbort(Exception ex)
        {
            // Only traced; the user sees no message.
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
        }

        public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A null caption falls back to the application's product name.
            return Utilities.ShowMessage(m_mainFrame, message, caption ?? Application.ProductName, buttons, icon);
        }

        public void CloseMainForm()
        {
            // Only an IMainFrame that is a WinForms Form can be closed here; any other main frame
            // is left open.
            Form form = m_mainFrame as Form;
            if (null != form)
                form.Close();
        }

        public void ShowAboutBox()
        {
            using (AboutBoxDialog dialog = new AboutBoxDialog())
            {
                // Shows the details of the entry assembly, the running program, rather than those
                // of this library.
                dialog.AssemblyToShow = Assembly.GetEntryAssembly();
                dialog.ShowDialog(m_mainFrame);
            }
        }

        public ISelectRowsDialog CreateSelectRowsDialog()
        {
            // Each dialog takes the context and the batch and sample ids current at creation.
            return new SelectRowsDialog(Context, m_batchId, CurrentSampleId);
        }

        public IShiftRetentionTimeDialog CreateShiftRetentionTimeDialog() { return new ShiftRetentionTimeDialog(Context, m_batchId, CurrentSampleId); }
        public IAverageQualifierRatiosDialog CreateAverageQualifierRatiosDialog() { return new AverageQualifierRatiosDialog(Context, m_batchId, CurrentSampleId); }

        /// <summary>Writes the graphics settings of the panes for the report graphics (see UIConfiguration.SaveGraphicsSettings).</summary>
        public void SaveGraphicsSettingsTo(string file)
        {
            UIConfiguration.SaveGraphicsSettings(file);
        }

        #endregion

        #region Method editing

        /// <summary>
        /// Needs an open batch as well as the context's consent to start editing.
        /// </summary>
        public bool CanEditMethod { get { return HasBatch && Context.CanStartMethodEditing; } }
        public bool EditingMethod { get { return Context.EditingMethod; } }

        #endregion

        #region Scripts and compliance

        /// <summary>Runs a C# script (a method body, as the script host takes it) on the context; CustomStub is the script interface.</summary>
        public IAsyncResult BeginRunScript(Stream stream, AsyncCallback callback, object asyncState)
        {
            // The whole text is read from the stream's current position to its end before the
            // table is suspended.
            string text = new StreamReader(stream).ReadToEnd();
            // The table stays suspended until EndRunScript, so every BeginRunScript must be paired
            // with it.
            m_worktablePane.SuspendTable();
            // Passes the context's assembly and the script-interface assemblies as references,
            // imports the IUIState namespace, sets the language to "C#" and gives
            // m_scriptInterface to the script.
            return Context.BeginScript(
                new string[] { typeof(AppCommandContext).Assembly.Location },
                new string[] { typeof(IUIState).Assembly.Location, typeof(UIState).Assembly.Location },
                new string[] { typeof(IUIState).Namespace },
                false, "C#", new StringReader(text), m_scriptInterface, callback, asyncState);
        }

        public object EndRunScript(IAsyncResult result)
        {
            try
            {
                return Context.EndScript(result);
            }
            finally
            {
                // The table is refreshed even when the script failed and EndScript throws.
                m_worktablePane.RefreshTable();
            }
        }

        public bool PerformCompliancePreCommand(IWin32Window parent, string commandName, string action)
        {
            // Without compliance every command is allowed; otherwise the answer is the permission
            // for commandName alone.
            return !m_scriptInterface.Compliance.IsInstalled || m_scriptInterface.Compliance.HasPermission(commandName);
        }

        public bool IsAuditTrailing
        {
            // True only when compliance is installed and the batch data set's AuditTrail flag is
            // set.
            get { return m_scriptInterface.Compliance.IsInstalled && Context.BatchDataSet.AuditTrail; }
        }

        public void ShowAuditTrailView()
        {
            string log = Path.Combine(Compliance.ComplianceFactory.HomeFolder, "audittrail.log");
            // The whole log from the compliance home folder is shown in a message box; a missing
            // file shows a fixed text instead.
            ShowMessage(File.Exists(log) ? File.ReadAllText(log) : "The audit trail is empty.", "Audit Trail", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}

/*
 * Builds and runs the main quant window. The constructor creates the command context, presentation
 * state and navigator, docks the batch table, chromatogram pane, status strip and plot panes,
 * wires the batch events, and then builds the tools from the embedded Toolbars.xml. Once the
 * window is shown it may run the compliance logon and open the start batch; on each idle pass it
 * refreshes the tool states, the title and the status text, and on closing it asks whether to
 * save. It also serves the frame interface: layouts stored as XML, table modes, help, and small
 * table dialogs for the batch properties and the options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The main quant window: the batch table, the menus, toolbars and context menu of the tool handlers
    /// (built from Resources/Toolbars.xml), and the status bar with the current batch, sample and compound.
    /// </summary>
    public partial class MainForm : Form, IMainFrame
    {
        /// <summary>
        /// Category written with the errors traced in OnShown.
        /// </summary>
        private const string CatError = "[ERROR] MainForm";
        private const string AppTitle = "Quantitative Analysis";

        /// <summary>
        /// Created first, because the compliance, the presentation state and, through them, the
        /// navigator and the panes are all built on it.
        /// </summary>
        private readonly AppCommandContext m_context;
        private readonly PresentationState m_presentationState;
        private readonly DataNavigator m_navigator;
        private readonly ToolManager m_toolManager = new ToolManager();
        private readonly WorktablePane m_worktablePane;
        private readonly ChromSpecPane m_chromSpecPane = new ChromSpecPane();
        private readonly StatusStrip m_statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel m_statusLabel = new ToolStripStatusLabel();
        private readonly UIState m_uiState;
        /// <summary>
        /// Set by SetStartBatch before the window is shown; a null batch file means OnShown opens
        /// no batch.
        /// </summary>
        private string m_startBatchPath;
        private string m_startBatchFile;
        // The compliance the commands are checked and audited against, when it is installed.
        private readonly Compliance.ICompliance m_compliance;

        /// <summary>
        /// The order matters: the context comes before compliance and the presentation state, the
        /// panes before the UI state that takes them, the method panes before InitTools because the
        /// tool map needs their host, and SetupTools after InitTools because it reads the tools
        /// that InitTools built.
        /// </summary>
        public MainForm(InstrumentType instrumentType)
        {
            m_context = new AppCommandContext();
            m_context.NumberFormat = new NumericFormat(instrumentType);
            // Without compliance m_compliance stays null, and OnShown and Dispose both check for
            // that.
            if (Compliance.ComplianceFactory.IsInstalled)
            {
                m_compliance = Compliance.ComplianceFactory.CreateInstance(m_context);
                m_context.ComplianceLight = m_compliance;
            }
            m_presentationState = new PresentationState(m_context, instrumentType);
            m_navigator = new DataNavigator(m_presentationState);
            m_worktablePane = new WorktablePane(m_navigator);
            m_worktablePane.Dock = DockStyle.Fill;
            m_statusLabel.Spring = true;
            m_statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_statusStrip.Items.Add(m_statusLabel);
            // WinForms docks children from the back of the z-order to the front, so controls added
            // later dock first. The status strip takes the bottom edge, then the chromatogram
            // pane, then the splitter, and the batch table (later the split that replaces it)
            // fills the rest.
            Controls.Add(m_worktablePane);
            // The chromatogram pane below the batch table follows the navigation; its deconvoluted
            // components are those of the batch last opened or created.
            Splitter splitter = new Splitter();
            splitter.Dock = DockStyle.Bottom;
            m_chromSpecPane.Dock = DockStyle.Bottom;
            m_chromSpecPane.Height = 300;
            m_chromSpecPane.SetDataNavigator(m_navigator);
            Controls.Add(splitter);
            Controls.Add(m_chromSpecPane);
            // Each created or opened batch replaces the analysis context's current batch with a
            // new Batch for the event's batch id, and closing a batch clears it to null.
            BatchEventHandler setCurrentBatch = delegate(object sender, BatchEventArgs e) { Analysis.BatchAnalysisContext.CurrentBatch = new Analysis.Batch(m_context, e.BatchID); };
            m_context.BatchFileCreated += setCurrentBatch;
            m_context.BatchFileOpened += setCurrentBatch;
            m_context.BatchFileClosed += delegate { Analysis.BatchAnalysisContext.CurrentBatch = null; };
            Controls.Add(m_statusStrip);

            // Built only after the panes and the status strip exist, since its constructor takes
            // them.
            m_uiState = new UIState(m_presentationState, m_navigator, this, m_toolManager, m_worktablePane, new UIScriptIFImpls.StatusBar(m_statusStrip), this);
            m_uiState.ChromSpecPane = m_chromSpecPane;
            // The title is refreshed at once when the batch changes, not only on the next idle
            // pass.
            m_uiState.BatchChanged += delegate { UpdateTitle(); };
            // The tool manager has to know the UI state before InitTools builds the tools.
            m_toolManager.UIState = m_uiState;
            AddPlotPanes();

            Name = "MainForm";
            Text = AppTitle;
            ClientSize = new Size(1000, 760);
            StartPosition = FormStartPosition.CenterScreen;

            // The method-editing panes (012), shown while a method is edited; the method table's toolbars are Toolbars.xml's.
            m_presentationState.SynchronizeInvoke = this;
            // MethodPanes adds its hidden host, tasks and error panes to the form and subscribes
            // to the editing events; its table host must exist before InitTools registers it.
            MethodPanes methodPanes = new MethodPanes(this, m_presentationState, m_toolManager, m_worktablePane);
            InitTools(methodPanes.TableHost);
            // Given only after the tools are built.
            m_chromSpecPane.ToolbarsManager = m_toolManager;
            methodPanes.SetupTools();
            m_uiState.MethodTablePane = methodPanes.Table;
            m_uiState.MethodTasksPane = methodPanes.Tasks;
            m_uiState.MethodErrorListPane = methodPanes.Errors;
        }

        /// <summary>The state the tool handlers work on.</summary>
        public UIState UIState { get { return m_uiState; } }
        public WorktablePane WorktablePane { get { return m_worktablePane; } }
        public ChromSpecPane ChromSpecPane { get { return m_chromSpecPane; } }
        public ToolManager ToolManager { get { return m_toolManager; } }

        /// <summary>The batch to open once the window is shown (the command line's BatchPath and BatchFile).</summary>
        public void SetStartBatch(string batchPath, string batchFile)
        {
            m_startBatchPath = batchPath;
            m_startBatchFile = batchFile;
        }

        /// <summary>
        /// The map gives the tool manager each control under a key: the form's name, the panes'
        /// names, the sample and compound band names for the two grids, the plot panes and the
        /// method host. A repeated key makes Dictionary.Add throw.
        /// </summary>
        private void InitTools(Control methodTable)
        {
            // Texts of the tools are keys of Tools.resx; a missing one shows the tool id.
            ResourceManager resources = new ResourceManager(typeof(MainForm).Namespace + ".Tools", typeof(MainForm).Assembly);
            Dictionary<string, Control> controls = new Dictionary<string, Control>();
            controls.Add(Name, this);
            controls.Add(m_worktablePane.Name, m_worktablePane);
            controls.Add(m_chromSpecPane.Name, m_chromSpecPane);
            controls.Add(WorktablePane.SampleBand, m_worktablePane.SampleGrid);
            controls.Add(WorktablePane.CompoundBand, m_worktablePane.CompoundGrid);
            AddPlotPaneControls(controls);
            controls.Add(methodTable.Name, methodTable);
            // The resource stream is disposed as soon as InitializeTools has read it.
            using (Stream xml = typeof(MainForm).Assembly.GetManifestResourceStream(typeof(MainForm).Namespace + ".Toolbars.xml"))
            {
                m_toolManager.InitializeTools(resources, controls, xml);
            }
        }

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Attached on load and detached in OnClosed, so the idle refresh never runs on a
            // closed window.
            Application.Idle += Application_Idle;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // With compliance installed the user logs on first when its configuration requires it; a
            // configuration that cannot be used, or a cancelled logon, closes the window.
            if (null != m_compliance)
            {
                // Only a SecurityException from InitConfiguration is handled here: it is traced,
                // shown, and the window closes before any logon or batch is opened.
                try
                {
                    m_compliance.InitConfiguration();
                }
                catch (System.Security.SecurityException ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    m_uiState.ShowExceptionMessage(ex);
                    Close();
                    return;
                }
                // The logon dialog appears only when the configuration requires it; any result
                // other than OK closes the window.
                if (m_compliance.LogonRequired)
                using (Dialogs.LogonUserDialog logon = new Dialogs.LogonUserDialog())
                {
                    logon.Compliance = m_compliance;
                    if (DialogResult.OK != logon.ShowDialog(this))
                    {
                        Close();
                        return;
                    }
                }
            }
            // The batch path is passed as given, even when null. A failure to open is traced and
            // shown, but the window stays open with no batch.
            if (null != m_startBatchFile)
            {
                try
                {
                    OpenBatchHelper.Do(m_uiState, m_startBatchPath, m_startBatchFile);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    m_uiState.ShowExceptionMessage(ex);
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Base handlers run first, so the save question is asked only when nothing has
            // cancelled the close already; AskSave returning false keeps the window open.
            base.OnClosing(e);
            if (!e.Cancel && !SaveCloseBatchHelper.AskSave(m_uiState))
                e.Cancel = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Detached before the base close so no idle pass runs during teardown.
            Application.Idle -= Application_Idle;
            base.OnClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The panes go first: they still let go of the context's events.
            base.Dispose(disposing);
            if (disposing)
            {
                // The pane lets go of the presentation state's events before the state goes.
                m_chromSpecPane.Dispose();
                // The navigator goes before the presentation state it was built on, and that
                // before the context; the compliance, created from the context, is disposed last.
                m_toolManager.Dispose();
                m_navigator.Dispose();
                m_presentationState.Dispose();
                m_context.Dispose();
                if (null != m_compliance)
                    m_compliance.Dispose();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The tool of a shortcut gets its state before the key runs it.
            if (ToolStripManager.IsValidShortcut(keyData))
            {
                // Only keys that are valid shortcuts are looked up, and a key with no menu item is
                // left alone. Either way the base then processes the key, so a found tool runs
                // with its state just refreshed.
                ToolStripMenuItem tool = m_toolManager.FindItemByShortcut(keyData);
                if (null != tool)
                    m_toolManager.SetToolState(tool);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // The tools' states read the data set, which a command may be changing on another thread.
            if (m_uiState.IsExecutingCommand)
                return;
            // Runs on every idle pass while no command executes; the title and status setters
            // below skip unchanged text to avoid repainting.
            m_toolManager.UpdateToolState(this);
            UpdateTitle();
            UpdateStatus();
        }

        private void UpdateTitle()
        {
            // For example, with batch file b1.batch.bin open and unsaved changes, the title is
            // "Quantitative Analysis - b1.batch.bin *"; with no batch it is just the application
            // title.
            string title = m_uiState.HasBatch
                ? String.Format(CultureInfo.CurrentCulture, "{0} - {1}{2}", AppTitle, m_uiState.BatchFileName, m_uiState.IsBatchDirty ? " *" : String.Empty)
                : AppTitle;
            if (Text != title)
                Text = title;
        }

        private void UpdateStatus()
        {
            string status;
            if (!m_uiState.HasBatch)
            {
                status = "No batch";
            }
            else
            {
                // FindBy returns null when no row has the current ids, for example when no sample
                // is selected; that row, or a null name, shows as "-".
                QuantitationDataSet.BatchRow sample = m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_uiState.CurrentBatchId, m_uiState.CurrentSampleId);
                QuantitationDataSet.TargetCompoundRow compound = m_context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_uiState.CurrentBatchId, m_uiState.CurrentSampleId, m_uiState.CurrentCompoundId);
                status = String.Format(CultureInfo.CurrentCulture, "Batch: {0}   Sample: {1}   Compound: {2}",
                    Path.Combine(m_uiState.BatchDirectory, m_uiState.BatchFileName),
                    null == sample || sample.IsNull("SampleName") ? "-" : sample.SampleName,
                    null == compound || compound.IsNull("CompoundName") ? "-" : compound.CompoundName);
            }
            if (m_statusLabel.Text != status)
                m_statusLabel.Text = status;
        }

        #endregion

        #region IMainFrame

        public string[] GetToolbarIds()
        {
            return ToolStripToolbar.GetIds(this);
        }

        public IToolbar GetToolbar(string id)
        {
            return ToolStripToolbar.Find(this, id);
        }

        /// <summary>
        /// Writes the layout: &lt;Layout Width="" Height="" StatusBar="" TableMode=""&gt;&lt;Toolbar Id="" Visible=""/&gt;...
        /// </summary>
        public void SaveLayout(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Layout");
            doc.AppendChild(root);
            root.SetAttribute("Width", Width.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("Height", Height.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("StatusBar", XmlConvert.ToString(m_statusStrip.Visible));
            root.SetAttribute("TableMode", m_worktablePane.FlatTableMode ? "Flat" : m_worktablePane.HorizontalNestedTableMode ? "Horizontal" : "Vertical");
            foreach (string id in GetToolbarIds())
            {
                XmlElement toolbar = doc.CreateElement("Toolbar");
                toolbar.SetAttribute("Id", id);
                toolbar.SetAttribute("Visible", XmlConvert.ToString(GetToolbar(id).Visible));
                root.AppendChild(toolbar);
            }
            doc.Save(stream);
        }

        public void LoadLayout(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            // GetAttribute returns an empty string for a missing attribute, and XmlConvert rejects
            // that with a FormatException, so Width, Height and StatusBar are all required.
            Size = new Size(XmlConvert.ToInt32(root.GetAttribute("Width")), XmlConvert.ToInt32(root.GetAttribute("Height")));
            m_statusStrip.Visible = XmlConvert.ToBoolean(root.GetAttribute("StatusBar"));
            SetTableMode(root.GetAttribute("TableMode"));
            foreach (XmlElement toolbar in root.SelectNodes("Toolbar"))
            {
                // Toolbar ids that no longer match a toolbar are skipped; toolbars the file does
                // not mention keep their current visibility.
                IToolbar bar = GetToolbar(toolbar.GetAttribute("Id"));
                if (null != bar)
                    bar.Visible = XmlConvert.ToBoolean(toolbar.GetAttribute("Visible"));
            }
        }

        /// <summary>
        /// The window size is left as it is; only the status bar, the toolbars and the table mode
        /// are reset.
        /// </summary>
        public void ResetLayout()
        {
            m_statusStrip.Visible = true;
            foreach (string id in GetToolbarIds())
                GetToolbar(id).Visible = true;
            SetTableMode("Vertical");
        }

        private void SetTableMode(string mode)
        {
            // Any value other than Flat or Horizontal, the empty string included, selects the
            // vertical nested mode.
            if ("Flat" == mode)
                m_worktablePane.FlatTableMode = true;
            else if ("Horizontal" == mode)
                m_worktablePane.HorizontalNestedTableMode = true;
            else
                m_worktablePane.VerticalNestedTableMode = true;
        }

        /// <summary>The layouts 1-3: the batch table nested vertically, horizontally, or flat (the only pane so far).</summary>
        public new void Layout(int pattern)
        {
            // Pattern 1 gives vertical and 2 horizontal; any other number, 3 or otherwise, gives
            // flat.
            SetTableMode(1 == pattern ? "Vertical" : 2 == pattern ? "Horizontal" : "Flat");
        }

        /// <summary>The batch table is the window's only pane; it fills the window already.</summary>
        public void MaximizePane(string paneKey)
        {
            // paneKey is not used.
            m_worktablePane.Visible = true;
        }

        public void ShowHelpContents() { Utilities.ShowHelpContents(this); }
        public void ShowHelpIndex() { Utilities.ShowHelpIndex(this); }
        public void ShowHelpSearch() { Utilities.ShowHelpSearch(this); }
        public void ShowHelpQuantitationDataSet() { Utilities.ShowHelpContents(this); }

        /// <summary>Shows the attributes of the current batch (name, audit trail, analysis times...).</summary>
        public void ShowBatchPropertiesDialog()
        {
            // Keyed by the current batch id from the UI state.
            BatchFile file = m_context.BatchDataSet.BatchFiles[m_uiState.CurrentBatchId];
            DataTable table = new DataTable("Properties");
            table.Columns.Add("Property");
            table.Columns.Add("Value");
            table.Rows.Add("Batch file", file.BatchFilePath);
            table.Rows.Add("Batch state", file.BatchState.ToString());
            // The sample count is the number of batch rows matching a filter such as "BatchID = 3"
            // when the file's ID is 3.
            table.Rows.Add("Samples", m_context.BatchDataSet.Batch.Select("BatchID = " + file.ID).Length.ToString(CultureInfo.CurrentCulture));
            // Each public instance property without index parameters becomes one row;
            // Convert.ToString turns a null value into an empty string.
            foreach (PropertyInfo property in file.BatchAttributes.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length == 0)
                    table.Rows.Add(property.Name, Convert.ToString(property.GetValue(file.BatchAttributes, null), CultureInfo.CurrentCulture));
            }
            ShowTableDialog("Batch Properties", table, false);
        }

        /// <summary>Edits the settings of the configuration file (the folders, the script folder, the error reporting).</summary>
        public void ShowOptionsDialog()
        {
            // With no configuration the table stays empty and nothing is written back.
            System.Configuration.Configuration config = AppConfiguration.Configuration;
            DataTable table = new DataTable("Options");
            // The setting names are read-only, so the keys used to write back below cannot be
            // edited.
            table.Columns.Add("Setting").ReadOnly = true;
            table.Columns.Add("Value");
            if (null != config)
            {
                foreach (KeyValueConfigurationElement element in config.AppSettings.Settings)
                    table.Rows.Add(element.Key, element.Value);
            }
            table.AcceptChanges();
            // Closing the dialog other than with OK leaves the settings as they were.
            if (!ShowTableDialog("Options", table, true) || null == config)
                return;
            // Every row is written back, edited or not, and an emptied cell becomes an empty
            // string.
            foreach (DataRow row in table.Rows)
                config.AppSettings.Settings[(string)row["Setting"]].Value = row.IsNull("Value") ? String.Empty : (string)row["Value"];
        }

        /// <summary>
        /// Returns true only when OK closes the dialog; the form and its grid and button are
        /// disposed when it returns.
        /// </summary>
        private bool ShowTableDialog(string title, DataTable table, bool editable)
        {
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ReadOnly = !editable;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.DataSource = table;
                Button ok = new Button();
                ok.Text = "OK";
                ok.Dock = DockStyle.Bottom;
                ok.DialogResult = DialogResult.OK;
                form.Text = title;
                form.ClientSize = new Size(520, 360);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowInTaskbar = false;
                form.Controls.Add(grid);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return DialogResult.OK == form.ShowDialog(this);
            }
        }

        public void ShowOutlierNavigator()
        {
            m_uiState.ShowMessage("The outlier navigator is not in this window yet.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}

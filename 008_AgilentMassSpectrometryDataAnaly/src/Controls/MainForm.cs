/*
 * Main window of the library editor. It hosts a compound grid, a spectrum plot and a spectrum
 * properties grid, and all three share one UIContext. The constructor passes that context to each
 * pane and subscribes to its library and command events, and each of those events refreshes the
 * title bar and the status-bar counts. OnLoad builds the tools from embedded XML definitions and
 * starts recomputing tool states on every idle pass. On closing, the form offers to save the
 * library and persists whether the properties pane is visible. On disposal, the tool manager and
 * UI state are released first and the shared context last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Compound = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid.CompoundGridPane;
using Spectrum = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot.SpectrumPlotPane;
using PropertiesPane = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid.PropertiesGridPane;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls
{
    public partial class MainForm : Form
    {
        #region Constants

        /// <summary>
        /// Trace category written by Dispose when verbose tracing is on.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] MainForm";
        /// <summary>
        /// Pane ids become the keys of the dictionary that InitTools passes to
        /// ToolManager.InitializeTools; PaneId_MainForm is also assigned as the form's Name in
        /// InitializeComponent.
        /// </summary>
        private const string PaneId_MainForm = "MainForm";
        private const string PaneId_Compounds = "CompoundsPane";
        private const string PaneId_Spectrum = "SpectrumPane";
        private const string PaneId_Properties = "PropertiesPane";

        #endregion

        #region Instance Data

        /// <summary>
        /// Created once in the constructor and shared by every pane; Dispose releases it and sets
        /// it to null.
        /// </summary>
        private UIContext m_uiContext;
        private UIState m_uiState;
        private ToolManager m_toolManager;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary/>
        public MainForm()
        {
            InitializeComponent();
            Icon = Properties.Resources.LibraryEditor;

            // The one context is handed to all three panes, so the properties grid receives the
            // selection and property-change events that the context raises.
            m_uiContext = new UIContext();

            m_compoundGridPane.CompoundGridView.UIContext = m_uiContext;
            m_spectrumPlotPane.SpectrumPlotControl.UIContext = m_uiContext;
            m_spectrumPropertiesGridPane.PropertiesGridControl.UIContext = m_uiContext;

            // UIState wraps this form; the tool manager receives it here, and OnClosing passes it
            // to SaveLibraryHelper.
            m_uiState = new UIState(this);
            m_toolManager = new ToolManager();
            m_toolManager.UIState = m_uiState;

            // Every library, count and command-end event routes to UpdateTitle, which keeps the
            // caption and the status counts current.
            m_uiContext.LibraryClosing += new EventHandler(UIContext_LibraryClosing);
            m_uiContext.LibraryOpened += new EventHandler(UIContext_LibraryOpened);
            m_uiContext.LibraryCreated += new EventHandler(UIContext_LibraryCreated);
            m_uiContext.CompoundCountChanged += new EventHandler(UIContext_CompoundCountChanged);
            m_uiContext.CommandStart += new EventHandler<Commands.CommandEventArgs>(UIContext_CommandStart);
            m_uiContext.CommandEnd += new EventHandler<Commands.CommandEventArgs>(UIContext_CommandEnd);

            // Runs before any library is open, so the caption is just the application name and the
            // three count labels are cleared to null.
            UpdateTitle();
        }

        #endregion

        #region Public/Internal Method/Properties

        internal UIContext                                      UIContext                       { get { return m_uiContext; } }
        internal UIState                                        UIState                         { get { return m_uiState; } }
        internal ToolManager                                    ToolManager                     { get { return m_toolManager; } }
        internal Compound                                       CompoundGridPane                { get { return m_compoundGridPane; } }
        internal SpectrumPlot.SpectrumPlotPane                  SpectrumPlotPane                { get { return m_spectrumPlotPane; } }
        internal PropertiesPane                                 SpectrumPropertiesPane          { get { return m_spectrumPropertiesGridPane; } }
        /// <summary>
        /// Inverts Panel2Collapsed, so true means the properties pane is shown.
        /// </summary>
        internal bool                                           SpectrumPropertiesPaneVisible   { get { return !m_splitContainerSpectrum.Panel2Collapsed; } set { m_splitContainerSpectrum.Panel2Collapsed = !value; } }

        /// <summary>
        /// Checks the panes in a fixed order (compounds, spectrum, properties) and returns the
        /// first one that contains focus; returns null when focus is on none of them, for example
        /// on the status strip.
        /// </summary>
        internal Control                                        ActivePane
        {
            get
            {
                if (m_compoundGridPane.ContainsFocus)
                {
                    return m_compoundGridPane;
                }
                if (m_spectrumPlotPane.ContainsFocus)
                {
                    return m_spectrumPlotPane;
                }
                if (m_spectrumPropertiesGridPane.ContainsFocus)
                {
                    return m_spectrumPropertiesGridPane;
                }
                return null;
            }
        }

        #endregion

        #region Instance Methods

        private void InitTools()
        {
            // IgnoreCase lets tool resource lookups match keys regardless of letter case.
            ResourceManager toolResourceManager = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers.ToolDefinitions", typeof(MainForm).Assembly);
            toolResourceManager.IgnoreCase = true;

            Dictionary<String, Control> uiContexts = new Dictionary<string, Control>();
            uiContexts.Add(PaneId_MainForm, this);
            uiContexts.Add(PaneId_Compounds, m_compoundGridPane);
            uiContexts.Add(PaneId_Spectrum, m_spectrumPlotPane);
            uiContexts.Add(PaneId_Properties, m_spectrumPropertiesGridPane);

            // The stream is disposed as soon as InitializeTools returns, so the definitions must
            // be fully read within that call.
            using (MemoryStream xmlStream = new MemoryStream(Properties.Resources.ToolDefinitions))
            {
                m_toolManager.InitializeTools(toolResourceManager, uiContexts, xmlStream);
            }
        }

        #endregion

        #region Event Handlers/Overrides

        /// <summary>
        /// Tools are initialised before Application.Idle is hooked, so UpdateToolState never runs
        /// against an uninitialised tool manager; the properties pane visibility is restored from
        /// user settings.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitTools();
            m_compoundGridPane.CompoundGridView.InitColumns();
            m_splitContainerSpectrum.Panel2Collapsed = !UserSettings.Instance.SpectrumPropertyGridVisible;
            Application.Idle += new EventHandler(Application_Idle);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Base runs first so that other Closing handlers can cancel; a cancelled close skips
            // the save prompt entirely.
            base.OnClosing(e);

            if (e.Cancel)
            {
                return;
            }

            // Re: Bug 5813
            if (SaveLibraryHelper.SaveLibraryIfNecessary(m_uiState) == false)
            {
                e.Cancel = true;
                return;
            }

            // The pane visibility is saved only once the close is certain to proceed.
            UserSettings.Instance.SpectrumPropertyGridVisible = !m_splitContainerSpectrum.Panel2Collapsed;
        }

        protected override void OnClosed(EventArgs e)                       
        {
            // Application.Idle is a static event, so without this unsubscribe the closed form
            // would stay referenced and its handler would keep firing.
            Application.Idle -= new EventHandler(Application_Idle);
            base.OnClosed(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Passing true also invalidates every child control, so all panes repaint when
            // activation changes.
            this.Invalidate(true);  // because we are naughty and don't respond to CRC windows (they respond to us!1)
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.Invalidate(true);  // because we are naughty and don't respond to CRC windows (they respond to us!1)
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only valid shortcuts that some tool strip defines are looked up; the matching item's
            // state is refreshed before base.ProcessCmdKey handles the key, without waiting for
            // the next idle pass.
            if (ToolStripManager.IsValidShortcut(keyData) && ToolStripManager.IsShortcutDefined(keyData))
            {
                ToolStripMenuItem tool = m_toolManager.FindItemByShortcut(keyData);
                if (tool != null)
                {
                    m_toolManager.SetToolState(tool);
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Tool enabled and checked states are recomputed on every idle pass rather than on
            // each state change. A pass is skipped while another thread holds the library (an
            // open or close in progress), as the panes do; the next idle pass catches up.
            if (!System.Threading.Monitor.TryEnter(m_uiContext.AppContext.LockObject))
            {
                return;
            }
            try
            {
                m_toolManager.UpdateToolState(this);
            }
            finally
            {
                // Reached only when TryEnter succeeded, so the lock is released even if
                // UpdateToolState throws.
                System.Threading.Monitor.Exit(m_uiContext.AppContext.LockObject);
            }
        }

        #endregion

        #region Private Methods/Properties
        private void UpdateTitle()
        {
            _UpdateTitle(null, null);   // Workaround for delegate constraints
        }

        private void _UpdateTitle(object sender, EventArgs e)
        {
            // Builds the caption; for example, an open and modified library named Lib gives the
            // application name + " - Lib*".
            StringBuilder sb = new StringBuilder();
            sb.Append(Resources.ApplicationName);
            if (m_uiContext.AppContext.IsOpen)
            {
                sb.Append(" - ");
                sb.Append(m_uiContext.AppContext.LibraryName);

                if (m_uiContext.AppContext.IsDirty)
                {
                    sb.Append("*");
                }
            }
            Text = sb.ToString();

            // The counts are formatted with the current UI culture; with no library access, all
            // three labels are cleared to null.
            DataAccess.LibraryAccessBase libraryAccess = m_uiContext.AppContext.LibraryAccess;
            m_toolStripStatusLabelDisplayedCompounds.Text = (libraryAccess != null) ? libraryAccess.DisplayedCompoundCount.ToString(System.Globalization.CultureInfo.CurrentUICulture) : null;
            m_toolStripStatusLabelCompounds.Text = (libraryAccess != null) ? libraryAccess.CompoundCount.ToString(System.Globalization.CultureInfo.CurrentUICulture) : null;
            m_toolStripStatusLabelSpectra.Text = (libraryAccess != null) ? libraryAccess.SpectrumCount.ToString(System.Globalization.CultureInfo.CurrentUICulture) : null;
        }

        private void UIContext_LibraryClosing(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void UIContext_LibraryCreated(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void UIContext_LibraryOpened(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void UIContext_CompoundCountChanged(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        /// <summary>
        /// A wait cursor is shown for the length of each command; CommandEnd restores it and
        /// refreshes the caption and counts afterwards.
        /// </summary>
        private void UIContext_CommandStart(object sender, Commands.CommandEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
        }

        private void UIContext_CommandEnd(object sender, Commands.CommandEventArgs e)
        {
            Cursor = Cursors.Default;
            UpdateTitle();
        }

        #endregion

        #region Disposable stuff

        // Justification for [FindBugs - Correctness:IS2_INCONSISTENT_SYNC]
        // m_toolManager is set to null in the overridden Dispose(bool) method.
        protected override void Dispose(bool disposing)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Dispose", CatVerbose);
            try
            {
                // Components, tool manager and UI state are released in that order and each is set
                // to null, so a repeated Dispose skips them.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                        components = null;
                    }
                    if (m_toolManager != null)
                    {
                        m_toolManager.Dispose();    // Justification for [FindBugs - Correctness:IS2_INCONSISTENT_SYNC]
                        m_toolManager = null;
                    }
                    if (m_uiState != null)
                    {
                        m_uiState.Dispose();
                        m_uiState = null;
                    }
                }
            }
            finally
            {
                // Base disposal sits in finally, so it still runs if releasing an earlier member
                // throws.
                base.Dispose(disposing);
            }

            // The context outlives base.Dispose because child panes detach from it while they are
            // disposed (PropertiesGridControl unsubscribes its handlers), so it must still exist
            // at that point.
            if (disposing && m_uiContext != null)
            {
                m_uiContext.Dispose();    // always call this last
                m_uiContext = null;
            }
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_toolStripStatusLabelCompounds = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_toolStripStatusLabelSpectra = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_compoundGridPane = new Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid.CompoundGridPane();
            this.m_splitContainerSpectrum = new System.Windows.Forms.SplitContainer();
            this.m_spectrumPlotPane = new Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot.SpectrumPlotPane();
            this.m_spectrumPropertiesGridPane = new Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid.PropertiesGridPane();
            this.m_toolStripStatusLabelDisplayedCompounds = new System.Windows.Forms.ToolStripStatusLabel();
            System.Windows.Forms.ToolStripStatusLabel spacer = new System.Windows.Forms.ToolStripStatusLabel();
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_statusStrip.SuspendLayout();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.m_splitContainerSpectrum.Panel1.SuspendLayout();
            this.m_splitContainerSpectrum.Panel2.SuspendLayout();
            this.m_splitContainerSpectrum.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                            spacer,
                                                                                            toolStripStatusLabel3,
                                                                                            this.m_toolStripStatusLabelDisplayedCompounds,
                                                                                            toolStripStatusLabel,
                                                                                            this.m_toolStripStatusLabelCompounds,
                                                                                            toolStripStatusLabel2,
                                                                                            this.m_toolStripStatusLabelSpectra});

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            resources.ApplyResources(this.m_statusStrip, "m_statusStrip");
            this.m_statusStrip.Name = "m_statusStrip";
            // 
            // spacer
            // 
            spacer.Name = "spacer";            
            resources.ApplyResources(spacer, "spacer");
            spacer.Spring = true;
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left)));
            toolStripStatusLabel.Name = "toolStripStatusLabel1";            
            resources.ApplyResources(toolStripStatusLabel, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left)));
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";            
            resources.ApplyResources(toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // m_toolStripStatusLabelCompounds
            // 
            this.m_toolStripStatusLabelCompounds.Name = "m_toolStripStatusLabelCompounds";            
            resources.ApplyResources(this.m_toolStripStatusLabelCompounds, "m_toolStripStatusLabelCompounds");

            // 
            // toolStripStatusLabel3
            // 
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(toolStripStatusLabel3, "toolStripStatusLabel3");

            // 
            // m_toolStripStatusLabelSpectra
            // 
            this.m_toolStripStatusLabelSpectra.Name = "m_toolStripStatusLabelSpectra";            
            resources.ApplyResources(this.m_toolStripStatusLabelSpectra, "m_toolStripStatusLabelSpectra");

            // 
            // m_splitContainer
            // 
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Panel1.Controls.Add(this.m_compoundGridPane);
            this.m_splitContainer.Panel2.Controls.Add(this.m_splitContainerSpectrum);
            // 
            // m_compoundGridPane
            // 
            resources.ApplyResources(this.m_compoundGridPane, "m_compoundGridPane");
            this.m_compoundGridPane.Name = "m_compoundGridPane";
            // 
            // m_splitContainerSpectrum
            // 
            resources.ApplyResources(this.m_splitContainerSpectrum, "m_splitContainerSpectrum");
            this.m_splitContainerSpectrum.Name = "m_splitContainerSpectrum";
            this.m_splitContainerSpectrum.Panel1.Controls.Add(this.m_spectrumPlotPane);
            this.m_splitContainerSpectrum.Panel2.Controls.Add(this.m_spectrumPropertiesGridPane);
            // 
            // m_spectrumPlotPane
            // 
            resources.ApplyResources(this.m_spectrumPlotPane, "m_spectrumPlotPane");
            this.m_spectrumPlotPane.Name = "m_spectrumPlotPane";
            // 
            // m_spectrumPropertiesGridPane
            // 
            resources.ApplyResources(this.m_spectrumPropertiesGridPane, "m_spectrumPropertiesGridPane");
            this.m_spectrumPropertiesGridPane.Name = "m_spectrumPropertiesGridPane";

            // 
            // m_toolStripStatusLabelDisplayedCompounds
            // 
            this.m_toolStripStatusLabelDisplayedCompounds.Name = "m_toolStripStatusLabelDisplayedCompounds";            
            resources.ApplyResources(this.m_toolStripStatusLabelDisplayedCompounds, "m_toolStripStatusLabelDisplayedCompounds");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_statusStrip);
            this.Name = PaneId_MainForm;
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.m_splitContainerSpectrum.Panel1.ResumeLayout(false);
            this.m_splitContainerSpectrum.Panel2.ResumeLayout(false);
            this.m_splitContainerSpectrum.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private SpectrumPlot.SpectrumPlotPane m_spectrumPlotPane;
        private System.Windows.Forms.StatusStrip m_statusStrip;
        private CompoundGrid.CompoundGridPane m_compoundGridPane;
        private System.Windows.Forms.SplitContainer m_splitContainer;
        /// <summary>
        /// Panel2 of this splitter holds the properties pane; collapsing it is how
        /// SpectrumPropertiesPaneVisible hides that pane.
        /// </summary>
        private System.Windows.Forms.SplitContainer m_splitContainerSpectrum;
        private Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid.PropertiesGridPane m_spectrumPropertiesGridPane;
        private System.Windows.Forms.ToolStripStatusLabel m_toolStripStatusLabelCompounds;
        private System.Windows.Forms.ToolStripStatusLabel m_toolStripStatusLabelSpectra;
        /// <summary>
        /// Displayed compound count label, filled by _UpdateTitle alongside the total compound and
        /// spectrum counts.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_toolStripStatusLabelDisplayedCompounds;
        #endregion
    }
}

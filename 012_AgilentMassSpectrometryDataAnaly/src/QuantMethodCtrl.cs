/*
 * Hosts a quantitation method grid and exposes most of its editing, filtering, grouping, printing
 * and task-mode operations as pass-through members, so callers work with this control rather than
 * with the grid directly. SetPresentationState must be called before the members that read the
 * shared presentation state: CanBrowseAcquisitionMethod, BrowseAcquisitionMethod and
 * GenerateStatusText. Those members also look up the method setup session from that state, and
 * through it can open acquisition method browser windows, keyed by sample path, so one path never
 * gets two live windows. GenerateStatusText builds a compound count summary from cached calc
 * formulas and from the method data set.
 */
#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

    using Infragistics.Win;
    using Infragistics.Win.CalcEngine;
    using Infragistics.Win.UltraWinCalcManager;

    public class QuantMethodCtrl : UserControl
    {
        private const string CatBase = "QuantMethodCtrl";
        private const string CatError = "[ERROR] QuantMethodCtrl";
        private const string CatEnter = "[ENTER] QuantMethodCtrl";
        private const string CatFinish = "[FINISH] QuantMethodCtrl";

        /// <summary>
        /// Supplied from outside through SetPresentationState and shared with the grid; Dispose
        /// only drops the reference and does not dispose it.
        /// </summary>
        private PresentationState m_state;
        private ControlHelpMap m_helpMap;
        /// <summary>
        /// Open browser windows keyed by the upper-cased full path of their data; created on first
        /// use and emptied when a window is disposed.
        /// </summary>
        private Dictionary<string, AcqMethodBrowser> m_acqMethodBrowsers;

        /// <summary>
        /// Compiled lazily on the first GenerateStatusText call while editing, then reused on later
        /// calls.
        /// </summary>
        private IUltraCalcFormula m_istdCountFormula;
        private IUltraCalcFormula m_targetCountFormula;

        public QuantMethodCtrl()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);

            this.InitializeComponent();

            m_helpMap = new ControlHelpMap(this, 5003);

            this.m_grid.SetDefaultBehavior();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        /// <summary>
        /// Releases the designer components, any open acquisition method browsers and the help map.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (m_acqMethodBrowsers != null)
                {
                    foreach (AcqMethodBrowser browser in this.m_acqMethodBrowsers.Values)
                    {
                        if (!browser.IsDisposed)
                        {
                            // The handler is detached first so that disposing the browser does not
                            // call OnAcqMethodFormDisposed, which would remove entries from the
                            // dictionary while this loop is still enumerating it.
                            browser.Disposed -= new EventHandler(this.OnAcqMethodFormDisposed);
                            browser.Dispose();
                        }
                    }

                    this.m_acqMethodBrowsers.Clear();
                    this.m_acqMethodBrowsers = null;
                }

                if (m_helpMap != null)
                {
                    m_helpMap.Dispose();
                    m_helpMap = null;
                }

                if (m_state != null)
                {
                    m_state = null;
                }
            }

            base.Dispose(disposing);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public MethodEditTaskMode MethodEditTaskMode
        {
            get { return m_grid.TaskColumns.TaskMode; }

            set { this.SetTaskMode(value); }
        }

        public Grid.GridControlBase GridControl
        {
            get { return m_grid; }
        }

        public bool CanDelete
        {
            get { return m_grid.CanDelete; }
        }

        public bool CanDeleteRows
        {
            get { return m_grid.CanDeleteRows; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public bool CanGroupByTimeSegment
        {
            get { return m_grid.CanGroupByTimeSegment; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public bool GroupByTimeSegment
        {
            get { return m_grid.GroupByTimeSegment; }

            set { m_grid.GroupByTimeSegment = value; }
        }

        public TimeSegmentFilterInfo TimeSegmentFilterInfo
        {
            get { return m_grid.TimeSegmentFilterInfo; }

            set { m_grid.TimeSegmentFilterInfo = value; }
        }

        public short[] GetFilteredCompoundIds()
        {
            return m_grid.FilteredCompoundIds;
        }

        /// <summary>
        /// True only while a method is being edited and the session has an acquisition method that
        /// reports itself present; any lookup failure is traced and rethrown.
        /// </summary>
        public bool CanBrowseAcquisitionMethod
        {
            get
            {
                if (m_state.EditingMethod)
                {
                    try
                    {
                        MethodSetupSession session = MethodSetupSession.GetInstance(m_state.Context);

                        AcquisitionMethod acqMethod = session.AcquisitionMethod;

                        return (acqMethod != null && acqMethod.IsAcquisitionMethodPresent);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        throw;
                    }
                }
                return false;
            }
        }

        public bool CanPrint
        {
            get { return m_grid.CanPrint; }
        }

        public bool CanFillDown
        {
            get { return m_grid.CanFillDown; }
        }

        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_grid.SetPresentationState(state);
        }

        public void SetToolbarsManager(Toolbar.ToolbarsManagerBase toolbarsMgr)
        {
            m_grid.ToolbarsManager = toolbarsMgr;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public OutlierColumns OutlierSetup
        {
            get { return m_grid.OutlierSetup; }
            set { m_grid.OutlierSetup = value; }
        }

        public void Delete()
        {
            m_grid.Delete();
        }

        public void DeleteRows()
        {
            m_grid.DeleteRows();
        }

        public void BrowseAcquisitionMethod()
        {
            try
            {
                // Without a sample path there is nothing to browse, so the user gets a warning and
                // no window opens.
                MethodSetupSession session = MethodSetupSession.GetInstance(m_state.Context);

                if (string.IsNullOrEmpty(session.AcquisitionSamplePath))
                {
                    Utilities.ShowMessage(this, Resources.Error_NoSampleIsOpened, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                    return;
                }
                
                this.OpenAcqMethodBrowser(session.AcquisitionSamplePath);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        /// <summary>
        /// Shows the browser for dataPath, reusing the open one if it exists, otherwise creating
        /// one and recording it only after it opens and shows without error.
        /// </summary>
        public void OpenAcqMethodBrowser(string dataPath)
        {
            if (m_acqMethodBrowsers == null)
            {
                m_acqMethodBrowsers = new Dictionary<string, AcqMethodBrowser>();
            }

            // The key is normalized so different spellings of one path share a window; with
            // current directory C:\Work, "data\a.d" and "C:\work\DATA\A.D" both become
            // "C:\WORK\DATA\A.D".
            string key = Path.GetFullPath(dataPath);
            
            key = key.ToUpper(CultureInfo.InvariantCulture);

            if (m_acqMethodBrowsers.ContainsKey(key))
            {
                AcqMethodBrowser browser = m_acqMethodBrowsers[key];
                if (!browser.IsDisposed)
                {
                    if (FormWindowState.Minimized == browser.WindowState)
                    {
                        browser.WindowState = FormWindowState.Normal;
                    }
                    browser.Show();
                    browser.Activate();

                    return;
                }
                // A disposed window left under this key is dropped so that a new one can take its
                // place.
                m_acqMethodBrowsers.Remove(key);
            }

            AcqMethodBrowser newBrowser = new AcqMethodBrowser();

            try
            {
                newBrowser.OpenData(dataPath);

                // The handler is attached only after OpenData succeeds, so a failed open is
                // disposed without running the removal handler.
                newBrowser.Disposed += new EventHandler(this.OnAcqMethodFormDisposed);
                newBrowser.Show(this);

                // Added only after opening and showing succeed; on an ApplicationException or
                // IOException the user sees the message, the browser is disposed and the
                // dictionary is unchanged.
                this.m_acqMethodBrowsers.Add(key, newBrowser);
            }
            catch (ApplicationException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowMessage(this, ex.Message, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                newBrowser.Dispose();
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowMessage(this, ex.Message, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                newBrowser.Dispose();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        public void ExpandAll()
        {
            m_grid.ExpandAll();
        }

        public void CollapseAll()
        {
            m_grid.CollapseAll();
        }

        public void PageSetup()
        {
            m_grid.PageSetup();
        }

        public void Print(bool displayDialog)
        {
            m_grid.Print(displayDialog);
        }

        public void PrintPreview()
        {
            m_grid.DisplayPrintPreview();
        }

        public void ActivateCell(string columnName)
        {
            m_grid.ActivateCell(columnName);
        }

        /// <summary>
        /// Returns an empty string unless a method is being edited and the grid's calc manager is
        /// an UltraCalcManager; otherwise formats the target and ISTD counts into the resource
        /// status format.
        /// </summary>
        public string GenerateStatusText()
        {
            StringBuilder text = new StringBuilder();

            try
            {
                UltraCalcManager manager = m_grid.CalcManager as UltraCalcManager;

                if (m_state.EditingMethod && manager != null)
                {
                    IUltraCalcManager mgr = manager as IUltraCalcManager;

                    StringBuilder path = new StringBuilder();

                    // The reference points at the target compound relation under the batch table
                    // of this grid, so the formulas below evaluate over those child rows.
                    path.AppendFormat("//{0}/{1}/{2}", m_grid.Name, SchemaConsts.BatchTableName, SchemaConsts.RelationFkBatchTargetCompound);

                    IUltraCalcReference reference = mgr.GetReference(path.ToString());

                    if (m_istdCountFormula == null)
                    {
                        path = new StringBuilder();

                        path.AppendFormat("sum([{0}])", "ISTDFlag");

                        // The formula is compiled against the reference fetched on this first
                        // call; later calls evaluate it against a newly fetched reference.
                        m_istdCountFormula = mgr.CompileFormula(reference, path.ToString());
                    }

                    if (m_targetCountFormula == null)
                    {
                        path = new StringBuilder();

                        path.AppendFormat("count([{0}])", SchemaConsts.TargetCompoundCompoundID);

                        m_targetCountFormula = mgr.CompileFormula(reference, path.ToString());
                    }

                    UltraCalcValue value = m_istdCountFormula.Evaluate(reference);

                    int istdCount = value.ToInt32(CultureInfo.CurrentUICulture);

                    value = m_targetCountFormula.Evaluate(reference);
                    
                    // Target count = Target compound count - ISTD compound count;
                    int targetCount = value.ToInt32(CultureInfo.CurrentUICulture) - istdCount;

                    // Unlike the formula results, these two counts come straight from the
                    // TargetCompound table of the method data set, split by whether ISTDFlag is
                    // true.
                    int istdCompoundCount = ((QuantitationDataSet)m_state.Context.MethodDataSet).TargetCompound.Select("ISTDFlag=true").Length;
                    int targetCompoundCount = ((QuantitationDataSet)m_state.Context.MethodDataSet).TargetCompound.Select("ISTDFlag<>true").Length;

                    text.AppendFormat(CultureInfo.CurrentUICulture, Resources.StatusTextFormat, targetCount, targetCompoundCount, 
                        istdCount, istdCompoundCount);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            
            return text.ToString();
        }

        public void FillDown()
        {
            m_grid.FillDown();
        }

        #region Event members

        /// <summary>
        /// Handlers are added to and removed from the grid's event directly; this control holds no
        /// handler list of its own.
        /// </summary>
        public event EventHandler FilterChanged
        {
            add { m_grid.FilterChanged += value; }

            remove { m_grid.FilterChanged -= value; }
        }

        #endregion

        #region Private Methods

        private void SetTaskMode(MethodEditTaskMode mode)
        {
            m_grid.SetTaskMode(mode);
        }

        private void OnAssistCtrlCloseButtonClick(object sender, EventArgs e)
        {
            // Closing the assist control returns the grid to having no task mode.
            this.SetTaskMode(MethodEditTaskMode.None);
        }

        /// <summary>
        /// Finds the closed browser by reference and removes its entry; the loop stops right after
        /// the removal, so the enumeration does not continue over the modified dictionary.
        /// </summary>
        private void OnAcqMethodFormDisposed(object sender, EventArgs e)
        {
            foreach (string key in this.m_acqMethodBrowsers.Keys)
            {
                if (Object.ReferenceEquals(m_acqMethodBrowsers[key], sender))
                {
                    this.m_acqMethodBrowsers.Remove(key);

                    break;
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QuantMethodCtrl));
            this.m_grid = new MethodGridCtrl();
            ((ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            this.m_grid.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.Name = "m_grid";
            // 
            // QuantMethodCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_grid);
            this.Name = "QuantMethodCtrl";
            ((ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Private Methods

        #region Private Fields

        private IContainer components;

        private MethodGridCtrl m_grid;

        #endregion
    }
}

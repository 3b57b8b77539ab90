/*
 * Shows the spectra of the currently selected library compounds as a stack of plot panes, one row
 * per spectrum, and keeps pane selection in step with a shared UI context. Selection changes
 * travel both ways: a pane click pushes spectrum keys to the UI context, and UI context events
 * select panes and scroll to them, with m_selecting stopping the echo. Pane rebuilds and the
 * structure lookup take the app context lock with TryEnter, so the UI thread never waits on it; a
 * busy rebuild is re-queued instead. Clipboard cut, copy, paste and delete turn selected panes or
 * clipboard data into Delete and Paste commands run through Utilities.ExecuteCommand. UIContext
 * must be assigned before any of this runs, because these paths dereference it without a null
 * check.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot
{
    #region using ...

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Resources;
    using System.Drawing;

    #region ... Agilent ...

    #region ... Agilent.MassSpectrometry ...

    #region ... Agilent.MassSpectrometry.DataAnalysis ...

    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
    using Utilities = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils.Utilities;

    #endregion // ... Agilent.MassSpectrometry.DataAnalysis ...

    #region ... Agilent.MassSpectrometry.GUI.Plot ...

    using Agilent.MassSpectrometry.GUI.Plot;
    using Agilent.MassSpectrometry.GUI.Plot.Events;

    #endregion // ... Agilent.MassSpectrometry.GUI.Plot ...

    #region ... Agilent.MassSpectrometry.Utility ...

    using Agilent.MassSpectrometry.EventManipulating;
    using Agilent.MassSpectrometry.EventManipulating.Model;

    #endregion // ... Agilent.MassSpectrometry.Utility ...

    #endregion // ... Agilent.MassSpectrometry ...

    #endregion ... Agilent ...

    #endregion // ... using ...

    public sealed class SpectrumPlotControl : PlotControl
    {
        #region constants

        /// <summary>
        /// Category strings passed to Trace.WriteLineIf when Dispose writes its verbose line and
        /// when PasteQualSpectrum logs caught exceptions.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] SpectrumPlotControl";
        private const string CatError = "[ERROR] SpectrumPlotControl";

        /// <summary>
        /// Hard ceiling of ten rows per page, used to clamp the stored user setting, to reject
        /// values in the MaxNumRowsPerPage setter and to cap the visible rows in
        /// UpdateNumRowsPerPage.
        /// </summary>
        private const int MaxMaxNumRowsPerPage = 10;

        /// <summary>
        /// Clipboard format names tested by CanPaste and Paste; MH_QUAL_SPECTRA_XML also serves as
        /// the XML root element name of QualSpectra.
        /// </summary>
        private const string JCAMP_FORMAT = "JCAMP";
        private const string MH_QUAL_SPECTRA_XML = "MH_QUAL_SPECTRA_XML";

        #endregion // constants
        #region fields

        /// <summary>
        /// Source of selection state and of the app context; only set through the UIContext
        /// property, which moves the event subscriptions to the new instance.
        /// </summary>
        private UIContext m_uiContext;
        /// <summary>
        /// Event context this control registers with in the constructor and revokes and disposes in
        /// Dispose.
        /// </summary>
        private EventContext m_evtContext;

        /// <summary>
        /// User-chosen cap on rows per page, kept in 1..10 by the setter; the NumRowsPerPage
        /// actually applied is derived from it in UpdateNumRowsPerPage.
        /// </summary>
        private int m_maxNumRowsPerPage;
        /// <summary>
        /// Re-entrancy flag, true while selection is being sent to or applied from the UI context,
        /// so that the change events this raises return at once instead of looping back.
        /// </summary>
        private bool m_selecting;

        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion // fields
        #region methods ...

        #region ... constructors ...

        public SpectrumPlotControl()
        {
            InitializeComponent();

            PaneSelectionMode = PaneSelectionMode.Single;

            // The grid starts with zero rows and one column; _UpdatePanes later resizes it to one
            // row per loaded spectrum.
            Panes.SetDimension(0, 1);
            // Pane borders take the background color, so only the selected pane border set by
            // UpdateSelectionColors shows.
            PaneBorderColor = BackColor;

            LinkedAxesX.Visible = true;
            LinkedAxesY.Visible = true;
            // The linked Y axis strip is four lines of the current font wide.
            LinkedAxesY.Extent = Font.Height * 4;

            this.UpdateSelectionColors();

            m_evtContext = new EventContext();
            m_evtContext.RegisterControl(this);

            DefaultEventManipulatorBase manipulator = new DefaultEventManipulatorBase(m_evtContext);
            manipulator.Push();

            // Row cap, structure flag and structure color are restored from user settings here and
            // written back in Dispose.
            UserSettings usrSettings = UserSettings.Instance;
            if (usrSettings != null)
            {
                int numRows = usrSettings.MaxVisibleSpectra;
                // A stored value outside 1..10, such as 0 or 15, falls back to 2; assigning
                // through MaxNumRowsPerPage also re-derives NumRowsPerPage, since the field starts
                // at 0 and any valid value differs from it.
                if (1 > numRows || MaxMaxNumRowsPerPage < numRows)
                {
                    numRows = 2;
                }
                this.MaxNumRowsPerPage = numRows;
                m_showStructure = usrSettings.DrawMolecularStructure;
                m_molStructureColor = usrSettings.MolecularStructureColor;
            }
            // When settings are missing or hold Color.Empty, the structure is drawn in the system
            // highlight color.
            if(m_molStructureColor == System.Drawing.Color.Empty)
            {
                m_molStructureColor = SystemColors.Highlight;
            }
        }

        #endregion // ... constructors


        /// <summary>
        /// The setter first unhooks the three selection events of the old context and the two
        /// property events of its app context, then hooks the same five on the new one; assigning
        /// null, as Dispose does, only unhooks.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIContext UIContext
        {
            get { return m_uiContext; }
            set
            {
                if (null != m_uiContext)
                {
                    m_uiContext.SelectedCompoundsChanged -= new System.EventHandler(this.UIContext_SelectedCompoundsChanged);
                    m_uiContext.SelectedSpectraChanged -= new System.EventHandler(this.UIContext_SelectedSpectraChanged);
                    m_uiContext.SpectrumCountChanged -= new System.EventHandler(this.UIContext_SpectrumCountChanged);

                    m_uiContext.AppContext.CompoundPropertiesChanged -= new EventHandler<CompoundPropertiesChangedEventArgs>(AppContext_CompoundPropertiesChanged);
                    m_uiContext.AppContext.SpectrumPropertiesChanged -= new EventHandler<SpectrumPropertiesChangedEventArgs>(AppContext_SpectrumPropertiesChanged);
                }

                m_uiContext = value;

                if (null != m_uiContext)
                {
                    m_uiContext.SelectedCompoundsChanged += new System.EventHandler(this.UIContext_SelectedCompoundsChanged);
                    m_uiContext.SelectedSpectraChanged += new System.EventHandler(this.UIContext_SelectedSpectraChanged);
                    m_uiContext.SpectrumCountChanged += new System.EventHandler(this.UIContext_SpectrumCountChanged);

                    m_uiContext.AppContext.CompoundPropertiesChanged += new EventHandler<CompoundPropertiesChangedEventArgs>(AppContext_CompoundPropertiesChanged);
                    m_uiContext.AppContext.SpectrumPropertiesChanged += new EventHandler<SpectrumPropertiesChangedEventArgs>(AppContext_SpectrumPropertiesChanged);
                }
            }
        }

        /// <summary>
        /// Values outside 1..10 throw ArgumentOutOfRangeException; a changed valid value
        /// immediately recomputes the rows shown per page.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxNumRowsPerPage
        {
            get { return m_maxNumRowsPerPage; }
            set
            {
                if (0 >= value || MaxMaxNumRowsPerPage < value)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (m_maxNumRowsPerPage != value)
                {
                    m_maxNumRowsPerPage = value;
                    this.UpdateNumRowsPerPage();
                }
            }
        }

        #region Draw molecular structure

        /// <summary>
        /// Defaults to true but is overwritten from user settings in the constructor and saved back
        /// in Dispose.
        /// </summary>
        private bool m_showStructure = true;
        /// <summary>
        /// Created and initialized lazily on the first structure draw, disposed in Dispose.
        /// </summary>
        private MolStructureViewer m_molStructureViewer;
        private System.Drawing.Color m_molStructureColor;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DrawMolecularStructure
        {
            // Setting the flag repaints the whole control so structures appear or vanish at once.
            get { return m_showStructure; }
            set
            {
                m_showStructure = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gaining or losing focus changes the selected pane border color, so it is recomputed on
        /// both events.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.UpdateSelectionColors();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.UpdateSelectionColors();
        }

        /// <summary>
        /// The spectrum is drawn by the base class first, so the structure image lands on top of
        /// it.
        /// </summary>
        protected override void OnDrawPane(DrawPaneEventArgs e)
        {
            base.OnDrawPane(e);
            if (!m_showStructure)
            {
                return;
            }
            DrawStructure(e);
        }

        /// <summary>
        /// Draws the compound's molecular structure into a pane; does nothing when the viewer is
        /// invalid, the pane holds no SpectrumData, the lock is busy or the compound has no mol
        /// file text.
        /// </summary>
        private void DrawStructure(DrawPaneEventArgs e)
        {
            if (null == m_molStructureViewer)
            {
                m_molStructureViewer = new MolStructureViewer();
                m_molStructureViewer.Initialize();
            }
            if (!m_molStructureViewer.IsValid)
            {
                return;
            }
            if (!(e.Pane.PlotData is SpectrumData))
            {
                return;
            }
            String molFile = null;
            object lockObj = m_uiContext.AppContext.LockObject;
            LibraryAccessBase access = m_uiContext.AppContext.LibraryAccess;
            LibraryDataSet lib = Utilities.ReferenceDataSet;
            // TryEnter instead of Enter: if another thread holds the library lock, the lookup is
            // skipped, molFile stays null and this paint just omits the structure rather than
            // blocking the UI thread.
            if (Monitor.TryEnter(lockObj))
            {
                try
                {
                    molFile = (String)access.GetCompoundProperty(
                        ((SpectrumData)e.Pane.PlotData).SpectrumKey.CompoundId,
                        lib.Compound.MolFileColumn.ColumnName);
                }
                finally
                {
                    Monitor.Exit(lockObj);
                }
            }
            if (String.IsNullOrEmpty(molFile))
            {
                return;
            }

            // draw the image on the right half of plot area
            Rectangle rc = e.Pane.PlotArea.Bounds;
            // Example: a plot area 400 wide gives a rectangle 200 wide, shifted right by 200 plus
            // the pane rectangle's X and down by its Y.
            int halfWidth = rc.Width / 2;
            rc.Width = halfWidth;
            rc.Offset(e.PaneRectangle.X + halfWidth, e.PaneRectangle.Y);
            // The viewer's Draw is only reached after an unmanaged-code permission demand; if the
            // demand fails, the SecurityException leaves this paint.
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            perm.Demand();
            m_molStructureViewer.Draw(e.Graphics, molFile, m_molStructureColor, rc);
        }

        #endregion // Draw molecular structure


        #region ... Events ...

        #region ... OnPaneSelectionChanged ...

        /// <summary>
        /// Any pane selection change, by mouse or by code, is forwarded to the UI context after the
        /// base class has updated the panes.
        /// </summary>
        protected override void OnPaneSelectionChanged(PaneEventArgs e)
        {
            base.OnPaneSelectionChanged(e);

            this.SendSelectedSpectra();
        }

        /// <summary>
        /// Collects the keys of every selected pane that holds SpectrumData, in pane order, and
        /// passes them to the UI context; an empty list is sent when nothing is selected.
        /// </summary>
        private void SendSelectedSpectra()
        {
            if (m_selecting)
            {
                return;
            }

            // The flag is raised before SelectSpectra so the SelectedSpectraChanged event it
            // raises is ignored by this control; finally clears it even when SelectSpectra throws.
            m_selecting = true;
            try
            {
                List<SpectrumKey> selected = new List<SpectrumKey>();

                foreach (Pane pane in this.Panes)
                {
                    if (pane.Selected)
                    {
                        SpectrumData sp = pane.PlotData as SpectrumData;
                        if (sp != null)
                        {
                            selected.Add(sp.SpectrumKey);
                        }
                    }
                }
                m_uiContext.SelectSpectra(selected);
            }
            finally
            {
                m_selecting = false;
            }
        }

        #endregion ... OnPaneSelectionChanged ...


        #region ... UpdateSelectionColors ...

        /// <summary>
        /// ContainsFocus is true when this control or one of its children has focus; then the
        /// highlight color is used, otherwise a dark gray.
        /// </summary>
        private void UpdateSelectionColors()
        {
            this.SelectedPaneBorderColor = (this.ContainsFocus ? SystemColors.Highlight : SystemColors.ControlDarkDark);
        }

        #endregion // ... UpdateSelectionColors ...


        /// <summary>
        /// A change in spectrum count or in the selected compounds both mean the set of displayed
        /// spectra must be rebuilt.
        /// </summary>
        private void UIContext_SpectrumCountChanged(object sender, System.EventArgs e)
        {
            this.UpdatePanes();
        }

        private void UIContext_SelectedCompoundsChanged(object sender, System.EventArgs e)
        {
            this.UpdatePanes();
        }

        /// <summary>
        /// Applies the UI context's spectrum selection to the panes and scrolls so the topmost
        /// selected row is visible; ignored while this control is itself sending a selection.
        /// </summary>
        private void UIContext_SelectedSpectraChanged(object sender, System.EventArgs e)
        {
            if (m_selecting)
            {
                return;
            }

            // List.BinarySearch only finds keys in a list sorted by SpectrumKey's ordering, so
            // this relies on SelectedSpectrumKeys yielding keys in that order.
            List<SpectrumKey> selCache = new List<SpectrumKey>(m_uiContext.SelectedSpectrumKeys);

            // -1 means no selected pane found yet; otherwise it holds the smallest row index of
            // any selected pane.
            int firstRow = -1;

            m_selecting = true;

            try
            {
                foreach (Pane pane in this.Panes)
                {
                    SpectrumData data = pane.PlotData as SpectrumData;

                    if (null == data)
                    {
                        continue;
                    }

                    if (0 <= selCache.BinarySearch(data.SpectrumKey))
                    {
                        pane.Selected = true;

                        if (0 > firstRow || firstRow > pane.Row)
                        {
                            firstRow = pane.Row;
                        }
                    }
                    else
                    {
                        pane.Selected = false;
                    }
                }

                // Scrolls only when the topmost selected row is above or below the visible page.
                // Example: FirstVisibleRow 0, NumRowsPerPage 3, firstRow 5 and RowCount 6 gives 0
                // + 3 <= 5, firstRow is clamped to 6 - 3 = 3 and rows 3 to 5 are shown. With
                // nothing selected firstRow is -1 and neither clause holds.
                if ((0 <= firstRow && this.FirstVisibleRow > firstRow) ||
                    (this.FirstVisibleRow + this.NumRowsPerPage <= firstRow))
                {
                    // Clamping keeps the last page full instead of scrolling past the final row.
                    if (firstRow > this.Panes.RowCount - this.NumRowsPerPage)
                    {
                        firstRow = this.Panes.RowCount - this.NumRowsPerPage;
                    }
                    this.FirstVisibleRow = firstRow;
                }
            }
            finally
            {
                m_selecting = false;
            }
        }

        /// <summary>
        /// Groups panes by compound, then retitles every pane of each compound named in the event;
        /// the group is removed after its first match so a compound listed several times is
        /// retitled once.
        /// </summary>
        private void AppContext_CompoundPropertiesChanged(object sender, CompoundPropertiesChangedEventArgs e)
        {
            Dictionary<CompoundKey, List<Pane>> dict = new Dictionary<CompoundKey, List<Pane>>();

            foreach (Pane pane in Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                SpectrumData data = pane.PlotData as SpectrumData;

                if (null == data)
                {
                    continue;
                }

                CompoundKey ck = new CompoundKey(data.SpectrumKey.CompoundId);

                if (!dict.ContainsKey(ck))
                {
                    dict[ck] = new List<Pane>();
                }
                dict[ck].Add(pane);
            }

            foreach (CompoundProperty prop in e.Properties)
            {
                // A fresh CompoundKey is used for lookup, so the dictionary depends on CompoundKey
                // comparing equal by compound id.
                CompoundKey ck = new CompoundKey(prop.CompoundId);

                if (dict.ContainsKey(ck))
                {
                    foreach (Pane pane in dict[ck])
                    {
                        this.UpdateTitle(pane);
                    }
                    dict.Remove(ck);
                }
            }
        }

        /// <summary>
        /// Maps each displayed spectrum key to its pane and reloads each changed spectrum once;
        /// removing the key after a match makes repeated properties of the same spectrum no-ops.
        /// </summary>
        private void AppContext_SpectrumPropertiesChanged(object sender, SpectrumPropertiesChangedEventArgs e)
        {
            Dictionary<SpectrumKey, Pane> dict = new Dictionary<SpectrumKey, Pane>();

            foreach (Pane pane in Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                SpectrumData data = pane.PlotData as SpectrumData;

                if (null == data)
                {
                    continue;
                }

                // If two panes showed the same key, the later pane wins and only it is reloaded.
                dict[data.SpectrumKey] = pane;
            }

            foreach (SpectrumProperty prop in e.Properties)
            {
                SpectrumKey key = new SpectrumKey(prop.CompoundId, prop.SpectrumId);

                if (dict.ContainsKey(key))
                {
                    this.UpdateSpectrum(dict[key]);
                }
                dict.Remove(key);
            }
        }

        /// <summary>
        /// Target of the deferred BeginInvoke in UpdatePanes; it simply retries, and may defer
        /// again if the lock is still held.
        /// </summary>
        private void DelayUpdatePanes(object sender, EventArgs e)
        {
            UpdatePanes();
        }

        /// <summary>
        /// Runs the rebuild only when the app context lock is free; otherwise it queues itself on
        /// the UI context's invoker instead of blocking, so rebuilds are retried until the lock can
        /// be taken.
        /// </summary>
        private void UpdatePanes()
        {
            if (Monitor.TryEnter(m_uiContext.AppContext.LockObject))
            {
                try
                {
                    _UpdatePanes();
                }
                finally
                {
                    Monitor.Exit(m_uiContext.AppContext.LockObject);
                }
            }
            else
            {
                // The two-element array supplies null sender and null args to match the
                // EventHandler signature.
                m_uiContext.SynchronizeInvoke.BeginInvoke(new EventHandler(DelayUpdatePanes), new object[2]);
            }
        }

        /// <summary>
        /// Rebuilds every pane from the library; must run with the app context lock held, which
        /// UpdatePanes provides.
        /// </summary>
        private void _UpdatePanes()
        {
            #region ... Get Spectra ...
            List<SpectrumData> dataList = new List<SpectrumData>();

            int maxVisibleSpectra = ApplicationSettings.Instance.MaxVisibleSpectra;
            LibraryAccessBase access = m_uiContext.AppContext.LibraryAccess;
            LibraryDataSet lib = Utilities.ReferenceDataSet;
            // Spectra load only when the application setting MaxVisibleSpectra is positive and
            // larger than the number of selected compounds; with a setting of 10 and 12 selected
            // compounds the grid ends up empty.
            if (0 < maxVisibleSpectra && maxVisibleSpectra > m_uiContext.SelectedCompoundCount)
            {
                IEnumerable<CompoundKey> compounds = m_uiContext.SelectedCompoundKeys;

                foreach (CompoundKey ck in compounds)
                {
                    int[] spectrumIds = access.GetSpectrumIds(ck.CompoundId);

                    for (int i = 0; i < spectrumIds.Length; i++)
                    {
                        String mzValues = (String)access.GetSpectrumProperty(ck.CompoundId, spectrumIds[i], lib.Spectrum.MzValuesColumn.ColumnName);
                        String abundanceValues = (String)access.GetSpectrumProperty(ck.CompoundId, spectrumIds[i], lib.Spectrum.AbundanceValuesColumn.ColumnName);
                        String title = access.GetSpectrumTitle(ck.CompoundId, spectrumIds[i]);
                        Object objSelectedMZ = access.GetSpectrumProperty(ck.CompoundId, spectrumIds[i], lib.Spectrum.SelectedMZColumn.ColumnName);
                        double? selectedMZ = null;
                        // The selected m/z is used only when the stored value is a boxed double;
                        // null or DBNull leave it null.
                        if (objSelectedMZ is double)
                        {
                            selectedMZ = (double?)objSelectedMZ;
                        }
                        String instrumentType = (String)access.GetSpectrumProperty(ck.CompoundId, spectrumIds[i], lib.Spectrum.InstrumentTypeColumn.ColumnName);

                        // One SpectrumData per spectrum, ordered by selected compound and then by
                        // the id order GetSpectrumIds returns; this order becomes the row order.
                        SpectrumData input = new SpectrumData(new SpectrumKey(ck.CompoundId, spectrumIds[i]), title,
                            mzValues, abundanceValues, selectedMZ, instrumentType);
                        dataList.Add(input);
                    }
                }
            }
            #endregion ... Get Spectra ...

            #region ... Create Panes ...
            {
                if (0 == dataList.Count)
                {
                    // No spectra collapses the grid to zero rows; otherwise it gets exactly one
                    // row per spectrum.
                    Panes.SetDimension(0, 1);
                }
                else
                {
                    Panes.SetDimension(dataList.Count, 1);

                    for (int i = 0; i < dataList.Count; i++)
                    {
                        Pane pane = Panes[i, 0];

                        // The same SpectrumData supplies both the plotted trace and the peak data
                        // used for peak labels.
                        pane.PlotData = dataList[i];
                        pane.PeakData = dataList[i];
                        pane.DrawPeakMarkers = true;
                        pane.Title.Text = dataList[i].Title;
                        SetupPane(pane);
                        LinkedAxesY[i].TickLabelFormat = "SeparateExponentFormat";
                    }

                    // SetupPane marks each pane X-linked, so the shared X range is autoscaled once
                    // through the first linked axis, while each pane scales its own Y axis.
                    LinkedAxesX[0].AutoScale();
                    foreach (Pane pane in Panes)
                    {
                        if (pane != null)
                        {
                            pane.AxisY.AutoScale();
                        }
                    }

                    // After a rebuild the first pane is selected if none is, so whenever spectra
                    // exist at least one is selected.
                    if (GetSelectedPanesCount() == 0)
                    {
                        Panes[0, 0].Selected = true;
                    }
                }
            }
            #endregion ... Create Panes ...

            // The row count has changed, so rows per page are re-derived before the possibly
            // changed selection is sent to the UI context.
            this.UpdateNumRowsPerPage();
            this.SendSelectedSpectra();
        }

        /// <summary>
        /// Re-reads the spectrum title from the library and writes it both to the SpectrumData and
        /// to the pane title, then repaints the pane.
        /// </summary>
        private void UpdateTitle(Pane pane)
        {
            SpectrumData data = pane.PlotData as SpectrumData;

            if (null == data)
            {
                return;
            }
            String title = m_uiContext.AppContext.LibraryAccess.GetSpectrumTitle(data.SpectrumKey.CompoundId, data.SpectrumKey.SpectrumId);

            data.Title = title;

            pane.Title.Text = title;
            pane.Invalidate();
        }

        /// <summary>
        /// Reloads m/z values, abundances, selected m/z and instrument type for a pane's spectrum,
        /// replaces them in its SpectrumData and rescales the shared X axis and this pane's Y axis.
        /// </summary>
        private void UpdateSpectrum(Pane pane)
        {
            SpectrumData data = pane.PlotData as SpectrumData;

            if (null == data)
            {
                return;
            }

            LibraryDataSet lib = Utilities.ReferenceDataSet;

            LibraryAccessBase access = m_uiContext.AppContext.LibraryAccess;
            string mzValues = (String)access.GetSpectrumProperty(data.SpectrumKey.CompoundId, data.SpectrumKey.SpectrumId, lib.Spectrum.MzValuesColumn.ColumnName);
            string abundanceValues = (String)access.GetSpectrumProperty(data.SpectrumKey.CompoundId, data.SpectrumKey.SpectrumId, lib.Spectrum.AbundanceValuesColumn.ColumnName);
            object objSelectedMZ = access.GetSpectrumProperty(data.SpectrumKey.CompoundId, data.SpectrumKey.SpectrumId, lib.Spectrum.SelectedMZColumn.ColumnName);
            double? selectedMZ = null;
            if (objSelectedMZ is double)
            {
                selectedMZ = (double?)objSelectedMZ;
            }
            String instrumentType = (String)access.GetSpectrumProperty(data.SpectrumKey.CompoundId, data.SpectrumKey.SpectrumId, lib.Spectrum.InstrumentTypeColumn.ColumnName);

            data.SetSpectrum(mzValues, abundanceValues, selectedMZ, instrumentType);

            LinkedAxesX[0].AutoScale();
            pane.AxisY.AutoScale();

            pane.Invalidate();
        }

        #endregion ... Events ...


        #region ... UpdateNumRowsPerPage ...

        /// <summary>
        /// Rows per page is the smallest of the row count, ten and the user cap, but never below 1.
        /// Example: 7 rows with a cap of 3 gives 3; 0 rows gives 1.
        /// </summary>
        private void UpdateNumRowsPerPage()
        {
            int numRows = MaxMaxNumRowsPerPage < this.Panes.RowCount ? MaxMaxNumRowsPerPage : this.Panes.RowCount;

            if (numRows > m_maxNumRowsPerPage)
            {
                numRows = m_maxNumRowsPerPage;
            }
            if (0 >= numRows)
            {
                numRows = 1;
            }

            // The value is at most ten here, so the cast to short cannot overflow.
            this.NumRowsPerPage = (short)numRows;
        }

        #endregion // ... UpdateNumRowsPerPage ...


        #region ... SetupPane ...

        /// <summary>
        /// Gives a pane hidden axes, abundance peak labels, a 2-pixel border, solid gridlines and
        /// an X axis linked to the other panes.
        /// </summary>
        private static void SetupPane(Pane pane)
        {
            pane.AxisY.TickLabelFormat = "SeparateExponentFormat";
            pane.PeakLabels.Visible = true;
            pane.PeakLabels.Mode = PeakLabelMode.Abundance;
            pane.BorderWidth = 2;
            pane.AxisX.MajorGridlines.DashStyle = DashStyle.Solid;
            pane.AxisX.MinorGridlines.DashStyle = DashStyle.Solid;
            pane.AxisY.MajorGridlines.DashStyle = DashStyle.Solid;
            pane.AxisY.MinorGridlines.DashStyle = DashStyle.Solid;
            pane.AxisX.Visible = false;
            pane.AxisY.Visible = false;
            pane.XLinked = true;
        }

        #endregion // ... SetupPane ...

        #region ... GetAutoScaleRangeX ...

        /// <summary>
        /// Widens the base X range so it includes the pane's selected m/z, then pads it and keeps
        /// it non-negative.
        /// </summary>
        public override PlotRange GetAutoScaleRangeX(Pane pane)
        {
            PlotRange range = base.GetAutoScaleRangeX(pane);
            SpectrumData data;
            double mz;
            double delta;

            if (null != pane)
            {
                data = pane.PlotData as SpectrumData;
                if (null != data && null != data.SelectedMz)
                {
                    mz = (double)data.SelectedMz;
                    // Extends the range so a selected m/z outside the peaks is still visible.
                    if (range.Min > mz)
                    {
                        range.Min = mz;
                    }
                    if (range.Max < mz)
                    {
                        range.Max = mz;
                    }
                }
            }

            // A zero-width range gets 10 on each side, a normal range 10 percent of its width on
            // each side. Examples: 50..50 becomes 40..60; 100..500 becomes 60..540; 5..105 becomes
            // -5..115 and then 0..115. A range with Min above Max is not padded.
            if (range.Min == range.Max)
            {
                range.Min = range.Min - 10;
                range.Max = range.Max + 10;
            }
            else if (range.Min < range.Max)
            {
                delta = range.Max - range.Min;
                range.Min = range.Min - 0.1 * delta;
                range.Max = range.Max + 0.1 * delta;
            }
            if (0 > range.Min)
            {
                range.Min = 0;
            }

            return range;
        }

        #endregion // ... GetAutoScaleRangeX ...

        #region ... Cut, Copy, Paste, Delete ...

        /// <summary>
        /// Depends on the UI context's selected spectrum count, not on the selected panes.
        /// </summary>
        public bool CanDelete
        {
            get { return 0 < m_uiContext.SelectedSpectrumCount; }
        }

        /// <summary>
        /// Puts every selected spectrum into one Delete command and runs it once through
        /// ExecuteCommand.
        /// </summary>
        public void Delete()
        {
            Delete del = new Delete(m_uiContext.AppContext);

            foreach (SpectrumKey key in m_uiContext.SelectedSpectrumKeys)
            {
                del.DeleteSpectrum(key);
            }

            Utilities.ExecuteCommand(this, del);
        }

        /// <summary>
        /// Cut is only offered when there is something to copy and something to delete.
        /// </summary>
        public bool CanCut
        {
            get { return CanCopy && CanDelete; }
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public void Cut()
        {
            // Copy runs first; if it throws, Delete is never reached.
            this.Copy();
            this.Delete();
        }

        public bool CanCopy
        {
            get { return 0 < GetSelectedPanesCount(); }
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public void Copy()
        {
            try
            {
                _Copy();
            }
            catch (ExternalException e)
            {
                throw new LibraryEditException(e.Message, e);
            }
        }

        /// <summary>
        /// Puts a LibraryDataSet of the selected spectra and a picture of the selected panes
        /// together in one data object.
        /// </summary>
        private void _Copy()
        {
            Pane[] panes = this.GetSelectedPanes();

            System.Windows.Forms.DataObject obj = new System.Windows.Forms.DataObject();
            LibraryDataSet set;

            set = GetSelectedSpectra(m_uiContext.AppContext.LibraryAccess, panes);

            obj.SetData(set);

            if (null != panes && 0 < panes.Length)
            {
                // While the pane image is rendered the selected border is switched to the window
                // text color; finally restores the previous color even if the clipboard call
                // fails.
                Color color = SelectedPaneBorderColor;

                try
                {
                    SelectedPaneBorderColor = SystemColors.WindowText;

                    PlotUtils.PutPaneImageOnClipboard(panes, obj);
                }
                finally
                {
                    SelectedPaneBorderColor = color;
                }
            }
        }

        /// <summary>
        /// Paste is offered only with an open library that is not in LZ format, exactly one
        /// selected compound, and clipboard data in one of the four recognized formats.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                if (!m_uiContext.AppContext.IsOpen)
                {
                    return false;
                }
                if (MSLibraryFormat.LZFormat == m_uiContext.AppContext.Format)
                {
                    return false;
                }

                if (1 == m_uiContext.SelectedCompoundCount)
                {
                    IDataObject dataObject = ClipboardUtils.GetDataObject();
                    if (null != dataObject &&
                        (dataObject.GetDataPresent(typeof(LibraryDataSet)) ||
                        dataObject.GetDataPresent(typeof(SpectrumTransfer)) ||
                        dataObject.GetDataPresent(JCAMP_FORMAT) ||
                        dataObject.GetDataPresent(MH_QUAL_SPECTRA_XML)))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void Paste()
        {
            // Pasting into an LZ format library is refused with a warning before the clipboard is
            // read.
            if (MSLibraryFormat.LZFormat == m_uiContext.AppContext.Format)
            {
                Utilities.ShowMessage(
                    this,
                    Resources.Err_EditingCompressedLibrary_NotSupported,
                    null,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            IDataObject dataObject;

            try
            {
                dataObject = Clipboard.GetDataObject();
            }
            catch (ExternalException e)
            {
                throw new LibraryEditException(e.Message, e);
            }
            if (null == dataObject)
            {
                return;
            }

            if (1 != m_uiContext.SelectedCompoundCount)
            {
                return;
            }

            // Exactly one compound is selected at this point, so the first key is the only one.
            CompoundKey selectedCompound = null;

            foreach (CompoundKey key in m_uiContext.SelectedCompoundKeys)
            {
                selectedCompound = key;
                break;
            }

            LibraryDataSet tableSpectra = dataObject.GetDataPresent(typeof(LibraryDataSet)) ?
                (LibraryDataSet)dataObject.GetData(typeof(LibraryDataSet)) : null;

            // A data set with spectrum rows and no compound rows is pasted as spectra before any
            // other format is considered.
            if (null != tableSpectra && 0 == tableSpectra.Compound.Count && 0 < tableSpectra.Spectrum.Count)
            {
                PasteDataSet(tableSpectra, selectedCompound);
                return;
            }

            SpectrumTransfer transfer;

            // Checked in order: SpectrumTransfer, qualitative spectra XML, JCAMP, then a data set
            // carrying compounds, which only produces a warning.
            if (dataObject.GetDataPresent(typeof(SpectrumTransfer)))
            {
                transfer = (SpectrumTransfer)dataObject.GetData(typeof(SpectrumTransfer));
                if (null != transfer)
                {
                    PasteSpectrumTransfer(transfer, selectedCompound);
                    return;
                }
            }
            else if (dataObject.GetDataPresent(MH_QUAL_SPECTRA_XML))
            {
                PasteQualSpectrum(new StringBuilder((String)dataObject.GetData(MH_QUAL_SPECTRA_XML)), selectedCompound);
                return;
            }
            else if (dataObject.GetDataPresent(JCAMP_FORMAT))
            {
                // not supported yet
                return;
            }
            else if (null != tableSpectra && 0 < tableSpectra.Compound.Count)
            {
                Utilities.ShowMessage(
                    this,
                    Resources.Err_CannotPasteCompoundToSpectrum,
                    null,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            return;
        }

        /// <summary>
        /// Copies every column of each selected spectrum from the library into a new data set
        /// holding only spectrum rows, turning null into DBNull; constraint checks are switched off
        /// before rows are added.
        /// </summary>
        private static LibraryDataSet GetSelectedSpectra(LibraryAccessBase access, Pane[] panes)
        {
            LibraryDataSet set = new LibraryDataSet();
            set.EnforceConstraints = false;
            int count = null != panes ? panes.Length : 0;

            for (int i = 0; i < count; ++i)
            {
                SpectrumData data = panes[i].PlotData as SpectrumData;

                if (null == data)
                {
                    continue;
                }

                SpectrumKey id = data.SpectrumKey;
                LibraryDataSet.SpectrumRow row = set.Spectrum.NewSpectrumRow();

                foreach (DataColumn column in set.Spectrum.Columns)
                {
                    object value = access.GetSpectrumProperty(id.CompoundId, id.SpectrumId, column.ColumnName);
                    row[column] = (null == value ? DBNull.Value : value);
                }
                set.Spectrum.AddSpectrumRow(row);
            }
            return set;
        }

        /// <summary>
        /// Pastes clipboard spectrum rows in one Paste command: row k overwrites the k-th selected
        /// pane's spectrum, and leftover rows become new spectra of the selected compound. Example:
        /// three rows and one selected pane give one overwrite and two new spectra.
        /// </summary>
        private void PasteDataSet(LibraryDataSet dataset, CompoundKey selectedCompound)
        {
            LibraryAccessBase access = this.UIContext.AppContext.LibraryAccess;

            Paste paste = new Paste(m_uiContext.AppContext);

            int nPaste = 0;

            Pane[] selected = this.GetSelectedPanes();
            for (int i = 0; i < selected.Length; i++)
            {
                if (nPaste >= dataset.Spectrum.Count)
                {
                    break;
                }

                Pane pane = selected[i];
                SpectrumData data = pane.PlotData as SpectrumData;

                foreach (DataColumn column in dataset.Spectrum.Columns)
                {
                    // Id, derived, m/z signature and last-edit columns are skipped; every other
                    // column is copied, with DBNull turned into null.
                    if (!Utilities.IsSpectrumIdColumn(column.ColumnName) &&
                        !Utilities.IsSpectrumDerivedColumn(column.ColumnName) &&
                        !Utilities.IsSpectrumMzSignatureColumn(column.ColumnName) &&
                        dataset.Spectrum.LastEditDateTimeColumn.ColumnName != column.ColumnName)
                    {

                        paste.SetSpectrumProperties(new SpectrumProperty[] {
                            new SpectrumProperty(data.SpectrumKey.CompoundId, data.SpectrumKey.SpectrumId,
                            column.ColumnName, (dataset.Spectrum[nPaste].IsNull(column) ?
                            null : dataset.Spectrum[nPaste][column])) });
                    }
                }

                nPaste++;
            }

            // Computed once and incremented per new row, so new ids run consecutively from one
            // past the compound's highest id.
            int newSpectrumId = GetNewSpectrumId(access, selectedCompound.CompoundId);

            for (; nPaste < dataset.Spectrum.Count; nPaste++)
            {
                List<SpectrumProperty> props = new List<SpectrumProperty>();

                foreach (DataColumn column in dataset.Spectrum.Columns)
                {
                    if (!Utilities.IsSpectrumIdColumn(column.ColumnName) &&
                        !Utilities.IsSpectrumDerivedColumn(column.ColumnName) &&
                        !Utilities.IsSpectrumMzSignatureColumn(column.ColumnName) &&
                        dataset.Spectrum.LastEditDateTimeColumn.ColumnName != column.ColumnName)
                    {

                        props.Add(new SpectrumProperty(selectedCompound.CompoundId, newSpectrumId, column.ColumnName,
                            ( dataset.Spectrum[nPaste].IsNull(column) ?
                            null : dataset.Spectrum[nPaste][column]) ));
                    }
                }
                paste.NewSpectrum(selectedCompound.CompoundId, newSpectrumId, props.ToArray());
                newSpectrumId++;
            }
            Utilities.ExecuteCommand(this, paste);
        }

        /// <summary>
        /// Returns one more than the compound's highest spectrum id, or 1 when it has none.
        /// Example: ids 3, 1, 7 give 8.
        /// </summary>
        private static int GetNewSpectrumId(LibraryAccessBase access, int compoundId)
        {
            int[] spectrumIds = access.GetSpectrumIds(compoundId);

            if (null != spectrumIds && 0 < spectrumIds.Length)
            {
                Array.Sort(spectrumIds);
                return spectrumIds[spectrumIds.Length - 1] + 1;
            }

            return 1;
        }

        /// <summary>
        /// Fills props, keyed by column name, with the properties of one spectrum built from a
        /// transfer; m/z and abundance arrays are stored as base64 strings. Dictionary.Add throws
        /// on a repeated column name, so each column is added once.
        /// </summary>
        private static void CollectProperties(SpectrumTransfer transfer,
            Dictionary<String, SpectrumProperty> props, int compoundId, int spectrumId)
        {
            LibraryDataSet lib = Utilities.ReferenceDataSet;
            double[] intensities = transfer.YValues;
            // Intensities go through NormalizeValues with 9999.0 before they are encoded.
            Utilities.NormalizeValues(intensities, 9999.0);

            double? basePeakX;
            double? basePeakY;
            transfer.GetBasePeak(out basePeakX, out basePeakY);

            props.Add(lib.Spectrum.MzValuesColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.MzValuesColumn.ColumnName,
                    (null != transfer.XValues ? SpectrumUtils.DoubleArrayToBase64(transfer.XValues) : null)));
            props.Add(lib.Spectrum.AbundanceValuesColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.AbundanceValuesColumn.ColumnName,
                    (null != intensities ? SpectrumUtils.DoubleArrayToBase64(intensities) : null)));
            // Retention time, collision energy, ion polarity, ionization energy and ionization
            // mode are added only when present.
            if (null != transfer.RetentionTime)
            {
                props.Add(lib.Spectrum.AcqRetentionTimeColumn.ColumnName,
                    new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.AcqRetentionTimeColumn.ColumnName,
                        transfer.RetentionTime.Value));
            }

            if (null != transfer.CollisionEnergy)
            {
                props.Add(lib.Spectrum.CollisionEnergyColumn.ColumnName,
                    new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.CollisionEnergyColumn.ColumnName,
                        transfer.CollisionEnergy.Value));
            }
            props.Add(lib.Spectrum.InstrumentTypeColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.InstrumentTypeColumn.ColumnName, transfer.InstrumentType));
            if (null != transfer.IonPolarity)
            {
                props.Add(lib.Spectrum.IonPolarityColumn.ColumnName,
                    new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.IonPolarityColumn.ColumnName,
                        transfer.IonPolarity.Value.ToString()));
            }
            if (null != transfer.IonizationEnergy)
            {
                props.Add(lib.Spectrum.IonizationEnergyColumn.ColumnName,
                    new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.IonizationEnergyColumn.ColumnName,
                        transfer.IonizationEnergy.Value));
            }
            if (null != transfer.IonizationMode)
            {
                props.Add(lib.Spectrum.IonizationTypeColumn.ColumnName,
                    new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.IonizationTypeColumn.ColumnName,
                        transfer.IonizationMode.Value.ToString()));
            }
            // Origin and owner columns both take the transfer's Owner value.
            props.Add(lib.Spectrum.OriginColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.OriginColumn.ColumnName, transfer.Owner));
            props.Add(lib.Spectrum.OwnerColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.OwnerColumn.ColumnName, transfer.Owner));
            props.Add(lib.Spectrum.SampleIDColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.SampleIDColumn.ColumnName, transfer.SampleId));
            props.Add(lib.Spectrum.ScanTypeColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.ScanTypeColumn.ColumnName,
                    (null != transfer.ScanType ? transfer.ScanType.Value.ToString() : null)));
            props.Add(lib.Spectrum.SelectedMZColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.SelectedMZColumn.ColumnName,
                    (null != transfer.SelectedMz ? transfer.SelectedMz.Value : (Object)null)));
            props.Add(lib.Spectrum.SeparationTypeColumn.ColumnName,
                new SpectrumProperty(compoundId, spectrumId, lib.Spectrum.SeparationTypeColumn.ColumnName,
                    (null != transfer.ChromatographyType ? transfer.ChromatographyType.Value.ToString() : null)));

            // Every remaining editable column not already set gets an explicit null, so the
            // property set covers all editable columns; id, derived, m/z signature and last-edit
            // columns stay excluded.
            foreach (DataColumn column in lib.Spectrum.Columns)
            {
                if (!Utilities.IsSpectrumIdColumn(column.ColumnName) &&
                    !Utilities.IsSpectrumDerivedColumn(column.ColumnName) &&
                    !Utilities.IsSpectrumMzSignatureColumn(column.ColumnName) &&
                    lib.Spectrum.LastEditDateTimeColumn.ColumnName != column.ColumnName &&
                    !props.ContainsKey(column.ColumnName))
                {
                    props.Add(column.ColumnName,
                        new SpectrumProperty(compoundId, spectrumId, column.ColumnName, null));
                }
            }
        }

        /// <summary>
        /// Writes a transfer's properties into the first selected pane's spectrum, or, when no pane
        /// is selected, into a new spectrum of the selected compound with the next free id.
        /// </summary>
        private void PasteSpectrumTransfer(SpectrumTransfer transfer, CompoundKey selectedCompound)
        {
            Paste paste = new Paste(m_uiContext.AppContext);
            LibraryAccessBase access = m_uiContext.AppContext.LibraryAccess;

            #region ... Get new spectrum id ...

            Pane[] panes = this.GetSelectedPanes();
            SpectrumKey key;
            bool isNewSpectrum = false;
            if (null != panes && 0 < panes.Length)
            {
                SpectrumData data = panes[0].PlotData as SpectrumData;

                key = data.SpectrumKey;
            }
            else
            {
                int newSpecSpectrumId = GetNewSpectrumId(access, selectedCompound.CompoundId);
                key = new SpectrumKey(selectedCompound.CompoundId, newSpecSpectrumId);
                isNewSpectrum = true;
            }
            #endregion // ... Get new spectrum id ...
            #region ... Collect Properties ...

            Dictionary<String, SpectrumProperty> props = new Dictionary<String, SpectrumProperty>();

            CollectProperties(transfer, props, key.CompoundId, key.SpectrumId);

            #endregion // ... Collect Properties ...

            List<SpectrumProperty> sprops = new List<SpectrumProperty>(props.Values);
            if (isNewSpectrum)
            {
                paste.NewSpectrum(key.CompoundId, key.SpectrumId, sprops.ToArray());
            }
            else
            {
                paste.SetSpectrumProperties(sprops.ToArray());
            }

            Utilities.ExecuteCommand(this, paste);
            return;
        }

        /// <summary>
        /// Reads qualitative spectra XML into QualSpectra and turns each details entry into
        /// spectrum properties: entry i overwrites the spectrum of selected pane i, and extra
        /// entries become new spectra. All changes go into one Paste command run after the loop.
        /// </summary>
        private void PasteQualSpectrum(StringBuilder builder, CompoundKey selectedCompound)
        {
            LibraryAccessBase access = m_uiContext.AppContext.LibraryAccess;
            try
            {
                if (0 == builder.Length)
                {
                    return;
                }
                // to deserialize xml string into QualSpectra

                System.Xml.Serialization.XmlSerializer ser = new XmlSerializer(typeof(QualSpectra));

                // A leading U+FEFF byte order mark character is removed so the text starts with
                // the XML markup.
                if (0xFEFF == builder[0])
                {
                    builder.Remove(0, 1);
                }
                StringReader stringReader = new StringReader(builder.ToString());

                // DTDs are ignored and no resolver is set, so the reader fetches no external
                // resources.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;

                QualSpectra spectra;
                using (XmlReader xmlReader = XmlReader.Create(stringReader, readerSettings))
                {
                    spectra = (QualSpectra)ser.Deserialize(xmlReader);
                }

                if (null != spectra && null != spectra.DetailsArray && 0 < spectra.DetailsArray.Length)
                {
                    Paste paste = new Paste(m_uiContext.AppContext);
                    Pane[] panes = this.GetSelectedPanes();

                    for (int i = 0; i < spectra.DetailsArray.Length; i++)
                    {
                        QualSpectraDetails details = spectra.DetailsArray[i];
                        QualSpectraFxData fxData = details.FxData;

                        // A details entry without points yields empty x and y arrays.
                        int pointsCount = (null != fxData.Points) ? fxData.Points.Length : 0;

                        List<double> xList = new List<double>();
                        List<double> yList = new List<double>();

                        for (int j = 0; j < pointsCount; j++)
                        {
                            xList.Add(fxData.Points[j].x);
                            yList.Add(fxData.Points[j].y);
                        }

                        SpectrumTransfer transfer = new SpectrumTransfer(xList.ToArray(), yList.ToArray(), spectra.DetailsArray[i].name);
                        transfer.RetentionTime = details.RetentionTime;
                        transfer.CollisionEnergy = details.CollisionEnergy;
                        transfer.InstrumentType = details.InstrumentType;
                        transfer.IonPolarity = details.IonPolarity;
                        transfer.IonizationMode = details.IonizationMode;
                        transfer.ScanType = details.ScanType;
                        transfer.SelectedMz = details.SelectedMz;

                        #region ... Get spectrum key ...

                        SpectrumKey key;
                        bool isNewSpectrum = false;
                        if (null != panes && i < panes.Length)
                        {
                            SpectrumData data = panes[i].PlotData as SpectrumData;

                            key = data.SpectrumKey;
                        }
                        else
                        {
                            // New ids are one past the library's highest id plus the entry index;
                            // with highest id 4 and no selected panes, entries 0, 1 and 2 get 5, 6
                            // and 7, as long as the library ids do not change during the loop.
                            int newSpecSpectrumId = GetNewSpectrumId(access, selectedCompound.CompoundId);
                            key = new SpectrumKey(selectedCompound.CompoundId, newSpecSpectrumId + i);
                            isNewSpectrum = true;
                        }
                        #endregion // ... Get spectrum key ...
                        #region ... Collect Properties ...

                        Dictionary<String, SpectrumProperty> props = new Dictionary<String, SpectrumProperty>();

                        CollectProperties(transfer, props, key.CompoundId, key.SpectrumId);

                        #endregion // ... Collect Properties ...

                        List<SpectrumProperty> sprops = new List<SpectrumProperty>(props.Values);
                        if (isNewSpectrum)
                        {
                            paste.NewSpectrum(key.CompoundId, key.SpectrumId, sprops.ToArray());
                        }
                        else
                        {
                            paste.SetSpectrumProperties(sprops.ToArray());
                        }
                    }
                    Utilities.ExecuteCommand(this, paste);
                }
            }
            catch (XmlException e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw new LibraryEditException(e.Message, e);
            }
            catch (IOException e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw new LibraryEditException(e.Message, e);
            }
            catch (InvalidOperationException e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw new LibraryEditException(e.Message, e);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
        }

        /// <summary>
        /// Root element named MH_QUAL_SPECTRA_XML holding repeated details elements.
        /// </summary>
        [XmlRoot(MH_QUAL_SPECTRA_XML)]
        public class QualSpectra
        {
            [XmlElement("details", typeof(QualSpectraDetails))]
            public QualSpectraDetails[] DetailsArray;
        }

        /// <summary>
        /// One spectrum: a name attribute, its points under IFxData, and optional acquisition
        /// values read from nullable elements.
        /// </summary>
        public class QualSpectraDetails
        {
            [XmlAttribute("name")]
            public String name;

            [XmlElement("IFxData", typeof(QualSpectraFxData))]
            public QualSpectraFxData FxData;

            [XmlElement("RetentionTime", typeof(double?), IsNullable = true)]
            public double? RetentionTime;

            [XmlElement("CollisionEnergy", typeof(double?), IsNullable = true)]
            public double? CollisionEnergy;

            [XmlElement("FragmentorVoltage", typeof(double?), IsNullable = true)]
            public double? FragmentorVoltage;

            [XmlElement("InstrumentType", typeof(String), IsNullable = true)]
            public String InstrumentType;

            [XmlElement("IonPolarity", typeof(IonPolarity?), IsNullable = true)]
            public IonPolarity? IonPolarity;

            [XmlElement("IonizationMode", typeof(IonizationMode?), IsNullable = true)]
            public IonizationMode? IonizationMode;

            [XmlElement("ScanType", typeof(MSScanType?), IsNullable = true)]
            public MSScanType? ScanType;

            [XmlElement("SelectedMz", typeof(double?), IsNullable = true)]
            public double? SelectedMz;
        }

        /// <summary>
        /// Points come from repeated d elements.
        /// </summary>
        public class QualSpectraFxData
        {
            [XmlElement("d", typeof(QualSpectraFxDataPoint))]
            public QualSpectraFxDataPoint[] Points;
        };

        /// <summary>
        /// Each point's x and y become the m/z and intensity arrays of a SpectrumTransfer.
        /// </summary>
        public class QualSpectraFxDataPoint
        {
            [XmlAttribute("i")]
            public int i;
            [XmlAttribute("x")]
            public double x;
            [XmlAttribute("y")]
            public double y;
        }

        #endregion // ... Cut, Copy, Paste, Delete ...


        #region ... Dispose ...

        /// <summary>
        /// Saves the row cap and structure flag to user settings, detaches from the UI context,
        /// revokes and disposes the event context and disposes the structure viewer, all only when
        /// disposing, then calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Dispose", CatVerbose);
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                UserSettings usrSettings = UserSettings.Instance;
                if (usrSettings != null)
                {
                    // The saved values are read back by the constructor of the next instance.
                    usrSettings.MaxVisibleSpectra = m_maxNumRowsPerPage;
                    usrSettings.DrawMolecularStructure = m_showStructure;
                }

                // Assigning null runs the setter, which unhooks all five event handlers.
                this.UIContext = null;

                if (null != m_evtContext)
                {
                    m_evtContext.RevokeControl(this);
                    m_evtContext.Dispose();
                    m_evtContext = null;
                }
                if (null != m_molStructureViewer)
                {
                    m_molStructureViewer.Dispose();
                    m_molStructureViewer = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion // ... Dispose ...

        /// <summary>
        /// Only creates the component container later disposed in Dispose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion // ... methods ...
    }
}

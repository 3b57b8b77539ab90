/*
 * Shows a window whose plot control holds a grid of chromatogram panes, one row for each sample of
 * the current batch and one column for each target compound of the current sample. Show reads
 * those rows from the batch data set and sizes the grid. It then moves its own DataItemNavigator
 * through every sample and compound to load each pane, and rescales all panes to their data before
 * showing the window. The number of pane rows on a page lives in the plot control and is changed
 * through SetPaneDimension or the setup dialog. Most review, freeze, print and integration members
 * return fixed values or do nothing, and SetupGraphics only stores its settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// Compounds at a glance: a window with a grid of panes, one row a sample of the current batch and one column a
    /// compound, each the compound's chromatogram in that sample; a page shows NumPaneRowsPerPage rows. It reads the
    /// batch as it is shown. Review, linked axes, freezing, manual integration and printing are not in it.
    /// </summary>
    public class CompoundsAtAGlance : Form, ICompoundsAtAGlance
    {
        /// <summary>
        /// Supplies the presentation state and the batch and sample ids that decide what Show
        /// reads.
        /// </summary>
        private readonly DataNavigator m_navigator;
        private readonly IToolbarsManager m_toolbarsManager;
        /// <summary>
        /// The single plot control that fills the form; the pane, paging, scaling and clipboard
        /// members all work on it.
        /// </summary>
        private readonly PlotControl m_plot = new PlotControl();

        public CompoundsAtAGlance(DataNavigator navigator, IToolbarsManager toolbarsManager)
        {
            m_navigator = navigator;
            m_toolbarsManager = toolbarsManager;
            m_plot.Dock = DockStyle.Fill;
            // Three pane rows make a page until SetPaneDimension or the setup dialog changes it.
            m_plot.NumRowsPerPage = 3;
            // The plot's default mouse handling: pane selection, box zoom, and the wheel that pages through the rows.
            EventManipulating.EventContext events = new EventManipulating.EventContext();
            events.RegisterControl(m_plot);
            new EventManipulating.Model.DefaultEventManipulatorBase(events).Push();
            Controls.Add(m_plot);
            Text = "Compounds at a Glance";
            ClientSize = new Size(900, 600);
            ShowInTaskbar = false;
        }

        public event EventHandler WindowCreated;

        public PlotControl PlotControl { get { return m_plot; } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The event is copied to a local so that a handler removed between the null check and
            // the call cannot cause a null reference.
            EventHandler handler = WindowCreated;
            if (null != handler)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Fills the grid with the chromatograms of the batch's compounds in its samples, then shows the window.</summary>
        public new void Show()
        {
            AppCommandContext context = m_navigator.PresentationState.Context;
            QuantitationDataSet ds = context.BatchDataSet;
            // Each Batch row of the current batch, ordered by SampleID, becomes one grid row; the
            // filter text is built by joining the batch id into the expression.
            QuantitationDataSet.BatchRow[] samples = (QuantitationDataSet.BatchRow[])ds.Batch.Select("BatchID = " + m_navigator.BatchId, "SampleID");
            // Columns come only from the compounds of the currently selected sample, ordered by
            // CompoundID; for example, 4 samples and 3 compounds give a 4 by 3 grid of 12 panes.
            QuantitationDataSet.TargetCompoundRow[] compounds = (QuantitationDataSet.TargetCompoundRow[])ds.TargetCompound.Select(
                "BatchID = " + m_navigator.BatchId + " AND SampleID = " + m_navigator.SampleId, "CompoundID");
            // The grid is sized before the loop so that every index [r, c] used below already
            // exists.
            m_plot.Panes.SetDimension(samples.Length, compounds.Length);
            using (DataItemNavigator navigator = context.CreateDataItemNavigator())
            {
                for (int r = 0; r < samples.Length; r++)
                {
                    // The sample is set once for each row, and only the compound changes inside
                    // the inner loop.
                    navigator.MoveSample(m_navigator.BatchId, samples[r].SampleID);
                    for (int c = 0; c < compounds.Length; c++)
                    {
                        GUI.Plot.Pane pane = m_plot.Panes[r, c];
                        // The pane title joins the two names with " - ", as in "S1 - Caffeine".
                        pane.Title.Text = samples[r]["SampleName"] + " - " + compounds[c]["CompoundName"];
                        navigator.MoveCompound(compounds[c].CompoundID);
                        IChromatogram chromatogram = navigator.GetTargetCompoundChromatogram();
                        PlotSeries series = new PlotSeries();
                        // The Y values are floats widened to double to match the X array, and each
                        // pane gets a single blue line series.
                        series.Add(chromatogram.XArray, Array.ConvertAll(chromatogram.YArray, delegate(float y) { return (double)y; }), PlotModes.Lines, Color.Blue);
                        pane.PlotData = series;
                    }
                }
            }
            // Axes are fitted to the data before the window is first painted.
            AutoScaleAllPanes();
            base.Show();
            Activate();
        }

        /// <summary>Asks for the panes of a page (rows and columns) and lays the grid out so.</summary>
        public void ShowSetupGraphicsDialog()
        {
            using (Form dialog = new Form())
            {
                NumericUpDown rows = new NumericUpDown();
                rows.Minimum = 1;
                rows.Maximum = 10;
                // The current value is clamped into 1..10 because NumericUpDown throws when Value
                // falls outside Minimum and Maximum; a page of 12 rows shows as 10.
                rows.Value = Math.Max(1, Math.Min(10, NumPaneRowsPerPage));
                rows.Dock = DockStyle.Top;
                Button ok = new Button();
                ok.Text = "OK";
                ok.Dock = DockStyle.Bottom;
                // This button result closes the dialog with OK, and AcceptButton makes Enter do
                // the same.
                ok.DialogResult = DialogResult.OK;
                dialog.Text = "Rows per page";
                dialog.ClientSize = new Size(200, 60);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Controls.Add(rows);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                // Closing the dialog any other way leaves the layout unchanged; the column count
                // is passed on as it is.
                if (DialogResult.OK == dialog.ShowDialog(this))
                    SetPaneDimension((int)rows.Value, NumPaneColumnsPerPage);
            }
        }

        public IToolbarsManager ToolbarsManager { get { return m_toolbarsManager; } }
        public IToolbar GetToolbar(string paneId, string id) { return null; }

        /// <summary>
        /// True only when the grid has at least one pane, so zero samples or zero compounds give
        /// false.
        /// </summary>
        public bool HasData { get { return 0 < m_plot.Panes.RowCount * m_plot.Panes.ColumnCount; } }
        public bool CanCopy { get { return 0 < m_plot.GetSelectedPanesCount(); } }
        public bool CanCopyPage { get { return HasData; } }
        public void Copy() { PlotUtils.PutPaneImageOnClipboard(m_plot.GetSelectedPanes(), new DataObject()); }

        public void CopyPage()
        {
            // Each side is at least 1 because a Bitmap cannot be created with a zero width or
            // height, as when the control has not been laid out.
            using (Bitmap bitmap = new Bitmap(Math.Max(1, m_plot.Width), Math.Max(1, m_plot.Height)))
            {
                // The control is drawn as it is on screen, so only the visible page is copied and
                // not every row.
                m_plot.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                Clipboard.SetImage(bitmap);
            }
        }

        public int NumPaneRowsPerPage { get { return m_plot.NumRowsPerPage; } }
        /// <summary>
        /// This returns at least 1 even for an empty grid, so the setup dialog never hands on zero
        /// columns.
        /// </summary>
        public int NumPaneColumnsPerPage { get { return Math.Max(1, m_plot.Panes.ColumnCount); } }
        /// <summary>
        /// The row count is stored in the plot as a short.
        /// </summary>
        public void SetPaneDimension(int rows, int columns) { m_plot.NumRowsPerPage = (short)rows; }

        // Review of items, linked axes and freezing of panes are not in this view.
        public int? CurrentReviewItemIndex { get { return null; } }
        public int ReviewItemCount { get { return 0; } }
        public bool HasPreviousReviewItem { get { return false; } }
        public bool HasNextReviewItem { get { return false; } }
        public string[] GetReviewItems() { return new string[0]; }
        public void MovePreviousReviewItem() { }
        public void MoveNextReviewItem() { }
        public void MoveReviewItem(int index) { }
        public bool LinkXAxes { get; set; }
        public bool LinkYAxes { get; set; }
        public bool LinkAllXAxes { get; set; }
        public bool LinkAllYAxes { get; set; }
        public bool CanFreezePanes { get { return false; } }
        public void FreezePanes() { }
        public bool CanUnfreezePanes { get { return false; } }
        public void UnfreezePanes() { }
        public bool CanFreezeRows { get { return false; } }
        public void FreezeRows() { }
        public bool CanFreezeColumns { get { return false; } }
        public void FreezeColumns() { }
        public bool CanFitToCalibrationLevel { get { return false; } }
        /// <summary>
        /// Fitting to the peak here gives the same full-data scaling as AutoScale.
        /// </summary>
        public void FitToPeak() { AutoScaleAllPanes(); }
        public void FitToCalibrationLevel(bool lowest) { }

        public bool CanAutoScale { get { return HasData; } }
        public void AutoScale() { AutoScaleAllPanes(); }

        public void AutoScaleAllPanes()
        {
            // Only panes holding a PlotSeries are rescaled; panes with other data or none keep
            // their axes.
            foreach (GUI.Plot.Pane pane in m_plot.Panes)
            {
                PlotSeries series = pane.PlotData as PlotSeries;
                if (null == series)
                    continue;
                // GetRange(true) gives the X range and GetRange(false) gives the Y range of the
                // series.
                pane.AxisX.Range = series.GetRange(true);
                pane.AxisY.Range = series.GetRange(false);
            }
            // A single repaint is requested after all panes are set, not one for each pane.
            m_plot.Invalidate();
        }

        public bool ShowBaselines { get; set; }
        public bool FillPeaks { get; set; }
        public bool Normalize { get; set; }
        public void PrintPreview() { }
        public void Print() { }
        public void PageSetup() { }
        public bool CanManualIntegrate { get { return false; } }
        public bool CanNavigateBag { get { return false; } }
        public void NavigateBag() { }
        public void ManualIntegrate() { }

        public void SetupGraphics(string samplesFilter, string samplesOrder, string compoundsFilter, string compoundsOrder, string organizeRows, string overlay,
            string reviewMode, bool wrapRows, bool? baselines, bool? fillPeaks, bool? normalize, bool? uncertainty)
        {
            // The string settings and WrapRows are always replaced, even by null.
            OrganizeRows = organizeRows;
            Overlay = overlay;
            ReviewMode = reviewMode;
            WrapRows = wrapRows;
            // A null flag keeps the current value and a non-null one overwrites it; fillPeaks null
            // leaves FillPeaks as it is, while baselines false turns ShowBaselines off.
            ShowBaselines = baselines ?? ShowBaselines;
            FillPeaks = fillPeaks ?? FillPeaks;
            Normalize = normalize ?? Normalize;
            Uncertainty = uncertainty ?? Uncertainty;
        }

        public string OrganizeRows { get; private set; }
        public string Overlay { get; private set; }
        public string ReviewMode { get; private set; }
        public bool WrapRows { get; private set; }
        public bool Uncertainty { get; private set; }

        public void ShowExceptionMessage(Exception ex) { Utilities.ShowExceptionMessage(this, ex); }

        public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A null caption falls back to the window title.
            return Utilities.ShowMessage(this, message, caption ?? Text, buttons, icon);
        }

        public bool CanZeroPeakSelectedPanes { get { return false; } }
        public void ZeroPeakSelectedPanes() { }
        /// <summary>
        /// The properties dialog is the rows-per-page dialog.
        /// </summary>
        public void ShowPropertiesDialog() { ShowSetupGraphicsDialog(); }
        public void ShowHelpContents() { Utilities.ShowHelpContents(this); }
        public void ShowHelpIndex() { Utilities.ShowHelpIndex(this); }
        public void ShowHelpSearch() { Utilities.ShowHelpSearch(this); }

    }
}

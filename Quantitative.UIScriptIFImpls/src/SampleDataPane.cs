using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The data of the current sample: its TIC (and the current compound's chromatogram over it) in the first
    /// row; a click on it chooses a retention time, and Extract Spectrum adds a row with the spectrum there.
    /// </summary>
    public class SampleDataPane : PlotPaneBase, ISampleDataPane
    {
        private const string CatError = "[ERROR] SampleDataPane";
        /// <summary>Half the time range (minutes) the spectrum at a chosen time is summed over.</summary>
        private const double SpectrumHalfWidth = 0.01;

        private bool m_showTic = true;
        private bool m_showCurrentCompound = true;
        private bool m_overlayTargets;
        private bool m_overlayIstds;
        private bool m_anchorChromatogram = true;
        private NormalizeType m_normalizeType = NormalizeType.None;
        private double? m_selectedTime;
        private short m_maxNumVisibleRows = 3;

        public SampleDataPane(DataNavigator navigator)
            : base(navigator, "SampleDataPane")
        {
            PlotControl.MouseClick += Plot_MouseClick;
        }

        /// <summary>The retention time chosen by a click on the chromatogram; null for none.</summary>
        public double? SelectedTime
        {
            get { return m_selectedTime; }
            set { m_selectedTime = value; }
        }

        public override void RefreshPlot()
        {
            PlotSeries series = null;
            string title = null;
            if (-1 != Navigator.SampleId)
            {
                series = new PlotSeries();
                QuantitationDataSet.BatchRow sample = Context.BatchDataSet.Batch.FindByBatchIDSampleID(Navigator.BatchId, Navigator.SampleId);
                title = null == sample || sample.IsDataFileNameNull() ? null : sample.DataFileName;
                try
                {
                    if (m_showTic)
                        AddChromatogram(series, Navigator.DataItemNavigator.GetTIC(), Color.Black);
                    if (m_showCurrentCompound && -1 != Navigator.CompoundId)
                        AddChromatogram(series, Navigator.DataItemNavigator.GetTargetCompoundChromatogram(), Color.Blue);
                }
                catch (ApplicationCommandException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    title += "   " + ex.Message;
                }
            }
            SetSeries(series, title, "Acquisition Time (min)", "Counts");
        }

        private static void AddChromatogram(PlotSeries series, IChromatogram chromatogram, Color color)
        {
            if (null == chromatogram)
                return;
            series.Add(chromatogram.XArray, ToDouble(chromatogram.YArray), PlotModes.Lines, color);
        }

        private static double[] ToDouble(float[] values)
        {
            return Array.ConvertAll(values, delegate(float value) { return (double)value; });
        }

        private void Plot_MouseClick(object sender, MouseEventArgs e)
        {
            GUI.Plot.Pane pane = PlotControl.HitTest(e.Location);
            if (null == pane || 0 != pane.Row || null == Series)
                return;
            double x = 0, y = 0;
            pane.PointToData(pane.ControlPointToPanePoint(e.Location), ref x, ref y);
            m_selectedTime = x;
        }

        #region ISampleDataPane

        public short MaxNumVisibleRows
        {
            get { return m_maxNumVisibleRows; }
            set { m_maxNumVisibleRows = value; ShowRows(); }
        }

        /// <summary>Shows as many rows as there are, up to MaxNumVisibleRows.</summary>
        private void ShowRows()
        {
            PlotControl.NumRowsPerPage = (short)Math.Min(PlotControl.Panes.RowCount, m_maxNumVisibleRows);
        }

        public bool AnchorChromatogram { get { return m_anchorChromatogram; } set { m_anchorChromatogram = value; } }

        public bool HasSpectrumPanes { get { return 1 < PlotControl.Panes.RowCount; } }

        public void ClearSpectrumPanes()
        {
            PlotControl.Panes.SetDimension(1, 1, false, true);
            ShowRows();
        }

        // New compounds and qualifiers from the pane, and the unknowns analysis of its spectra, are not in this window.
        public bool CanCreateNewTargetCompound { get { return false; } }
        public void CreateNewTargetCompound() { }
        public bool CanCreateNewTargetQualifier { get { return false; } }
        public void CreateNewTargetQualifier() { }
        public bool CanSearchLibrary { get { return false; } }
        public void SearchLibrary() { }
        public bool CanFindCompounds { get { return false; } }
        public void FindCompounds() { }

        public bool CanExtractSpectrum { get { return null != m_selectedTime && null != Series; } }

        /// <summary>Adds a row with the sample's spectrum at the chosen time.</summary>
        public void ExtractSpectrum()
        {
            double time = m_selectedTime.Value;
            ISpectrum spectrum = Navigator.DataItemNavigator.GetSpectrum(time - SpectrumHalfWidth, time + SpectrumHalfWidth);
            PlotSeries series = new PlotSeries();
            series.Add(spectrum.XArray, ToDouble(spectrum.YArray), PlotModes.Spikes, Color.DarkRed);
            int row = PlotControl.Panes.RowCount;
            PlotControl.Panes.SetDimension(row + 1, 1, false, true);
            GUI.Plot.Pane pane = PlotControl.Panes.CreateNew();
            PlotControl.Panes[row, 0] = pane;
            pane.PlotData = series;
            pane.Title.Text = String.Format(CultureInfo.CurrentCulture, "Spectrum at {0:0.000} min", time);
            pane.AxisX.Title.Text = "m/z";
            pane.AxisX.Range = series.GetRange(true);
            pane.AxisY.Range = new PlotRange(0, series.GetRange(false).Max);
            ShowRows();
        }

        public NormalizeType NormalizeType { get { return m_normalizeType; } set { m_normalizeType = value; } }
        public bool CanNormalizeEachX { get { return false; } }

        // The pane shows the MS data of the sample; its other signals are not offered.
        public ISignalInfo[] GetAvailableSignals() { return new ISignalInfo[0]; }
        public ISignalInfo[] GetDisplayedSignals() { return new ISignalInfo[0]; }
        public Color GetSignalColor(ISignalInfo signal) { return ForeColor; }
        public void DisplaySignal(ISignalInfo signal) { }
        public void HideSignal(ISignalInfo signal) { }

        public bool ShowTic
        {
            get { return m_showTic; }
            set { m_showTic = value; RefreshPlot(); }
        }

        public bool ShowCurrentCompound
        {
            get { return m_showCurrentCompound; }
            set { m_showCurrentCompound = value; RefreshPlot(); }
        }

        public bool OverlayTargetCompounds { get { return m_overlayTargets; } set { m_overlayTargets = value; } }
        public bool OverlayIstdCompounds { get { return m_overlayIstds; } set { m_overlayIstds = value; } }

        public void ShowPropertiesDialog()
        {
            MessageBox.Show(this, String.Format(CultureInfo.CurrentCulture, "Data file: {0}\nSpectrum rows: {1}",
                PlotPane.Title.Text, PlotControl.Panes.RowCount - 1), "Sample Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}

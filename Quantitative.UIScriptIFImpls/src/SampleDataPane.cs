using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The data of the current sample: its TIC (and the current compound's chromatogram over it) in the first
    /// row, with the sample's other signals chosen in the signal-types dialog (each in its colour); a click on
    /// it chooses a retention time, and Extract Spectrum adds a row with the spectrum there. While a method is
    /// edited, the last spectrum gives it a new compound (its base peak) or a qualifier of its current compound.
    /// Find Compounds adds the spectra of the TIC's components; Search Library names the last spectrum's best match.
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
        private double m_spectrumTime;
        private ISpectrum m_spectrum;
        private short m_maxNumVisibleRows = 3;
        /// <summary>The non-MS signals shown (by their text) with their colours.</summary>
        private readonly Dictionary<string, Color> m_signalColors = new Dictionary<string, Color>();

        public SampleDataPane(DataNavigator navigator)
            : base(navigator, "SampleDataPane")
        {
            PlotControl.MouseClick += Plot_MouseClick;
        }

        /// <summary>The window's state, through which compounds and qualifiers are added to the method.</summary>
        public IUIState UIState { get; set; }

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
                    foreach (ISignalInfo signal in GetDisplayedSignals())
                    {
                        if (!signal.IsMS)
                            AddChromatogram(series, Navigator.DataItemNavigator.GetTotalSignalChromatogram(0, double.MaxValue, ((SignalInfo)signal).Signal), m_signalColors[signal.ToString()]);
                    }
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

        /// <summary>The spectrum of the last row; null without spectrum rows.</summary>
        private PlotSeries LastSpectrum
        {
            get { return HasSpectrumPanes ? PlotControl.Panes[PlotControl.Panes.RowCount - 1, 0].PlotData as PlotSeries : null; }
        }

        public bool CanCreateNewTargetCompound { get { return null != UIState && Context.EditingMethod && null != LastSpectrum; } }

        /// <summary>Adds to the method a compound at the last spectrum's time, its base peak the quantifier ion.</summary>
        public void CreateNewTargetCompound()
        {
            double mz, abundance;
            LargestPeak(x => true, out mz, out abundance);
            UIState.ExecuteCommand(this, typeof(CmdAddMethodTargetCompound), new object[] { new NameValue[] {
                new NameValue("CompoundName", String.Format(CultureInfo.InvariantCulture, "RT {0:0.000}", m_spectrumTime)),
                new NameValue("RetentionTime", m_spectrumTime), new NameValue("MZ", mz) } });
        }

        private QuantitationDataSet.TargetCompoundRow MethodCompound
        {
            get { return Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, Navigator.PresentationState.EditMethodState.CurrentCompoundId); }
        }

        public bool CanCreateNewTargetQualifier
        {
            get { return CanCreateNewTargetCompound && null != MethodCompound && !MethodCompound.IsMZNull(); }
        }

        /// <summary>
        /// Adds to the method's current compound a qualifier: the last spectrum's largest ion apart from the
        /// compound's (half a unit either side), its relative response that ion's abundance in percent of the compound's.
        /// </summary>
        public void CreateNewTargetQualifier()
        {
            QuantitationDataSet.TargetCompoundRow compound = MethodCompound;
            double mz, abundance, compoundMz, compoundAbundance;
            LargestPeak(x => Math.Abs(x - compound.MZ) > 0.5, out mz, out abundance);
            LargestPeak(x => Math.Abs(x - compound.MZ) <= 0.5, out compoundMz, out compoundAbundance);
            UIState.ExecuteCommand(this, typeof(CmdAddMethodTargetQualifier), compound.CompoundID, new NameValue[] {
                new NameValue("MZ", mz), new NameValue("RelativeResponse", 0 < compoundAbundance ? 100 * abundance / compoundAbundance : 0) });
        }

        /// <summary>The last spectrum's largest peak of those whose m/z is one that <paramref name="which"/> takes.</summary>
        private void LargestPeak(Predicate<double> which, out double mz, out double abundance)
        {
            PlotSeries spectrum = LastSpectrum;
            mz = 0;
            abundance = 0;
            for (int i = 0; i < spectrum.GetPointCount(0); i++)
            {
                double x = spectrum.GetX(0)[i], y = spectrum.GetY(0)[i];
                if (y > abundance && which(x))
                {
                    mz = x;
                    abundance = y;
                }
            }
        }

        public bool CanSearchLibrary { get { return null != LastSpectrum; } }

        /// <summary>
        /// Searches the library the user chooses for the last spectrum, as the unknowns analysis identifies a
        /// component; the spectrum row's title gets the name of the best match.
        /// </summary>
        public void SearchLibrary()
        {
            using (LibraryDialog dialog = new LibraryDialog())
            {
                dialog.Directories = UIConfiguration.LastLibraryPath;
                if (!dialog.ShowDialog(this))
                    return;
                UIConfiguration.LastLibraryPath = dialog.Directories;
                ILibrary library = CmdAppendMethodFromScanData.OpenLibrary(dialog.Directories);
                try
                {
                    GUI.Plot.Pane pane = PlotControl.Panes[PlotControl.Panes.RowCount - 1, 0];
                    pane.Title.Text += "   Library: " + (CmdAppendMethodFromScanData.FindLibraryName(library, m_spectrum) ?? "no match");
                }
                finally
                {
                    library.CloseLibrary();
                }
                PlotControl.Invalidate();
            }
        }

        public bool CanFindCompounds { get { return null != Series; } }

        /// <summary>Deconvolutes the sample's TIC as the unknowns analysis does: a spectrum row for each component found.</summary>
        public void FindCompounds()
        {
            QuantitationDataSet.BatchRow sample = Context.BatchDataSet.Batch.FindByBatchIDSampleID(Navigator.BatchId, Navigator.SampleId);
            // The cache's data access is the navigator's too (the sample shown), so it stays open.
            IMSDataAccess dataAccess = MSDataAccess.OpenSampleData(Context.BatchDataSet, sample.BatchID, sample.SampleID, DataItemNavigator.GetFullSampleDataPath(Context.BatchDataSet, sample));
            IChromatogram tic = dataAccess.GetTIC();
            foreach (int apex in CmdAppendMethodFromScanData.FindApexes(tic))
            {
                Component component = Component.FromApex(dataAccess, tic, apex);
                AddSpectrumRow(component.Spectrum, "Component at {0:0.000} min", component.RetentionTime);
            }
        }

        public bool CanExtractSpectrum { get { return null != m_selectedTime && null != Series; } }

        /// <summary>Adds a row with the sample's spectrum at the chosen time.</summary>
        public void ExtractSpectrum()
        {
            double time = m_selectedTime.Value;
            AddSpectrumRow(Navigator.DataItemNavigator.GetSpectrum(time - SpectrumHalfWidth, time + SpectrumHalfWidth), "Spectrum at {0:0.000} min", time);
        }

        /// <summary>Adds a row with the spectrum, titled with its time.</summary>
        private void AddSpectrumRow(ISpectrum spectrum, string title, double time)
        {
            m_spectrumTime = time;
            m_spectrum = spectrum;
            PlotSeries series = new PlotSeries();
            series.Add(spectrum.XArray, ToDouble(spectrum.YArray), PlotModes.Spikes, Color.DarkRed);
            int row = PlotControl.Panes.RowCount;
            PlotControl.Panes.SetDimension(row + 1, 1, false, true);
            GUI.Plot.Pane pane = PlotControl.Panes.CreateNew();
            PlotControl.Panes[row, 0] = pane;
            pane.PlotData = series;
            pane.Title.Text = String.Format(CultureInfo.CurrentCulture, title, time);
            pane.AxisX.Title.Text = "m/z";
            pane.AxisX.Range = series.GetRange(true);
            pane.AxisY.Range = new PlotRange(0, series.GetRange(false).Max);
            ShowRows();
        }

        public NormalizeType NormalizeType { get { return m_normalizeType; } set { m_normalizeType = value; } }
        public bool CanNormalizeEachX { get { return false; } }

        /// <summary>The signals the current sample's data holds (MS first); none without a sample.</summary>
        public ISignalInfo[] GetAvailableSignals()
        {
            List<ISignalInfo> signals = new List<ISignalInfo>();
            if (-1 != Navigator.SampleId)
            {
                foreach (Signal signal in Navigator.DataItemNavigator.GetAcquiredSignals())
                    signals.Add(new SignalInfo(signal));
            }
            return signals.ToArray();
        }

        /// <summary>The signals shown: MS while the TIC is, and the chosen ones the current sample holds.</summary>
        public ISignalInfo[] GetDisplayedSignals()
        {
            List<ISignalInfo> signals = new List<ISignalInfo>();
            foreach (ISignalInfo signal in GetAvailableSignals())
            {
                if (signal.IsMS ? m_showTic : m_signalColors.ContainsKey(signal.ToString()))
                    signals.Add(signal);
            }
            return signals.ToArray();
        }

        public Color GetSignalColor(ISignalInfo signal)
        {
            Color color;
            return !signal.IsMS && m_signalColors.TryGetValue(signal.ToString(), out color) ? color : Color.Black;
        }

        /// <summary>Shows the signal, in the first configured colour that no other signal (nor the compound, blue) has.</summary>
        public void DisplaySignal(ISignalInfo signal)
        {
            if (signal.IsMS)
                m_showTic = true;
            else if (!m_signalColors.ContainsKey(signal.ToString()))
            {
                List<Color> colors = new List<Color>(SampleDataConfiguration.SignalColors);
                colors.RemoveAll(delegate(Color color) { return Color.Blue == color || m_signalColors.ContainsValue(color); });
                m_signalColors[signal.ToString()] = 0 == colors.Count ? SampleDataConfiguration.ForeColor : colors[0];
            }
            RefreshPlot();
        }

        public void HideSignal(ISignalInfo signal)
        {
            if (signal.IsMS)
                m_showTic = false;
            else
                m_signalColors.Remove(signal.ToString());
            RefreshPlot();
        }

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

    /// <summary>A signal of the sample's data as the pane and the signal-types dialog know it.</summary>
    internal sealed class SignalInfo : ISignalInfo
    {
        private readonly Signal m_signal;

        internal SignalInfo(Signal signal)
        {
            m_signal = signal;
        }

        internal Signal Signal { get { return m_signal; } }
        public string DeviceName { get { return m_signal.DeviceName; } }
        public int OrdinalNumber { get { return m_signal.OrdinalNumber; } }
        public string SignalName { get { return m_signal.SignalName; } }
        public bool IsMS { get { return m_signal.IsMS; } }

        public int CompareTo(ISignalInfo other)
        {
            return String.CompareOrdinal(ToString(), null == other ? null : other.ToString());
        }

        public override string ToString()
        {
            return m_signal.ToString();
        }
    }
}

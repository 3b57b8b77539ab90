/*
 * Holds the decoded peaks of one library spectrum and serves them to the plot through IPlotData
 * and IPeakData. Both interfaces report a single series whose points are the peaks in stored
 * order, and the series argument is ignored. SetSpectrum runs from the constructor and again
 * whenever the peaks change. It decodes both arrays, picks the m/z label format and precomputes
 * which indexes get labels, so DisplayLabel only has to look up that set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot
{
    /// <summary>
    /// The peaks of one library spectrum as a plot pane draws them: one series of (m/z, abundance) points,
    /// the most abundant of which carry m/z labels.
    /// </summary>
    public sealed class SpectrumData : IPlotData, IPeakData
    {
        /// <summary>Number of the most abundant peaks that are labelled.</summary>
        private const int LabelledPeaks = 5;

        private SpectrumKey m_spectrumKey;
        private string m_title;
        private double[] m_mz;
        private double[] m_abundance;
        private double? m_selectedMz;
        private string m_mzFormat;
        private HashSet<int> m_labelled;

        public SpectrumData(SpectrumKey spectrumKey, string title, string mzValues, string abundanceValues, double? selectedMz, string instrumentType)
        {
            m_spectrumKey = spectrumKey;
            m_title = title;
            SetSpectrum(mzValues, abundanceValues, selectedMz, instrumentType);
        }

        public SpectrumKey SpectrumKey
        {
            get { return m_spectrumKey; }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public double? SelectedMz
        {
            get { return m_selectedMz; }
        }

        /// <summary>
        /// Replaces the peaks (Base64 m/z and abundance arrays; either may be null).
        /// </summary>
        public void SetSpectrum(string mzValues, string abundanceValues, double? selectedMz, string instrumentType)
        {
            // A null or empty Base64 string yields no peaks.
            m_mz = string.IsNullOrEmpty(mzValues) ? new double[0] : SpectrumUtils.Base64ToDoubleArray(mzValues);
            m_abundance = string.IsNullOrEmpty(abundanceValues) ? new double[0] : SpectrumUtils.Base64ToDoubleArray(abundanceValues);
            // Arrays of different lengths are cut to the shorter one: 10 m/z values with 8
            // abundances leave 8 peaks, and the last two m/z values are dropped.
            if (m_mz.Length != m_abundance.Length)
            {
                int n = Math.Min(m_mz.Length, m_abundance.Length);
                Array.Resize(ref m_mz, n);
                Array.Resize(ref m_abundance, n);
            }
            m_selectedMz = selectedMz;
            Formats formats = Formats.Instance;
            // An instrument-specific m/z format wins when one is set; otherwise the label format
            // falls back to the default m/z format.
            m_mzFormat = string.IsNullOrEmpty(instrumentType) ? null : formats.GetInstrumentMz(instrumentType);
            if (string.IsNullOrEmpty(m_mzFormat))
            {
                m_mzFormat = formats.DefaultMz;
            }

            List<int> order = new List<int>();
            for (int i = 0; i < m_mz.Length; i++)
            {
                order.Add(i);
            }
            // Peak indexes are sorted by descending abundance: abundances [10, 80, 30] give the
            // order [1, 2, 0]. The sort is not stable, so which of several equal peaks gets a
            // label is not fixed.
            order.Sort(delegate(int a, int b) { return m_abundance[b].CompareTo(m_abundance[a]); });
            m_labelled = new HashSet<int>();
            // At most five peaks are labelled; with fewer peaks, every peak is labelled.
            for (int i = 0; i < order.Count && i < LabelledPeaks; i++)
            {
                m_labelled.Add(order[i]);
            }
        }

        #region IPlotData

        int IPlotData.GetSeriesCount()
        {
            return 1;
        }

        int IPlotData.GetPointCount(int series)
        {
            return m_mz.Length;
        }

        void IPlotData.GetPoint(int series, int index, out double x, out double y)
        {
            x = m_mz[index];
            y = m_abundance[index];
        }

        #endregion

        #region IPeakData

        int IPeakData.GetPeakCount(int series)
        {
            return m_mz.Length;
        }

        void IPeakData.GetPeak(int series, int index, out double x, out double y)
        {
            x = m_mz[index];
            y = m_abundance[index];
        }

        bool IPeakData.DisplayLabel(int series, int index, ref string label, ref Color color)
        {
            if (!m_labelled.Contains(index))
            {
                // Returning false leaves this peak without a label.
                return false;
            }
            // The label shows the peak's m/z in the chosen format; the color is left as passed in.
            label = m_mz[index].ToString(m_mzFormat, CultureInfo.CurrentCulture);
            return true;
        }

        #endregion
    }
}

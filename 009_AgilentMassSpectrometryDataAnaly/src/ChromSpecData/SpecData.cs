using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    /// <summary>
    /// A spectrum series: its peaks (every point of a centroid spectrum, the local maxima of a profile one),
    /// the highest of them labelled with their m/z, the selected m/z marked, and the m/z range that fit to
    /// peak shows.
    /// </summary>
    internal sealed class SpecData : FXDataSeries
    {
        /// <summary>How many of the highest peaks get a label.</summary>
        private const int LabelledPeakCount = 10;
        /// <summary>The margin (m/z) kept on each side of the compound's ions by fit to peak.</summary>
        private const double FitToPeakMargin = 5.0;

        private List<int> m_peaks = new List<int>();
        private HashSet<int> m_labelled = new HashSet<int>();
        private double m_selectedMZ;
        private double m_fitMin;
        private double m_fitMax;
        private InstrumentType m_instrumentType;
        private SelectedMzMarker m_marker;

        internal SpecData(RowIdBase rowId, ISpectrum spectrum, Color color, double selectedMZ, double fitToPeakMinMZ, double fitToPeakMaxMZ, InstrumentType instrumentType)
            : base(rowId, spectrum, color)
        {
            m_selectedMZ = selectedMZ;
            m_fitMin = fitToPeakMinMZ;
            m_fitMax = fitToPeakMaxMZ;
            m_instrumentType = instrumentType;
            if (null == spectrum) return;
            bool centroid = SpecType.ProfileSpectrum != spectrum.SpectrumType;
            for (int i = 0; i < spectrum.Count; i++)
            {
                double x, y;
                spectrum.XYStore.GetPoint(i, out x, out y);
                if (0 >= y) continue;
                if (!centroid)
                {
                    double px, py, nx, ny;
                    if (0 < i) { spectrum.XYStore.GetPoint(i - 1, out px, out py); if (py > y) continue; }
                    if (i + 1 < spectrum.Count) { spectrum.XYStore.GetPoint(i + 1, out nx, out ny); if (ny >= y) continue; }
                }
                m_peaks.Add(i);
            }
            List<int> byHeight = new List<int>(m_peaks);
            byHeight.Sort(delegate(int a, int b) { return Abundance(b).CompareTo(Abundance(a)); });
            for (int i = 0; i < byHeight.Count && i < LabelledPeakCount; i++) m_labelled.Add(byHeight[i]);
        }

        private double Abundance(int point)
        {
            double x, y;
            FXData.XYStore.GetPoint(point, out x, out y);
            return y;
        }

        internal override int PeakCount
        {
            get { return m_peaks.Count; }
        }

        internal override void GetPeak(int index, out double x, out double y)
        {
            FXData.XYStore.GetPoint(m_peaks[index], out x, out y);
        }

        /// <summary>The m/z of the highest peaks; one decimal for unit-resolution (GC single quad) data, else four.</summary>
        internal override bool DisplayPeakLabel(int index, ref string label, ref Color color)
        {
            if (!m_labelled.Contains(m_peaks[index])) return false;
            double x, y;
            GetPeak(index, out x, out y);
            string format = (InstrumentType.Gc == m_instrumentType || InstrumentType.GSMS == m_instrumentType) ? "0.0" : "0.0###";
            label = x.ToString(format, CultureInfo.CurrentCulture);
            color = LineColor;
            return true;
        }

        /// <summary>Fit to peak shows the compound's m/z range, from 0 to its highest point.</summary>
        internal override bool HasPrimaryPeaks(ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            if (!(m_fitMin < m_fitMax) || null == FXData) return false;
            minX = m_fitMin;
            maxX = m_fitMax;
            minY = 0;
            maxY = 0;
            for (int i = 0; i < PointCount; i++)
            {
                double x, y;
                GetPoint(i, out x, out y);
                if (minX <= x && x <= maxX && y > maxY) maxY = y;
            }
            return true;
        }

        internal override bool DisplayMarker
        {
            get { return 0 < m_selectedMZ; }
        }

        internal override void GetMarker(ref double x, ref double y, ref Marker marker)
        {
            x = m_selectedMZ;
            y = GetYFromX(FXData, m_selectedMZ);
            if (null == m_marker) m_marker = new SelectedMzMarker();
            m_marker.X = x;
            m_marker.Y = y;
            m_marker.Size = ChromSpecConfiguration.PrecursorSize;
            m_marker.Color = ChromSpecConfiguration.PrecursorColor;
            m_marker.Fill = ChromSpecConfiguration.PrecursorFill;
            marker = m_marker;
        }

        /// <summary>
        /// The m/z range around the compound's ions (its m/z, selected m/z and qualifier m/z) with a margin;
        /// null ends when the compound has none.
        /// </summary>
        internal static void GetFitToPeakMZRange(QuantitationDataSet.TargetCompoundRow row, out double? fitMin, out double? fitMax)
        {
            fitMin = null;
            fitMax = null;
            List<double> ions = new List<double>();
            if (!row.IsMZNull() && 0 < row.MZ) ions.Add(row.MZ);
            if (!row.IsSelectedMZNull() && 0 < row.SelectedMZ) ions.Add(row.SelectedMZ);
            foreach (QuantitationDataSet.TargetQualifierRow qualifier in row.GetTargetQualifierRows())
            {
                if (!qualifier.IsMZNull() && 0 < qualifier.MZ) ions.Add(qualifier.MZ);
            }
            if (0 == ions.Count) return;
            ions.Sort();
            fitMin = Math.Max(0, ions[0] - FitToPeakMargin);
            fitMax = ions[ions.Count - 1] + FitToPeakMargin;
        }

        /// <summary>A triangle pointing down at the selected m/z, above its point.</summary>
        private sealed class SelectedMzMarker : Marker
        {
            internal double X;
            internal double Y;
            internal Color Color;
            internal bool Fill;

            public override double MinX { get { return X; } }
            public override double MaxX { get { return X; } }

            public override void Draw(PlotPane plotPane)
            {
                int x = plotPane.DataToWindowX(X);
                int y = plotPane.DataToWindowY(Y) - 2;
                int size = Math.Max(1, Size);
                Point[] points = new Point[] { new Point(x, y), new Point(x - size, y - 2 * size), new Point(x + size, y - 2 * size) };
                if (Fill)
                {
                    using (Brush brush = new SolidBrush(Color))
                    {
                        plotPane.Graphics.FillPolygon(brush, points);
                    }
                }
                using (Pen pen = new Pen(Color))
                {
                    plotPane.Graphics.DrawPolygon(pen, points);
                }
            }
        }
    }
}

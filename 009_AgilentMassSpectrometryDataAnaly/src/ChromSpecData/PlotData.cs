/*
 * Adapts a list of series to the interfaces the plot reads them through. Each interface method
 * uses the plot's series number as an index into m_series and forwards the call to that series.
 * Every X value handed to the plot passes through ConvertX, and every X the plot hands back (as in
 * GetYRange) passes through ToSeriesX. This way chromatogram series keep minutes while the plot
 * works in the control's time unit, and other series pass through unchanged. GetYRange and
 * GetPrimaryPeaksRange merge the ranges of all series for scaling and fit to peak.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    /// <summary>
    /// The series of one pane, as the plot reads them: points, peaks and their labels, fills and markers.
    /// Chromatogram X values go to the plot in the control's time unit; the series keep minutes.
    /// </summary>
    public class PlotData : IPlotData, IPlotSeriesStyle, IPeakData, IPeakFillData, IMarkerData
    {
        private QuantChromSpecControl m_control;
        /// <summary>
        /// The position of a series in this list is the series number the plot passes to every
        /// interface method below.
        /// </summary>
        private List<SeriesDataBase> m_series = new List<SeriesDataBase>();

        internal PlotData(QuantChromSpecControl control)
        {
            m_control = control;
        }

        internal QuantChromSpecControl Control { get { return m_control; } }

        /// <summary>The kind of pane (PaneManager's _f_ flags), the key of its zoom state.</summary>
        internal short PaneId { get; set; }

        internal int Count { get { return m_series.Count; } }

        internal SeriesDataBase this[int index] { get { return m_series[index]; } }

        internal void Add(SeriesDataBase series)
        {
            m_series.Add(series);
        }

        internal void Clear()
        {
            m_series.Clear();
        }

        /// <summary>A value of the series' X unit (minutes for a chromatogram) in the control's unit.</summary>
        internal static double ConvertX(QuantChromSpecControl control, SeriesDataBase series, double x)
        {
            // A missing control or series, or a series that is not a chromatogram, returns x
            // unchanged. Otherwise the series converts from minutes to the control's current unit.
            if (null == control || null == series || !series.IsChromatogram) return x;
            return series.ConvertX(DataUnit.Minute, control.ChromatogramXUnit, x);
        }

        private double ToSeriesX(SeriesDataBase series, double x)
        {
            // The inverse of ConvertX: it takes a plot X in the control's unit back to minutes, so
            // a series compares the range against its own X values.
            if (null == m_control || !series.IsChromatogram) return x;
            return series.ConvertX(m_control.ChromatogramXUnit, DataUnit.Minute, x);
        }

        /// <summary>The Y range of all series over an X range of the plot; inverted when no series has points there.</summary>
        internal PlotRange GetYRange(double minX, double maxX)
        {
            // Starts as an inverted range (Min = MaxValue, Max = MinValue). The first series with
            // points in the range replaces both ends. If no series has points there, Min stays
            // greater than Max, which callers can test for.
            PlotRange range = new PlotRange(double.MaxValue, double.MinValue);
            foreach (SeriesDataBase series in m_series)
            {
                if (null == series) continue;
                PlotRange r = series.GetYRange(ToSeriesX(series, minX), ToSeriesX(series, maxX));
                // A series with no points in the range reports an inverted range. It is skipped so
                // that its extreme values do not widen the result. For example, series ranges [0,
                // 100] and [50, 300] plus one empty series give [0, 300].
                if (r.Min > r.Max) continue;
                range.Min = Math.Min(range.Min, r.Min);
                range.Max = Math.Max(range.Max, r.Max);
            }
            return range;
        }

        /// <summary>The extent (series units) of the primary peaks of all series; false when none has one.</summary>
        internal bool GetPrimaryPeaksRange(ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            // The first series that has primary peaks copies its extent instead of merging with
            // it, so the values the caller passed in do not count. When no series has primary
            // peaks, the ref values are left exactly as passed. The result is in series units and
            // is not converted.
            bool found = false;
            foreach (SeriesDataBase series in m_series)
            {
                double sMinX = 0, sMaxX = 0, sMinY = 0, sMaxY = 0;
                if (null == series || !series.HasPrimaryPeaks(ref sMinX, ref sMaxX, ref sMinY, ref sMaxY)) continue;
                if (!found)
                {
                    minX = sMinX;
                    maxX = sMaxX;
                    minY = sMinY;
                    maxY = sMaxY;
                    found = true;
                    continue;
                }
                minX = Math.Min(minX, sMinX);
                maxX = Math.Max(maxX, sMaxX);
                minY = Math.Min(minY, sMinY);
                maxY = Math.Max(maxY, sMaxY);
            }
            return found;
        }

        #region IPlotData

        public int GetSeriesCount()
        {
            return m_series.Count;
        }

        public int GetPointCount(int series)
        {
            return m_series[series].PointCount;
        }

        public void GetPoint(int series, int index, out double x, out double y)
        {
            SeriesDataBase data = m_series[series];
            data.GetPoint(index, out x, out y);
            // The point is read in the series' unit and only X is converted for the plot; Y is
            // passed as is.
            x = ConvertX(m_control, data, x);
        }

        #endregion

        #region IPlotSeriesStyle

        void IPlotSeriesStyle.GetSeriesStyle(int series, out PlotModes mode, out Color color, out DashStyle dashStyle, out int width)
        {
            SeriesDataBase data = m_series[series];
            mode = data.PlotMode;
            color = data.LineColor;
            dashStyle = data.LineDashStyle;
            width = data.LineWidth;
        }

        #endregion

        #region IPeakData

        int IPeakData.GetPeakCount(int series)
        {
            return m_series[series].PeakCount;
        }

        void IPeakData.GetPeak(int series, int index, out double x, out double y)
        {
            SeriesDataBase data = m_series[series];
            data.GetPeak(index, out x, out y);
            x = ConvertX(m_control, data, x);
        }

        bool IPeakData.DisplayLabel(int series, int index, ref string label, ref Color color)
        {
            return m_series[series].DisplayPeakLabel(index, ref label, ref color);
        }

        #endregion

        #region IPeakFillData

        bool IPeakFillData.FillPeak(int series, int peak, ref int startIndex, ref int endIndex, ref double startX, ref double startY,
            ref double endX, ref double endY, ref Color baselineColor, ref Color fillColor)
        {
            SeriesDataBase data = m_series[series];
            if (!data.FillPeak(peak, ref startIndex, ref endIndex, ref startX, ref startY, ref endX, ref endY, ref baselineColor, ref fillColor))
            {
                return false;
            }
            // Only the X ends of the baseline are converted; startIndex and endIndex are point
            // indices and do not depend on the unit.
            startX = ConvertX(m_control, data, startX);
            endX = ConvertX(m_control, data, endX);
            return true;
        }

        #endregion

        #region IMarkerData

        bool IMarkerData.DisplayPeakMarker(int series, int peak, ref Marker marker)
        {
            // Passes this object and the series number so the series can build its peak marker.
            return m_series[series].DisplayPeakMarker(this, series, peak, ref marker);
        }

        bool IMarkerData.DisplayMarker(int series, ref double x, ref double y, ref Marker marker)
        {
            SeriesDataBase data = m_series[series];
            // A series without a marker returns false before GetMarker is called. A marker that
            // the series leaves null also gives false.
            if (!data.DisplayMarker) return false;
            data.GetMarker(ref x, ref y, ref marker);
            return null != marker;
        }

        #endregion
    }
}

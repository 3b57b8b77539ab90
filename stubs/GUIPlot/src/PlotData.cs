// Stand-in for the data interfaces and small types of the outside plot library (Agilent.MassSpectrometry.GUI.Plot).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    /// <summary>Points of a pane, in series.</summary>
    public interface IPlotData
    {
        int GetSeriesCount();
        int GetPointCount(int series);
        void GetPoint(int series, int index, out double x, out double y);
    }

    /// <summary>How each series is drawn; data without it is drawn as sticks in the control's fore colour.</summary>
    public interface IPlotSeriesStyle
    {
        void GetSeriesStyle(int series, out PlotModes mode, out Color color, out DashStyle dashStyle, out int width);
    }

    /// <summary>Peaks of a pane, in series, with their labels.</summary>
    public interface IPeakData
    {
        int GetPeakCount(int series);
        void GetPeak(int series, int index, out double x, out double y);
        /// <summary>Returns whether the peak gets a label; may change the label text and colour.</summary>
        bool DisplayLabel(int series, int index, ref string label, ref Color color);
    }

    /// <summary>The baselines and fills of peaks (pane's FillPeaks).</summary>
    public interface IPeakFillData
    {
        /// <summary>
        /// Returns whether the peak has a baseline: from (startX, startY) to (endX, endY), the curve between the
        /// point indexes; drawn in baselineColor, the area between curve and baseline in fillColor.
        /// </summary>
        bool FillPeak(int series, int peak, ref int startIndex, ref int endIndex, ref double startX, ref double startY,
            ref double endX, ref double endY, ref Color baselineColor, ref Color fillColor);
    }

    /// <summary>Markers of a pane: one per peak, and one per series (pane's DrawMarkers).</summary>
    public interface IMarkerData
    {
        bool DisplayPeakMarker(int series, int peak, ref Marker marker);
        bool DisplayMarker(int series, ref double x, ref double y, ref Marker marker);
    }

    public enum PlotModes
    {
        Lines,
        Spikes,
        Points,
    }

    public enum PaneSelectionMode
    {
        None,
        Single,
        Maximum,
        /// <summary>A click selects one pane, as Single; the owner reads the selection.</summary>
        Overridden,
    }

    public enum PeakLabelMode
    {
        XValue,
        Abundance,
        /// <summary>The label the data gives, above the peak.</summary>
        Peak,
        /// <summary>As Peak, lines of the label side by side.</summary>
        Horizontal,
        /// <summary>As Peak, every line of the label.</summary>
        Full,
    }

    /// <summary>A range of axis values.</summary>
    public struct PlotRange
    {
        public PlotRange(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min;
        public double Max;

        public static bool operator ==(PlotRange a, PlotRange b) { return a.Min == b.Min && a.Max == b.Max; }
        public static bool operator !=(PlotRange a, PlotRange b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is PlotRange && this == (PlotRange)obj; }
        public override int GetHashCode() { return Min.GetHashCode() ^ Max.GetHashCode(); }
    }

    public sealed class Gridlines
    {
        public Gridlines() { DashStyle = DashStyle.Dot; Color = Color.LightGray; }
        public DashStyle DashStyle { get; set; }
        public bool Visible { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>An axis of a pane, or a linked axis shared by a row or column of panes.</summary>
    public class Axis
    {
        private Pane m_pane;

        internal Axis(Pane pane, bool isX)
        {
            m_pane = pane;
            IsX = isX;
            Visible = true;
            MajorGridlines = new Gridlines();
            MinorGridlines = new Gridlines();
            Title = new AxisTitle(pane.PlotControl);
            Range = new PlotRange(0, 1);
        }

        internal bool IsX { get; private set; }
        public bool Visible { get; set; }
        public string TickLabelFormat { get; set; }
        public Gridlines MajorGridlines { get; private set; }
        public Gridlines MinorGridlines { get; private set; }
        public AxisTitle Title { get; private set; }
        /// <summary>Width (Y) in pixels kept for the tick labels and title of the pane's own axis.</summary>
        public int Extent { get; set; }
        public PlotRange Range { get; set; }

        public double MinValue
        {
            get { return Range.Min; }
            set { Range = new PlotRange(value, Range.Max); }
        }

        public double MaxValue
        {
            get { return Range.Max; }
            set { Range = new PlotRange(Range.Min, value); }
        }

        /// <summary>The pane-relative pixel (x, or y growing down) of a value, over the plot area as last laid out.</summary>
        public double DataToCoordinate(double value)
        {
            Rectangle area = m_pane.PlotControl.GetPlotArea(m_pane);
            double span = Range.Max - Range.Min;
            double f = (0 != span) ? (value - Range.Min) / span : 0;
            return IsX ? area.Left + f * area.Width : area.Bottom - f * area.Height;
        }

        internal double CoordinateToData(double coordinate)
        {
            Rectangle area = m_pane.PlotControl.GetPlotArea(m_pane);
            double f = IsX ? (coordinate - area.Left) / Math.Max(1, area.Width) : (area.Bottom - coordinate) / Math.Max(1, area.Height);
            return Range.Min + f * (Range.Max - Range.Min);
        }

        /// <summary>Scales the axis to the pane's data: X through the control's auto-scale range, Y through its Y range over X.</summary>
        public void AutoScale()
        {
            PlotControl control = m_pane.PlotControl;
            Range = IsX ? control.GetAutoScaleRangeX(m_pane) : control.GetAutoScaleRangeY(m_pane, m_pane.AxisX.MinValue, m_pane.AxisX.MaxValue);
        }
    }

    public class TitleBase
    {
        private PlotControl m_control;
        private Font m_font;

        internal TitleBase(PlotControl control)
        {
            m_control = control;
            Visible = true;
            Color = Color.Empty;
        }

        public string Text { get; set; }
        public bool Visible { get; set; }
        /// <summary>The text colour; Color.Empty for the control's fore colour.</summary>
        public Color Color { get; set; }
        public Font Font
        {
            get { return m_font ?? m_control.Font; }
            set { m_font = value; }
        }
    }

    public sealed class PaneTitle : TitleBase
    {
        internal PaneTitle(PlotControl control) : base(control) { }
    }

    public sealed class AxisTitle : TitleBase
    {
        internal AxisTitle(PlotControl control) : base(control) { Alignment = StringAlignment.Center; }
        public StringAlignment Alignment { get; set; }
    }

    public sealed class PeakLabels
    {
        public bool Visible { get; set; }
        public PeakLabelMode Mode { get; set; }
    }

    public sealed class PlotArea
    {
        public PlotArea() { BackColor = Color.Empty; }
        /// <summary>The plot area in the pane (pane-relative pixels), as last laid out.</summary>
        public Rectangle Bounds { get; internal set; }
        public Color BackColor { get; set; }
    }

    /// <summary>Something drawn over a pane's plot area: a marker of a peak or a series.</summary>
    public abstract class Marker
    {
        public int Size { get; set; }
        /// <summary>The X extent of the marker (used when scaling to it).</summary>
        public virtual double MinX { get { return double.NaN; } }
        public virtual double MaxX { get { return double.NaN; } }
        public abstract void Draw(PlotPane plotPane);
    }

    /// <summary>
    /// The base regions of a peak: a box over each region (Base1, Base2), from BaselineOffset - BaselineStandardDiviation
    /// to BaselineOffset + BaselineStandardDiviation; with BoldTrace the series' trace over the regions in a wider pen.
    /// </summary>
    public class PeakBaseRegionsMarker : Marker
    {
        public double? Base1Start { get; set; }
        public double? Base1End { get; set; }
        public double? Base2Start { get; set; }
        public double? Base2End { get; set; }
        public double BaselineOffset { get; set; }
        public double BaselineStandardDiviation { get; set; }
        public bool DisplayBoxes { get; set; }
        public bool BoldTrace { get; set; }
        public float BoldTraceWidth { get; set; }
        public Color Color { get; set; }
        public IPlotData PlotData { get; set; }
        public int Series { get; set; }

        public override double MinX { get { return Base1Start ?? Base2Start ?? double.NaN; } }
        public override double MaxX { get { return Base2End ?? Base1End ?? double.NaN; } }

        public override void Draw(PlotPane plotPane)
        {
            DrawRegion(plotPane, Base1Start, Base1End);
            DrawRegion(plotPane, Base2Start, Base2End);
        }

        private void DrawRegion(PlotPane plotPane, double? start, double? end)
        {
            if (null == start || null == end) return;
            int x1 = plotPane.DataToWindowX(start.Value), x2 = plotPane.DataToWindowX(end.Value);
            int y1 = plotPane.DataToWindowY(BaselineOffset + BaselineStandardDiviation);
            int y2 = plotPane.DataToWindowY(BaselineOffset - BaselineStandardDiviation);
            if (DisplayBoxes)
            {
                using (Pen pen = new Pen(Color))
                {
                    plotPane.Graphics.DrawRectangle(pen, Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Max(1, Math.Abs(y2 - y1)));
                }
            }
            if (BoldTrace && null != PlotData)
            {
                using (Pen pen = new Pen(Color, Math.Max(2, BoldTraceWidth)))
                {
                    PointF? last = null;
                    for (int i = 0; i < PlotData.GetPointCount(Series); i++)
                    {
                        double x, y;
                        PlotData.GetPoint(Series, i, out x, out y);
                        if (x < start.Value || x > end.Value) continue;
                        PointF p = new PointF(plotPane.DataToWindowX(x), plotPane.DataToWindowY(y));
                        if (null != last) plotPane.Graphics.DrawLine(pen, last.Value, p);
                        last = p;
                    }
                }
            }
        }
    }

    /// <summary>A pane as it is being drawn: the graphics, the plot area in it and the axis ranges.</summary>
    public sealed class PlotPane
    {
        internal PlotPane(Pane pane, Graphics graphics, Rectangle area)
        {
            Pane = pane;
            Graphics = graphics;
            AreaLeft = area.Left;
            AreaTop = area.Top;
            AreaWidth = area.Width;
            AreaHeight = area.Height;
        }

        public Pane Pane { get; private set; }
        public Graphics Graphics { get; private set; }
        public int AreaLeft { get; private set; }
        public int AreaTop { get; private set; }
        public int AreaWidth { get; private set; }
        public int AreaHeight { get; private set; }
        public double MinX { get { return Pane.AxisX.MinValue; } }
        public double MaxX { get { return Pane.AxisX.MaxValue; } }
        public double MinY { get { return Pane.AxisY.MinValue; } }
        public double MaxY { get { return Pane.AxisY.MaxValue; } }

        public int DataToWindowX(double x)
        {
            double span = MaxX - MinX;
            return AreaLeft + (int)Math.Round((0 != span) ? (x - MinX) / span * AreaWidth : 0);
        }

        public int DataToWindowY(double y)
        {
            double span = MaxY - MinY;
            double f = (0 != span) ? (y - MinY) / span : 0;
            f = Math.Max(-10, Math.Min(10, f));
            return AreaTop + AreaHeight - (int)Math.Round(f * AreaHeight);
        }
    }
}

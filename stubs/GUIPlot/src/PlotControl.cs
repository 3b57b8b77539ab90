// Stand-in for the plot control of the outside plot library (Agilent.MassSpectrometry.GUI.Plot): a grid of
// panes, a page of rows shown at a time, each pane drawn with System.Drawing (lines, sticks or points, peak
// fills and baselines, peak labels, markers, and the pane's own axes unless the control's linked axes show).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.GUI.Plot.Events;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    /// <summary>A control showing a grid of plot panes.</summary>
    public class PlotControl : UserControl, ISupportInitialize
    {
        private const int TitleHeightPadding = 4;
        private const int TickCount = 5;
        private PaneCollection m_panes;
        private short m_numRowsPerPage = 1;
        private int m_firstVisibleRow;

        public PlotControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            PaneBorderColor = SystemColors.Control;
            SelectedPaneBorderColor = SystemColors.Highlight;
            m_panes = new PaneCollection(this);
            LinkedAxesX = new LinkedAxes(this, true);
            LinkedAxesY = new LinkedAxes(this, false);
            NumColumnsPerPage = 1;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PaneCollection Panes { get { return m_panes; } }
        public PaneSelectionMode PaneSelectionMode { get; set; }
        public Color PaneBorderColor { get; set; }
        public Color SelectedPaneBorderColor { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkedAxes LinkedAxesX { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkedAxes LinkedAxesY { get; private set; }
        public short NumColumnsPerPage { get; set; }
        /// <summary>Rows (columns) kept in view when paging; kept for the designer, the grid pages by row.</summary>
        public short AnchorRows { get; set; }
        public short AnchorColumns { get; set; }

        public short NumRowsPerPage
        {
            get { return m_numRowsPerPage; }
            set
            {
                m_numRowsPerPage = Math.Max((short)1, value);
                FirstVisibleRow = m_firstVisibleRow;
            }
        }

        /// <summary>The first row of the page shown; kept within the rows there are.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FirstVisibleRow
        {
            get { return m_firstVisibleRow; }
            set
            {
                m_firstVisibleRow = Math.Max(0, Math.Min(value, m_panes.RowCount - m_numRowsPerPage));
                Invalidate();
            }
        }

        public Pane[] GetSelectedPanes()
        {
            List<Pane> list = new List<Pane>();
            foreach (Pane pane in m_panes)
            {
                if (null != pane && pane.Selected) list.Add(pane);
            }
            return list.ToArray();
        }

        public int GetSelectedPanesCount()
        {
            return GetSelectedPanes().Length;
        }

        /// <summary>The first selected pane, or null.</summary>
        public Pane GetSelectedPane()
        {
            Pane[] panes = GetSelectedPanes();
            return (0 < panes.Length) ? panes[0] : null;
        }

        /// <summary>The X range of the pane's points; (0, 0) without points.</summary>
        public virtual PlotRange GetAutoScaleRangeX(Pane pane)
        {
            bool any = false;
            PlotRange range = new PlotRange(0, 0);
            IPlotData data = (null != pane) ? pane.PlotData : null;
            if (null != data)
            {
                for (int s = 0; s < data.GetSeriesCount(); s++)
                {
                    for (int i = 0; i < data.GetPointCount(s); i++)
                    {
                        double x, y;
                        data.GetPoint(s, i, out x, out y);
                        if (!any || x < range.Min) range.Min = x;
                        if (!any || x > range.Max) range.Max = x;
                        any = true;
                    }
                }
            }
            return range;
        }

        /// <summary>From 0 to a tenth above the highest point of the pane; (0, 1) without points.</summary>
        public virtual PlotRange GetAutoScaleRangeY(Pane pane, double minX, double maxX)
        {
            double max = 0;
            IPlotData data = (null != pane) ? pane.PlotData : null;
            if (null != data)
            {
                for (int s = 0; s < data.GetSeriesCount(); s++)
                {
                    for (int i = 0; i < data.GetPointCount(s); i++)
                    {
                        double x, y;
                        data.GetPoint(s, i, out x, out y);
                        if (y > max) max = y;
                    }
                }
            }
            return new PlotRange(0, (0 < max) ? max * 1.1 : 1);
        }

        /// <summary>The widest Y range the pane of a cell may be zoomed out to.</summary>
        public virtual PlotRange GetPreferredYRangeLimit(int row, int column)
        {
            Pane pane = (0 <= row && row < m_panes.RowCount && 0 <= column && column < m_panes.ColumnCount) ? m_panes[row, column] : null;
            return (null != pane) ? GetAutoScaleRangeY(pane, pane.AxisX.MinValue, pane.AxisX.MaxValue) : new PlotRange(0, 1);
        }

        internal void OnPanesChanged()
        {
            m_firstVisibleRow = 0;
            Invalidate();
        }

        internal void RaisePaneSelectionChanged(Pane pane)
        {
            OnPaneSelectionChanged(new PaneEventArgs(pane));
            Invalidate();
        }

        protected virtual void OnPaneSelectionChanged(PaneEventArgs e)
        {
        }

        protected virtual void OnDrawPane(DrawPaneEventArgs e)
        {
        }

        /// <summary>Called when a manipulator changed the axis ranges of panes (zoom).</summary>
        protected virtual void OnZoomHistoryChanged(ZoomHistoryEventArgs e)
        {
        }

        /// <summary>Called on a right click in the control.</summary>
        protected virtual void OnDisplayContextMenu(EventArgs e)
        {
        }

        internal void RaiseZoomHistoryChanged(ZoomHistoryEventArgs e)
        {
            OnZoomHistoryChanged(e);
            Invalidate();
        }

        /// <summary>The pane under a point of the client area, or null.</summary>
        public Pane HitTest(Point point)
        {
            foreach (Pane pane in m_panes)
            {
                if (null == pane) continue;
                Rectangle rc = GetPaneRectangle(pane);
                if (!rc.IsEmpty && rc.Contains(point)) return pane;
            }
            return null;
        }

        public Pane PaneFromPoint(Point point)
        {
            return HitTest(point);
        }

        internal Rectangle GetPaneRectangle(Pane pane)
        {
            int row = pane.Row - m_firstVisibleRow;
            if (0 > pane.Row || 0 > row || row >= m_numRowsPerPage) return Rectangle.Empty;
            int columns = Math.Max(1, m_panes.ColumnCount);
            int bottom = LinkedAxesX.Visible ? Font.Height + 6 : 0;
            int height = (ClientSize.Height - bottom) / m_numRowsPerPage;
            int width = ClientSize.Width / columns;
            return new Rectangle(pane.Column * width, row * height, width, height);
        }

        /// <summary>The plot area of a pane (pane-relative), laid out for its place in the control when it has one.</summary>
        internal Rectangle GetPlotArea(Pane pane)
        {
            Rectangle rc = GetPaneRectangle(pane);
            if (!rc.IsEmpty) Layout(pane, rc.Size);
            return pane.PlotArea.Bounds;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (MouseButtons.Right == e.Button) OnDisplayContextMenu(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            PlotRange xRange = new PlotRange(0, 1);
            foreach (Pane pane in m_panes)
            {
                if (null == pane) continue;
                Rectangle rc = GetPaneRectangle(pane);
                if (rc.IsEmpty) continue;
                xRange = pane.AxisX.Range;
                DrawPaneTo(g, pane, rc, true, true);
            }
            if (LinkedAxesX.Visible && 0 < m_panes.RowCount)
            {
                DrawXAxis(g, xRange);
            }
        }

        internal Size GetPaneSize()
        {
            int bottom = LinkedAxesX.Visible ? Font.Height + 6 : 0;
            return new Size(ClientSize.Width / Math.Max(1, m_panes.ColumnCount), (ClientSize.Height - bottom) / m_numRowsPerPage);
        }

        internal void DrawPaneTo(Graphics g, Pane pane, Rectangle rc)
        {
            DrawPaneTo(g, pane, rc, true, true);
        }

        internal void DrawPaneTo(Graphics g, Pane pane, Rectangle rc, bool drawBorder, bool drawSelection)
        {
            GraphicsState state = g.Save();
            try
            {
                DrawPane(g, pane, rc, drawBorder, drawSelection);
            }
            finally
            {
                g.Restore(state);
            }
            OnDrawPane(new DrawPaneEventArgs(pane, g, rc));
        }

        private static double Scale(double value, PlotRange range, int length)
        {
            double span = range.Max - range.Min;
            return (0 != span) ? (value - range.Min) / span * length : 0;
        }

        private bool OwnAxes
        {
            get { return !LinkedAxesY.Visible && !LinkedAxesX.Visible; }
        }

        /// <summary>Sets the pane's plot area for a pane of the size.</summary>
        private void Layout(Pane pane, Size size)
        {
            int border = Math.Max(1, pane.BorderWidth);
            int titleHeight = pane.Title.Visible ? pane.Title.Font.Height + TitleHeightPadding : TitleHeightPadding;
            if (!OwnAxes)
            {
                int left = LinkedAxesY.Visible ? Math.Max(LinkedAxesY.Extent, 0) : 0;
                pane.PlotArea.Bounds = new Rectangle(left, titleHeight, Math.Max(1, size.Width - left - 2 * border - 4), Math.Max(1, size.Height - titleHeight - 2 * border));
                return;
            }
            int leftExtent = pane.AxisY.Visible ? Math.Max(pane.AxisY.Extent, 0) + TextRenderer.MeasureText("0.00", Font).Width : border + 2;
            int bottom = pane.AxisX.Visible ? Font.Height + 4 + (pane.AxisX.Title.Visible ? pane.AxisX.Title.Font.Height : 0) : border + 2;
            pane.PlotArea.Bounds = new Rectangle(leftExtent, titleHeight, Math.Max(1, size.Width - leftExtent - 2 * border - 8),
                Math.Max(1, size.Height - titleHeight - bottom - 2 * border));
        }

        private void DrawPane(Graphics g, Pane pane, Rectangle rc, bool drawBorder, bool drawSelection)
        {
            int border = Math.Max(1, pane.BorderWidth);
            Layout(pane, rc.Size);
            Rectangle plot = pane.PlotArea.Bounds;
            Rectangle area = new Rectangle(rc.X + plot.X, rc.Y + plot.Y, plot.Width, plot.Height);

            FillBack(g, pane.BackColor, rc);
            FillBack(g, pane.PlotArea.BackColor, area);
            if (drawBorder)
            {
                using (Pen pen = new Pen((drawSelection && pane.Selected) ? SelectedPaneBorderColor : PaneBorderColor, border))
                {
                    g.DrawRectangle(pen, rc.X + border / 2, rc.Y + border / 2, rc.Width - border, rc.Height - border);
                }
            }
            if (pane.Title.Visible && !string.IsNullOrEmpty(pane.Title.Text))
            {
                TextRenderer.DrawText(g, pane.Title.Text, pane.Title.Font, new Point(rc.X + plot.X, rc.Y + 2), ColorOr(pane.Title.Color, ForeColor));
            }

            PlotRange xr = pane.AxisX.Range, yr = pane.AxisY.Range;
            if (!OwnAxes)
            {
                if (LinkedAxesY.Visible)
                {
                    TextRenderer.DrawText(g, yr.Max.ToString("0.##E+0", CultureInfo.CurrentCulture), Font,
                        new Rectangle(rc.X, area.Y, plot.X, Font.Height), ForeColor, TextFormatFlags.Right);
                }
                g.DrawLine(SystemPens.ControlDark, area.Left, area.Bottom, area.Right, area.Bottom);
            }
            else
            {
                DrawOwnAxes(g, pane, rc, area);
            }

            IPlotData data = pane.PlotData;
            if (null == data) return;
            PlotPane plotPane = new PlotPane(pane, g, area);
            g.SetClip(new Rectangle(area.X, area.Y - 1, area.Width + 1, area.Height + 2));
            IPeakData peaks = pane.PeakData;
            IPeakFillData fills = peaks as IPeakFillData;
            if (pane.FillPeaks && null != fills)
            {
                for (int s = 0; s < data.GetSeriesCount(); s++)
                {
                    for (int i = 0; i < peaks.GetPeakCount(s); i++)
                    {
                        DrawPeakFill(plotPane, data, fills, s, i);
                    }
                }
            }
            IPlotSeriesStyle styles = data as IPlotSeriesStyle;
            for (int s = 0; s < data.GetSeriesCount(); s++)
            {
                PlotModes mode = PlotModes.Spikes;
                Color color = SystemColors.WindowText;
                DashStyle dash = DashStyle.Solid;
                int width = 1;
                if (null != styles) styles.GetSeriesStyle(s, out mode, out color, out dash, out width);
                DrawSeries(plotPane, data, s, mode, color, dash, width);
            }
            IMarkerData markers = pane.MarkerData;
            if (null != markers)
            {
                for (int s = 0; s < data.GetSeriesCount(); s++)
                {
                    Marker marker = null;
                    double mx = 0, my = 0;
                    if (pane.DrawMarkers && markers.DisplayMarker(s, ref mx, ref my, ref marker) && null != marker) marker.Draw(plotPane);
                    if (!pane.DrawPeakMarkers || null == peaks) continue;
                    for (int i = 0; i < peaks.GetPeakCount(s); i++)
                    {
                        marker = null;
                        if (markers.DisplayPeakMarker(s, i, ref marker) && null != marker) marker.Draw(plotPane);
                    }
                }
            }
            g.ResetClip();

            if (null == peaks || !pane.PeakLabels.Visible) return;
            for (int s = 0; s < data.GetSeriesCount(); s++)
            {
                for (int i = 0; i < peaks.GetPeakCount(s); i++)
                {
                    double x, y;
                    peaks.GetPeak(s, i, out x, out y);
                    string label = x.ToString("0.##", CultureInfo.CurrentCulture);
                    Color color = ForeColor;
                    if (!peaks.DisplayLabel(s, i, ref label, ref color) || string.IsNullOrEmpty(label)) continue;
                    if (PeakLabelMode.Horizontal == pane.PeakLabels.Mode) label = label.Replace(Environment.NewLine, " ").Replace('\n', ' ');
                    float px = area.Left + (float)Scale(x, xr, area.Width);
                    Size size = TextRenderer.MeasureText(label, Font);
                    float py = area.Bottom - (float)Scale(y, yr, area.Height) - size.Height;
                    if (px < area.Left || px > area.Right) continue;
                    if (pane.DrawPeakMarkers)
                    {
                        int lx = (PeakLabelMode.XValue == pane.PeakLabels.Mode || PeakLabelMode.Abundance == pane.PeakLabels.Mode) ? (int)px : (int)px - size.Width / 2;
                        TextRenderer.DrawText(g, label, Font, new Point(lx, (int)Math.Max(area.Top, py)), color);
                    }
                }
            }
        }

        private static Color ColorOr(Color color, Color other)
        {
            return color.IsEmpty ? other : color;
        }

        private static void FillBack(Graphics g, Color color, Rectangle rc)
        {
            if (color.IsEmpty || 0 == color.A) return;
            using (Brush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, rc);
            }
        }

        /// <summary>The area between the curve and the peak's baseline, and the baseline.</summary>
        private static void DrawPeakFill(PlotPane plotPane, IPlotData data, IPeakFillData fills, int series, int peak)
        {
            int startIndex = 0, endIndex = 0;
            double sx = 0, sy = 0, ex = 0, ey = 0;
            Color baselineColor = Color.Empty, fillColor = Color.Empty;
            if (!fills.FillPeak(series, peak, ref startIndex, ref endIndex, ref sx, ref sy, ref ex, ref ey, ref baselineColor, ref fillColor)) return;
            Graphics g = plotPane.Graphics;
            int count = data.GetPointCount(series);
            if (!fillColor.IsEmpty && 0 != fillColor.A && 0 <= startIndex && startIndex <= endIndex && endIndex < count)
            {
                List<PointF> points = new List<PointF>();
                points.Add(new PointF(plotPane.DataToWindowX(sx), plotPane.DataToWindowY(sy)));
                for (int i = startIndex; i <= endIndex; i++)
                {
                    double x, y;
                    data.GetPoint(series, i, out x, out y);
                    if (x < Math.Min(sx, ex) || x > Math.Max(sx, ex) || double.IsNaN(y)) continue;
                    points.Add(new PointF(plotPane.DataToWindowX(x), plotPane.DataToWindowY(y)));
                }
                points.Add(new PointF(plotPane.DataToWindowX(ex), plotPane.DataToWindowY(ey)));
                using (Brush brush = new SolidBrush(fillColor))
                {
                    if (2 < points.Count) g.FillPolygon(brush, points.ToArray());
                }
            }
            if (!baselineColor.IsEmpty && 0 != baselineColor.A)
            {
                using (Pen pen = new Pen(baselineColor))
                {
                    g.DrawLine(pen, plotPane.DataToWindowX(sx), plotPane.DataToWindowY(sy), plotPane.DataToWindowX(ex), plotPane.DataToWindowY(ey));
                }
            }
        }

        private static void DrawSeries(PlotPane plotPane, IPlotData data, int series, PlotModes mode, Color color, DashStyle dash, int width)
        {
            Graphics g = plotPane.Graphics;
            int bottom = plotPane.AreaTop + plotPane.AreaHeight;
            using (Pen pen = new Pen(color, Math.Max(1, width)))
            {
                pen.DashStyle = dash;
                PointF? last = null;
                for (int i = 0; i < data.GetPointCount(series); i++)
                {
                    double x, y;
                    data.GetPoint(series, i, out x, out y);
                    if (double.IsNaN(x) || double.IsNaN(y))
                    {
                        last = null;
                        continue;
                    }
                    PointF p = new PointF(plotPane.DataToWindowX(x), plotPane.DataToWindowY(y));
                    switch (mode)
                    {
                        case PlotModes.Lines:
                            if (null != last) g.DrawLine(pen, last.Value, p);
                            break;
                        case PlotModes.Spikes:
                            if (p.X >= plotPane.AreaLeft && p.X <= plotPane.AreaLeft + plotPane.AreaWidth)
                            {
                                g.DrawLine(pen, p.X, Math.Min(bottom, plotPane.DataToWindowY(0)), p.X, Math.Max(plotPane.AreaTop, p.Y));
                            }
                            break;
                        default:
                            g.DrawRectangle(pen, p.X - 1, p.Y - 1, 2, 2);
                            break;
                    }
                    last = p;
                }
            }
        }

        /// <summary>Tick values over a range: about TickCount steps of 1, 2 or 5 times a power of ten.</summary>
        private static List<double> Ticks(PlotRange range)
        {
            List<double> ticks = new List<double>();
            double span = range.Max - range.Min;
            if (!(0 < span) || double.IsInfinity(span)) return ticks;
            double raw = span / TickCount;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = (raw / power < 1.5) ? power : (raw / power < 3.5) ? 2 * power : (raw / power < 7.5) ? 5 * power : 10 * power;
            for (double t = Math.Ceiling(range.Min / step) * step; t <= range.Max + step * 1e-9; t += step)
            {
                ticks.Add(Math.Abs(t) < step * 1e-9 ? 0 : t);
            }
            return ticks;
        }

        private void DrawOwnAxes(Graphics g, Pane pane, Rectangle rc, Rectangle area)
        {
            Color fore = ForeColor;
            using (Pen pen = new Pen(fore))
            {
                if (pane.AxisX.Visible)
                {
                    g.DrawLine(pen, area.Left, area.Bottom, area.Right, area.Bottom);
                    foreach (double t in Ticks(pane.AxisX.Range))
                    {
                        int x = area.Left + (int)Scale(t, pane.AxisX.Range, area.Width);
                        DrawGridline(g, pane.AxisX.MajorGridlines, x, area.Top, x, area.Bottom);
                        g.DrawLine(pen, x, area.Bottom, x, area.Bottom + 3);
                        string text = t.ToString("0.###", CultureInfo.CurrentCulture);
                        Size size = TextRenderer.MeasureText(text, Font);
                        TextRenderer.DrawText(g, text, Font, new Point(x - size.Width / 2, area.Bottom + 3), fore);
                    }
                    AxisTitle title = pane.AxisX.Title;
                    if (title.Visible && !string.IsNullOrEmpty(title.Text))
                    {
                        TextFormatFlags align = (StringAlignment.Far == title.Alignment) ? TextFormatFlags.Right : (StringAlignment.Near == title.Alignment) ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter;
                        TextRenderer.DrawText(g, title.Text, title.Font, new Rectangle(area.Left, area.Bottom + 3 + Font.Height, area.Width, title.Font.Height), ColorOr(title.Color, fore), align);
                    }
                }
                if (pane.AxisY.Visible)
                {
                    g.DrawLine(pen, area.Left, area.Top, area.Left, area.Bottom);
                    PlotRange yr = pane.AxisY.Range;
                    int exponent = 0;
                    double maxAbs = Math.Max(Math.Abs(yr.Min), Math.Abs(yr.Max));
                    if ("SeparateExponentFormat" == pane.AxisY.TickLabelFormat && yr.Min < yr.Max && 0 < maxAbs && (maxAbs >= 1e4 || maxAbs < 1e-2))
                    {
                        exponent = (int)Math.Floor(Math.Log10(maxAbs));
                    }
                    double scale = Math.Pow(10, exponent);
                    foreach (double t in Ticks(yr))
                    {
                        int y = area.Bottom - (int)Scale(t, yr, area.Height);
                        DrawGridline(g, pane.AxisY.MajorGridlines, area.Left, y, area.Right, y);
                        g.DrawLine(pen, area.Left - 3, y, area.Left, y);
                        string text = (t / scale).ToString("0.##", CultureInfo.CurrentCulture);
                        Size size = TextRenderer.MeasureText(text, Font);
                        TextRenderer.DrawText(g, text, Font, new Point(area.Left - 3 - size.Width, y - size.Height / 2), fore);
                    }
                    if (0 != exponent)
                    {
                        TextRenderer.DrawText(g, "x10^" + exponent.ToString(CultureInfo.InvariantCulture), Font, new Point(rc.X + 2, area.Top - Font.Height), fore);
                    }
                    AxisTitle title = pane.AxisY.Title;
                    if (title.Visible && !string.IsNullOrEmpty(title.Text))
                    {
                        using (Brush brush = new SolidBrush(ColorOr(title.Color, fore)))
                        using (StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical))
                        {
                            GraphicsState state = g.Save();
                            g.TranslateTransform(rc.X + 2, area.Bottom);
                            g.RotateTransform(-90);
                            g.DrawString(title.Text, title.Font, brush, new RectangleF(0, 0, area.Height, title.Font.Height * 2));
                            g.Restore(state);
                        }
                    }
                }
            }
        }

        private static void DrawGridline(Graphics g, Gridlines gridlines, int x1, int y1, int x2, int y2)
        {
            if (!gridlines.Visible) return;
            using (Pen pen = new Pen(gridlines.Color))
            {
                pen.DashStyle = gridlines.DashStyle;
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        private void DrawXAxis(Graphics g, PlotRange range)
        {
            int left = LinkedAxesY.Visible ? Math.Max(LinkedAxesY.Extent, 0) : 0;
            int width = ClientSize.Width - left - 8;
            int y = ClientSize.Height - Font.Height - 4;
            const int ticks = 5;
            for (int i = 0; i <= ticks; i++)
            {
                double value = range.Min + (range.Max - range.Min) * i / ticks;
                int x = left + width * i / ticks;
                g.DrawLine(SystemPens.ControlDark, x, y, x, y + 3);
                TextRenderer.DrawText(g, value.ToString("0.#", CultureInfo.CurrentCulture), Font, new Point(x, y + 2), ForeColor);
            }
        }
    }
}

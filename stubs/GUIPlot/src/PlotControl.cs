// Stand-in for the plot control of the outside plot library (Agilent.MassSpectrometry.GUI.Plot): a grid of
// panes, a page of rows shown at a time, each pane drawn as a stick spectrum with System.Drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.GUI.Plot.Events;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    /// <summary>A control showing a grid of plot panes.</summary>
    public class PlotControl : UserControl, ISupportInitialize
    {
        private const int TitleHeightPadding = 4;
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
                if (pane.Selected) list.Add(pane);
            }
            return list.ToArray();
        }

        public int GetSelectedPanesCount()
        {
            return GetSelectedPanes().Length;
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

        /// <summary>The pane under a point of the client area, or null.</summary>
        public Pane HitTest(Point point)
        {
            foreach (Pane pane in m_panes)
            {
                Rectangle rc = GetPaneRectangle(pane);
                if (!rc.IsEmpty && rc.Contains(point)) return pane;
            }
            return null;
        }

        private Rectangle GetPaneRectangle(Pane pane)
        {
            int row = pane.Row - m_firstVisibleRow;
            if (0 > row || row >= m_numRowsPerPage) return Rectangle.Empty;
            int columns = Math.Max(1, m_panes.ColumnCount);
            int bottom = LinkedAxesX.Visible ? Font.Height + 6 : 0;
            int height = (ClientSize.Height - bottom) / m_numRowsPerPage;
            int width = ClientSize.Width / columns;
            return new Rectangle(pane.Column * width, row * height, width, height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            PlotRange xRange = new PlotRange(0, 1);
            foreach (Pane pane in m_panes)
            {
                Rectangle rc = GetPaneRectangle(pane);
                if (rc.IsEmpty) continue;
                xRange = pane.AxisX.Range;
                DrawPane(g, pane, rc);
                OnDrawPane(new DrawPaneEventArgs(pane, g, rc));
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
            DrawPane(g, pane, rc);
            OnDrawPane(new DrawPaneEventArgs(pane, g, rc));
        }

        private static double Scale(double value, PlotRange range, int length)
        {
            double span = range.Max - range.Min;
            return (0 < span) ? (value - range.Min) / span * length : 0;
        }

        private void DrawPane(Graphics g, Pane pane, Rectangle rc)
        {
            int border = Math.Max(1, pane.BorderWidth);
            int left = LinkedAxesY.Visible ? Math.Max(LinkedAxesY.Extent, 0) : 0;
            int titleHeight = Font.Height + TitleHeightPadding;
            Rectangle plot = new Rectangle(left, titleHeight, Math.Max(1, rc.Width - left - 2 * border - 4), Math.Max(1, rc.Height - titleHeight - 2 * border));
            pane.PlotArea.Bounds = plot;

            using (Pen pen = new Pen(pane.Selected ? SelectedPaneBorderColor : PaneBorderColor, border))
            {
                g.DrawRectangle(pen, rc.X + border / 2, rc.Y + border / 2, rc.Width - border, rc.Height - border);
            }
            if (!string.IsNullOrEmpty(pane.Title.Text))
            {
                TextRenderer.DrawText(g, pane.Title.Text, Font, new Point(rc.X + left, rc.Y + 2), ForeColor);
            }

            Rectangle area = new Rectangle(rc.X + plot.X, rc.Y + plot.Y, plot.Width, plot.Height);
            PlotRange xr = pane.AxisX.Range, yr = pane.AxisY.Range;
            if (LinkedAxesY.Visible)
            {
                TextRenderer.DrawText(g, yr.Max.ToString("0.##E+0", CultureInfo.CurrentCulture), Font,
                    new Rectangle(rc.X, area.Y, left, Font.Height), ForeColor, TextFormatFlags.Right);
            }
            g.DrawLine(SystemPens.ControlDark, area.Left, area.Bottom, area.Right, area.Bottom);

            IPlotData data = pane.PlotData;
            if (null == data) return;
            for (int s = 0; s < data.GetSeriesCount(); s++)
            {
                for (int i = 0; i < data.GetPointCount(s); i++)
                {
                    double x, y;
                    data.GetPoint(s, i, out x, out y);
                    float px = area.Left + (float)Scale(x, xr, area.Width);
                    float py = area.Bottom - (float)Scale(y, yr, area.Height);
                    if (px < area.Left || px > area.Right) continue;
                    g.DrawLine(SystemPens.WindowText, px, area.Bottom, px, Math.Max(area.Top, py));
                }
            }

            IPeakData peaks = pane.PeakData;
            if (null == peaks || !pane.PeakLabels.Visible) return;
            for (int s = 0; s < data.GetSeriesCount(); s++)
            {
                for (int i = 0; i < peaks.GetPeakCount(s); i++)
                {
                    double x, y;
                    peaks.GetPeak(s, i, out x, out y);
                    string label = x.ToString("0.##", CultureInfo.CurrentCulture);
                    Color color = ForeColor;
                    if (!peaks.DisplayLabel(s, i, ref label, ref color)) continue;
                    float px = area.Left + (float)Scale(x, xr, area.Width);
                    float py = area.Bottom - (float)Scale(y, yr, area.Height) - Font.Height;
                    if (px < area.Left || px > area.Right) continue;
                    if (pane.DrawPeakMarkers)
                    {
                        TextRenderer.DrawText(g, label, Font, new Point((int)px, (int)Math.Max(area.Top, py)), color);
                    }
                }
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

// Stand-in for the panes of the outside plot library (Agilent.MassSpectrometry.GUI.Plot).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    /// <summary>One plot pane in the grid of a <see cref="PlotControl"/>.</summary>
    public sealed class Pane : IDisposable
    {
        private bool m_selected;

        internal Pane(PlotControl control, int row, int column)
        {
            PlotControl = control;
            Row = row;
            Column = column;
            Title = new PaneTitle(control);
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            PeakLabels = new PeakLabels();
            PlotArea = new PlotArea();
            BorderWidth = 1;
            BackColor = Color.Empty;
        }

        internal PlotControl Control { get { return PlotControl; } }
        public PlotControl PlotControl { get; private set; }
        /// <summary>The row of the grid the pane is in; -1 while it is in none.</summary>
        public int Row { get; internal set; }
        public int Column { get; internal set; }
        public IPlotData PlotData { get; set; }
        public IPeakData PeakData { get; set; }
        public IMarkerData MarkerData { get; set; }
        public bool DrawPeakMarkers { get; set; }
        /// <summary>Fills the peaks of <see cref="PeakData"/> that implements <see cref="IPeakFillData"/>.</summary>
        public bool FillPeaks { get; set; }
        /// <summary>Draws the markers of <see cref="MarkerData"/>.</summary>
        public bool DrawMarkers { get; set; }
        public PaneTitle Title { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public PeakLabels PeakLabels { get; private set; }
        public int BorderWidth { get; set; }
        public bool XLinked { get; set; }
        public PlotArea PlotArea { get; private set; }
        /// <summary>The pane's background; Color.Empty for the control's.</summary>
        public Color BackColor { get; set; }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected != value)
                {
                    m_selected = value;
                    PlotControl.RaisePaneSelectionChanged(this);
                }
            }
        }

        public void Invalidate()
        {
            PlotControl.Invalidate();
        }

        /// <summary>Draws the pane into a rectangle of any graphics (printing, images).</summary>
        public void DrawTo(Graphics g, int x, int y, int width, int height, bool drawBorder, bool drawSelection)
        {
            PlotControl.DrawPaneTo(g, this, new Rectangle(x, y, width, height), drawBorder, drawSelection);
        }

        /// <summary>The pane-relative pixel of a data point (axes as last laid out).</summary>
        public Point DataToPoint(double x, double y)
        {
            return new Point((int)Math.Round(AxisX.DataToCoordinate(x)), (int)Math.Round(AxisY.DataToCoordinate(y)));
        }

        /// <summary>The data point of a pane-relative pixel.</summary>
        public void PointToData(Point point, ref double x, ref double y)
        {
            x = AxisX.CoordinateToData(point.X);
            y = AxisY.CoordinateToData(point.Y);
        }

        public Point ControlPointToPanePoint(Point point)
        {
            Rectangle rc = PlotControl.GetPaneRectangle(this);
            return new Point(point.X - rc.X, point.Y - rc.Y);
        }

        public Point PanePointToControlPoint(Point point)
        {
            Rectangle rc = PlotControl.GetPaneRectangle(this);
            return new Point(point.X + rc.X, point.Y + rc.Y);
        }

        public void Dispose()
        {
            PlotData = null;
            PeakData = null;
            MarkerData = null;
        }
    }

    /// <summary>The grid of panes of a <see cref="PlotControl"/>, enumerated row by row (empty cells as null).</summary>
    public sealed class PaneCollection : IEnumerable<Pane>
    {
        private PlotControl m_control;
        private Pane[,] m_panes = new Pane[0, 1];

        internal PaneCollection(PlotControl control)
        {
            m_control = control;
        }

        public int RowCount
        {
            get { return m_panes.GetLength(0); }
            set { SetDimension(value, ColumnCount); }
        }

        public int ColumnCount
        {
            get { return m_panes.GetLength(1); }
            set { SetDimension(RowCount, value); }
        }

        public Pane this[int row, int column]
        {
            get { return m_panes[row, column]; }
            set
            {
                Pane old = m_panes[row, column];
                if (null != old && !object.ReferenceEquals(old, value)) old.Row = old.Column = -1;
                m_panes[row, column] = value;
                if (null != value)
                {
                    value.Row = row;
                    value.Column = column;
                    // auto-scaling reads the plot area, so it is laid out for the cell now
                    m_control.GetPlotArea(value);
                }
                m_control.Invalidate();
            }
        }

        /// <summary>A pane of this control that is in no cell yet.</summary>
        public Pane CreateNew()
        {
            return new Pane(m_control, -1, -1);
        }

        /// <summary>Makes a new grid of empty panes.</summary>
        public void SetDimension(int rows, int columns)
        {
            SetDimension(rows, columns, true, true);
            m_control.OnPanesChanged();
        }

        /// <summary>
        /// Resizes the grid keeping the panes of the cells both grids share; the other cells get new panes when
        /// createPanes, else stay empty; the panes dropped are disposed when disposePanes.
        /// </summary>
        public void SetDimension(int rows, int columns, bool createPanes, bool disposePanes)
        {
            Pane[,] old = m_panes;
            m_panes = new Pane[rows, columns];
            for (int r = 0; r < old.GetLength(0); r++)
            {
                for (int c = 0; c < old.GetLength(1); c++)
                {
                    Pane pane = old[r, c];
                    if (null == pane) continue;
                    if (r < rows && c < columns && !createPanes)
                    {
                        m_panes[r, c] = pane;
                        continue;
                    }
                    pane.Row = pane.Column = -1;
                    if (disposePanes) pane.Dispose();
                }
            }
            if (createPanes)
            {
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        m_panes[r, c] = new Pane(m_control, r, c);
                    }
                }
            }
            m_control.FirstVisibleRow = m_control.FirstVisibleRow;
        }

        /// <summary>Empties the grid.</summary>
        public void Clear()
        {
            SetDimension(0, 0, false, true);
        }

        public IEnumerator<Pane> GetEnumerator()
        {
            Pane[,] panes = m_panes;
            for (int r = 0; r < panes.GetLength(0); r++)
            {
                for (int c = 0; c < panes.GetLength(1); c++)
                {
                    yield return panes[r, c];
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The linked axes of the control: one per column (X) or per row (Y).</summary>
    public sealed class LinkedAxes
    {
        private PlotControl m_control;
        private bool m_isX;

        internal LinkedAxes(PlotControl control, bool isX)
        {
            m_control = control;
            m_isX = isX;
        }

        public bool Visible { get; set; }
        /// <summary>Width (Y) or height (X) in pixels kept for the axis labels.</summary>
        public int Extent { get; set; }

        public LinkedAxis this[int index]
        {
            get { return new LinkedAxis(m_control, m_isX, index); }
        }
    }

    /// <summary>One linked axis; scaling it scales the matching axis of every linked pane.</summary>
    public sealed class LinkedAxis
    {
        private PlotControl m_control;
        private bool m_isX;
        private int m_index;

        internal LinkedAxis(PlotControl control, bool isX, int index)
        {
            m_control = control;
            m_isX = isX;
            m_index = index;
        }

        public string TickLabelFormat
        {
            get { return Axes.Count > 0 ? Axes[0].TickLabelFormat : null; }
            set { foreach (Axis axis in Axes) axis.TickLabelFormat = value; }
        }

        private List<Axis> Axes
        {
            get
            {
                List<Axis> axes = new List<Axis>();
                foreach (Pane pane in m_control.Panes)
                {
                    if (null == pane) continue;
                    if (m_isX && pane.Column == m_index) axes.Add(pane.AxisX);
                    if (!m_isX && pane.Row == m_index) axes.Add(pane.AxisY);
                }
                return axes;
            }
        }

        /// <summary>Scales to the union of the auto-scale ranges of the linked panes.</summary>
        public void AutoScale()
        {
            List<Axis> axes = Axes;
            bool first = true;
            PlotRange union = new PlotRange(0, 1);
            foreach (Axis axis in axes)
            {
                axis.AutoScale();
                if (first)
                {
                    union = axis.Range;
                    first = false;
                }
                else
                {
                    union.Min = Math.Min(union.Min, axis.Range.Min);
                    union.Max = Math.Max(union.Max, axis.Range.Max);
                }
            }
            foreach (Axis axis in axes)
            {
                axis.Range = union;
            }
            m_control.Invalidate();
        }
    }
}

// Stand-in for the panes of the outside plot library (Agilent.MassSpectrometry.GUI.Plot).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    /// <summary>One plot pane in the grid of a <see cref="PlotControl"/>.</summary>
    public sealed class Pane
    {
        private bool m_selected;

        internal Pane(PlotControl control, int row, int column)
        {
            Control = control;
            Row = row;
            Column = column;
            Title = new PaneTitle();
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            PeakLabels = new PeakLabels();
            PlotArea = new PlotArea();
            BorderWidth = 1;
        }

        internal PlotControl Control { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public IPlotData PlotData { get; set; }
        public IPeakData PeakData { get; set; }
        public bool DrawPeakMarkers { get; set; }
        public PaneTitle Title { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public PeakLabels PeakLabels { get; private set; }
        public int BorderWidth { get; set; }
        public bool XLinked { get; set; }
        public PlotArea PlotArea { get; private set; }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected != value)
                {
                    m_selected = value;
                    Control.RaisePaneSelectionChanged(this);
                }
            }
        }

        public void Invalidate()
        {
            Control.Invalidate();
        }
    }

    /// <summary>The grid of panes of a <see cref="PlotControl"/>, enumerated row by row.</summary>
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
        }

        public Pane this[int row, int column]
        {
            get { return m_panes[row, column]; }
        }

        /// <summary>Makes a new grid of empty panes.</summary>
        public void SetDimension(int rows, int columns)
        {
            m_panes = new Pane[rows, columns];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    m_panes[r, c] = new Pane(m_control, r, c);
                }
            }
            m_control.OnPanesChanged();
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

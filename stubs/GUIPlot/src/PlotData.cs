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

    /// <summary>Peaks of a pane, in series, with their labels.</summary>
    public interface IPeakData
    {
        int GetPeakCount(int series);
        void GetPeak(int series, int index, out double x, out double y);
        /// <summary>Returns whether the peak gets a label; may change the label text and colour.</summary>
        bool DisplayLabel(int series, int index, ref string label, ref Color color);
    }

    public enum PaneSelectionMode
    {
        None,
        Single,
        Maximum,
    }

    public enum PeakLabelMode
    {
        XValue,
        Abundance,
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
    }

    public sealed class Gridlines
    {
        public Gridlines() { DashStyle = DashStyle.Dot; }
        public DashStyle DashStyle { get; set; }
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
            Range = new PlotRange(0, 1);
        }

        internal bool IsX { get; private set; }
        public bool Visible { get; set; }
        public string TickLabelFormat { get; set; }
        public Gridlines MajorGridlines { get; private set; }
        public Gridlines MinorGridlines { get; private set; }
        public PlotRange Range { get; set; }

        /// <summary>Scales the axis to the pane's data: X through the control's auto-scale range, Y from 0 to the highest point.</summary>
        public void AutoScale()
        {
            if (IsX)
            {
                Range = m_pane.Control.GetAutoScaleRangeX(m_pane);
                return;
            }
            double max = 0;
            IPlotData data = m_pane.PlotData;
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
            Range = new PlotRange(0, (0 < max) ? max * 1.1 : 1);
        }
    }

    public sealed class PaneTitle
    {
        public string Text { get; set; }
    }

    public sealed class PeakLabels
    {
        public bool Visible { get; set; }
        public PeakLabelMode Mode { get; set; }
    }

    public sealed class PlotArea
    {
        public Rectangle Bounds { get; internal set; }
    }
}

// Stand-in for the event arguments of the outside plot library (Agilent.MassSpectrometry.GUI.Plot.Events).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.MassSpectrometry.GUI.Plot.Events
{
    public class PaneEventArgs : EventArgs
    {
        public PaneEventArgs(Pane pane)
        {
            Pane = pane;
        }

        public Pane Pane { get; private set; }
    }

    public class DrawPaneEventArgs : PaneEventArgs
    {
        public DrawPaneEventArgs(Pane pane, Graphics graphics, Rectangle paneRectangle)
            : base(pane)
        {
            Graphics = graphics;
            PaneRectangle = paneRectangle;
        }

        public DrawPaneEventArgs(Pane pane, Rectangle paneRectangle, Graphics graphics)
            : this(pane, graphics, paneRectangle)
        {
        }

        public Graphics Graphics { get; private set; }
        public Rectangle PaneRectangle { get; private set; }
    }

    /// <summary>The axis ranges of a pane at one step of the zoom history.</summary>
    public sealed class PaneZoomInfo
    {
        internal PaneZoomInfo(PlotRange xRange, PlotRange yRange)
        {
            XRange = xRange;
            YRange = yRange;
        }

        public PlotRange XRange { get; private set; }
        public PlotRange YRange { get; private set; }
    }

    /// <summary>The axis ranges of the panes of a control at one step of the zoom history.</summary>
    public sealed class ZoomInfo
    {
        private Dictionary<Pane, PaneZoomInfo> m_panes = new Dictionary<Pane, PaneZoomInfo>();

        internal ZoomInfo(IEnumerable<Pane> panes)
        {
            foreach (Pane pane in panes)
            {
                if (null != pane) m_panes[pane] = new PaneZoomInfo(pane.AxisX.Range, pane.AxisY.Range);
            }
        }

        public ICollection<Pane> Panes { get { return m_panes.Keys; } }

        public PaneZoomInfo this[Pane pane] { get { return m_panes[pane]; } }
    }

    public class ZoomHistoryEventArgs : EventArgs
    {
        public ZoomHistoryEventArgs(ZoomInfo oldZoomInfo, ZoomInfo newZoomInfo)
        {
            OldZoomInfo = oldZoomInfo;
            NewZoomInfo = newZoomInfo;
        }

        public ZoomInfo OldZoomInfo { get; private set; }
        public ZoomInfo NewZoomInfo { get; private set; }
    }
}

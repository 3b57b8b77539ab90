// Stand-in for the event arguments of the outside plot library (Agilent.MassSpectrometry.GUI.Plot.Events).
using System;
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

        public Graphics Graphics { get; private set; }
        public Rectangle PaneRectangle { get; private set; }
    }
}

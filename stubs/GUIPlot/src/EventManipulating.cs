// Stand-in for the outside mouse-event manipulators (Agilent.MassSpectrometry.EventManipulating): a stack of
// manipulators per control; the default one selects panes by clicking (Ctrl adds or removes in multi-selection),
// zooms a pane to a dragged box and scrolls rows with the wheel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.EventManipulating.Model;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Plot.Events;

namespace Agilent.MassSpectrometry.EventManipulating
{
    /// <summary>Routes the mouse events of registered controls to the manipulator on top of its stack.</summary>
    public sealed class EventContext : IDisposable
    {
        private List<Control> m_controls = new List<Control>();
        private List<IEventManipulator> m_manipulators = new List<IEventManipulator>();

        public void RegisterControl(Control control)
        {
            m_controls.Add(control);
            control.MouseDown += Control_MouseDown;
            control.MouseMove += Control_MouseMove;
            control.MouseUp += Control_MouseUp;
            control.MouseWheel += Control_MouseWheel;
        }

        public void RevokeControl(Control control)
        {
            control.MouseDown -= Control_MouseDown;
            control.MouseMove -= Control_MouseMove;
            control.MouseUp -= Control_MouseUp;
            control.MouseWheel -= Control_MouseWheel;
            m_controls.Remove(control);
        }

        /// <summary>The manipulator on top of the stack, or null.</summary>
        public IEventManipulator Top
        {
            get { return (0 < m_manipulators.Count) ? m_manipulators[m_manipulators.Count - 1] : null; }
        }

        public void Push(IEventManipulator manipulator)
        {
            m_manipulators.Add(manipulator);
            manipulator.OnStart();
        }

        /// <summary>Takes the manipulator (and any above it) off the stack, ending and disposing each.</summary>
        public void Pop(IEventManipulator manipulator)
        {
            int index = m_manipulators.LastIndexOf(manipulator);
            if (0 > index) return;
            while (m_manipulators.Count > index)
            {
                IEventManipulator top = m_manipulators[m_manipulators.Count - 1];
                m_manipulators.RemoveAt(m_manipulators.Count - 1);
                top.OnEnd();
                IDisposable disposable = top as IDisposable;
                if (null != disposable) disposable.Dispose();
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            IEventManipulator top = Top;
            if (null != top) top.OnMouseDown(sender, e);
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            IEventManipulator top = Top;
            if (null != top) top.OnMouseMove(sender, e);
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            IEventManipulator top = Top;
            if (null != top) top.OnMouseUp(sender, e);
        }

        private void Control_MouseWheel(object sender, MouseEventArgs e)
        {
            IEventManipulator top = Top;
            if (null != top) top.OnMouseWheel(sender, e);
        }

        public void Dispose()
        {
            foreach (Control control in m_controls.ToArray())
            {
                RevokeControl(control);
            }
            if (0 < m_manipulators.Count) Pop(m_manipulators[0]);
        }
    }
}

namespace Agilent.MassSpectrometry.EventManipulating.Model
{
    /// <summary>A handler of the mouse events of the controls of an event context.</summary>
    public interface IEventManipulator
    {
        void OnStart();
        void OnEnd();
        void OnMouseDown(object sender, MouseEventArgs e);
        void OnMouseMove(object sender, MouseEventArgs e);
        void OnMouseUp(object sender, MouseEventArgs e);
        void OnMouseWheel(object sender, MouseEventArgs e);
    }

    /// <summary>The default mouse handling of a plot control.</summary>
    public class DefaultEventManipulatorBase : IEventManipulator, IDisposable
    {
        private EventContext m_context;

        public DefaultEventManipulatorBase(EventContext context)
        {
            m_context = context;
        }

        protected EventContext Context { get { return m_context; } }

        public void Push()
        {
            m_context.Push(this);
        }

        public virtual void OnStart() { }
        public virtual void OnEnd() { }
        public virtual void OnMouseMove(object sender, MouseEventArgs e) { }
        public virtual void OnMouseUp(object sender, MouseEventArgs e) { }

        /// <summary>Selects the pane clicked; a left press in a pane's plot area starts a box zoom.</summary>
        public virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            PlotControl control = sender as PlotControl;
            if (null == control || MouseButtons.Left != e.Button) return;
            Pane hit = control.HitTest(e.Location);
            if (null == hit) return;
            bool multi = PaneSelectionMode.Maximum == control.PaneSelectionMode && Control.ModifierKeys == Keys.Control;
            if (multi)
            {
                hit.Selected = !hit.Selected;
                return;
            }
            foreach (Pane pane in control.Panes)
            {
                if (null != pane && !object.ReferenceEquals(pane, hit)) pane.Selected = false;
            }
            hit.Selected = true;
            if (hit.PlotArea.Bounds.Contains(hit.ControlPointToPanePoint(e.Location)) && null != hit.PlotData)
            {
                new BoxZoomEventManipulator(m_context, control, hit, e.Location).Push();
            }
        }

        public virtual void OnMouseWheel(object sender, MouseEventArgs e)
        {
            PlotControl control = sender as PlotControl;
            if (null == control) return;
            control.FirstVisibleRow += (0 < e.Delta) ? -1 : 1;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}

namespace Agilent.MassSpectrometry.GUI.Plot
{
    using Agilent.MassSpectrometry.EventManipulating;
    using Agilent.MassSpectrometry.EventManipulating.Model;

    /// <summary>
    /// Zooms a pane to the box dragged from a point (both axes; a drag of a few pixels is a click and changes
    /// nothing), then takes itself off the stack.
    /// </summary>
    public class BoxZoomEventManipulator : DefaultEventManipulatorBase
    {
        private const int MinDrag = 4;
        private PlotControl m_control;
        private Pane m_pane;
        private Point m_start;
        private Rectangle m_last = Rectangle.Empty;

        public BoxZoomEventManipulator(EventContext context, PlotControl control, Pane pane, Point start)
            : base(context)
        {
            m_control = control;
            m_pane = pane;
            m_start = start;
        }

        public override void OnMouseDown(object sender, MouseEventArgs e) { }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Rectangle box = Box(e.Location);
            if (!m_last.IsEmpty) ControlPaint.DrawReversibleFrame(m_control.RectangleToScreen(m_last), m_control.BackColor, FrameStyle.Dashed);
            if (!box.IsEmpty) ControlPaint.DrawReversibleFrame(m_control.RectangleToScreen(box), m_control.BackColor, FrameStyle.Dashed);
            m_last = box;
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!m_last.IsEmpty) ControlPaint.DrawReversibleFrame(m_control.RectangleToScreen(m_last), m_control.BackColor, FrameStyle.Dashed);
            Rectangle box = Box(e.Location);
            if (!box.IsEmpty)
            {
                ZoomInfo old = new ZoomInfo(new Pane[] { m_pane });
                double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                m_pane.PointToData(m_pane.ControlPointToPanePoint(new Point(box.Left, box.Bottom)), ref x1, ref y1);
                m_pane.PointToData(m_pane.ControlPointToPanePoint(new Point(box.Right, box.Top)), ref x2, ref y2);
                m_pane.AxisX.Range = new PlotRange(x1, x2);
                m_pane.AxisY.Range = new PlotRange(y1, y2);
                m_control.RaiseZoomHistoryChanged(new ZoomHistoryEventArgs(old, new ZoomInfo(new Pane[] { m_pane })));
            }
            Context.Pop(this);
        }

        private Rectangle Box(Point point)
        {
            if (MinDrag > Math.Abs(point.X - m_start.X) || MinDrag > Math.Abs(point.Y - m_start.Y)) return Rectangle.Empty;
            return Rectangle.FromLTRB(Math.Min(point.X, m_start.X), Math.Min(point.Y, m_start.Y), Math.Max(point.X, m_start.X), Math.Max(point.Y, m_start.Y));
        }
    }

    /// <summary>Stretches a pane's axes with the mouse; named by zoom handlers, no gesture of this stand-in starts it.</summary>
    public class StretchEventManipulator : DefaultEventManipulatorBase
    {
        public StretchEventManipulator(EventContext context) : base(context) { }
    }

    /// <summary>Shifts a pane's axes with the mouse; named by zoom handlers, no gesture of this stand-in starts it.</summary>
    public class ShiftEventManipulator : DefaultEventManipulatorBase
    {
        public ShiftEventManipulator(EventContext context) : base(context) { }
    }

    /// <summary>What a point of a pane grabs in manual integration.</summary>
    public enum ManualIntegrationType
    {
        None,
        /// <summary>A new baseline, dragged from the point.</summary>
        SetBaseLine,
        /// <summary>The start of the peak's baseline.</summary>
        SetBaseLineLeftBottom,
        /// <summary>The end of the peak's baseline.</summary>
        SetBaseLineRightTop,
    }

    /// <summary>The owner's side of manual integration: what a point grabs, the rubber band and the new baseline.</summary>
    public interface IManualIntegration
    {
        ManualIntegrationType HitTest(Pane pane, Point point);
        void StartIntegration(Pane pane, Point startPoint, Keys modifierKeys);
        /// <summary>The control points of the rubber band from the start to the point, or null.</summary>
        Point[] GetRubberBandPoints(Pane pane, Point startPoint, Point point, Keys modifierKeys);
        void EndIntegration(Pane pane, Point startPoint, Point point, Keys modifierKeys);
    }

    /// <summary>
    /// Manual integration: a left press where the owner's HitTest finds something starts a drag that shows the
    /// rubber band and ends the integration on release; elsewhere the mouse works as the default manipulator's.
    /// </summary>
    public class ManualIntegrationEventManipulator : DefaultEventManipulatorBase
    {
        private IManualIntegration m_integration;
        private PlotControl m_control;
        private Pane m_pane;
        private Point m_start;
        private Point[] m_band;

        public ManualIntegrationEventManipulator(EventContext context, IManualIntegration manualIntegration)
            : base(context)
        {
            m_integration = manualIntegration;
        }

        /// <summary>Whether a baseline is being dragged.</summary>
        protected bool Dragging { get { return null != m_pane; } }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            PlotControl control = sender as PlotControl;
            if (null == control) return;
            Pane pane = (MouseButtons.Left == e.Button) ? control.PaneFromPoint(e.Location) : null;
            if (null == pane || ManualIntegrationType.None == m_integration.HitTest(pane, e.Location))
            {
                base.OnMouseDown(sender, e);
                return;
            }
            foreach (Pane other in control.Panes)
            {
                if (null != other && !object.ReferenceEquals(other, pane)) other.Selected = false;
            }
            pane.Selected = true;
            m_control = control;
            m_pane = pane;
            m_start = e.Location;
            m_band = null;
            m_integration.StartIntegration(pane, e.Location, Control.ModifierKeys);
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            PlotControl control = sender as PlotControl;
            if (!Dragging)
            {
                if (null != control) SetControlCursor(control, e.Location);
                return;
            }
            DrawBand();
            m_band = m_integration.GetRubberBandPoints(m_pane, m_start, e.Location, Control.ModifierKeys);
            DrawBand();
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;
            DrawBand();
            m_band = null;
            Pane pane = m_pane;
            m_pane = null;
            m_integration.EndIntegration(pane, m_start, e.Location, Control.ModifierKeys);
            m_control.Invalidate();
        }

        /// <summary>The cursor over a point when no drag is on: a cross where the owner finds something to grab.</summary>
        protected virtual void SetControlCursor(PlotControl control, Point point)
        {
            Pane pane = control.PaneFromPoint(point);
            bool grab = null != pane && ManualIntegrationType.None != m_integration.HitTest(pane, point);
            control.Cursor = grab ? Cursors.Cross : Cursors.Default;
        }

        public override void OnEnd()
        {
            if (null != m_control) m_control.Cursor = Cursors.Default;
            m_pane = null;
        }

        private void DrawBand()
        {
            if (null == m_band || null == m_control) return;
            for (int i = 1; i < m_band.Length; i++)
            {
                ControlPaint.DrawReversibleLine(m_control.PointToScreen(m_band[i - 1]), m_control.PointToScreen(m_band[i]), m_control.BackColor);
            }
        }
    }
}

// Stand-in for the outside mouse-event manipulators (Agilent.MassSpectrometry.EventManipulating): the default
// manipulator selects panes by clicking (Ctrl adds or removes in multi-selection) and scrolls rows with the wheel.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassSpectrometry.EventManipulating.Model;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.EventManipulating
{
    /// <summary>Routes the mouse events of registered controls to the manipulator on top of its stack.</summary>
    public sealed class EventContext : IDisposable
    {
        private List<Control> m_controls = new List<Control>();
        private Stack<DefaultEventManipulatorBase> m_manipulators = new Stack<DefaultEventManipulatorBase>();

        public void RegisterControl(Control control)
        {
            m_controls.Add(control);
            control.MouseDown += Control_MouseDown;
            control.MouseWheel += Control_MouseWheel;
        }

        public void RevokeControl(Control control)
        {
            control.MouseDown -= Control_MouseDown;
            control.MouseWheel -= Control_MouseWheel;
            m_controls.Remove(control);
        }

        internal void Push(DefaultEventManipulatorBase manipulator)
        {
            m_manipulators.Push(manipulator);
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (0 < m_manipulators.Count) m_manipulators.Peek().OnMouseDown(sender, e);
        }

        private void Control_MouseWheel(object sender, MouseEventArgs e)
        {
            if (0 < m_manipulators.Count) m_manipulators.Peek().OnMouseWheel(sender, e);
        }

        public void Dispose()
        {
            foreach (Control control in m_controls.ToArray())
            {
                RevokeControl(control);
            }
            m_manipulators.Clear();
        }
    }
}

namespace Agilent.MassSpectrometry.EventManipulating.Model
{
    /// <summary>The default mouse handling of a plot control.</summary>
    public class DefaultEventManipulatorBase
    {
        private EventContext m_context;

        public DefaultEventManipulatorBase(EventContext context)
        {
            m_context = context;
        }

        public void Push()
        {
            m_context.Push(this);
        }

        internal protected virtual void OnMouseDown(object sender, MouseEventArgs e)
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
                if (!object.ReferenceEquals(pane, hit)) pane.Selected = false;
            }
            hit.Selected = true;
        }

        internal protected virtual void OnMouseWheel(object sender, MouseEventArgs e)
        {
            PlotControl control = sender as PlotControl;
            if (null == control) return;
            control.FirstVisibleRow += (0 < e.Delta) ? -1 : 1;
        }
    }
}

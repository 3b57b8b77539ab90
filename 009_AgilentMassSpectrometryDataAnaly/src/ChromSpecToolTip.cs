/*
 * While no mouse button is held, shows the data coordinates under the pointer in a tooltip
 * whenever the pointer is inside a pane's plot area, and hides it elsewhere or when the mouse
 * leaves the control. m_text holds the text now shown, so a move that produces the same text
 * leaves the tooltip alone. Dispose unhooks both handlers and frees the tooltip, and calling it a
 * second time does nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Shows, over a pane's plot area, the X and Y values of the mouse position.
    /// </summary>
    internal sealed class ChromSpecToolTip : IDisposable
    {
        private QuantChromSpecControl m_control;
        private ToolTip m_toolTip = new ToolTip();
        private string m_text;

        internal ChromSpecToolTip(QuantChromSpecControl control)
        {
            m_control = control;
            m_control.MouseMove += Control_MouseMove;
            m_control.MouseLeave += Control_MouseLeave;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            string text = null;
            Pane pane = m_control.PaneFromPoint(e.Location);
            if (null != pane && null != pane.PlotData && MouseButtons.None == e.Button)
            {
                System.Drawing.Point point = pane.ControlPointToPanePoint(e.Location);
                if (pane.PlotArea.Bounds.Contains(point))
                {
                    double x = 0, y = 0;
                    pane.PointToData(point, ref x, ref y);
                    // X is shown with up to three decimals and Y with four significant digits.
                    // With a point as the decimal separator, 12.3456 and 98765.4 give "12.346,
                    // 9.877E+04".
                    text = string.Format(CultureInfo.CurrentCulture, "{0:0.###}, {1:G4}", x, y);
                }
            }
            // When the text is the same as before, null both times included, the tooltip is
            // neither reshown nor hidden again.
            if (text == m_text) return;
            m_text = text;
            // Null text hides the tooltip; otherwise it is shown 12 pixels right of and below the
            // pointer.
            if (null == text) m_toolTip.Hide(m_control);
            else m_toolTip.Show(text, m_control, e.X + 12, e.Y + 12);
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            // Clearing the text lets the next move into the plot area show the tooltip again, even
            // when the text is unchanged.
            m_text = null;
            m_toolTip.Hide(m_control);
        }

        public void Dispose()
        {
            // m_control is set to null at the end, so a second call returns here.
            if (null == m_control) return;
            m_control.MouseMove -= Control_MouseMove;
            m_control.MouseLeave -= Control_MouseLeave;
            m_toolTip.Dispose();
            m_control = null;
        }
    }
}

using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Opens a help topic when help is asked for (F1) on a control, until disposed.
    /// </summary>
    public sealed class ControlHelpMap : IDisposable
    {
        private Control m_control;
        private int m_helpId;

        public ControlHelpMap(Control control, int helpId)
        {
            m_control = control;
            m_helpId = helpId;
            m_control.HelpRequested += Control_HelpRequested;
        }

        private void Control_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utilities.ShowHelpContents(m_control);
            Utilities.ShowHelpTopic(m_control, m_helpId);
            hlpevent.Handled = true;
        }

        public void Dispose()
        {
            if (m_control != null)
            {
                m_control.HelpRequested -= Control_HelpRequested;
                m_control = null;
            }
        }
    }
}

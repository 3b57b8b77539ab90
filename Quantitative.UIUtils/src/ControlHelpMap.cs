using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>Topics of the help file that are no window's own.</summary>
    public enum HelpId
    {
        GettingStartedUsingNet = 5000,
        LoadingExistingBatch = 5001,
        LoadingExistingMethod = 5002,
    }

    /// <summary>
    /// Opens a help topic when help is asked for (F1) on a control, or with the Help button of a
    /// common dialog, until disposed.
    /// </summary>
    public sealed class ControlHelpMap : IDisposable
    {
        private Control m_control;
        private CommonDialog m_dialog;
        private int m_helpId;

        public ControlHelpMap(CommonDialog dialog, int helpId)
        {
            m_dialog = dialog;
            m_helpId = helpId;
            m_dialog.HelpRequest += Dialog_HelpRequest;
        }

        private void Dialog_HelpRequest(object sender, EventArgs e)
        {
            Utilities.ShowHelpTopic(null, m_helpId);
        }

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
            if (m_dialog != null)
            {
                m_dialog.HelpRequest -= Dialog_HelpRequest;
                m_dialog = null;
            }
        }
    }
}

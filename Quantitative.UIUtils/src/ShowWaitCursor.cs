/*
 * Swaps in the wait cursor when it is built and puts the earlier cursor back on Dispose, so it
 * belongs in a using block around slow work. Without a control it sets Cursor.Current; with a
 * control it sets that control's own Cursor property, which keeps the wait cursor until Dispose
 * restores it.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Shows the wait cursor, on the application or on one control, until disposed.
    /// </summary>
    public sealed class ShowWaitCursor : IDisposable
    {
        private Control m_control;
        private Cursor m_oldCursor;

        public ShowWaitCursor()
        {
            m_oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public ShowWaitCursor(Control control)
        {
            m_control = control;
            if (m_control != null)
            {
                m_oldCursor = m_control.Cursor;
                m_control.Cursor = Cursors.WaitCursor;
            }
            else
            {
                // A null control falls back to Cursor.Current, as the parameterless constructor
                // does.
                m_oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        public void Dispose()
        {
            if (m_control != null)
            {
                // A control that was disposed during the work is left alone.
                if (!m_control.IsDisposed)
                    m_control.Cursor = m_oldCursor;
                m_control = null;
            }
            else if (m_oldCursor != null)
            {
                Cursor.Current = m_oldCursor;
            }
            // With both fields cleared, a second Dispose finds nothing to restore and does
            // nothing.
            m_oldCursor = null;
        }
    }
}

using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// How a splash screen appears.
    /// </summary>
    public enum SplashAnimation
    {
        None = 0,
        Blend,
    }

    /// <summary>
    /// Shows a splash screen while a program starts and keeps it up for at least a given time.
    /// </summary>
    public sealed class SplashScreen : IDisposable
    {
        private Form m_form;
        private DateTime m_shownAt;
        private int m_minimumMilliseconds;
        private Timer m_closeTimer;

        /// <summary>
        /// Creates and shows the splash form of the given type (a <see cref="Form"/> with a public
        /// parameterless constructor); it stays at least <paramref name="minimumMilliseconds"/>.
        /// </summary>
        public void Show(Type dialogType, int minimumMilliseconds, SplashAnimation animation)
        {
            m_form = (Form)Activator.CreateInstance(dialogType);
            m_minimumMilliseconds = minimumMilliseconds;
            m_shownAt = DateTime.Now;
            if (SplashAnimation.Blend == animation)
            {
                m_form.Opacity = 0.95;
            }
            m_form.Show();
            m_form.Update();
        }

        /// <summary>
        /// Closes the splash at once when its minimum time is over, else when that time has passed.
        /// </summary>
        public void Close()
        {
            if (null == m_form)
            {
                return;
            }
            int remaining = m_minimumMilliseconds - (int)(DateTime.Now - m_shownAt).TotalMilliseconds;
            if (0 >= remaining)
            {
                CloseForm();
                return;
            }
            m_closeTimer = new Timer();
            m_closeTimer.Interval = remaining;
            m_closeTimer.Tick += delegate(object sender, EventArgs e) { CloseForm(); };
            m_closeTimer.Start();
        }

        private void CloseForm()
        {
            if (null != m_closeTimer)
            {
                m_closeTimer.Dispose();
                m_closeTimer = null;
            }
            if (null != m_form)
            {
                m_form.Close();
                m_form.Dispose();
                m_form = null;
            }
        }

        /// <summary>
        /// Releases the splash; one whose close is pending stays until its minimum time is over.
        /// </summary>
        public void Dispose()
        {
            if (null == m_closeTimer)
            {
                CloseForm();
            }
        }
    }
}

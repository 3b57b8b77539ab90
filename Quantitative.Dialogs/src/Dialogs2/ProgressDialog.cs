using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2
{
    /// <summary>
    /// Runs the DoWork handlers on a worker thread while it shows a message and a progress bar, and
    /// closes when they end. An exception of the worker is kept in <see cref="Exception"/> for the
    /// caller to handle after ShowDialog returns.
    /// </summary>
    public class ProgressDialog : Form
    {
        private Label m_label;
        private ProgressBar m_progressBar;
        private Exception m_exception;

        /// <summary>The work, run on a worker thread; the sender is the dialog.</summary>
        public event DoWorkEventHandler DoWork;

        public ProgressDialog()
        {
            m_label = new Label();
            m_progressBar = new ProgressBar();
            m_label.SetBounds(12, 12, 360, 36);
            m_progressBar.SetBounds(12, 56, 360, 20);
            this.Controls.AddRange(new Control[] { m_label, m_progressBar });
            this.ClientSize = new Size(384, 88);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public string Message
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        /// <summary>Whether the bar shows running work of unknown length.</summary>
        public bool Marquee
        {
            get { return m_progressBar.Style == ProgressBarStyle.Marquee; }
            set { m_progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }

        /// <summary>The exception the work ended with, or null.</summary>
        public Exception Exception
        {
            get { return m_exception; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs args)
            {
                if (DoWork != null)
                    DoWork(this, args);
            };
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs args)
            {
                m_exception = args.Error;
                this.DialogResult = null == args.Error ? DialogResult.OK : DialogResult.Abort;
                worker.Dispose();
            };
            worker.RunWorkerAsync();
        }
    }
}

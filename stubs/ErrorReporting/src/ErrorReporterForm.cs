// Stand-in for the outside error report dialog (Agilent.MassSpectrometry.ErrorReporting).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.ErrorReporting
{
    /// <summary>
    /// Shows an error report and offers to send it. Sending keeps the report in the log and says
    /// that it could not be sent.
    /// </summary>
    public class ErrorReporterForm : Form
    {
        private ErrorReporter m_reporter;
        private TextBox m_text;
        private Label m_status;
        private Button m_send;
        private Button m_close;

        public ErrorReporterForm(ErrorReporter reporter)
        {
            m_reporter = reporter;

            Text = reporter.ApplicationName + " - Error";
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterScreen;

            m_text = new TextBox();
            m_text.Multiline = true;
            m_text.ReadOnly = true;
            m_text.ScrollBars = ScrollBars.Both;
            m_text.WordWrap = false;
            m_text.Text = reporter.ReportText.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            m_text.SetBounds(8, 8, 544, 280);
            m_text.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_status = new Label();
            m_status.Text = "The application has met an unexpected error and will close.";
            m_status.SetBounds(8, 294, 544, 28);
            m_status.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_send = new Button();
            m_send.Text = "&Send";
            m_send.SetBounds(384, 326, 80, 26);
            m_send.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_send.Click += Send_Click;

            m_close = new Button();
            m_close.Text = "&Close";
            m_close.DialogResult = DialogResult.Cancel;
            m_close.SetBounds(472, 326, 80, 26);
            m_close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { m_text, m_status, m_send, m_close });
            AcceptButton = m_send;
            CancelButton = m_close;
        }

        private void Send_Click(object sender, EventArgs e)
        {
            if (!m_reporter.Send())
            {
                m_status.Text = "The report could not be sent: no mail server is configured. It is kept in the log.";
                m_send.Enabled = false;
            }
        }
    }
}

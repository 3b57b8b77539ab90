/*
 * Builds a fixed-size dialog in code that shows SmtpSettings.Default in five label and control
 * rows. OK writes the trimmed values back and saves them; Cancel closes without touching the
 * settings.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// Edits the mail settings of SmtpNotification; OK saves them.
    /// </summary>
    public class SmtpSettingsDialog : Form
    {
        private TextBox m_textHost;
        private NumericUpDown m_numericPort;
        private CheckBox m_checkSsl;
        private TextBox m_textFrom;
        private TextBox m_textTo;

        public SmtpSettingsDialog()
        {
            m_textHost = new TextBox();
            m_numericPort = new NumericUpDown();
            m_checkSsl = new CheckBox();
            m_textFrom = new TextBox();
            m_textTo = new TextBox();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();

            // The valid TCP port range; it also limits what OK can store.
            m_numericPort.Minimum = 1;
            m_numericPort.Maximum = 65535;
            m_checkSsl.Text = "Use SSL";

            AddRow("SMTP server:", m_textHost, 0);
            AddRow("Port:", m_numericPort, 1);
            AddRow(String.Empty, m_checkSsl, 2);
            AddRow("From:", m_textFrom, 3);
            AddRow("To:", m_textTo, 4);

            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            // Placed below the fifth row, whose control spans y 132 to 152.
            buttonOK.SetBounds(212, 168, 75, 23);
            // Click runs before the dialog closes with DialogResult.OK, so the settings are saved
            // first.
            buttonOK.Click += OnOKClick;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(293, 168, 75, 23);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);

            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(380, 203);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mail Notification Settings";

            SmtpSettings settings = SmtpSettings.Default;
            m_textHost.Text = settings.Host;
            // NumericUpDown throws when Value lies outside Minimum and Maximum, so a stored port
            // is clamped first: 0 shows as 1 and 70000 as 65535.
            m_numericPort.Value = Math.Max(m_numericPort.Minimum, Math.Min(m_numericPort.Maximum, settings.Port));
            m_checkSsl.Checked = settings.EnableSsl;
            m_textFrom.Text = settings.From;
            m_textTo.Text = settings.To;
        }

        private void AddRow(string label, Control control, int row)
        {
            Label l = new Label();
            l.Text = label;
            // Rows are 30 pixels apart; row 2 puts its label at y 75 and its control at y 72, the
            // label 3 pixels lower.
            l.SetBounds(12, 15 + row * 30, 100, 20);
            control.SetBounds(118, 12 + row * 30, 250, 20);
            this.Controls.Add(l);
            this.Controls.Add(control);
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            SmtpSettings settings = SmtpSettings.Default;
            settings.Host = m_textHost.Text.Trim();
            settings.Port = (int)m_numericPort.Value;
            settings.EnableSsl = m_checkSsl.Checked;
            settings.From = m_textFrom.Text.Trim();
            settings.To = m_textTo.Text.Trim();
            // Until Save, the new values live only in memory; Save writes them to the user's
            // configuration file.
            settings.Save();
        }
    }
}

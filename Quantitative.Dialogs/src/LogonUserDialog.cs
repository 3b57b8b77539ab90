using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

using ICompliance = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ICompliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Asks for a user name and password and logs the user on to Compliance. OK closes the dialog
    /// only after a successful logon; a refused logon shows its message and the dialog stays open.
    /// </summary>
    public class LogonUserDialog : Form
    {
        private ICompliance m_compliance;
        private Label m_labelUser;
        private Label m_labelPassword;
        private TextBox m_textBoxUser;
        private TextBox m_textBoxPassword;
        private Button m_buttonOK;
        private Button m_buttonCancel;

        public LogonUserDialog()
        {
            m_labelUser = new Label();
            m_labelPassword = new Label();
            m_textBoxUser = new TextBox();
            m_textBoxPassword = new TextBox();
            m_buttonOK = new Button();
            m_buttonCancel = new Button();

            m_labelUser.SetBounds(12, 15, 80, 20);
            m_labelUser.Text = "&User name:";
            m_textBoxUser.SetBounds(96, 12, 196, 20);
            m_labelPassword.SetBounds(12, 43, 80, 20);
            m_labelPassword.Text = "&Password:";
            m_textBoxPassword.SetBounds(96, 40, 196, 20);
            m_textBoxPassword.UseSystemPasswordChar = true;
            m_buttonOK.SetBounds(136, 74, 75, 23);
            m_buttonOK.Text = "OK";
            m_buttonOK.Click += new EventHandler(OnButtonOKClick);
            m_buttonCancel.SetBounds(217, 74, 75, 23);
            m_buttonCancel.Text = "Cancel";
            m_buttonCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { m_labelUser, m_textBoxUser, m_labelPassword, m_textBoxPassword, m_buttonOK, m_buttonCancel });
            this.AcceptButton = m_buttonOK;
            this.CancelButton = m_buttonCancel;
            this.ClientSize = new Size(304, 109);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Logon";
        }

        /// <summary>
        /// The compliance object the user logs on to.
        /// </summary>
        public ICompliance Compliance
        {
            get { return m_compliance; }
            set { m_compliance = value; }
        }

        /// <summary>
        /// A refused logon shows its message, clears the password and keeps the dialog open.
        /// </summary>
        private void OnButtonOKClick(object sender, EventArgs e)
        {
            try
            {
                m_compliance.Logon(m_textBoxUser.Text, m_textBoxPassword.Text);
            }
            catch (SecurityException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_textBoxPassword.Text = String.Empty;
                m_textBoxPassword.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

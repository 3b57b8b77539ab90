/*
 * Shows a fixed-size modal dialog that asks for one line of text. The OK button is enabled only
 * while the box is non-empty, and its click closes the dialog with DialogResult.OK. Cancel and
 * Escape close it with Cancel. Callers may replace the prompt label before showing the dialog; the
 * text box then moves so that the gap to the label stays the same and its right edge stays put.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    internal class AddRoleGroupForm : Form
    {
        #region member fields

        IContainer components;
        TextBox m_textBox;
        Button m_buttonOk;
        Button m_buttonCancel;
        Label m_label;

        #endregion

        #region constructors

        internal AddRoleGroupForm()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        internal string TextBoxText
        {
            get
            {
                return m_textBox.Text;
            }
        }

        internal string TextBoxLabel
        {
            get
            {
                return m_label.Text;
            }
            set
            {
                // The gap is measured before the label text changes, because the label's right
                // edge may move afterwards. For example, a label ending at 80 and a box spanning
                // 88..300 give a gap of 8; if the label grows to end at 120, the box becomes
                // 128..300 with width 172.
                int topPad = m_textBox.Left - m_label.Right;
                int right = m_textBox.Right;

                m_label.Text = value;

                m_textBox.Left = m_label.Right + topPad;
                m_textBox.Width = right - m_textBox.Left;
            }
        }

        #endregion

        #region overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // TextChanged has not fired yet at load, so the button state is set here and an empty
            // box starts with OK disabled.
            SetButtons();
        }

        #endregion

        #region private methods

        void SetButtons()
        {
            m_buttonOk.Enabled = (0 < m_textBox.Text.Length);
        }

        void OnRoleTextChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        void OnButtonOkClick(object sender, EventArgs e)
        {
            // An empty entry leaves the dialog open; only a non-empty one closes it with OK.
            if (0 < m_textBox.Text.Length)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRoleGroupForm));
            this.m_textBox = new System.Windows.Forms.TextBox();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_textBox
            // 
            resources.ApplyResources(this.m_textBox, "m_textBox");
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.TextChanged += new System.EventHandler(this.OnRoleTextChanged);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // AddRoleGroupForm
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_textBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRoleGroupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
	partial class SettingsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
            this.m_checkBoxRequireLogon = new System.Windows.Forms.CheckBox();
            this.m_checkBoxLoadSettings = new System.Windows.Forms.CheckBox();
            this.m_textBoxRedirect = new System.Windows.Forms.TextBox();
            this.m_buttonBrowse = new System.Windows.Forms.Button();
            this.m_checkBoxAlwaysAuditTrail = new System.Windows.Forms.CheckBox();
            this.label = new TitleLabel();
            this.SuspendLayout();
            // 
            // m_checkBoxRequireLogon
            // 
            resources.ApplyResources(this.m_checkBoxRequireLogon, "m_checkBoxRequireLogon");
            this.m_checkBoxRequireLogon.Name = "m_checkBoxRequireLogon";
            this.m_checkBoxRequireLogon.UseVisualStyleBackColor = true;
            this.m_checkBoxRequireLogon.CheckedChanged += new System.EventHandler(this.OnRequireLogonCheckedChanged);
            // 
            // m_checkBoxLoadSettings
            // 
            resources.ApplyResources(this.m_checkBoxLoadSettings, "m_checkBoxLoadSettings");
            this.m_checkBoxLoadSettings.Name = "m_checkBoxLoadSettings";
            this.m_checkBoxLoadSettings.UseVisualStyleBackColor = true;
            this.m_checkBoxLoadSettings.CheckedChanged += new System.EventHandler(this.OnCheckBoxLoadSettingsCheckedChanged);
            // 
            // m_textBoxRedirect
            // 
            resources.ApplyResources(this.m_textBoxRedirect, "m_textBoxRedirect");
            this.m_textBoxRedirect.Name = "m_textBoxRedirect";
            this.m_textBoxRedirect.TextChanged += new System.EventHandler(this.OnCheckBoxLoadSettingsCheckedChanged);
            // 
            // m_buttonBrowse
            // 
            resources.ApplyResources(this.m_buttonBrowse, "m_buttonBrowse");
            this.m_buttonBrowse.Name = "m_buttonBrowse";
            this.m_buttonBrowse.UseVisualStyleBackColor = true;
            this.m_buttonBrowse.Click += new System.EventHandler(this.OnButtonBrowseClick);
            // 
            // m_checkBoxAlwaysAuditTrail
            // 
            resources.ApplyResources(this.m_checkBoxAlwaysAuditTrail, "m_checkBoxAlwaysAuditTrail");
            this.m_checkBoxAlwaysAuditTrail.Name = "m_checkBoxAlwaysAuditTrail";
            this.m_checkBoxAlwaysAuditTrail.UseVisualStyleBackColor = true;
            this.m_checkBoxAlwaysAuditTrail.CheckedChanged += new System.EventHandler(this.OnAlwaysAuditTrailCheckedChanged);
            // 
            // label
            // 
            this.label.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.label.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            this.label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label, "label");
            this.label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label.Name = "label";
            // 
            // SettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_checkBoxAlwaysAuditTrail);
            this.Controls.Add(this.label);
            this.Controls.Add(this.m_buttonBrowse);
            this.Controls.Add(this.m_textBoxRedirect);
            this.Controls.Add(this.m_checkBoxLoadSettings);
            this.Controls.Add(this.m_checkBoxRequireLogon);
            this.MinimumSize = new System.Drawing.Size(276, 126);
            this.Name = "SettingsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private CheckBox m_checkBoxRequireLogon;
        private CheckBox m_checkBoxLoadSettings;
        private TextBox m_textBoxRedirect;
        private Button m_buttonBrowse;
		private TitleLabel label;
		private CheckBox m_checkBoxAlwaysAuditTrail;
	}
}

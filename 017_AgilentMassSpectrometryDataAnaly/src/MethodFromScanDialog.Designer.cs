namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// Dialog shown to create empty methods from scan data.
    /// </summary>
    public partial class MethodFromScanDialog
    {
        /// <summary>
        /// Disposes of the resources (other than memory) used by the <see cref="T:System.Windows.Forms.Form"/>.
        /// </summary>
        /// <param name="disposing">A value indicating whether the managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodFromScanDialog));
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_textBoxSamplePath = new System.Windows.Forms.TextBox();
            this.m_buttonBrowse = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonOptions = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(ButtonCancel_Click);
            // 
            // m_textBoxSamplePath
            // 
            resources.ApplyResources(this.m_textBoxSamplePath, "m_textBoxSamplePath");
            this.m_textBoxSamplePath.Name = "m_textBoxSamplePath";
            this.m_textBoxSamplePath.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // m_buttonBrowse
            // 
            resources.ApplyResources(this.m_buttonBrowse, "m_buttonBrowse");
            this.m_buttonBrowse.Name = "m_buttonBrowse";
            this.m_buttonBrowse.UseVisualStyleBackColor = true;
            this.m_buttonBrowse.Click += new System.EventHandler(this.ButtonBrowse_Click);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // m_buttonOptions
            // 
            resources.ApplyResources(this.m_buttonOptions, "m_buttonOptions");
            this.m_buttonOptions.Name = "m_buttonOptions";
            this.m_buttonOptions.UseVisualStyleBackColor = true;
            this.m_buttonOptions.Click += new System.EventHandler(this.ButtonOptions_Click);
            // 
            // MethodFromScanDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonOptions);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonBrowse);
            this.Controls.Add(this.m_textBoxSamplePath);
            this.Controls.Add(label1);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MethodFromScanDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.TextBox m_textBoxSamplePath;
        private System.Windows.Forms.Button m_buttonBrowse;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonOptions;

        private System.ComponentModel.IContainer components;
    }
}

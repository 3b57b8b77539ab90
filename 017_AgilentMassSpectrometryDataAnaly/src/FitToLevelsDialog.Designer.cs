namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// Dialog for selecting levels.
    /// </summary>
    public partial class FitToLevelsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FitToLevelsDialog));
            this.m_listBox = new System.Windows.Forms.ListBox();
            this.m_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_listBox
            // 
            this.m_listBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_listBox, "m_listBox");
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
            this.m_listBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
            this.m_listBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseDown);
            this.m_listBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyDown);
            this.m_listBox.MouseCaptureChanged += new System.EventHandler(this.OnListBoxMouseCaptureChanged);
            // 
            // m_label
            // 
            this.m_label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // FitToLevelsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_listBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CatBase;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private bool m_showOrigin = true;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListBox m_listBox;
        private System.Windows.Forms.Label m_label;        
    }
}

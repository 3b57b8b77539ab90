namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot
{
    partial class SpectrumPlotPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectrumPlotPane));
            m_spectrumPlotControl = new SpectrumPlotControl();
            ((System.ComponentModel.ISupportInitialize)(m_spectrumPlotControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_spectrumPlotControl
            // 
            resources.ApplyResources(m_spectrumPlotControl, "m_spectrumPlotControl");
            m_spectrumPlotControl.Name = "m_spectrumPlotControl";
            m_spectrumPlotControl.NumColumnsPerPage = ((short)(1));
            m_spectrumPlotControl.NumRowsPerPage = ((short)(1));
            m_spectrumPlotControl.PaneBorderColor = System.Drawing.SystemColors.Control;
            m_spectrumPlotControl.Panes.RowCount = 0;
            m_spectrumPlotControl.PaneSelectionMode = global::Agilent.MassSpectrometry.GUI.Plot.PaneSelectionMode.Maximum;
            m_spectrumPlotControl.SelectedPaneBorderColor = System.Drawing.SystemColors.ControlDarkDark;
            // 
            // SpectrumPlotPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(m_spectrumPlotControl);
            this.Name = "SpectrumPlotPane";
            ((System.ComponentModel.ISupportInitialize)(m_spectrumPlotControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SpectrumPlotControl m_spectrumPlotControl;
    }
}

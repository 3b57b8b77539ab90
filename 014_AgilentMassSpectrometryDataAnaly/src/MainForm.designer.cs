namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
	
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.m_textBoxMinY = new System.Windows.Forms.TextBox();
			this.m_textBoxMaxY = new System.Windows.Forms.TextBox();
			this.m_textBoxMinX = new System.Windows.Forms.TextBox();
			this.m_textBoxMaxX = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_gridView = new CompoundGridView();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// m_textBoxMinY
			// 
			resources.ApplyResources(this.m_textBoxMinY, "m_textBoxMinY");
			this.m_textBoxMinY.Name = "m_textBoxMinY";
			this.m_textBoxMinY.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxMinY_Validating);
			// 
			// m_textBoxMaxY
			// 
			resources.ApplyResources(this.m_textBoxMaxY, "m_textBoxMaxY");
			this.m_textBoxMaxY.Name = "m_textBoxMaxY";
			this.m_textBoxMaxY.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxMaxY_Validating);
			// 
			// m_textBoxMinX
			// 
			resources.ApplyResources(this.m_textBoxMinX, "m_textBoxMinX");
			this.m_textBoxMinX.Name = "m_textBoxMinX";
			this.m_textBoxMinX.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxMinX_Validating);
			// 
			// m_textBoxMaxX
			// 
			resources.ApplyResources(this.m_textBoxMaxX, "m_textBoxMaxX");
			this.m_textBoxMaxX.Name = "m_textBoxMaxX";
			this.m_textBoxMaxX.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxMaxX_Validating);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_gridView);
			this.panel1.Controls.Add(this.m_textBoxMinX);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.m_textBoxMaxX);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.m_textBoxMaxY);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.m_textBoxMinY);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// m_gridView
			// 
			resources.ApplyResources(this.m_gridView, "m_gridView");
			this.m_gridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.m_gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_gridView.Name = "m_gridView";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "MainForm";
			this.ShowIcon = false;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_textBoxMinY;
		private System.Windows.Forms.TextBox m_textBoxMaxY;
		private System.Windows.Forms.TextBox m_textBoxMinX;
		private System.Windows.Forms.TextBox m_textBoxMaxX;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel1;
		private CompoundGridView m_gridView;
	}
}

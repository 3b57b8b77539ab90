namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs
{
   partial class SearchDialog
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Windows.Forms.Label label1;
         System.Windows.Forms.Label label2;
         System.Windows.Forms.Label label3;
         System.Windows.Forms.Label label4;
         System.Windows.Forms.Label label5;
         System.Windows.Forms.Label label6;
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDialog));
         this.m_buttonClose = new System.Windows.Forms.Button();
         this.m_comboBoxColumn1 = new System.Windows.Forms.ComboBox();
         this.m_comboBoxOperator1 = new System.Windows.Forms.ComboBox();
         this.m_textBoxValue1 = new System.Windows.Forms.TextBox();
         this.m_comboBoxColumn2 = new System.Windows.Forms.ComboBox();
         this.m_comboBoxOperator2 = new System.Windows.Forms.ComboBox();
         this.m_textBoxValue2 = new System.Windows.Forms.TextBox();
         this.m_comboBoxColumn3 = new System.Windows.Forms.ComboBox();
         this.m_comboBoxOperator3 = new System.Windows.Forms.ComboBox();
         this.m_textBoxValue3 = new System.Windows.Forms.TextBox();
         this.m_buttonStop = new System.Windows.Forms.Button();
         this.m_buttonSearch = new System.Windows.Forms.Button();
         this.m_progressBar = new System.Windows.Forms.ProgressBar();
         this.m_labelProgressMessage = new System.Windows.Forms.Label();
         this.m_backgroundWorker = new System.ComponentModel.BackgroundWorker();
         this.m_buttonClearSearch = new System.Windows.Forms.Button();
         label1 = new System.Windows.Forms.Label();
         label2 = new System.Windows.Forms.Label();
         label3 = new System.Windows.Forms.Label();
         label4 = new System.Windows.Forms.Label();
         label5 = new System.Windows.Forms.Label();
         label6 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(label1, "label1");
         label1.Name = "label1";
         // 
         // label2
         // 
         resources.ApplyResources(label2, "label2");
         label2.Name = "label2";
         // 
         // label3
         // 
         resources.ApplyResources(label3, "label3");
         label3.Name = "label3";
         // 
         // label4
         // 
         resources.ApplyResources(label4, "label4");
         label4.Name = "label4";
         // 
         // label5
         // 
         resources.ApplyResources(label5, "label5");
         label5.Name = "label5";
         // 
         // label6
         // 
         resources.ApplyResources(label6, "label6");
         label6.Name = "label6";
         // 
         // m_buttonClose
         // 
         this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         resources.ApplyResources(this.m_buttonClose, "m_buttonClose");
         this.m_buttonClose.Name = "m_buttonClose";
         this.m_buttonClose.UseVisualStyleBackColor = true;
         // 
         // m_comboBoxColumn1
         // 
         this.m_comboBoxColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_comboBoxColumn1.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxColumn1, "m_comboBoxColumn1");
         this.m_comboBoxColumn1.Name = "m_comboBoxColumn1";
         this.m_comboBoxColumn1.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
         // 
         // m_comboBoxOperator1
         // 
         this.m_comboBoxOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_comboBoxOperator1.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxOperator1, "m_comboBoxOperator1");
         this.m_comboBoxOperator1.Name = "m_comboBoxOperator1";
         this.m_comboBoxOperator1.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
         // 
         // m_textBoxValue1
         // 
         resources.ApplyResources(this.m_textBoxValue1, "m_textBoxValue1");
         this.m_textBoxValue1.Name = "m_textBoxValue1";
         this.m_textBoxValue1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
         // 
         // m_comboBoxColumn2
         // 
         this.m_comboBoxColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_comboBoxColumn2.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxColumn2, "m_comboBoxColumn2");
         this.m_comboBoxColumn2.Name = "m_comboBoxColumn2";
         this.m_comboBoxColumn2.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
         // 
         // m_comboBoxOperator2
         // 
         this.m_comboBoxOperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_comboBoxOperator2.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxOperator2, "m_comboBoxOperator2");
         this.m_comboBoxOperator2.Name = "m_comboBoxOperator2";
         this.m_comboBoxOperator2.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
         // 
         // m_textBoxValue2
         // 
         resources.ApplyResources(this.m_textBoxValue2, "m_textBoxValue2");
         this.m_textBoxValue2.Name = "m_textBoxValue2";
         this.m_textBoxValue2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
         // 
         // m_comboBoxColumn3
         // 
         this.m_comboBoxColumn3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_comboBoxColumn3.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxColumn3, "m_comboBoxColumn3");
         this.m_comboBoxColumn3.Name = "m_comboBoxColumn3";
         this.m_comboBoxColumn3.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
         // 
         // m_comboBoxOperator3
         // 
         this.m_comboBoxOperator3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_comboBoxOperator3.FormattingEnabled = true;
         resources.ApplyResources(this.m_comboBoxOperator3, "m_comboBoxOperator3");
         this.m_comboBoxOperator3.Name = "m_comboBoxOperator3";
         this.m_comboBoxOperator3.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
         // 
         // m_textBoxValue3
         // 
         resources.ApplyResources(this.m_textBoxValue3, "m_textBoxValue3");
         this.m_textBoxValue3.Name = "m_textBoxValue3";
         this.m_textBoxValue3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
         // 
         // m_buttonStop
         // 
         resources.ApplyResources(this.m_buttonStop, "m_buttonStop");
         this.m_buttonStop.Name = "m_buttonStop";
         this.m_buttonStop.UseVisualStyleBackColor = true;
         this.m_buttonStop.Click += new System.EventHandler(this.ButtonStop_Click);
         // 
         // m_buttonSearch
         // 
         resources.ApplyResources(this.m_buttonSearch, "m_buttonSearch");
         this.m_buttonSearch.Name = "m_buttonSearch";
         this.m_buttonSearch.UseVisualStyleBackColor = true;
         this.m_buttonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
         // 
         // m_progressBar
         // 
         resources.ApplyResources(this.m_progressBar, "m_progressBar");
         this.m_progressBar.Name = "m_progressBar";
         this.m_progressBar.Step = 1;
         // 
         // m_labelProgressMessage
         // 
         this.m_labelProgressMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         resources.ApplyResources(this.m_labelProgressMessage, "m_labelProgressMessage");
         this.m_labelProgressMessage.Name = "m_labelProgressMessage";
         // 
         // m_backgroundWorker
         // 
         this.m_backgroundWorker.WorkerReportsProgress = true;
         this.m_backgroundWorker.WorkerSupportsCancellation = true;
         this.m_backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
         this.m_backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
         this.m_backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
         // 
         // m_buttonClearSearch
         // 
         resources.ApplyResources(this.m_buttonClearSearch, "m_buttonClearSearch");
         this.m_buttonClearSearch.Name = "m_buttonClearSearch";
         this.m_buttonClearSearch.UseVisualStyleBackColor = true;
         this.m_buttonClearSearch.Click += new System.EventHandler(this.ButtonClearSearch_Click);
         // 
         // SearchDialog
         // 
         this.AcceptButton = this.m_buttonSearch;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.m_buttonClose;
         this.Controls.Add(this.m_buttonClearSearch);
         this.Controls.Add(this.m_labelProgressMessage);
         this.Controls.Add(this.m_progressBar);
         this.Controls.Add(this.m_buttonSearch);
         this.Controls.Add(this.m_buttonStop);
         this.Controls.Add(label6);
         this.Controls.Add(label5);
         this.Controls.Add(label4);
         this.Controls.Add(label3);
         this.Controls.Add(label2);
         this.Controls.Add(label1);
         this.Controls.Add(this.m_textBoxValue3);
         this.Controls.Add(this.m_textBoxValue2);
         this.Controls.Add(this.m_textBoxValue1);
         this.Controls.Add(this.m_comboBoxOperator3);
         this.Controls.Add(this.m_comboBoxOperator2);
         this.Controls.Add(this.m_comboBoxOperator1);
         this.Controls.Add(this.m_comboBoxColumn3);
         this.Controls.Add(this.m_comboBoxColumn2);
         this.Controls.Add(this.m_comboBoxColumn1);
         this.Controls.Add(this.m_buttonClose);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SearchDialog";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.Button m_buttonClose;
      private System.Windows.Forms.ComboBox m_comboBoxColumn1;
      private System.Windows.Forms.ComboBox m_comboBoxOperator1;
      private System.Windows.Forms.TextBox m_textBoxValue1;
      private System.Windows.Forms.ComboBox m_comboBoxColumn2;
      private System.Windows.Forms.ComboBox m_comboBoxOperator2;
      private System.Windows.Forms.TextBox m_textBoxValue2;
      private System.Windows.Forms.ComboBox m_comboBoxColumn3;
      private System.Windows.Forms.ComboBox m_comboBoxOperator3;
      private System.Windows.Forms.TextBox m_textBoxValue3;
      private System.Windows.Forms.Button m_buttonStop;
      private System.Windows.Forms.Button m_buttonSearch;
      private System.Windows.Forms.ProgressBar m_progressBar;
      private System.Windows.Forms.Label m_labelProgressMessage;
      private System.ComponentModel.BackgroundWorker m_backgroundWorker;
      private System.Windows.Forms.Button m_buttonClearSearch;
   }
}

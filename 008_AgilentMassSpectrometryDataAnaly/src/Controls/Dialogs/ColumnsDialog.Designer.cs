using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs
{
    public partial class ColumnsDialog : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private ListBox m_listBoxFrom;
        private ListBox m_listBoxTo;
        private Panel panel1;
        private Button m_buttonRemove;
        private Button m_buttonAdd;
        private Button m_buttonRemoveAll;
        private Button m_buttonAddAll;
        private Panel panel2;
        private Button m_buttonMoveDown;
        private Button m_buttonMoveUp;
        private Panel panel3;
        private Button m_buttonReset;
        private Button m_buttonDefault;
        private Button m_buttonCancel;
        private Button m_buttonOk;
        private IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs.ColumnsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_listBoxFrom = new System.Windows.Forms.ListBox();
            this.m_listBoxTo = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_buttonRemoveAll = new System.Windows.Forms.Button();
            this.m_buttonAddAll = new System.Windows.Forms.Button();
            this.m_buttonRemove = new System.Windows.Forms.Button();
            this.m_buttonAdd = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_buttonMoveDown = new System.Windows.Forms.Button();
            this.m_buttonMoveUp = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonReset = new System.Windows.Forms.Button();
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_listBoxFrom, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_listBoxTo, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            // m_listBoxFrom
            // 
            resources.ApplyResources(this.m_listBoxFrom, "m_listBoxFrom");
            this.m_listBoxFrom.FormattingEnabled = true;
            this.m_listBoxFrom.Name = "m_listBoxFrom";
            this.m_listBoxFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBoxFrom.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxFrom_MouseDoubleClick);
            this.m_listBoxFrom.SelectedIndexChanged += new System.EventHandler(this.ListBoxFrom_SelectedIndexChanged);
            // 
            // m_listBoxTo
            // 
            resources.ApplyResources(this.m_listBoxTo, "m_listBoxTo");
            this.m_listBoxTo.FormattingEnabled = true;
            this.m_listBoxTo.Name = "m_listBoxTo";
            this.m_listBoxTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBoxTo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxTo_MouseDoubleClick);
            this.m_listBoxTo.SelectedIndexChanged += new System.EventHandler(this.ListBoxTo_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_buttonRemoveAll);
            this.panel1.Controls.Add(this.m_buttonAddAll);
            this.panel1.Controls.Add(this.m_buttonRemove);
            this.panel1.Controls.Add(this.m_buttonAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // m_buttonRemoveAll
            // 
            resources.ApplyResources(this.m_buttonRemoveAll, "m_buttonRemoveAll");
            this.m_buttonRemoveAll.Name = "m_buttonRemoveAll";
            this.m_buttonRemoveAll.UseVisualStyleBackColor = true;
            this.m_buttonRemoveAll.Click += new System.EventHandler(this.ButtonRemoveAll_Click);
            // 
            // m_buttonAddAll
            // 
            resources.ApplyResources(this.m_buttonAddAll, "m_buttonAddAll");
            this.m_buttonAddAll.Name = "m_buttonAddAll";
            this.m_buttonAddAll.UseVisualStyleBackColor = true;
            this.m_buttonAddAll.Click += new System.EventHandler(this.ButtonAddAll_Click);
            // 
            // m_buttonRemove
            // 
            resources.ApplyResources(this.m_buttonRemove, "m_buttonRemove");
            this.m_buttonRemove.Name = "m_buttonRemove";
            this.m_buttonRemove.UseVisualStyleBackColor = true;
            this.m_buttonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // m_buttonAdd
            // 
            resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
            this.m_buttonAdd.Name = "m_buttonAdd";
            this.m_buttonAdd.UseVisualStyleBackColor = true;
            this.m_buttonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_buttonMoveDown);
            this.panel2.Controls.Add(this.m_buttonMoveUp);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // m_buttonMoveDown
            // 
            resources.ApplyResources(this.m_buttonMoveDown, "m_buttonMoveDown");
            this.m_buttonMoveDown.Name = "m_buttonMoveDown";
            this.m_buttonMoveDown.UseVisualStyleBackColor = true;
            this.m_buttonMoveDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
            // 
            // m_buttonMoveUp
            // 
            resources.ApplyResources(this.m_buttonMoveUp, "m_buttonMoveUp");
            this.m_buttonMoveUp.Name = "m_buttonMoveUp";
            this.m_buttonMoveUp.UseVisualStyleBackColor = true;
            this.m_buttonMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
            // 
            // panel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 3);
            this.panel3.Controls.Add(this.m_buttonOk);
            this.panel3.Controls.Add(this.m_buttonReset);
            this.panel3.Controls.Add(this.m_buttonDefault);
            this.panel3.Controls.Add(this.m_buttonCancel);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // m_buttonReset
            // 
            resources.ApplyResources(this.m_buttonReset, "m_buttonReset");
            this.m_buttonReset.Name = "m_buttonReset";
            this.m_buttonReset.UseVisualStyleBackColor = true;
            this.m_buttonReset.Click += new System.EventHandler(this.ButtonReset_Click);
            // 
            // m_buttonDefault
            // 
            resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.UseVisualStyleBackColor = true;
            this.m_buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ColumnsDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

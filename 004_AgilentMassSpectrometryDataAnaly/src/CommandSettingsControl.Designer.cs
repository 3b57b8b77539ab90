using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    partial class CommandSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandSettingsControl));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            this.m_listViewUserAndReason = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.CheckListControl();
            this.m_listViewRoles = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.CheckListControl();
            System.Windows.Forms.ContextMenuStrip contextMenuStrip;
            System.Windows.Forms.ToolStripMenuItem addUserRoleToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem removeUserRoleToolStripMenuItem;
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            addUserRoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            removeUserRoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tableLayoutPanel1.SuspendLayout();
            contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(this.m_listViewUserAndReason, 0, 1);
            tableLayoutPanel1.Controls.Add(this.m_listViewRoles, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageList, "m_imageList");
            this.m_imageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // m_listViewUserAndReason
            // 
            resources.ApplyResources(this.m_listViewUserAndReason, "m_listViewUserAndReason");
            this.m_listViewUserAndReason.Name = "m_listViewUserAndReason";
            this.m_listViewUserAndReason.StateImageList = this.m_imageList;
            this.m_listViewUserAndReason.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnUserValidationReasonCheck);
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            addUserRoleToolStripMenuItem,
            removeUserRoleToolStripMenuItem});
            contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(contextMenuStrip, "contextMenuStrip");
            contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuItemClicked);
            contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            // 
            // addUserRoleToolStripMenuItem
            // 
            addUserRoleToolStripMenuItem.Name = "addUserRoleToolStripMenuItem";
            resources.ApplyResources(addUserRoleToolStripMenuItem, "addUserRoleToolStripMenuItem");
            addUserRoleToolStripMenuItem.Tag = Cmd_UserRole_Add;
            // 
            // removeUserRoleToolStripMenuItem
            // 
            removeUserRoleToolStripMenuItem.Name = "removeUserRoleToolStripMenuItem";
            resources.ApplyResources(removeUserRoleToolStripMenuItem, "removeUserRoleToolStripMenuItem");
            removeUserRoleToolStripMenuItem.Tag = Cmd_UserRole_Remove;
            // 
            // m_listViewRoles
            // 
            this.m_listViewRoles.ContextMenuStrip = contextMenuStrip;
            resources.ApplyResources(this.m_listViewRoles, "m_listViewRoles");
            this.m_listViewRoles.Name = "m_listViewRoles";
            this.m_listViewRoles.StateImageList = this.m_imageList;
            this.m_listViewRoles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnRoleItemCheck);
            // 
            // CommandSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.Name = "CommandSettingsControl";
            tableLayoutPanel1.ResumeLayout(false);
            contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList m_imageList;                 
        private CheckListControl m_listViewUserAndReason;
        private CheckListControl m_listViewRoles;
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    partial class NotificationAreaIcon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Notification area icon
        /// </summary>
        private System.Windows.Forms.NotifyIcon m_notifyIcon;

        /// <summary>
        /// Context menu of the icon
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem viewerOpenItem;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationAreaIcon));
            this.m_notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            viewerOpenItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator separator1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripMenuItem serviceStartItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem serviceStopItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator separator2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripMenuItem exitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_contextMenu.SuspendLayout();
            // 
            // viewerOpenItem
            // 
            viewerOpenItem.Name = "Viewer_Open";
            resources.ApplyResources(viewerOpenItem, "Viewer_Open");
            viewerOpenItem.Tag = "Viewer_Open";
            // 
            // separator1
            // 
            separator1.Name = "Separator1";
            resources.ApplyResources(separator1, "Separator1");
            // 
            // serviceStartItem
            // 
            serviceStartItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Run;
            resources.ApplyResources(serviceStartItem, "Service_Start");
            serviceStartItem.Name = "Service_Start";
            serviceStartItem.Tag = "Service_Start";
            // 
            // serviceStopItem
            // 
            serviceStopItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Stop;
            resources.ApplyResources(serviceStopItem, "Service_Stop");
            serviceStopItem.Name = "Service_Stop";
            serviceStopItem.Tag = "Service_Stop";
            // 
            // separator2
            // 
            separator2.Name = "Separator2";
            resources.ApplyResources(separator2, "Separator2");
            // 
            // exitItem
            // 
            exitItem.Name = "Exit";
            resources.ApplyResources(exitItem, "Exit");
            exitItem.Tag = "Exit";
            // 
            // m_notifyIcon
            // 
            this.m_notifyIcon.ContextMenuStrip = this.m_contextMenu;
            this.m_notifyIcon.Icon = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Icon;
            resources.ApplyResources(this.m_notifyIcon, "m_notifyIcon");
            this.m_notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnIconMouseDoubleClick);
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                viewerOpenItem,
                separator1,
                serviceStartItem,
                serviceStopItem,
                separator2,
                exitItem});
            this.m_contextMenu.Name = "m_contextMenu";
            resources.ApplyResources(this.m_contextMenu, "m_contextMenu");
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            this.m_contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuItemClicked);
            this.m_contextMenu.ResumeLayout(false);
        }
        #endregion
    }
}

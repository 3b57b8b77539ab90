/*
 * Sets up an Infragistics explorer bar of method tasks. A caller passes a toolbars manager, bar
 * definition and resource manager to SetupTasks, which lets the manager build the bar and then
 * applies fixed look-and-feel settings, with the bar and view styles read from UI configuration.
 * GetGroup then looks up the built groups by id. A help map bound to the control is created on
 * construction and released on dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A control which hosts a tasks explorer-bar
    /// </summary>
    public class MethodTasksControl : UltraExplorerBar
    {
        private ControlHelpMap m_helpMap;

        public MethodTasksControl()
        {
            InitializeComponent();

            // The help map is kept in a field so that Dispose can release it.
            m_helpMap = new ControlHelpMap(this, 5004);
        }

        protected override void Dispose(bool disposing)
        {
            // Setting the field to null after disposing means a second Dispose call skips the map.
            if (disposing && m_helpMap != null)
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        public void SetupTasks(ToolbarsManagerBase toolbarsMgr, ExplorerBarDefinition definition, ResourceManager resourceMgr)
        {
            // Only the manager is checked, because it is the object called here; definition and
            // resourceMgr are passed on as given.
            if (toolbarsMgr == null)
                throw new ArgumentNullException("toolbarsMgr");

            toolbarsMgr.SetupExplorerBar(this, definition, resourceMgr);
            // Styles are set after the manager's setup, so these assignments run last.
            SetupStyles();
        }

        public IExplorerBarGroup GetGroup(string id)
        {
            // Gives null for an unknown id instead of using the indexer, and the 'as' cast also
            // gives null for a group that is not an IExplorerBarGroup.
            if (!Groups.Exists(id))
                return null;

            return Groups[id] as IExplorerBarGroup;
        }

        private void SetupStyles()
        {
            string strStyle = UIConfiguration.NavigatorPaneStyle;
            // This default stays when the setting is null or names no member: Enum.Parse then
            // throws ArgumentException, which is swallowed, so a value such as "Foo" leaves
            // VisualStudio2005Toolbox.
            UltraExplorerBarStyle barStyle = UltraExplorerBarStyle.VisualStudio2005Toolbox;

            if (strStyle != null)
            {
                try { barStyle = (UltraExplorerBarStyle)Enum.Parse(typeof(UltraExplorerBarStyle), strStyle); }
                catch (ArgumentException) { }
            }

            this.Style = barStyle;

            UltraExplorerBarViewStyle barViewStyle = UltraExplorerBarViewStyle.Office2007;
            strStyle = UIConfiguration.NavigatorPaneViewStyle;

            if (strStyle != null)
            {
                try { barViewStyle = (UltraExplorerBarViewStyle)Enum.Parse(typeof(UltraExplorerBarViewStyle), strStyle); }
                catch (ArgumentException) { }
            }

            this.ViewStyle = barViewStyle;

            this.UseLargeGroupHeaderImages = DefaultableBoolean.True;

            // Groups cannot be edited, dragged or dropped onto.
            this.GroupSettings.Style = GroupStyle.Office2007ViewControlPane;
            this.GroupSettings.UseMnemonics = DefaultableBoolean.True;
            this.GroupSettings.AllowItemDrop = DefaultableBoolean.False;
            this.GroupSettings.AllowEdit = DefaultableBoolean.False;
            this.GroupSettings.AllowDrag = DefaultableBoolean.False;
            this.GroupSettings.ShowExpansionIndicator = DefaultableBoolean.False;
            this.GroupSettings.AppearancesSmall.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.GroupSettings.AppearancesSmall.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;

            this.ItemSettings.Style = ItemStyle.StandardWindowsXP;
            this.ItemSettings.AllowDragMove = ItemDragStyle.Button;
            this.ItemSettings.AllowDragCopy = ItemDragStyle.Button;
            this.ItemSettings.AllowEdit = DefaultableBoolean.False;

            // Dropping onto the bar and its built-in context menu are turned off.
            this.AllowDrop = false;
            this.ShowDefaultContextMenu = false;
        }
    }
}

/*
 * A WinForms control that shows a context's configuration as a tree. The tree has a settings node,
 * then one node per group with one child node per command, and each node carries a NodeData tag
 * naming its kind and key. Setting Context hooks the context's load and change events, and
 * BuildTree rebuilds the tree when they fire, keeping the prior selection by matching kind and
 * key. UpdateView hands the selected node's kind and key to one of two views the control owns. The
 * context menu calls the context to add or remove a group or move a command.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    /// <summary>
    /// Tree of the settings node, the command groups and their commands. The selected node decides
    /// which view UpdateView returns; the context menu adds and removes groups and moves commands.
    /// </summary>
    public class CommandTreeControl : UserControl
    {
        #region private class

        /// <summary>
        /// What a tree node stands for.
        /// </summary>
        private class NodeData
        {
            internal readonly DataType Type;
            /// <summary>
            /// Null for the settings node, the group name for a group node, the command name for a
            /// command node; IsSame compares it together with Type.
            /// </summary>
            internal readonly string Key;

            internal NodeData(DataType type, string key)
            {
                Type = type;
                Key = key;
            }
        }

        #endregion

        #region member fields

        /// <summary>
        /// Set only through the Context property, so the event handlers always follow the current
        /// context.
        /// </summary>
        private Context m_context;
        private TreeView m_treeView;
        private ContextMenuStrip m_contextMenu;
        private ToolStripMenuItem m_addGroupItem;
        private ToolStripMenuItem m_removeGroupItem;
        private ToolStripMenuItem m_moveToItem;

        // the views are kept here; the editor only shows them
        private SettingsControl m_settingsView;
        private CommandSettingsControl m_commandView;

        #endregion

        #region constructors

        /// <summary>
        /// Both views are created up front so the Context setter can hand them the context before
        /// any node is selected.
        /// </summary>
        public CommandTreeControl()
        {
            m_settingsView = new SettingsControl();
            m_commandView = new CommandSettingsControl();

            m_addGroupItem = new ToolStripMenuItem(Resources.Label_AddGroup + "...");
            m_addGroupItem.Click += new EventHandler(OnAddGroupClick);
            m_removeGroupItem = new ToolStripMenuItem(Resources.Label_RemoveGroup);
            m_removeGroupItem.Click += new EventHandler(OnRemoveGroupClick);
            m_moveToItem = new ToolStripMenuItem(Resources.Label_MoveTo);
            m_contextMenu = new ContextMenuStrip();
            m_contextMenu.Items.AddRange(new ToolStripItem[] { m_addGroupItem, m_removeGroupItem, m_moveToItem });
            m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);

            m_treeView = new TreeView();
            m_treeView.Dock = DockStyle.Fill;
            // Keeps the selected node highlighted while focus is in the view beside the tree.
            m_treeView.HideSelection = false;
            m_treeView.ContextMenuStrip = m_contextMenu;
            m_treeView.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
            Controls.Add(m_treeView);
        }

        #endregion

        #region events

        /// <summary>
        /// Raised when another node is selected.
        /// </summary>
        public event EventHandler TreeNodeAfterSelect;

        #endregion

        #region properties

        internal Context Context
        {
            get { return m_context; }
            set
            {
                // Unhooking the old context first stops it from calling BuildTree on this control
                // after the swap; removal matches the delegate by target and method, so a new
                // delegate instance works.
                if (null != m_context)
                {
                    m_context.ConfigurationLoaded -= new EventHandler(OnConfigurationChanged);
                    m_context.ConfigurationChanged -= new EventHandler(OnConfigurationChanged);
                }
                m_context = value;
                ((IMapView)m_settingsView).Context = value;
                ((IMapView)m_commandView).Context = value;
                if (null != m_context)
                {
                    m_context.ConfigurationLoaded += new EventHandler(OnConfigurationChanged);
                    m_context.ConfigurationChanged += new EventHandler(OnConfigurationChanged);
                }
                // Also runs for null, which leaves the tree empty.
                BuildTree();
            }
        }

        #endregion

        #region interface

        /// <summary>
        /// Brings the view of the selected node up to date and returns it; null when no node is
        /// selected.
        /// </summary>
        internal IMapView UpdateView()
        {
            TreeNode node = m_treeView.SelectedNode;
            if (null == m_context || null == node)
            {
                return null;
            }
            // Every node BuildTree adds carries a NodeData tag, so this cast holds.
            NodeData data = (NodeData)node.Tag;
            // Group and command nodes both go to the command view, which tells them apart by the
            // type it is passed.
            IMapView view = (DataType.Settings == data.Type) ? (IMapView)m_settingsView : (IMapView)m_commandView;
            view.Update(data.Type, data.Key);
            return view;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Rebuilds the tree from the context and selects the node that was selected before, or the
        /// settings node.
        /// </summary>
        private void BuildTree()
        {
            // Read before Nodes.Clear drops the nodes; the NodeData object outlives them and is
            // matched by value below.
            NodeData selected = (null != m_treeView.SelectedNode) ? (NodeData)m_treeView.SelectedNode.Tag : null;
            TreeNode select = null;

            m_treeView.BeginUpdate();
            m_treeView.Nodes.Clear();
            if (null != m_context)
            {
                TreeNode settings = new TreeNode(Resources.Label_Settings);
                settings.Tag = new NodeData(DataType.Settings, null);
                m_treeView.Nodes.Add(settings);
                // The settings node is the fallback selection; a later matching group or command
                // overrides it, and the last match in loop order wins. For example, if command X
                // was selected and now sits under group B, the new X node under B is selected.
                select = settings;

                foreach (string group in m_context.GetGroupNames())
                {
                    TreeNode groupNode = new TreeNode(group);
                    groupNode.Tag = new NodeData(DataType.CommandGroup, group);
                    m_treeView.Nodes.Add(groupNode);
                    if (IsSame(selected, DataType.CommandGroup, group))
                    {
                        select = groupNode;
                    }
                    foreach (string command in m_context.GetCommandNames(group))
                    {
                        TreeNode commandNode = new TreeNode(command);
                        commandNode.Tag = new NodeData(DataType.Command, command);
                        groupNode.Nodes.Add(commandNode);
                        if (IsSame(selected, DataType.Command, command))
                        {
                            select = commandNode;
                        }
                    }
                }
                m_treeView.ExpandAll();
            }
            m_treeView.EndUpdate();
            // After Clear nothing is selected, so assigning here can raise AfterSelect and
            // TreeNodeAfterSelect for the rebuilt node; with no context it assigns null.
            m_treeView.SelectedNode = select;
        }

        private static bool IsSame(NodeData data, DataType type, string key)
        {
            // String equality is by value and case-sensitive; two null keys match, which is how
            // the settings node is found again.
            return null != data && type == data.Type && key == data.Key;
        }

        private NodeData SelectedData
        {
            get { return (null != m_treeView.SelectedNode) ? (NodeData)m_treeView.SelectedNode.Tag : null; }
        }

        private void OnConfigurationChanged(object sender, EventArgs e)
        {
            BuildTree();
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Copying the handler to a local keeps it from turning null between the check and the
            // call if a listener unsubscribes.
            EventHandler handler = TreeNodeAfterSelect;
            if (null != handler)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Remove is enabled for a group, Move To for a command and lists the other groups.
        /// </summary>
        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // the menu acts on the node under the mouse
            TreeNode node = m_treeView.GetNodeAt(m_treeView.PointToClient(Control.MousePosition));
            if (null != node)
            {
                // A right-click does not select a node by itself, so the node under the mouse is
                // selected here for the handlers below; off any node, the prior selection stays.
                m_treeView.SelectedNode = node;
            }
            NodeData data = SelectedData;
            // OnAddGroupClick calls m_context.AddGroup, so the item is only usable with a context.
            m_addGroupItem.Enabled = (null != m_context);
            m_removeGroupItem.Enabled = (null != data && DataType.CommandGroup == data.Type);

            m_moveToItem.DropDownItems.Clear();
            if (null != data && DataType.Command == data.Type)
            {
                // A command node's parent is its group node, whose key is the group name. With
                // groups A, B and C and a command in B, the menu lists A and C.
                string current = ((NodeData)m_treeView.SelectedNode.Parent.Tag).Key;
                foreach (string group in m_context.GetGroupNames())
                {
                    if (group != current)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem(group);
                        item.Tag = group;
                        item.Click += new EventHandler(OnMoveToClick);
                        m_moveToItem.DropDownItems.Add(item);
                    }
                }
            }
            // Disabled when no command is selected or when the command's group is the only group.
            m_moveToItem.Enabled = (0 < m_moveToItem.DropDownItems.Count);
        }

        private void OnAddGroupClick(object sender, EventArgs e)
        {
            using (AddRoleGroupForm dialog = new AddRoleGroupForm())
            {
                dialog.Text = Resources.Label_AddGroup;
                dialog.TextBoxLabel = Resources.Label_Group;
                if (DialogResult.OK != dialog.ShowDialog(this))
                {
                    // Cancel leaves the configuration unchanged.
                    return;
                }
                m_context.AddGroup(dialog.TextBoxText);
            }
        }

        private void OnRemoveGroupClick(object sender, EventArgs e)
        {
            NodeData data = SelectedData;
            // Checked again because the selection may have changed since the menu opened.
            if (null == data || DataType.CommandGroup != data.Type)
            {
                return;
            }
            try
            {
                m_context.RemoveGroup(data.Key);
            }
            catch (ArgumentException ex)
            {
                // a group that still has commands stays
                Utilities.ShowExceptionMessage(this, ex);
            }
        }

        private void OnMoveToClick(object sender, EventArgs e)
        {
            NodeData data = SelectedData;
            ToolStripItem item = sender as ToolStripItem;
            if (null != data && DataType.Command == data.Type && null != item)
            {
                // The item's Tag holds the target group name set in OnContextMenuOpening.
                m_context.MoveCommand(data.Key, (string)item.Tag);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the setter unhooks the context's events, passes null to the views
                // and empties the tree before the views are disposed.
                Context = null;
                m_settingsView.Dispose();
                m_commandView.Dispose();
                m_contextMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

/*
 * Edits the compliance settings of one command or command group: which roles apply to it, and
 * whether user validation and a reason are required. IMapView.Update picks the target, and both
 * check lists are then rebuilt from the Context, which holds all the data; the control itself
 * keeps only the target's type and key. Clicking a check box writes the toggled value to the
 * Context and reads the stored value back to set the box's new state. A context menu on the role
 * list adds or removes roles, and the RolesChanged event of the current Context reloads both
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    public partial class CommandSettingsControl : UserControl, IMapView
    {
        /// <summary>
        /// Indices into m_imageList. The constructor adds the checked, unchecked and mixed glyphs
        /// in this order, so each image's index equals its constant; reordering either one breaks
        /// the match.
        /// </summary>
        internal const int StateImage_Checked = 0;
        internal const int StateImage_Unchecked = 1;
        internal const int StateImage_Indeterminate = 2;

        /// <summary>
        /// Stored in the context menu items' Tag in the designer code and matched by both menu
        /// handlers to tell the two items apart.
        /// </summary>
        private const string Cmd_UserRole_Add = "UserRole.Add";
        private const string Cmd_UserRole_Remove = "UserRole.Remove";

        /// <summary>
        /// Item keys of the two fixed rows in m_listViewUserAndReason; OnUserValidationReasonCheck
        /// compares the clicked row's key with these to decide which setting to change.
        /// </summary>
        private const string Key_UserValidation = "*UserValidation*";
        private const string Key_Reason = "*Reason*";

        /// <summary>
        /// Source of all role and requirement data. It must be set through IMapView.Context before
        /// Update runs, since the refresh methods dereference it.
        /// </summary>
        private Context m_context = null;
        /// <summary>
        /// Together with m_dataKey, names the command or command group being edited; only Command
        /// and CommandGroup are handled by the switches below.
        /// </summary>
        private DataType m_dataType = DataType.Command;
        private string m_dataKey = null;

        public CommandSettingsControl()
        {
            // Must run first, because it creates m_imageList and the two list views used below.
            InitializeComponent();

            // Add images for stateimage to the imagelist of the list view
            AddCheckImage(CheckBoxState.CheckedNormal);
            AddCheckImage(CheckBoxState.UncheckedNormal);
            AddCheckImage(CheckBoxState.MixedNormal);

            // Add user validation and reason
            m_listViewUserAndReason.BeginUpdate();
            // Both rows start unchecked; their real states are filled in by
            // UpdateUserValidationReasonList once Update supplies a target.
            m_listViewUserAndReason.SetItem(Key_UserValidation, Resources.Label_RequiresUserValidation, CheckState.Unchecked);
            m_listViewUserAndReason.SetItem(Key_Reason, Resources.Label_RequiresReason, CheckState.Unchecked);
            m_listViewUserAndReason.EndUpdate();  
        }     

        /// <summary>
        /// Draws one check box glyph centered on a canvas the size of the image list's images and
        /// appends it, so the images get their indices in call order.
        /// </summary>
        private void AddCheckImage(CheckBoxState state)
        {
            Size imageSize = m_imageList.ImageSize;
            Bitmap canvas = new Bitmap(imageSize.Width, imageSize.Height);
            // The magenta background matches the TransparentColor set on the image list, so
            // everything around the glyph shows as transparent.
            using (Graphics g = Graphics.FromImage(canvas))
            {
                // Fill transparent color
                g.FillRectangle(Brushes.Magenta, 0, 0, imageSize.Width, imageSize.Height);

                // Draw checkbox
                Size cbGlyphSize = CheckBoxRenderer.GetGlyphSize(g, state);
                // Integer centering: for a 16 by 16 image and a 13 by 13 glyph, left = 8 - 6 = 2.
                int left = imageSize.Width / 2 - cbGlyphSize.Width / 2;
                int top = imageSize.Height / 2 - cbGlyphSize.Height / 2;
                CheckBoxRenderer.DrawCheckBox(g, new Point(left, top), state);
            }

            // Add state image
            m_imageList.Images.Add(canvas);
        }       

        Context IMapView.Context
        {
            get { return m_context; }
            // Moves the RolesChanged subscription from the old context to the new one, so only the
            // current context triggers reloads. Removal works because a new delegate for the same
            // method and target compares equal to the one that was added.
            set 
            {                
                if (m_context != null)
                {
                    m_context.RolesChanged -= new EventHandler(OnRoleChanged);
                }

                m_context = value;

                if (m_context != null)
                {
                    m_context.RolesChanged += new EventHandler(OnRoleChanged);
                }
            }
        }

        Control IMapView.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Records which command or group to show and rebuilds both lists from the context; calling
        /// it again with the same key simply refreshes them.
        /// </summary>
        void IMapView.Update(DataType type, string key)
        {            
            m_dataType = type;
            m_dataKey = key;
            UpdateRoleList();
            UpdateUserValidationReasonList();
        }

        /// <summary>
        /// Rebuilds the role list. Every role from GetRoles becomes one item, keyed and labelled by
        /// its name: checked if the target has it, indeterminate if a group reports it as partial,
        /// and unchecked otherwise.
        /// </summary>
        private void UpdateRoleList()
        {
            // Get all roles              
            List<string> data = new List<string>();
            List<string> checkedData = new List<string>();
            List<string> indeterminateData = new List<string>();

            string[] temp = m_context.GetRoles();
            if (temp != null)
            {
                data.AddRange(temp);
            }

            switch (m_dataType)
            {
                case DataType.Command:
                    temp = m_context.GetCommandRoles(m_dataKey);
                    if (temp != null)
                    {
                        checkedData.AddRange(temp);
                    }
                    break;
                case DataType.CommandGroup:
                    // For a group the context fills both lists. A role that appears in both is
                    // shown as checked, because that test comes first.
                    m_context.GetGroupRoles(m_dataKey, checkedData, indeterminateData);
                    break;
            }

            // Record old selected items
            string[] selected = m_listViewRoles.GetSelectedItems();

            m_listViewRoles.BeginUpdate();                       

            // Sort roles alphabetically
            data.Sort();
            checkedData.Sort();
            indeterminateData.Sort();           

            // Load roles into list view
            m_listViewRoles.ClearItems();
            for (int i = 0; i < data.Count; ++i)
            {
                if (checkedData.Contains(data[i]))
                {
                    m_listViewRoles.SetItem(data[i], data[i], CheckState.Checked);
                }
                else if (indeterminateData.Contains(data[i]))
                {
                    m_listViewRoles.SetItem(data[i], data[i], CheckState.Indeterminate);
                }
                else
                {
                    m_listViewRoles.SetItem(data[i], data[i], CheckState.Unchecked);
                }                
            }              

            // Restore selected item(s)
            if (selected != null)
            {
                // Selection is read before ClearItems and restored here by role name, so selected
                // roles stay selected across the rebuild even if their position in the sorted list
                // changes.
                for (int i = 0; i < selected.Length; ++i)
                {
                    m_listViewRoles.SelectItem(selected[i]);
                }
            }

            m_listViewRoles.EndUpdate();            
        }

        /// <summary>
        /// Commands return a bool for each requirement. Groups return an int, which this method
        /// maps as 0 to Unchecked, 1 to Checked and 2 to Indeterminate.
        /// </summary>
        private void UpdateUserValidationReasonList()
        {
            CheckState state = CheckState.Unchecked;
            switch (m_dataType)
            {
                case DataType.Command:
                    state = (m_context.GetCommandUserValidationRequired(m_dataKey) ? CheckState.Checked : CheckState.Unchecked);
                    m_listViewUserAndReason.SetItemState(Key_UserValidation, state);
                    state = (m_context.GetCommandReasonRequired(m_dataKey) ? CheckState.Checked : CheckState.Unchecked);
                    m_listViewUserAndReason.SetItemState(Key_Reason, state);
                    break;
                case DataType.CommandGroup:
                    int value = m_context.GetGroupUserValidationRequired(m_dataKey);
                    // Any other value leaves state unchanged, which here is the Unchecked set at
                    // the top of the method.
                    switch (value)
                    {
                        case 0:
                            state = CheckState.Unchecked;
                            break;
                        case 1:
                            state = CheckState.Checked;
                            break;
                        case 2:
                            state = CheckState.Indeterminate;
                            break;
                    }
                    m_listViewUserAndReason.SetItemState(Key_UserValidation, state);
                    switch (m_context.GetGroupReasonRequired(m_dataKey))
                    {
                        case 0:
                            state = CheckState.Unchecked;
                            break;
                        case 1:
                            state = CheckState.Checked;
                            break;
                        case 2:
                            state = CheckState.Indeterminate;
                            break;
                    }
                    m_listViewUserAndReason.SetItemState(Key_Reason, state);
                    break;
            }           
        }

        /// <summary>
        /// Reloads both lists whenever the context reports a role change. Roles added or removed
        /// through the context menu appear here only if the context raises RolesChanged for them.
        /// </summary>
        private void OnRoleChanged(object sender, EventArgs e)
        {
            UpdateRoleList();
            UpdateUserValidationReasonList();
        }

        /// <summary>
        /// Handles a check click on a role. Any state other than Checked, including Indeterminate,
        /// asks for the role to be set; Checked asks for it to be cleared.
        /// </summary>
        private void OnRoleItemCheck(object sender, ItemCheckEventArgs e)
        {
            string role = m_listViewRoles.GetItemKey(e.Index);          
            bool check = !(e.CurrentValue == CheckState.Checked);             

            string[] data;
            List<string> checkedList = new List<string>();
            List<string> indeterminateList = new List<string>();
            switch (m_dataType)
            {
                case DataType.Command:
                    m_context.SetCommandRole(m_dataKey, role, check);
                    data = m_context.GetCommandRoles(m_dataKey);
                    if (data != null)
                    {
                        checkedList.AddRange(data);
                    }                  
                    break;
                case DataType.CommandGroup:
                    m_context.SetGroupRole(m_dataKey, role, check);
                    m_context.GetGroupRoles(m_dataKey, checkedList, indeterminateList);
                    break;
            }

            // The box's new state comes from what the context reports after the write, not from
            // the click itself. For example, a group row clicked while Indeterminate calls
            // SetGroupRole with true, then shows whatever GetGroupRoles returns.
            if (checkedList.Contains(role))
            {
                e.NewValue = CheckState.Checked;
            }         
            else if (indeterminateList.Contains(role))
            {
                e.NewValue = CheckState.Indeterminate;
            }
            else
            {
                e.NewValue = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Uses the same write-then-read-back scheme as OnRoleItemCheck, applied to the two
        /// requirement rows.
        /// </summary>
        private void OnUserValidationReasonCheck(object sender, ItemCheckEventArgs e)
        {
            string name = m_listViewUserAndReason.GetItemKey(e.Index);                       
            bool check = !(e.CurrentValue == CheckState.Checked);

            switch (m_dataType)
            {
                case DataType.Command:
                    if (Key_UserValidation == name)
                    {
                        m_context.SetCommandUserValidationRequired(m_dataKey, check);
                        check = m_context.GetCommandUserValidationRequired(m_dataKey);
                    }
                    else if (Key_Reason == name)
                    {
                        m_context.SetCommandReasonRequired(m_dataKey, check);
                        check = m_context.GetCommandReasonRequired(m_dataKey);
                    }                    
                    e.NewValue = (check ? CheckState.Checked : CheckState.Unchecked);
                    break;
                case DataType.CommandGroup:
                    // Stays -1 if the key matches neither row, and the mapping below turns -1 into
                    // Unchecked.
                    int value = -1;
                    if (Key_UserValidation == name)
                    {
                        m_context.SetGroupUserValidationRequired(m_dataKey, check);                        
                        value = m_context.GetGroupUserValidationRequired(m_dataKey);
                    }
                    else if (Key_Reason == name)
                    {
                        m_context.SetGroupReasonRequired(m_dataKey, check);
                        value = m_context.GetGroupReasonRequired(m_dataKey);
                    }
                    // For example, a read-back of 2 gives Indeterminate, 1 gives Checked, and 0
                    // gives Unchecked.
                    e.NewValue = (value == 2 ? CheckState.Indeterminate : (value == 1 ? CheckState.Checked : CheckState.Unchecked));
                    break;
            }
        }

        /// <summary>
        /// Always enables Add, and enables Remove only when at least one role is selected; items
        /// without a string Tag are left as they are.
        /// </summary>
        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            string[] selectedItems = m_listViewRoles.GetSelectedItems();
            foreach (ToolStripItem item in menu.Items)
            {
                string tag;
                if ((tag = item.Tag as string) != null)
                {
                    switch (tag)
                    {
                        case Cmd_UserRole_Add:
                            item.Enabled = true;
                            break;
                        case Cmd_UserRole_Remove:
                            item.Enabled = (0 < selectedItems.Length);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The chosen action is queued with BeginInvoke, so its dialog opens on the UI thread after
        /// this click handler has returned.
        /// </summary>
        private void OnContextMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {            
            string tag;
            if ((tag = e.ClickedItem.Tag as string) != null)
            {
                switch (tag)
                {
                    case Cmd_UserRole_Add:
                        BeginInvoke(new EventHandler(AddRole), new object[] { sender, e });
                        break;
                    case Cmd_UserRole_Remove:
                        BeginInvoke(new EventHandler(RemoveRoles), new object[] { sender, e });
                        break;                    
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for a role name and adds it unless the context already has a role with exactly that
        /// name. Array.IndexOf compares with string equality, so names that differ only in case
        /// count as different; cancelling the dialog adds nothing.
        /// </summary>
        private void AddRole(object sender, EventArgs e)
        {
            using (AddRoleGroupForm dialog = new AddRoleGroupForm())
            {
                dialog.Text = Resources.Label_AddRole;
                dialog.TextBoxLabel = Resources.Label_Role;
                if (DialogResult.OK != dialog.ShowDialog(this))
                {
                    return;
                }

                string[] roles = m_context.GetRoles();
                if (0 <= Array.IndexOf<string>(roles, dialog.TextBoxText))
                {
                    Utilities.ShowMessage(this,
                                          Resources.Msg_RoleAlreadyExists,
                                          null,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Exclamation);
                    return;
                }

                // The list view is not updated here; it changes only when the context raises
                // RolesChanged.
                m_context.AddRole(dialog.TextBoxText);
            }
        }

        /// <summary>
        /// Asks once for confirmation, then removes every selected role through the context.
        /// </summary>
        private void RemoveRoles(object sender, EventArgs e)
        {
            // confirm first
            if (DialogResult.Yes != Utilities.ShowMessage(this,
                                                        Resources.Msg_MakeSureRemoveRole,
                                                        null,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question))
            {
                return;
            }

            // Get selected items
            List<string> selected = new List<string>(m_listViewRoles.GetSelectedItems());

            // Remove them one by one
            foreach (string role in selected)
            {
                // The loop walks a list built before the first removal, so reloads triggered
                // during removal do not change which roles are removed.
                m_context.RemoveRole(role);
            }
        }

        /// <summary>
        /// Unhooks RolesChanged before dropping the context; otherwise the context's event would
        /// keep a reference to this control and could call into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_context != null)
            {
                m_context.RolesChanged -= new EventHandler(OnRoleChanged);
                m_context = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Lets the user choose which sample groups of the current batch the worktable pane displays,
 * through a checked list made of an All item, a separator line and one item per distinct group.
 * InitializeItems must run first: it stores the IUIState, reads the batch rows and sets each check
 * from the pane's current display settings. While the dialog is open, ListView_ItemChecked keeps
 * the All item and the group items in step, and m_updating stops it from re-entering itself.
 * Nothing reaches the pane until OK, which writes every check back and refreshes the pane's sample
 * filter; Cancel leaves the pane as it was.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

    #endregion

    public class SampleGroupFilterDialog : Form
    {
        #region Constructors

        public SampleGroupFilterDialog()
        {
            this.InitializeComponent();

            // Created after InitializeComponent so the controls exist; released in Dispose.
            m_help = new ControlHelpMap(this, 5113 /*Help_SampleGroupFilter*/);
        }

        #endregion

        #region Operations

        /// <summary>
        /// Sets up the items that are in the dialog
        /// </summary>
        /// <param name="uiState"></param>
        internal void InitializeItems(IUIState uiState)
        {
            // Kept for ButtonOk_Click, which dereferences it, so InitializeItems must be called
            // before the user can press OK.
            m_uiState = uiState;

            // When the pane already shows all groups, every item starts checked, whatever its own
            // group setting is.
            bool isAllItem = uiState.WorktablePane.DisplayAllSampleGroups;

            // add the all item
            Item item = new Item(ItemType.All);
            ListViewItem viewItem = new ListViewItem();
            // Each ListViewItem carries its Item in Tag, and the handlers read the item type from
            // there; Key becomes the item's Name and ToString gives the text shown.
            viewItem.Name = item.Key;
            viewItem.Text = item.ToString();
            viewItem.Tag = item;
            viewItem.Checked = isAllItem;
            m_listView.Items.Add(viewItem);

            // add the separator
            item = new Item(ItemType.Separator);
            viewItem = new ListViewItem();
            viewItem.Name = item.Key;
            viewItem.Text = item.ToString();
            viewItem.Tag = item;
            m_listView.Items.Add(viewItem);

            // get all of the sample groups
            IDataRow[] batchRowArray = uiState.BatchDataSet.BatchTable.Select(string.Format(
                    CultureInfo.InvariantCulture, "{0}={1}", "BatchID", uiState.CurrentBatchId));
            // The filter text is built with the invariant culture, e.g. BatchID=3, and the
            // dictionary keeps each group name once; a null SampleGroup becomes the empty string,
            // so it merges with empty names into a single Unassigned entry.
            Dictionary<string, string> groups = new Dictionary<string, string>();
            if (null != batchRowArray)
            {
                for (int i = 0; i < batchRowArray.Length; i++)
                {
                    IDataRow batchRow = batchRowArray[i];
                    string sampleGroup =
                        batchRow.IsNull("SampleGroup") ?
                        string.Empty : (string)batchRow["SampleGroup"];
                    if (!groups.ContainsKey(sampleGroup))
                    {
                        groups.Add(sampleGroup, sampleGroup);
                    }
                }
            }

            // get a sorted list of all sample groups
            List<string> keys = new List<string>();
            keys.AddRange(groups.Keys);
            // The default string sort puts the empty name first, so Unassigned comes right after
            // the separator; rows with B, null, A, B give Unassigned, A, B.
            keys.Sort();

            // add the rest of the items
            for (int i = 0; i < keys.Count; i++)
            {
                string sampleGroup = keys[i];

                if (string.IsNullOrEmpty(sampleGroup))
                {
                    item = new Item(ItemType.Unassigned);
                }
                else
                {
                    item = new Item(sampleGroup);
                }
                viewItem = new ListViewItem();
                viewItem.Name = item.Key;
                viewItem.Text = item.ToString();
                viewItem.Tag = item;
                // The Unassigned item is looked up under the empty string, the same key
                // ButtonOk_Click writes it with.
                viewItem.Checked = isAllItem || uiState.WorktablePane.GetDisplaySampleGroup(sampleGroup);
                m_listView.Items.Add(viewItem);
            }

            // The single column is stretched to the list's client width; the header is hidden, so
            // this column is all the list shows.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        #endregion

        #region Events

        /// <summary>
        /// Need to special case the separator item
        /// </summary>
        private void ListView_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            // The list is owner-drawn. The separator row is drawn as a horizontal line at its
            // vertical middle, e.g. Y 40 and height 17 give a line at Y 48. Every other row, check
            // box included, uses default drawing.
            Item item = e.Item.Tag as Item;
            if ((null != item) &&
                (ItemType.Separator == item.Type))
            {
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    e.Graphics.DrawLine(pen,
                        e.Bounds.X, e.Bounds.Y + (e.Bounds.Height / 2),
                        e.Bounds.Right, e.Bounds.Y + (e.Bounds.Height / 2));
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Need to resize the column width
        /// </summary>
        private void ListView_SizeChanged(object sender, System.EventArgs e)
        {
            // Runs on every resize so the column keeps filling the client width first set in
            // InitializeItems; the list is hidden while the width changes.
            m_listView.Visible = false;
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
            m_listView.Visible = true;
        }

        /// <summary>
        /// Handles the items being checked
        /// </summary>
        private void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Setting Checked on other items below raises ItemChecked again; m_updating makes
            // those nested calls return at once, so one user click is handled only once.
            if (m_updating) { return; }

            //set the guard for updating
            m_updating = true;
            // BeginUpdate and EndUpdate bracket all of the check changes made by this handler.
            m_listView.BeginUpdate();

            Item item = e.Item.Tag as Item;
            if (null != item)
            {
                //if it was the *ALL* item, set all items to it's value
                if (ItemType.All == item.Type)
                {
                    foreach (ListViewItem viewItem in m_listView.Items)
                    {
                        // Checking or unchecking All copies its state to every row, the separator
                        // included.
                        viewItem.Checked = e.Item.Checked;
                    }
                }
                else if ((ItemType.SampleGroup == item.Type) || (ItemType.Unassigned == item.Type))
                {
                    // check all item
                    bool check = true;
                    // The All item ends up checked only when every group and Unassigned item is
                    // checked; e.g. with groups A and B checked, unchecking B clears All, and
                    // checking B again sets it.
                    ListViewItem allItem = null;
                    foreach (ListViewItem viewItem in m_listView.Items)
                    {
                        Item innerItem = viewItem.Tag as Item;
                        if (null != innerItem)
                        {
                            switch (innerItem.Type)
                            {
                            case ItemType.All:
                                allItem = viewItem;
                                break;
                            case ItemType.SampleGroup:
                            case ItemType.Unassigned:
                                if (!viewItem.Checked)
                                {
                                    check = false;
                                }
                                break;
                            default:
                                break;
                            }
                        }
                    }
                    if (null != allItem)
                    {
                        allItem.Checked = check;
                    }
                }
            }

            //release the guard
            m_listView.EndUpdate();
            // The guard is cleared last, after EndUpdate, so the next user click is handled
            // normally.
            m_updating = false;
        }

        /// <summary>
        /// Handles the ok button being clicked
        /// </summary>
        private void ButtonOk_Click(object sender, System.EventArgs e)
        {
            // Writes every check back to the pane in list order: the All flag, then each named
            // group under its own name and Unassigned under the empty string; the separator is
            // skipped.
            foreach (ListViewItem viewItem in m_listView.Items)
            {
                Item item = viewItem.Tag as Item;
                if (null != item)
                {
                    if (ItemType.All == item.Type)
                    {
                        m_uiState.WorktablePane.DisplayAllSampleGroups = viewItem.Checked;
                    }
                    else if (ItemType.SampleGroup == item.Type)
                    {
                        m_uiState.WorktablePane.SetDisplaySampleGroup(item.SampleGroup.ToString(),
                            viewItem.Checked);
                    }
                    else if (ItemType.Unassigned == item.Type)
                    {
                        m_uiState.WorktablePane.SetDisplaySampleGroup(string.Empty, viewItem.Checked);
                    }
                }
            }
            // The pane's filter is refreshed once, after all settings have been written.
            m_uiState.WorktablePane.RefreshSampleFilter();

            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Override dispose to do clean up on help map
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components and the help map only when disposing; m_help is set
            // to null so a repeated Dispose skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && (m_help != null))
            {
                m_help.Dispose();
                m_help = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SampleGroupFilterDialog));
            this.m_listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView.Name = "m_listView";
            this.m_listView.OwnerDraw = true;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListView_ItemChecked);
            this.m_listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_DrawItem);
            this.m_listView.SizeChanged += new System.EventHandler(this.ListView_SizeChanged);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SampleGroupFilterDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_listView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SampleGroupFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        #region internal utility class

        /// <summary>
        /// Simple internal class used to display a sample group item
        /// </summary>
        private class Item
        {
            #region Constructors

            /// <summary>
            /// Used for All, Separator and Unassigned; m_sampleGroup stays null for these.
            /// </summary>
            internal Item(ItemType type)
            {
                m_itemType = type;
            }

            /// <summary>
            /// For named groups only; InitializeItems never passes the empty name here.
            /// </summary>
            internal Item(string sampleGroup)
            {
                m_itemType = ItemType.SampleGroup;
                m_sampleGroup = sampleGroup;
            }

            #endregion

            #region Internal Properties

            /// <summary>
            /// Get the type of item contained
            /// </summary>
            internal ItemType Type
            {
                get { return m_itemType; }
            }

            /// <summary>
            /// Get the sample group contained
            /// </summary>
            internal string SampleGroup
            {
                get { return m_sampleGroup; }
            }

            /// <summary>
            /// Get the key
            /// </summary>
            internal string Key
            {
                // Key is a fixed name given to the ListViewItem, while ToString returns the text
                // shown, taken from resources for All and Unassigned; for a named group both are
                // the group name.
                get
                {
                    switch (m_itemType)
                    {
                    case ItemType.All:
                        return "<All>";
                    case ItemType.Separator:
                        return string.Empty;
                    case ItemType.Unassigned:
                        return "<Unassigned>";
                    case ItemType.SampleGroup:
                        return m_sampleGroup;
                    default:
                        return string.Empty;
                    }
                }
            }

            #endregion

            #region Overridden Methods

            public override string ToString()
            {
                switch (m_itemType)
                {
                case ItemType.All:
                    return Properties.Resources.SampleGroup_All;
                case ItemType.Separator:
                    return string.Empty;
                case ItemType.Unassigned:
                    return Properties.Resources.SampleGroup_Unassigned;
                case ItemType.SampleGroup:
                    return m_sampleGroup;
                default:
                    return string.Empty;
                }
            }

            #endregion

            #region private

            private ItemType m_itemType;
            private string m_sampleGroup;

            #endregion
        }

        /// <summary>
        /// The type decides how each row is drawn, how a check on it spreads to other rows and what
        /// OK writes for it.
        /// </summary>
        private enum ItemType
        {
            /// <summary>
            /// The all item
            /// </summary>
            All,
            /// <summary>
            /// The separator item
            /// </summary>
            Separator,
            /// <summary>
            /// The unassigned item
            /// </summary>
            Unassigned,
            /// <summary>
            /// A sample group item
            /// </summary>
            SampleGroup
        }

        #endregion

        /// <summary>
        /// Set by InitializeItems and read by ButtonOk_Click.
        /// </summary>
        private IUIState m_uiState;
        private ControlHelpMap m_help;
        /// <summary>
        /// True only while ListView_ItemChecked is applying its own changes.
        /// </summary>
        private bool m_updating;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListView m_listView;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}

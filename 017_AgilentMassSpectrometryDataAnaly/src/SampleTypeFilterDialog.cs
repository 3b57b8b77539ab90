using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// UI form for breaking down describing the list of sample types the PWB is filtering in & out.
    /// </summary>
    public class SampleTypeFilterDialog : Form
    {
        /// <summary>
        /// Rows appear in the list as All, Separator, one row per SampleType value, then
        /// Unassigned; the enum order itself is not used for that.
        /// </summary>
        private enum ItemType
        {
            All = 0,
            Separator,
            Unassigned,
            SampleType,
        }

        private class Item
        {
            private ItemType m_type;
            private SampleType m_sampleType;

            internal Item(ItemType type)
            {
                m_type = type;
            }

            internal Item(SampleType sampleType)
            {
                m_type = ItemType.SampleType;
                m_sampleType = sampleType;
            }

            internal ItemType Type
            {
                get
                {
                    return m_type;
                }
            }

            internal SampleType SampleType
            {
                get
                {
                    return m_sampleType;
                }
            }

            /// <summary>
            /// Culture-independent name for the row. It is stored as ListViewItem.Name so
            /// InitializeItems can find each row with Items.Find. The angle brackets keep the two
            /// special keys apart from any enum value name, which cannot contain them.
            /// </summary>
            internal string Key
            {
                get
                {
                    switch (m_type)
                    {
                    case ItemType.All:
                        return "<All>";
                    case ItemType.SampleType:
                        return m_sampleType.ToString();
                    case ItemType.Separator:
                        return string.Empty;
                    case ItemType.Unassigned:
                        return "<Unassigned>";
                    default:
                        return string.Empty;
                    }
                }
            }

            /// <summary>
            /// Localized display text. It is kept separate from Key so that lookups never depend on
            /// the UI language.
            /// </summary>
            public override string ToString()
            {
                switch (m_type)
                {
                case ItemType.All:
                    return Properties.Resources.SampleType_All;
                case ItemType.Separator:
                    return string.Empty;
                case ItemType.Unassigned:
                    return Properties.Resources.SampleType_Unassigned;
                case ItemType.SampleType:
                    return EnumUtils.LocalizeEnumString(m_sampleType);
                default:
                    return string.Empty;
                }
            }
        }

        private IWorktablePane m_worktable;
        private ControlHelpMap m_help;
        private bool m_updating;
        private bool m_autoClose;
        private IContainer components;
        private Button m_buttonOk;
        private Button m_buttonCancel;
        private ListView m_listView;
        private ColumnHeader columnHeader1;

        /// <summary>
        /// A very simple constructor for the PWB's sample type filter dialog
        /// </summary>
        public SampleTypeFilterDialog()
        {
            InitializeComponent();
            m_help = new ControlHelpMap(this, 5112);
            InitListBox();
        }

        /// <summary>
        /// Initializes the content of the list
        /// </summary>
        private void InitListBox()
        {
            // Builds the fixed row set once. The separator row gets no Text because
            // OnListViewDrawItem paints it as a line.
            Item all = new Item(ItemType.All);
            var allItem = new ListViewItem();
            allItem.Name = all.Key;
            allItem.Text = all.ToString();
            allItem.Tag = all;
            m_listView.Items.Add(allItem);

            Item separator = new Item(ItemType.Separator);
            var separatorItem = new ListViewItem();
            separatorItem.Name = separator.Key;
            separatorItem.Tag = separator;
            m_listView.Items.Add(separatorItem);

            foreach (SampleType type in Enum.GetValues(typeof(SampleType)))
            {
                Item sampleType = new Item(type);
                ListViewItem sampleTypeItem = new ListViewItem();
                sampleTypeItem.Name = sampleType.Key;
                sampleTypeItem.Text = sampleType.ToString();
                sampleTypeItem.Tag = sampleType;
                m_listView.Items.Add(sampleTypeItem);
            }

            Item unassigned = new Item(ItemType.Unassigned);
            var unassignedItem = new ListViewItem();
            unassignedItem.Name = unassigned.Key;
            unassignedItem.Text = unassigned.ToString();
            unassignedItem.Tag = unassigned;
            m_listView.Items.Add(unassignedItem);

            // With the header hidden, the single column is stretched to the client width so the
            // whole row can be clicked.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        /// <summary>
        /// Gets or sets whether the dialog automatically closes if loses focus
        /// </summary>
        public bool AutoClose
        {
            get
            {
                return m_autoClose;
            }
            set
            {
                m_autoClose = value;
            }
        }

        /// <summary>
        /// Initializes this dialog's items with respect to the given worktable.
        /// </summary>
        /// <param name="worktable">The worktable of which to draw display filter properties.</param>
        public void InitializeItems(IWorktablePane worktable)
        {
            if (null == worktable)
            {
                throw new ArgumentNullException("worktable");
            }

            // m_worktable is only set here, so this must be called before the user can press OK.
            m_worktable = worktable;

            // A row's state is applied only when exactly one row carries the key; otherwise it
            // keeps its current check state.
            ListViewItem[] items = m_listView.Items.Find(new Item(ItemType.All).Key, false);
            if (1 == items.Length)
            {
                items[0].Checked = worktable.DisplayAllSampleTypes;
            }

            foreach (SampleType type in Enum.GetValues(typeof(SampleType)))
            {
                items = m_listView.Items.Find(new Item(type).Key, false);
                if (1 == items.Length)
                {
                    // While DisplayAllSampleTypes is on, every type shows as checked whatever its
                    // own flag says.
                    items[0].Checked = worktable.DisplayAllSampleTypes || worktable.GetDisplaySampleType(type.ToString());
                }
            }

            items = m_listView.Items.Find(new Item(ItemType.Unassigned).Key, false);
            if (1 == items.Length)
            {
                // The Unassigned row maps to a null sample type, both here and in OnButtonOkClick.
                items[0].Checked = worktable.DisplayAllSampleTypes || worktable.GetDisplaySampleType(null);
            }
        }

        /// <summary>
        /// The event handler for when we need to  draw user interfaces that the system doesn't need to draw.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnListViewDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            Item item = e.Item.Tag as Item;
            // The separator is drawn as a mid-height line with no checkbox or text. Every other
            // row uses default drawing.
            if (null != item && ItemType.Separator == item.Type)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + e.Bounds.Height / 2, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height / 2);
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Handles widows sizing events by appating the only column in our list view
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnListSizeChanged(object sender, EventArgs e)
        {
            // to update the list view scrollbars
            m_listView.Visible = false;
            // The width follows the client area so that no horizontal scrollbar appears.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
            m_listView.Visible = true;
        }

        /// <summary>
        /// When we need to check an item, make sure that all dependendies are handled
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Setting Checked inside this handler raises ItemChecked again. The flag makes those
            // nested calls return at once, so only the user's own change is processed.
            if (m_updating)
            {
                return;
            }

            m_updating = true;
            m_listView.BeginUpdate();
            Item item = e.Item.Tag as Item;
            if (null != item)
            {
                // Checking or unchecking All copies its state to every row, the separator
                // included. OnButtonOkClick ignores the separator's state.
                if (ItemType.All == item.Type)
                {
                    foreach (ListViewItem listItem in m_listView.Items)
                    {
                        listItem.Checked = e.Item.Checked;
                    }
                }
                else if (ItemType.SampleType == item.Type || ItemType.Unassigned == item.Type)
                {
                    // All stays checked only while every sample type row and the Unassigned row
                    // are checked. Clearing any one of them clears All, and checking the last one
                    // sets it again.
                    bool all = true;
                    ListViewItem allItem = null;
                    foreach (ListViewItem listItem in m_listView.Items)
                    {
                        Item listListItem = listItem.Tag as Item;
                        if (listListItem != null)
                        {
                            switch (listListItem.Type)
                            {
                            case ItemType.All:
                                allItem = listItem;
                                break;
                            case ItemType.Unassigned:
                            case ItemType.SampleType:
                                if (!listItem.Checked)
                                {
                                    all = false;
                                }
                                break;
                            }
                        }
                    }

                    if (null != allItem)
                    {
                        allItem.Checked = all;
                    }
                }
            }
            m_listView.EndUpdate();
            m_updating = false;
        }

        /// <summary>
        /// When the form is loaded, we need to connect this forms lost focus event to this
        /// forms component lost focus event.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Focus normally sits on one of these children, so their LostFocus events are what
            // tell the form that the user has clicked elsewhere.
            m_listView.LostFocus += OnChildLostFocus;
            m_buttonOk.LostFocus += OnChildLostFocus;
            m_buttonCancel.LostFocus += OnChildLostFocus;
        }

        /// <summary>
        /// The event handler for having focus removed from a child control from this form.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnChildLostFocus(object sender, EventArgs e)
        {
            if (false == m_autoClose)
            {
                return;
            }

            // LostFocus also fires when focus moves between controls inside this form. The dialog
            // cancels itself only once no control in the form holds focus.
            if (false == this.ContainsFocus)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// The event handler for when the user clicks the "OK" button.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnButtonOkClick(object sender, EventArgs e)
        {
            using (new ShowWaitCursor())
            {
                foreach (ListViewItem listItem in m_listView.Items)
                {
                    Item item = listItem.Tag as Item;
                    if (null != item)
                    {
                        // Rows are visited in list order, so DisplayAllSampleTypes is written
                        // before the individual sample type flags.
                        if (ItemType.All == item.Type)
                        {
                            m_worktable.DisplayAllSampleTypes = listItem.Checked;
                        }
                        else if (ItemType.SampleType == item.Type)
                        {
                            m_worktable.SetDisplaySampleType(item.SampleType.ToString(), listItem.Checked);
                        }
                        else if (ItemType.Unassigned == item.Type)
                        {
                            m_worktable.SetDisplaySampleType(null, listItem.Checked);
                        }
                    }
                }
            }

            // The filter is refreshed once, after every flag has been written, rather than once
            // per row.
            m_worktable.RefreshSampleFilter();

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The event handler for when the user clicks the "cancel" button.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// CLean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            // m_help is set to null after disposal, so a second Dispose call skips it.
            if (disposing && null != m_help)
            {
                m_help.Dispose();
                m_help = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SampleTypeFilterDialog));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // m_listView
            // 
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView.Name = "m_listView";
            this.m_listView.OwnerDraw = true;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnListViewItemChecked);
            this.m_listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.OnListViewDrawItem);
            this.m_listView.SizeChanged += new System.EventHandler(this.OnListSizeChanged);
            // 
            // SampleTypeFilterDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_listView);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SampleTypeFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}

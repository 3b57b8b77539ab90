// Stand-in for Infragistics.Win.UltraWinExplorerBar: an explorer bar of groups (a header button that expands or
// collapses the group) holding items (links that raise ItemClick). Only the members the method editor (012) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum UltraExplorerBarStyle { Default, ExplorerBar, Listbar, OutlookNavigationPane, Toolbox, VisualStudio2005Toolbox }
    public enum UltraExplorerBarViewStyle { Default, Standard, XP, Office2003, VisualStudio2005, Office2007 }
    public enum GroupStyle { Default, SmallImagesWithText, LargeImagesWithText, ControlContainer, Office2007ViewControlPane }
    public enum ItemStyle { Default, StandardWindowsXP, Button, Label }
    public enum ItemDragStyle { Default, None, Button, WithinGroup }

    public class AppearancesSmall
    {
        private readonly Appearance m_appearance = new Appearance();

        public Appearance Appearance
        {
            get { return m_appearance; }
        }
    }

    public class UltraExplorerBarGroupSettings
    {
        private readonly AppearancesSmall m_appearancesSmall = new AppearancesSmall();

        public GroupStyle Style { get; set; }
        public DefaultableBoolean UseMnemonics { get; set; }
        public DefaultableBoolean AllowItemDrop { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
        public DefaultableBoolean AllowDrag { get; set; }
        public DefaultableBoolean ShowExpansionIndicator { get; set; }

        public AppearancesSmall AppearancesSmall
        {
            get { return m_appearancesSmall; }
        }
    }

    public class UltraExplorerBarItemSettings
    {
        public ItemStyle Style { get; set; }
        public ItemDragStyle AllowDragMove { get; set; }
        public ItemDragStyle AllowDragCopy { get; set; }
        public DefaultableBoolean AllowEdit { get; set; }
    }

    /// <summary>An item of a group: a link the user clicks.</summary>
    public class UltraExplorerBarItem
    {
        public UltraExplorerBarItem()
        {
        }

        public UltraExplorerBarItem(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public UltraExplorerBarGroup Group { get; internal set; }
    }

    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup m_group;
        private readonly List<UltraExplorerBarItem> m_items = new List<UltraExplorerBarItem>();

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group)
        {
            m_group = group;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public UltraExplorerBarItem this[int index]
        {
            get { return m_items[index]; }
        }

        public UltraExplorerBarItem this[string key]
        {
            get
            {
                UltraExplorerBarItem item = m_items.Find(i => i.Key == key);
                if (item == null)
                    throw new ArgumentException("No item with this key: " + key);
                return item;
            }
        }

        public bool Exists(string key)
        {
            return m_items.Exists(i => i.Key == key);
        }

        public UltraExplorerBarItem Add(string key, string text)
        {
            return Add(new UltraExplorerBarItem(key, text));
        }

        public UltraExplorerBarItem Add(UltraExplorerBarItem item)
        {
            item.Group = m_group;
            m_items.Add(item);
            m_group.Changed();
            return item;
        }

        public void Clear()
        {
            m_items.Clear();
            m_group.Changed();
        }

        public IEnumerator<UltraExplorerBarItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    /// <summary>A group of the bar: a header and its items, shown while the group is expanded.</summary>
    public class UltraExplorerBarGroup
    {
        private readonly UltraExplorerBarItemsCollection m_items;
        private bool m_expanded = true;
        private string m_text;

        public UltraExplorerBarGroup()
        {
            m_items = new UltraExplorerBarItemsCollection(this);
        }

        public UltraExplorerBarGroup(string key, string text) : this()
        {
            Key = key;
            m_text = text;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                Changed();
            }
        }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value)
                    return;
                m_expanded = value;
                Changed();
            }
        }

        public UltraExplorerBarItemsCollection Items
        {
            get { return m_items; }
        }

        public UltraExplorerBar ExplorerBar { get; internal set; }

        internal void Changed()
        {
            if (ExplorerBar != null)
                ExplorerBar.RefreshGroups();
        }
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar m_bar;
        private readonly List<UltraExplorerBarGroup> m_groups = new List<UltraExplorerBarGroup>();

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
        {
            m_bar = bar;
        }

        public int Count
        {
            get { return m_groups.Count; }
        }

        public UltraExplorerBarGroup this[int index]
        {
            get { return m_groups[index]; }
        }

        public UltraExplorerBarGroup this[string key]
        {
            get
            {
                UltraExplorerBarGroup group = m_groups.Find(g => g.Key == key);
                if (group == null)
                    throw new ArgumentException("No group with this key: " + key);
                return group;
            }
        }

        public bool Exists(string key)
        {
            return m_groups.Exists(g => g.Key == key);
        }

        public UltraExplorerBarGroup Add(string key, string text)
        {
            return Add(new UltraExplorerBarGroup(key, text));
        }

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
        {
            group.ExplorerBar = m_bar;
            m_groups.Add(group);
            m_bar.RefreshGroups();
            return group;
        }

        public void Clear()
        {
            m_groups.Clear();
            m_bar.RefreshGroups();
        }

        public IEnumerator<UltraExplorerBarGroup> GetEnumerator()
        {
            return m_groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_groups.GetEnumerator();
        }
    }

    public class ItemEventArgs : EventArgs
    {
        private readonly UltraExplorerBarItem m_item;

        public ItemEventArgs(UltraExplorerBarItem item)
        {
            m_item = item;
        }

        public UltraExplorerBarItem Item
        {
            get { return m_item; }
        }
    }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    /// <summary>The bar: its groups one under the other, each header a button that expands or collapses it.</summary>
    public class UltraExplorerBar : Control, ISupportInitialize
    {
        private readonly UltraExplorerBarGroupsCollection m_groups;
        /// <summary>
        /// These group and item settings are only stored in this stub: no appearance or expansion
        /// indicator is applied and items can never be dragged, dropped or edited, whereas the
        /// Infragistics control honours them.
        /// </summary>
        private readonly UltraExplorerBarGroupSettings m_groupSettings = new UltraExplorerBarGroupSettings();
        private readonly UltraExplorerBarItemSettings m_itemSettings = new UltraExplorerBarItemSettings();
        private readonly FlowLayoutPanel m_panel;
        private int m_initLevel;

        public UltraExplorerBar()
        {
            m_groups = new UltraExplorerBarGroupsCollection(this);
            m_panel = new FlowLayoutPanel();
            m_panel.Dock = DockStyle.Fill;
            m_panel.FlowDirection = FlowDirection.TopDown;
            m_panel.WrapContents = false;
            m_panel.AutoScroll = true;
            m_panel.BackColor = SystemColors.Window;
            Controls.Add(m_panel);
        }

        public event ItemClickEventHandler ItemClick;

        public UltraExplorerBarGroupsCollection Groups
        {
            get { return m_groups; }
        }

        public UltraExplorerBarGroupSettings GroupSettings
        {
            get { return m_groupSettings; }
        }

        public UltraExplorerBarItemSettings ItemSettings
        {
            get { return m_itemSettings; }
        }

        /// <summary>
        /// Style, ViewStyle, UseLargeGroupHeaderImages and ShowDefaultContextMenu are only stored
        /// in this stub: groups are always drawn as flat buttons over link items and no context
        /// menu is shown, while the Infragistics control changes its look and behaviour with them.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }
        public DefaultableBoolean UseLargeGroupHeaderImages { get; set; }
        public bool ShowDefaultContextMenu { get; set; }

        void ISupportInitialize.BeginInit()
        {
            m_initLevel++;
        }

        void ISupportInitialize.EndInit()
        {
            if (m_initLevel > 0 && --m_initLevel == 0)
                RefreshGroups();
        }

        protected virtual void OnItemClick(ItemEventArgs e)
        {
            if (ItemClick != null)
                ItemClick(this, e);
        }

        /// <summary>Shows the groups and items again.</summary>
        internal void RefreshGroups()
        {
            if (m_initLevel > 0 || IsDisposed)
                return;
            m_panel.SuspendLayout();
            m_panel.Controls.Clear();
            // The stub rebuilds every header and link on each change and sizes headers to the
            // panel width at that moment, so headers keep that width when the bar is later
            // resized, unlike the Infragistics control, which lays its groups out again itself.
            int width = Math.Max(80, m_panel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
            foreach (UltraExplorerBarGroup group in m_groups)
            {
                UltraExplorerBarGroup g = group;
                Button header = new Button();
                header.Text = group.Text;
                header.TextAlign = ContentAlignment.MiddleLeft;
                header.FlatStyle = FlatStyle.Flat;
                header.BackColor = SystemColors.Control;
                header.Width = width;
                header.Click += (s, e) => g.Expanded = !g.Expanded;
                m_panel.Controls.Add(header);
                if (!group.Expanded)
                    continue;
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (!item.Visible)
                        continue;
                    UltraExplorerBarItem i = item;
                    LinkLabel link = new LinkLabel();
                    link.Text = item.Text;
                    link.Enabled = item.Enabled;
                    link.AutoSize = true;
                    link.Margin = new Padding(16, 2, 2, 2);
                    link.LinkClicked += (s, e) => OnItemClick(new ItemEventArgs(i));
                    m_panel.Controls.Add(link);
                }
            }
            m_panel.ResumeLayout();
        }
    }
}

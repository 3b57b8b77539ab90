/*
 * Shows a titled check list backed by a virtual-mode ListView. Items live in m_items, sorted
 * case-insensitively by key, and the view reads them by index through RetrieveVirtualItem, so list
 * position and view index must always match. SetItem adds or updates an item by key, SetItemState
 * only updates, and ClearItems empties both the list and the view. Clicking a state image,
 * double-clicking a label or state image, or pressing Space on the focused item goes through
 * HandleItemCheck, which raises ItemCheck per affected item and stores whatever NewValue the
 * handlers leave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
    public class CheckListControl : UserControl
    {
        #region private class

        /// <summary>
        /// The key orders and finds an item and the text is what is shown. A new item's CheckState
        /// is the enum default, Unchecked.
        /// </summary>
        private class Item : IComparable<Item>
        {
            #region member fields

            string m_key;
            string m_text;
            CheckState m_state;

            #endregion

            #region constructors

            internal Item(string key, string text)
            {
                m_key = key;
                m_text = text;
            }

        #endregion

            #region properties

            internal string Key {get {return m_key;}}
            internal string Text {get {return m_text;}}

            internal CheckState CheckState
            {
                get {return m_state;}
                set {m_state = value;}
            }

            #endregion

            #region interface

            int IComparable<Item>.CompareTo(Item other)
            {
                // Keys equal apart from case, such as "Admin" and "admin", count as the same item.
                // BinarySearch depends on m_items being sorted by this same comparison.
                return string.Compare(m_key, other.m_key, StringComparison.OrdinalIgnoreCase);
            }
        }

            #endregion

        #endregion

        #region constants

        /// <summary>
        /// Key under which ItemCheck handlers are kept in the component's Events list; SendEvent
        /// looks them up with it.
        /// </summary>
        const string Evt_ItemCheck = "ItemCheck";

        #endregion

        #region member fields

        private IContainer components;

        /// <summary>
        /// Kept sorted by Item's comparison, and each index into it is also the list view's item
        /// index.
        /// </summary>
        List<Item> m_items;

        TitleLabel m_titleLabel;
        ListView m_listView;
        ColumnHeader columnHeader1;

        #endregion

        #region constructors

        public CheckListControl()
        {
            InitializeComponent();
            m_items = new List<Item>();
        }

        #endregion

        #region events

        public event ItemCheckEventHandler ItemCheck
        {
            add {Events.AddHandler(Evt_ItemCheck, value);}
            remove {Events.RemoveHandler(Evt_ItemCheck, value);}
        }

        #endregion

        #region properties

        public ImageList StateImageList
        {
            get {return m_listView.StateImageList;}
            set
            {
                m_listView.StateImageList = value;
                // Mono's ListView draws state images only with CheckBoxes, so there the same images are
                // shown as item images.
                if (null != Type.GetType("Mono.Runtime"))
                    m_listView.SmallImageList = value;
            }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get {return m_listView.ContextMenuStrip;}
            set {m_listView.ContextMenuStrip = value;}
        }

        [Localizable(true)]
        public string TitleText
        {
            get {return m_titleLabel.Text;}
            set {m_titleLabel.Text = value;}
        }


        #endregion

        #region interface

        public void BeginUpdate()
        {
            m_listView.BeginUpdate();
        }

        public void EndUpdate()
        {
            m_listView.EndUpdate();
            // Resizing after EndUpdate fits the single, headerless column to its widest text once
            // per batch.
            m_listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        public string GetItemKey(int index)
        {
            // The index follows the key-sorted order, the same as the view's row order.
            return m_items[index].Key;
        }

        public void SelectItem(string key)
        {
            // Only the key takes part in comparison, so a probe item with the key as its text is
            // enough for the search.
            Item item = new Item(key, key);
            int index = m_items.BinarySearch(item);
            if (0 <= index)
            {
                // The row is added to the existing selection, which is not cleared first.
                m_listView.SelectedIndices.Add(index);
            }
        }

        public string[] GetSelectedItems()
        {
            List<string> selected = new List<string>();
            foreach (int index in m_listView.SelectedIndices)
            {
                // Returns the display texts of the selected rows, not their keys.
                selected.Add(m_items[index].Text);
            }
            return selected.ToArray();
        }

        public void ClearItems()
        {
            // The selection is cleared first so no selected index is left pointing past the
            // emptied list.
            m_listView.SelectedIndices.Clear();
            m_items.Clear();
            m_listView.VirtualListSize = 0;
        }

        public void SetItem(string key, string text, CheckState state)
        {
            Item item = new Item(key, text);
            int index = m_items.BinarySearch(item);
            if (0 <= index)
            {
                // An existing item keeps its original text; only its state changes, and only its
                // row is repainted.
                m_items[index].CheckState = state;
                m_listView.Invalidate(m_listView.GetItemRect(index));
            }
            else
            {
                item.CheckState = state;
                // The new item is appended and the whole list re-sorted, which can shift the
                // indices of later items. For example, with keys "a" and "c", adding "b" gives a
                // negative search result, then the order a, b, c and VirtualListSize 3.
                m_items.Add(item);
                m_items.Sort();
                m_listView.VirtualListSize = m_items.Count;
            }
        }

        public void SetItemState(string key, CheckState state)
        {
            Item item = new Item(key, key);
            int index = m_items.BinarySearch(item);
            if (0 <= index)
            {
                m_items[index].CheckState = state;
                m_listView.Invalidate(m_listView.GetItemRect(index));
            }
        }

        #endregion

        #region private methods

        private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The view can request an index the list no longer holds; such a request is left
            // unfilled.
            if ((0 <= e.ItemIndex) && (e.ItemIndex < m_items.Count))
            {
                if (null == e.Item)
                {
                    e.Item = new ListViewItem();
                }

                e.Item.Text = m_items[e.ItemIndex].Text;
                switch (m_items[e.ItemIndex].CheckState)
                {
                    case CheckState.Checked:
                        e.Item.StateImageIndex = (int)ImageIndex.Checked;
                        break;
                    case CheckState.Indeterminate:
                        e.Item.StateImageIndex = (int)ImageIndex.Partial;
                        break;
                    case CheckState.Unchecked:
                        e.Item.StateImageIndex = (int)ImageIndex.Unchecked;
                        break;
                    default:
                        System.Diagnostics.Debug.Fail("invalid CheckState: " + m_items[e.ItemIndex].CheckState.ToString());
                        break;
                }
                // Copying the state image into ImageIndex lets the same picture show on runtimes
                // that use the item image list.
                e.Item.ImageIndex = e.Item.StateImageIndex;
            }
        }

        private void OnListViewMouseClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = m_listView.HitTest(e.X, e.Y);
            // A single click changes the check only on the state image; a click on the text just
            // selects the row.
            if (ListViewHitTestLocations.StateImage == info.Location)
            {
                HandleItemCheck(info.Item);
            }
        }

        private void OnListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = m_listView.HitTest(e.X, e.Y);
            if ((ListViewHitTestLocations.Label == info.Location) || (ListViewHitTestLocations.StateImage == info.Location))
            {
                HandleItemCheck(info.Item);
            }
        }

        private void HandleItemCheck(ListViewItem item)
        {
            // The clicked item's state is passed as CurrentValue for every affected item, so with
            // a mixed selection all handlers see that one state.
            CheckState currentState = m_items[item.Index].CheckState;
            List<int> indices = new List<int>();
            if (item.Selected)
            {
                // The selection is copied into a list before any event is raised.
                foreach (int i in m_listView.SelectedIndices)
                {
                    indices.Add(i);
                }
            }
            else
            {
                indices.Add(item.Index);
            }
            for (int i = 0; i < indices.Count; i++)
            {
                HandleItemCheck(indices[i], currentState);
            }
        }

        private void HandleItemCheck(int index, CheckState currentState)
        {
            Item item = m_items[index];
            // NewValue starts equal to CurrentValue, so with no handler, or one that leaves it
            // unchanged, nothing changes.
            ItemCheckEventArgs e = new ItemCheckEventArgs(index, currentState, currentState);
            OnItemCheck(e);
            // The comparison uses the item's own stored state, which may differ from the clicked
            // item's state passed in.
            if (item.CheckState != e.NewValue)
            {
                item.CheckState = e.NewValue;
                m_listView.Invalidate(m_listView.GetItemRect(index));
            }
        }

        protected virtual void OnItemCheck(ItemCheckEventArgs e)
        {
            SendEvent(Evt_ItemCheck, e);
        }

        private void SendEvent(string key, EventArgs e)
        {
            Delegate handler = Events[key];
            if (null != handler)
            {
                // DynamicInvoke calls every delegate in the chain late-bound, and an exception
                // thrown by a handler arrives wrapped in TargetInvocationException.
                handler.DynamicInvoke(this, e);
            }
        }

        private void OnListViewKeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Space toggles; Space with Shift, Ctrl or Alt is left to the list view.
            if ((Keys.Space == e.KeyCode) && (Keys.None == e.Modifiers))
            {
                ListViewItem item = m_listView.FocusedItem;
                if (null != item)
                {
                    HandleItemCheck(item);
                }
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckListControl));
            this.m_listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_titleLabel = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.TitleLabel();
            this.SuspendLayout();
            // 
            // m_listView
            // 
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.FullRowSelect = true;
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView.Name = "m_listView";
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.VirtualMode = true;
            this.m_listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDoubleClick);
            this.m_listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseClick);
            this.m_listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListViewKeyDown);
            this.m_listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.OnRetrieveVirtualItem);
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.m_titleLabel.BackColor2 = System.Drawing.SystemColors.ActiveCaption;
            this.m_titleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
            this.m_titleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_titleLabel.Name = "m_titleLabel";
            // 
            // CheckListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_listView);
            this.Controls.Add(this.m_titleLabel);
            this.Name = "CheckListView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

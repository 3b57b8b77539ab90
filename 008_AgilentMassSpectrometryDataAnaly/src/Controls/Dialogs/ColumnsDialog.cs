using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs
{
    /// <summary>
    /// This form is used to show or hide columns and to set their order.
    /// It is common to compound and spectrum grid.
    /// </summary>
    /// <remarks>
    /// <para>The grid which should be modified using this form is passed to the constructor. The constructor reads
    /// the current settings of the grid using the <see cref="InitFromGrid"/> method.</para>
    /// <para>Form reads the settings from the grid and displayes them. Visible columns are displayed in the right listbox, 
    /// hidden in the left one. To hide a column the use should select one or more columns in the right listbox and press "Move left" button or
    /// double click them. The procedure can be reversed.</para>
    /// <para>To set the order of the visible columns the user should select them in the right listbox and click the
    /// move up and move down buttons. If the user selects more than one item in the right listbox and clicks these buttons,
    /// all selected items are moved simultaneously.</para>
    /// <para>The changes are not made until the user clicks "OK" button. Clicking "Cancel" rejects all settings
    /// made using this form. When user clicks "OK" all columns of the grid get their new visibility status and order.</para>
    /// </remarks>
    public partial class ColumnsDialog : Form
    {
        /// <summary>
        /// Grid which we are currently configuring.
        /// </summary>
        DataGridView m_grid;

        /// <summary>
        /// Represents grid column in the columns list.
        /// </summary>
        /// <remarks>
        /// This class allows to customize the caption of the column in the list
        /// using its <see cref="ColumnsDialog.Item.ToString"/> method.
        /// </remarks>
        class Item
        {
            /// <summary>
            /// The column.
            /// </summary>
            private DataGridViewColumn m_column;

            /// <summary>
            /// Creates an instance of the <see cref="Item"/> class.
            /// </summary>
            /// <param name="column">The grid column corresponding to this item.</param>
            internal Item(DataGridViewColumn column)
            {
                m_column = column;
            }

            /// <summary>
            /// The grid column corresponding to this item.
            /// </summary>
            internal DataGridViewColumn Column
            {
                get { return m_column; }
            }

            /// <summary>
            /// Returns the caption which should appear in the list.
            /// </summary>
            /// <returns>The caption which should appear in the list.</returns>
            public override string ToString()
            {
                // The header text is both the list caption and the sort key for hidden columns.
                return m_column.HeaderText;
            }
        }

        /// <summary>
        /// Creates an instance of the <see cref="ColumnsDialog"/> class for the specified grid.
        /// </summary>
        /// <param name="grid">The grid control which should be configured using new dialog instance.</param>
        /// <exception cref="ArgumentNullException">The <c>grid</c> is <c>null</c>.</exception>
        public ColumnsDialog(DataGridView grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            
            InitializeComponent();
            m_grid = grid;

            InitFromGrid();
            UpdateButtons();
        }

        /// <summary>
        /// Rebuilds both lists from the grid's current Visible and DisplayIndex values.
        /// </summary>
        void InitFromGrid()
        {
            m_listBoxFrom.Items.Clear();
            m_listBoxTo.Items.Clear();

            List<Item> visible = new List<Item>();
            List<Item> invisible = new List<Item>();

            for (int i = 0; i < m_grid.Columns.Count; i++)
            {
                DataGridViewColumn col = m_grid.Columns[i];
                if (col.Visible)
                {
                    visible.Add(new Item(col));
                }
                else
                {
                    invisible.Add(new Item(col));
                }
            }

            // Visible columns follow the grid's on-screen order rather than collection order.
            // Hidden columns are sorted by caption.
            visible.Sort(CompareItemsByDisplayIndex);
            invisible.Sort(CompareItemsByCaption);

            m_listBoxFrom.Items.AddRange(invisible.ToArray());
            m_listBoxTo.Items.AddRange(visible.ToArray());
        }

        /// <summary>
        /// Enables each button only when its action would change something. Move up and move down
        /// are disabled when the selection already touches the top or bottom.
        /// </summary>
        void UpdateButtons()
        {
            m_buttonAdd.Enabled = (0 < m_listBoxFrom.SelectedIndices.Count);
            m_buttonRemove.Enabled = (0 < m_listBoxTo.SelectedIndices.Count);
            m_buttonAddAll.Enabled = (0 < m_listBoxFrom.Items.Count);
            m_buttonRemoveAll.Enabled = (0 < m_listBoxTo.Items.Count);
            ListBox.SelectedIndexCollection selected = m_listBoxTo.SelectedIndices;
            // This assumes SelectedIndices lists indices in ascending order, so the first and last
            // entries are the topmost and bottommost selected items.
            m_buttonMoveUp.Enabled = (0 < selected.Count && (0 != selected[0]));
            m_buttonMoveDown.Enabled = (0 < selected.Count && (m_listBoxTo.Items.Count - 1 != selected[selected.Count - 1]));
        }

        private void ListBoxFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void ListBoxTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private static int CompareItemsByCaption(Item i1, Item i2)
        {
            // The comparison is culture-sensitive, so the order of hidden columns can differ
            // between UI cultures.
            return String.Compare(i1.ToString(), i2.ToString(), StringComparison.CurrentCulture);
        }

        private static int CompareItemsByDisplayIndex(Item i1, Item i2)
        {
            // Subtraction is used as the comparison; DisplayIndex values are non-negative column
            // positions, so it cannot overflow.
            return i1.Column.DisplayIndex - i2.Column.DisplayIndex;
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            AddColumns();
            UpdateButtons();
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            RemoveColumns();
            UpdateButtons();
        }

        private void ListBoxTo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RemoveColumns();
            UpdateButtons();
        }

        private void ButtonAddAll_Click(object sender, EventArgs e)
        {
            m_listBoxFrom.BeginUpdate();
            m_listBoxTo.BeginUpdate();
            // Items are appended after the current visible ones in the hidden list's caption
            // order.
            m_listBoxTo.SelectedIndices.Clear();
            while (0 < m_listBoxFrom.Items.Count)
            {
                Item item = (Item)m_listBoxFrom.Items[0];
                m_listBoxFrom.Items.RemoveAt(0);
                m_listBoxTo.Items.Add(item);
            }
            m_listBoxFrom.EndUpdate();
            m_listBoxTo.EndUpdate();
            UpdateButtons();
        }

        private void ButtonRemoveAll_Click(object sender, EventArgs e)
        {
            m_listBoxFrom.BeginUpdate();
            m_listBoxTo.BeginUpdate();

            List<Item> items = new List<Item>();
            for (int i = 0; i < m_listBoxFrom.Items.Count; i++)
            {
                items.Add((Item)m_listBoxFrom.Items[i]);
            }

            for (int i = 0; i < m_listBoxTo.Items.Count; i++)
            {
                Item item = (Item)m_listBoxTo.Items[i];
                items.Add(item);
            }

            // Both lists are merged and sorted by caption, so the current visible order is lost.
            items.Sort(CompareItemsByCaption);
            m_listBoxTo.Items.Clear();
            m_listBoxFrom.Items.Clear();

            for (int i = 0; i < items.Count; i++)
            {
                m_listBoxFrom.Items.Add(items[i]);
            }

            m_listBoxFrom.EndUpdate();
            m_listBoxTo.EndUpdate();

            UpdateButtons();
        }

        private void ListBoxFrom_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            AddColumns();
            UpdateButtons();
        }

        private void ButtonReset_Click(object sender, EventArgs e)
        {
            // The grid is unchanged until OK, so rereading it discards every edit made in the
            // dialog.
            InitFromGrid();
            UpdateButtons();
        }

        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            Dictionary<string, Item> columns = new Dictionary<string, Item>();
            for (int i = 0; i < m_listBoxFrom.Items.Count; i++)
            {
                Item item = (Item)m_listBoxFrom.Items[i];
                // Dictionary.Add throws ArgumentException if two columns share a Name, so column
                // names must be unique across both lists.
                columns.Add(item.Column.Name, item);
            }
            for (int i = 0; i < m_listBoxTo.Items.Count; i++)
            {
                Item item = (Item)m_listBoxTo.Items[i];
                columns.Add(item.Column.Name, item);
            }

            m_listBoxFrom.BeginUpdate();
            m_listBoxTo.BeginUpdate();

            m_listBoxTo.Items.Clear();
            m_listBoxFrom.Items.Clear();

            string[] visibleNames = CompoundGrid.ColumnSettings.GetDefaultVisibleColumns();
            // A null default list leaves every column hidden.
            if (null != visibleNames)
            {
                for (int i = 0; i < visibleNames.Length; i++)
                {
                    // Names this grid does not have are skipped. A name repeated in the defaults
                    // is added only once because it is removed after its first use.
                    if (columns.ContainsKey(visibleNames[i]))
                    {
                        m_listBoxTo.Items.Add(columns[visibleNames[i]]);
                        columns.Remove(visibleNames[i]);
                    }
                }
            }
            // Columns not named in the defaults become hidden, sorted by caption.
            List<Item> items = new List<Item>(columns.Values);
            items.Sort(CompareItemsByCaption);
            for (int i = 0; i < items.Count; i++)
            {
                m_listBoxFrom.Items.Add(items[i]);
            }

            m_listBoxFrom.EndUpdate();
            m_listBoxTo.EndUpdate();
            UpdateButtons();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            List<string> visibleNames = new List<string>();
            for (int i = 0; i < m_listBoxTo.Items.Count; i++)
            {
                Item item = (Item)m_listBoxTo.Items[i];
                visibleNames.Add(item.Column.Name);
            }

            // The names are passed in the order of the right list, top to bottom.
            CompoundGrid.ColumnSettings.SetVisibleColumns(m_grid, visibleNames.ToArray());

            // Setting DialogResult closes the modal dialog. Cancel has its own DialogResult and
            // never touches the grid.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Moves the selected hidden columns to the end of the visible list, keeping their relative
        /// order and leaving them selected.
        /// </summary>
        private void AddColumns()
        {
            if (0 == m_listBoxFrom.SelectedIndices.Count)
            {
                return;
            }

            List<int> sorted = new List<int>();
            for (int i = 0; i < m_listBoxFrom.SelectedIndices.Count; i++)
            {
                sorted.Add(m_listBoxFrom.SelectedIndices[i]);
            }
            sorted.Sort();

            List<Item> addedItems = new List<Item>();

            m_listBoxFrom.BeginUpdate();
            m_listBoxTo.BeginUpdate();
            // Only the newly added items end up selected in the right list.
            m_listBoxTo.SelectedIndices.Clear();

            // Remove from the highest index down so the indices still to be removed stay valid.
            // Inserting at the front keeps the items in their list order: for selection {1, 4},
            // index 4 is removed first, then 1, and the result is [item1, item4].
            for (int i = sorted.Count - 1; 0 <= i; i--)
            {
                Item item = (Item)m_listBoxFrom.Items[sorted[i]];
                m_listBoxFrom.Items.RemoveAt(sorted[i]);
                addedItems.Insert(0, item);
            }

            for (int i = 0; i < addedItems.Count; i++)
            {
                int position = m_listBoxTo.Items.Add(addedItems[i]);
                m_listBoxTo.SelectedIndices.Add(position);
            }

            m_listBoxFrom.EndUpdate();
            m_listBoxTo.EndUpdate();
        }

        /// <summary>
        /// Moves the selected visible columns into the hidden list, then re-sorts it and selects
        /// the moved items.
        /// </summary>
        private void RemoveColumns()
        {
            if (0 == m_listBoxTo.SelectedIndices.Count)
            {
                return;
            }

            List<int> sorted = new List<int>();
            for (int i = 0; i < m_listBoxTo.SelectedIndices.Count; i++)
            {
                sorted.Add(m_listBoxTo.SelectedIndices[i]);
            }
            sorted.Sort();

            List<Item> initialItems = new List<Item>();
            for (int i = 0; i < m_listBoxFrom.Items.Count; i++)
            {
                initialItems.Add((Item)m_listBoxFrom.Items[i]);
            }

            m_listBoxFrom.BeginUpdate();
            m_listBoxTo.BeginUpdate();

            List<Item> moved = new List<Item>();
            // Removal runs from the highest index down for the same reason as in AddColumns.
            // Because of this, the moved list is in reverse order, but it is only used for
            // membership tests.
            for (int i = sorted.Count - 1; 0 <= i; i--)
            {
                Item item = (Item)m_listBoxTo.Items[sorted[i]];
                m_listBoxTo.Items.RemoveAt(sorted[i]);
                initialItems.Add(item);
                moved.Add(item);
            }

            // The hidden list is always kept sorted by caption, so moved items are merged in
            // rather than appended.
            initialItems.Sort(CompareItemsByCaption);

            m_listBoxFrom.Items.Clear();
            for (int i = 0; i < initialItems.Count; i++)
            {
                m_listBoxFrom.Items.Add(initialItems[i]);
                // The moved items are reselected at their new positions after the sort.
                if (0 <= moved.IndexOf(initialItems[i]))
                {
                    m_listBoxFrom.SelectedIndices.Add(i);
                }
            }

            m_listBoxFrom.EndUpdate();
            m_listBoxTo.EndUpdate();
        }

        /// <summary>
        /// Moves every selected visible column up one place together, keeping the selection on the
        /// moved items.
        /// </summary>
        private void ButtonMoveUp_Click(object sender, EventArgs e)
        {
            m_listBoxTo.BeginUpdate();

            List<int> sorted = new List<int>();
            for (int i = 0; i < m_listBoxTo.SelectedIndices.Count; i++)
            {
                if (0 == m_listBoxTo.SelectedIndices[i])
                {
                    return;
                }
                sorted.Add(m_listBoxTo.SelectedIndices[i]);
            }
            sorted.Sort();

            m_listBoxTo.SelectedIndices.Clear();

            // Swaps go in ascending order so an item swapped down is never one that is still to
            // move. For selection {2, 3}, 2 swaps with 1 and then 3 swaps with the new 2, so the
            // block lands at {1, 2} and the former item 1 ends at 3.
            for (int i = 0; i < sorted.Count; i++)
            {
                int index = sorted[i];
                object obj = m_listBoxTo.Items[index - 1];
                m_listBoxTo.Items[index - 1] = m_listBoxTo.Items[index];
                m_listBoxTo.Items[index] = obj;
                m_listBoxTo.SelectedIndices.Add(index - 1);
            }
            m_listBoxTo.EndUpdate();
            UpdateButtons();
        }

        private void ButtonMoveDown_Click(object sender, EventArgs e)
        {
            m_listBoxTo.BeginUpdate();

            List<int> reverseSorted = new List<int>();
            for (int i = 0; i < m_listBoxTo.SelectedIndices.Count; i++)
            {
                int index = m_listBoxTo.SelectedIndices[i];
                if (m_listBoxTo.Items.Count - 1 == index)
                {
                    return;
                }
                reverseSorted.Add(index);
            }
            reverseSorted.Sort();
            reverseSorted.Reverse();

            m_listBoxTo.SelectedIndices.Clear();

            // This mirrors the move up case. Descending order means that for selection {2, 3} in
            // five items, 3 swaps with 4 first and then 2 with 3, so the block lands at {3, 4}.
            for (int i = 0; i < reverseSorted.Count; i++)
            {
                int index = reverseSorted[i];
                object obj = m_listBoxTo.Items[index + 1];
                m_listBoxTo.Items[index + 1] = m_listBoxTo.Items[index];
                m_listBoxTo.Items[index] = obj;
                m_listBoxTo.SelectedIndices.Add(index + 1);
            }
            m_listBoxTo.EndUpdate();
            UpdateButtons();
        }
    }
}

// Stand-in for Infragistics.Win.UltraWinGrid: rows, cells, child bands, the selection, UI elements and event
// arguments of the multi-band grid. Only the members the method editor (012) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A row of a band: one item of the band's list.</summary>
    public class UltraGridRow
    {
        private readonly UltraGridBand m_band;
        private readonly object m_listObject;
        private readonly CellsCollection m_cells;
        private readonly ChildBandsCollection m_childBands;
        internal RowsCollection m_parentCollection;
        private bool m_expanded;
        private bool m_hidden;
        private bool m_selected;

        internal UltraGridRow(UltraGridBand band, object listObject)
        {
            m_band = band;
            m_listObject = listObject;
            m_cells = new CellsCollection(this);
            m_childBands = new ChildBandsCollection();
        }

        public UltraGridBand Band
        {
            get { return m_band; }
        }

        public object ListObject
        {
            get { return m_listObject; }
        }

        public CellsCollection Cells
        {
            get { return m_cells; }
        }

        public ChildBandsCollection ChildBands
        {
            get { return m_childBands; }
        }

        public RowsCollection ParentCollection
        {
            get { return m_parentCollection; }
        }

        /// <summary>The row whose child list holds this row (a group-by row when grouped), or null.</summary>
        public UltraGridRow ParentRow
        {
            get { return m_parentCollection == null ? null : m_parentCollection.ParentRow; }
        }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                if (m_expanded == value)
                    return;
                m_expanded = value;
                if (ExpansionKey != null)
                    Grid.RememberExpansion(ExpansionKey, value);
                Grid.RefreshDisplay();
            }
        }

        public bool Hidden
        {
            get { return m_hidden; }
            set
            {
                m_hidden = value;
                Grid.RefreshDisplay();
            }
        }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value)
                    return;
                m_selected = value;
                // This only updates the grid's Selected.Rows. The view is neither reselected nor
                // redrawn, unlike Infragistics, which shows the row as selected.
                Grid.Selected.Rows.SetSelected(this, value);
            }
        }

        /// <summary>True when the band's column filters hide the row.</summary>
        public virtual bool IsFilteredOut
        {
            get { return !m_band.MeetsFilters(this); }
        }

        /// <summary>The row's place among the visible rows of its collection, or -1.</summary>
        public int VisibleIndex
        {
            get { return m_parentCollection == null ? -1 : m_parentCollection.GetVisibleRows().IndexOf(this); }
        }

        public int Index
        {
            get { return m_parentCollection == null ? -1 : m_parentCollection.IndexOf(this); }
        }

        /// <summary>What identifies the row across rebuilds of the rows, for its expansion.</summary>
        internal object ExpansionKey { get; set; }

        internal UltraGrid Grid
        {
            get { return m_band.Layout.Grid; }
        }

        internal bool IsVisible
        {
            get
            {
                return !m_hidden && !(IsFilteredOut && Grid.DisplayLayout.Override.RowFilterAction == RowFilterAction.HideFilteredOutRows);
            }
        }

        /// <summary>The visible row next to this one in its collection, or null.</summary>
        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            if (m_parentCollection == null)
                return null;
            List<UltraGridRow> visible = m_parentCollection.GetVisibleRows();
            if (visible.Count == 0)
                return null;
            int i = visible.IndexOf(this);
            switch (sibling)
            {
                case SiblingRow.First: return visible[0];
                case SiblingRow.Last: return visible[visible.Count - 1];
                case SiblingRow.Next: return i >= 0 && i + 1 < visible.Count ? visible[i + 1] : null;
                default: return i > 0 ? visible[i - 1] : null;
            }
        }

        /// <summary>Collapses this row and every row below it.</summary>
        public void CollapseAll()
        {
            SetExpandedAll(false);
            Grid.RefreshDisplay();
        }

        public void ExpandAll()
        {
            SetExpandedAll(true);
            Grid.RefreshDisplay();
        }

        internal void SetExpandedAll(bool expanded)
        {
            m_expanded = expanded;
            foreach (UltraGridChildBand childBand in m_childBands)
            {
                foreach (UltraGridRow row in childBand.Rows)
                    row.SetExpandedAll(expanded);
            }
        }

        internal virtual object GetValue(UltraGridColumn column)
        {
            return column.PropertyDescriptor.GetValue(m_listObject);
        }

        public override string ToString()
        {
            return m_band.Key + ":" + m_listObject;
        }
    }

    /// <summary>A row heading the rows of a band that share one value of its group-by column.</summary>
    public class UltraGridGroupByRow : UltraGridRow
    {
        private readonly RowsCollection m_rows;
        private readonly UltraGridColumn m_column;
        private readonly object m_value;

        internal UltraGridGroupByRow(UltraGridBand band, UltraGridColumn column, object value)
            : base(band, null)
        {
            m_column = column;
            m_value = value;
            m_rows = new RowsCollection(band, this);
        }

        public RowsCollection Rows
        {
            get { return m_rows; }
        }

        public UltraGridColumn Column
        {
            get { return m_column; }
        }

        public object Value
        {
            get { return m_value; }
        }

        public override bool IsFilteredOut
        {
            get { return m_rows.GetVisibleRows().Count == 0; }
        }

        internal override object GetValue(UltraGridColumn column)
        {
            return column == m_column ? m_value : null;
        }

        public override string ToString()
        {
            return m_column.Header.Caption + ": " + (m_value == null || m_value is DBNull ? "(none)" : m_value.ToString());
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBand m_band;
        private readonly UltraGridRow m_parentRow;
        private readonly List<UltraGridRow> m_rows = new List<UltraGridRow>();

        internal RowsCollection(UltraGridBand band, UltraGridRow parentRow)
        {
            m_band = band;
            m_parentRow = parentRow;
        }

        public UltraGridBand Band
        {
            get { return m_band; }
        }

        public UltraGridRow ParentRow
        {
            get { return m_parentRow; }
        }

        public int Count
        {
            get { return m_rows.Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return m_rows[index]; }
        }

        /// <summary>The visible row at the index among the visible rows, or null.</summary>
        public UltraGridRow GetRowAtVisibleIndex(int index)
        {
            List<UltraGridRow> visible = GetVisibleRows();
            return index >= 0 && index < visible.Count ? visible[index] : null;
        }

        internal List<UltraGridRow> GetVisibleRows()
        {
            return m_rows.FindAll(r => r.IsVisible);
        }

        internal int IndexOf(UltraGridRow row)
        {
            return m_rows.IndexOf(row);
        }

        internal void Add(UltraGridRow row)
        {
            row.m_parentCollection = this;
            m_rows.Add(row);
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }
    }

    /// <summary>The rows of one child band under one parent row.</summary>
    public class UltraGridChildBand
    {
        private readonly UltraGridBand m_band;
        private readonly RowsCollection m_rows;

        internal UltraGridChildBand(UltraGridBand band, UltraGridRow parentRow)
        {
            m_band = band;
            m_rows = new RowsCollection(band, parentRow);
        }

        public UltraGridBand Band
        {
            get { return m_band; }
        }

        public RowsCollection Rows
        {
            get { return m_rows; }
        }
    }

    public class ChildBandsCollection : IEnumerable<UltraGridChildBand>
    {
        private readonly List<UltraGridChildBand> m_childBands = new List<UltraGridChildBand>();

        public int Count
        {
            get { return m_childBands.Count; }
        }

        public UltraGridChildBand this[string key]
        {
            get
            {
                UltraGridChildBand childBand = m_childBands.Find(c => c.Band.Key == key);
                if (childBand == null)
                    throw new ArgumentException("No child band with this key: " + key);
                return childBand;
            }
        }

        public bool Exists(string key)
        {
            return m_childBands.Exists(c => c.Band.Key == key);
        }

        internal void Add(UltraGridChildBand childBand)
        {
            m_childBands.Add(childBand);
        }

        public IEnumerator<UltraGridChildBand> GetEnumerator()
        {
            return m_childBands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_childBands.GetEnumerator();
        }
    }

    /// <summary>The value of one column in one row; reading and writing go through the column's property.</summary>
    public class UltraGridCell
    {
        private readonly UltraGridRow m_row;
        private readonly UltraGridColumn m_column;
        private bool m_selected;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            m_row = row;
            m_column = column;
        }

        public UltraGridRow Row
        {
            get { return m_row; }
        }

        public UltraGridColumn Column
        {
            get { return m_column; }
        }

        public UltraGridBand Band
        {
            get { return m_row.Band; }
        }

        public object Value
        {
            get { return m_row.GetValue(m_column); }
            set { m_row.Grid.UpdateCellValue(this, value); }
        }

        /// <summary>The value as the grid shows it: the value list's text or the column's format.</summary>
        public string Text
        {
            get { return UltraGrid.FormatValue(m_column, Value); }
        }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                if (m_selected == value)
                    return;
                m_selected = value;
                // As with rows, this only updates Selected.Cells and leaves the view's own
                // selection and drawing unchanged, whereas Infragistics highlights the cell.
                m_row.Grid.Selected.Cells.SetSelected(this, value);
            }
        }

        /// <summary>Makes this the grid's active cell.</summary>
        public void Activate()
        {
            m_row.Grid.ActiveCell = this;
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow m_row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> m_cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row)
        {
            m_row = row;
        }

        public bool Exists(string key)
        {
            return m_row.Band.Columns.Exists(key);
        }

        public UltraGridCell this[string key]
        {
            get { return this[m_row.Band.Columns[key]]; }
        }

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!m_cells.TryGetValue(column, out cell))
                {
                    cell = new UltraGridCell(m_row, column);
                    m_cells.Add(column, cell);
                }
                return cell;
            }
        }

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            foreach (UltraGridColumn column in m_row.Band.Columns)
                yield return this[column];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A set of selected items in the order they were selected.</summary>
    public class SelectedItemsCollection<T> : IEnumerable<T>
    {
        private readonly List<T> m_items = new List<T>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public T this[int index]
        {
            get { return m_items[index]; }
        }

        internal void Clear()
        {
            m_items.Clear();
        }

        internal void SetSelected(T item, bool selected)
        {
            if (selected && !m_items.Contains(item))
                m_items.Add(item);
            else if (!selected)
                m_items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(m_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Selected
    {
        private readonly SelectedItemsCollection<UltraGridRow> m_rows = new SelectedItemsCollection<UltraGridRow>();
        private readonly SelectedItemsCollection<UltraGridCell> m_cells = new SelectedItemsCollection<UltraGridCell>();
        private readonly SelectedItemsCollection<ColumnHeader> m_columns = new SelectedItemsCollection<ColumnHeader>();

        public SelectedItemsCollection<UltraGridRow> Rows
        {
            get { return m_rows; }
        }

        public SelectedItemsCollection<UltraGridCell> Cells
        {
            get { return m_cells; }
        }

        public SelectedItemsCollection<ColumnHeader> Columns
        {
            get { return m_columns; }
        }
    }

    /// <summary>The element of a cell.</summary>
    public class CellUIElement : UIElement
    {
        private readonly UltraGridCell m_cell;

        public CellUIElement(UIElement parent, UltraGridCell cell)
            : base(parent, cell)
        {
            m_cell = cell;
        }

        public UltraGridCell Cell
        {
            get { return m_cell; }
        }
    }

    /// <summary>The element of a column or band header.</summary>
    public class HeaderUIElement : UIElement
    {
        private readonly Infragistics.Shared.ISelectableItem m_item;

        public HeaderUIElement(UIElement parent, Infragistics.Shared.ISelectableItem item)
            : base(parent, item)
        {
            m_item = item;
        }

        public Infragistics.Shared.ISelectableItem SelectableItem
        {
            get { return m_item; }
        }
    }

    /// <summary>The element of a row's selector (the box left of the row).</summary>
    public class RowSelectorUIElement : UIElement
    {
        private readonly UltraGridRow m_row;

        public RowSelectorUIElement(UIElement parent, UltraGridRow row)
            : base(parent, row)
        {
            m_row = row;
        }

        public UltraGridRow Row
        {
            get { return m_row; }
        }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        private readonly UltraGridLayout m_layout;

        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            m_layout = layout;
        }

        public UltraGridLayout Layout
        {
            get { return m_layout; }
        }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        private readonly UltraGridRow m_row;
        private readonly bool m_reInitialize;

        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
        {
            m_row = row;
            m_reInitialize = reInitialize;
        }

        public UltraGridRow Row
        {
            get { return m_row; }
        }

        public bool ReInitialize
        {
            get { return m_reInitialize; }
        }
    }

    public class CellEventArgs : EventArgs
    {
        private readonly UltraGridCell m_cell;

        public CellEventArgs(UltraGridCell cell)
        {
            m_cell = cell;
        }

        public UltraGridCell Cell
        {
            get { return m_cell; }
        }
    }

    public class CancelableCellEventArgs : CancelEventArgs
    {
        private readonly UltraGridCell m_cell;

        public CancelableCellEventArgs(UltraGridCell cell)
        {
            m_cell = cell;
        }

        public UltraGridCell Cell
        {
            get { return m_cell; }
        }
    }

    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        private readonly UltraGridCell m_cell;
        private readonly object m_newValue;

        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue)
        {
            m_cell = cell;
            m_newValue = newValue;
        }

        public UltraGridCell Cell
        {
            get { return m_cell; }
        }

        public object NewValue
        {
            get { return m_newValue; }
        }
    }

    public class CellDataErrorEventArgs : EventArgs
    {
        private readonly Exception m_exception;

        public CellDataErrorEventArgs(Exception exception)
        {
            m_exception = exception;
            RaiseErrorEvent = true;
            RestoreOriginalValue = true;
        }

        public Exception Exception
        {
            get { return m_exception; }
        }

        /// <summary>True (the default) lets the grid tell the user why the value was refused.</summary>
        public bool RaiseErrorEvent { get; set; }
        /// <summary>
        /// The grid in this stub reads only RaiseErrorEvent. RestoreOriginalValue and
        /// StayInEditMode are set here but never read, whereas in Infragistics they decide whether
        /// the old value is put back and whether the cell stays in edit mode.
        /// </summary>
        public bool RestoreOriginalValue { get; set; }
        public bool StayInEditMode { get; set; }
    }

    public class DoubleClickRowEventArgs : EventArgs
    {
        private readonly UltraGridRow m_row;

        public DoubleClickRowEventArgs(UltraGridRow row)
        {
            m_row = row;
        }

        public UltraGridRow Row
        {
            get { return m_row; }
        }
    }
}

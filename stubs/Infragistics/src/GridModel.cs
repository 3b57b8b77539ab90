// Stand-in for Infragistics.Win.UltraWinGrid: the layout, bands, columns, rows, cells, filters and sorting of the
// multi-band grid, bound to a data source's lists (a band per list, a child band per child list of its items).
// Only the members the method editor (012) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum RowFilterAction { Default, HideFilteredOutRows, DisableFilteredOutRows, AppearancesOnly }
    public enum RowFilterMode { Default, AllRowsInBand, SiblingRowsOnly }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Immediate, Deferred }
    public enum SiblingRow { First, Last, Next, Previous }
    public enum FilterLogicalOperator { And, Or }
    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }
    /// <summary>How a cell is edited: as text, or by a button (ClickCellButton) beside its text.</summary>
    public enum ColumnStyle { Default, Edit, EditButton, DropDownList }

    [Flags]
    public enum UltraGridState
    {
        None = 0,
        InEdit = 1,
        Cell = 2,
        Row = 4,
    }

    public enum UltraGridAction { ExitEditMode, EnterEditMode, CommitRow, NextRow, PrevRow }

    public class UltraGridOverride
    {
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public RowFilterAction RowFilterAction { get; set; }
        public RowFilterMode RowFilterMode { get; set; }
        public ShowExpansionIndicator ExpansionIndicator { get; set; }
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance PromptAppearance { get; set; }
    }

    /// <summary>The grid's layout: its bands, value lists, view styles and default settings.</summary>
    public class UltraGridLayout
    {
        private readonly UltraGrid m_grid;
        private readonly BandsCollection m_bands = new BandsCollection();
        private readonly UltraGridOverride m_override = new UltraGridOverride();
        private readonly GroupByBox m_groupByBox = new GroupByBox();
        private readonly ValueListsCollection m_valueLists = new ValueListsCollection();
        private ViewStyleBand m_viewStyleBand;

        internal UltraGridLayout(UltraGrid grid)
        {
            m_grid = grid;
        }

        public UltraGrid Grid
        {
            get { return m_grid; }
        }

        public ViewStyle ViewStyle { get; set; }

        public ViewStyleBand ViewStyleBand
        {
            get { return m_viewStyleBand; }
            set
            {
                if (m_viewStyleBand == value)
                    return;
                m_viewStyleBand = value;
                m_grid.RefreshRows();
            }
        }

        public UltraGridOverride Override
        {
            get { return m_override; }
        }

        public BandsCollection Bands
        {
            get { return m_bands; }
        }

        public GroupByBox GroupByBox
        {
            get { return m_groupByBox; }
        }

        public ValueListsCollection ValueLists
        {
            get { return m_valueLists; }
        }

        /// <summary>The element of the grid's whole surface.</summary>
        public UIElement UIElement
        {
            get { return m_grid.MainElement; }
        }

        public AutoFitStyle AutoFitStyle { get; set; }
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }

        /// <summary>Applies the column filters again to every row.</summary>
        public void RefreshFilters()
        {
            m_grid.RefreshDisplay();
        }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> m_bands = new List<UltraGridBand>();

        public int Count
        {
            get { return m_bands.Count; }
        }

        public UltraGridBand this[int index]
        {
            get { return m_bands[index]; }
        }

        public UltraGridBand this[string key]
        {
            get
            {
                UltraGridBand band = m_bands.Find(b => b.Key == key);
                if (band == null)
                    throw new ArgumentException("No band with this key: " + key);
                return band;
            }
        }

        public bool Exists(string key)
        {
            return m_bands.Exists(b => b.Key == key);
        }

        internal void Add(UltraGridBand band)
        {
            m_bands.Add(band);
        }

        internal void Clear()
        {
            m_bands.Clear();
        }

        public IEnumerator<UltraGridBand> GetEnumerator()
        {
            return m_bands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_bands.GetEnumerator();
        }
    }

    public class BandHeader : ISelectableItem
    {
        private readonly UltraGridBand m_band;

        internal BandHeader(UltraGridBand band)
        {
            m_band = band;
        }

        public UltraGridBand Band
        {
            get { return m_band; }
        }
    }

    /// <summary>The rows of one list of the data source and its columns (a list's item properties).</summary>
    public class UltraGridBand
    {
        private readonly UltraGridLayout m_layout;
        private readonly string m_key;
        private readonly UltraGridBand m_parentBand;
        private readonly PropertyDescriptor m_listDescriptor;
        private readonly ColumnsCollection m_columns = new ColumnsCollection();
        private readonly ColumnFiltersCollection m_columnFilters;
        private readonly SortedColumnsCollection m_sortedColumns;
        private readonly UltraGridOverride m_override = new UltraGridOverride();
        private readonly BandHeader m_header;
        private bool m_hidden;

        internal UltraGridBand(UltraGridLayout layout, string key, UltraGridBand parentBand, PropertyDescriptor listDescriptor)
        {
            m_layout = layout;
            m_key = key;
            m_parentBand = parentBand;
            m_listDescriptor = listDescriptor;
            m_columnFilters = new ColumnFiltersCollection(this);
            m_sortedColumns = new SortedColumnsCollection(this);
            m_header = new BandHeader(this);
        }

        public string Key
        {
            get { return m_key; }
        }

        public int Index
        {
            get
            {
                int i = 0;
                foreach (UltraGridBand band in m_layout.Bands)
                {
                    if (band == this)
                        return i;
                    i++;
                }
                return -1;
            }
        }

        public UltraGridLayout Layout
        {
            get { return m_layout; }
        }

        public UltraGridBand ParentBand
        {
            get { return m_parentBand; }
        }

        /// <summary>The property of the parent band's items that gives this band's list (null for the first band).</summary>
        internal PropertyDescriptor ListDescriptor
        {
            get { return m_listDescriptor; }
        }

        public bool Hidden
        {
            get { return m_hidden; }
            set
            {
                m_hidden = value;
                m_layout.Grid.RefreshDisplay();
            }
        }

        /// <summary>True shows each row as a card; this stand-in shows cards as plain rows.</summary>
        public bool CardView { get; set; }

        public ColumnsCollection Columns
        {
            get { return m_columns; }
        }

        public ColumnFiltersCollection ColumnFilters
        {
            get { return m_columnFilters; }
        }

        public SortedColumnsCollection SortedColumns
        {
            get { return m_sortedColumns; }
        }

        public UltraGridOverride Override
        {
            get { return m_override; }
        }

        public BandHeader Header
        {
            get { return m_header; }
        }

        public void ResetSortedColumns()
        {
            m_sortedColumns.Clear();
        }

        /// <summary>The visible columns in the order of their headers' visible positions.</summary>
        public List<UltraGridColumn> GetVisibleColumns()
        {
            List<UltraGridColumn> visible = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in m_columns)
            {
                if (!column.Hidden)
                    visible.Add(column);
            }
            // Stable by visible position, then by the order of the columns.
            List<UltraGridColumn> sorted = new List<UltraGridColumn>(visible);
            sorted.Sort((a, b) =>
            {
                int c = a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition);
                return c != 0 ? c : visible.IndexOf(a).CompareTo(visible.IndexOf(b));
            });
            return sorted;
        }

        /// <summary>True when the row passes this band's column filters.</summary>
        internal bool MeetsFilters(UltraGridRow row)
        {
            foreach (ColumnFilter filter in m_columnFilters)
            {
                if (!filter.MeetsCriteria(row))
                    return false;
            }
            return true;
        }
    }

    public class ColumnHeader : ISelectableItem
    {
        private readonly UltraGridColumn m_column;

        internal ColumnHeader(UltraGridColumn column)
        {
            m_column = column;
        }

        public UltraGridColumn Column
        {
            get { return m_column; }
        }

        public string Caption { get; set; }
        public int VisiblePosition { get; set; }
    }

    /// <summary>A column of a band: one property of the band's items.</summary>
    public class UltraGridColumn
    {
        private readonly UltraGridBand m_band;
        private readonly PropertyDescriptor m_descriptor;
        private readonly ColumnHeader m_header;
        private bool m_hidden;
        private IValueList m_valueList;

        internal UltraGridColumn(UltraGridBand band, PropertyDescriptor descriptor, int position)
        {
            m_band = band;
            m_descriptor = descriptor;
            m_header = new ColumnHeader(this);
            m_header.Caption = string.IsNullOrEmpty(descriptor.DisplayName) ? descriptor.Name : descriptor.DisplayName;
            m_header.VisiblePosition = position;
        }

        public UltraGridBand Band
        {
            get { return m_band; }
        }

        public string Key
        {
            get { return m_descriptor.Name; }
        }

        public ColumnHeader Header
        {
            get { return m_header; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return m_descriptor; }
        }

        public Type DataType
        {
            get { return m_descriptor.PropertyType; }
        }

        public bool Hidden
        {
            get { return m_hidden; }
            set
            {
                if (m_hidden == value)
                    return;
                m_hidden = value;
                m_band.Layout.Grid.RefreshDisplay();
            }
        }

        public IValueList ValueList
        {
            get { return m_valueList; }
            set { m_valueList = value; }
        }

        public ColumnStyle Style { get; set; }
        public string Format { get; set; }
        public SortIndicator SortIndicator { get; set; }
        public int Width { get; set; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();

        public int Count
        {
            get { return m_columns.Count; }
        }

        public UltraGridColumn this[int index]
        {
            get { return m_columns[index]; }
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = m_columns.Find(c => c.Key == key);
                if (column == null)
                    throw new ArgumentException("No column with this key: " + key);
                return column;
            }
        }

        public bool Exists(string key)
        {
            return m_columns.Exists(c => c.Key == key);
        }

        internal void Add(UltraGridColumn column)
        {
            m_columns.Add(column);
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }
    }

    /// <summary>A condition a row's cell must meet to pass a column filter.</summary>
    public class FilterCondition
    {
        private UltraGridColumn m_column;

        public FilterCondition()
        {
        }

        public UltraGridColumn Column
        {
            get { return m_column; }
            internal set { m_column = value; }
        }

        /// <summary>True when the row passes; by default every row does.</summary>
        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            // Unlike the library's FilterCondition, which tests the row's cell against the
            // condition's comparison operator and compare value, this stub has neither, so a
            // condition filters out rows only when a subclass overrides this method.
            return true;
        }
    }

    public class FilterConditionsCollection : IEnumerable<FilterCondition>
    {
        private readonly ColumnFilter m_filter;
        private readonly List<FilterCondition> m_conditions = new List<FilterCondition>();

        internal FilterConditionsCollection(ColumnFilter filter)
        {
            m_filter = filter;
        }

        public int Count
        {
            get { return m_conditions.Count; }
        }

        public int Add(FilterCondition condition)
        {
            condition.Column = m_filter.Column;
            m_conditions.Add(condition);
            return m_conditions.Count - 1;
        }

        public void Clear()
        {
            m_conditions.Clear();
        }

        public IEnumerator<FilterCondition> GetEnumerator()
        {
            return m_conditions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_conditions.GetEnumerator();
        }
    }

    /// <summary>The conditions on one column of a band; a row passes when they hold (all, or any for Or).</summary>
    public class ColumnFilter
    {
        private readonly UltraGridColumn m_column;
        private readonly FilterConditionsCollection m_conditions;

        internal ColumnFilter(UltraGridColumn column)
        {
            m_column = column;
            m_conditions = new FilterConditionsCollection(this);
        }

        public UltraGridColumn Column
        {
            get { return m_column; }
        }

        public FilterLogicalOperator LogicalOperator { get; set; }

        public FilterConditionsCollection FilterConditions
        {
            get { return m_conditions; }
        }

        internal bool MeetsCriteria(UltraGridRow row)
        {
            if (m_conditions.Count == 0)
                return true;
            bool any = false;
            foreach (FilterCondition condition in m_conditions)
            {
                bool meets = condition.MeetsCriteria(row);
                if (LogicalOperator == FilterLogicalOperator.And && !meets)
                    return false;
                any |= meets;
            }
            return LogicalOperator == FilterLogicalOperator.And || any;
        }
    }

    public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
    {
        private readonly UltraGridBand m_band;
        private readonly Dictionary<string, ColumnFilter> m_filters = new Dictionary<string, ColumnFilter>();

        internal ColumnFiltersCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public ColumnFilter this[string key]
        {
            get
            {
                ColumnFilter filter;
                if (!m_filters.TryGetValue(key, out filter))
                {
                    filter = new ColumnFilter(m_band.Columns[key]);
                    m_filters.Add(key, filter);
                }
                return filter;
            }
        }

        public void ClearAllFilters()
        {
            m_filters.Clear();
        }

        public IEnumerator<ColumnFilter> GetEnumerator()
        {
            return m_filters.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The columns a band's rows are sorted by, in order; group-by columns group them too.</summary>
    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand m_band;
        private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();
        private readonly List<bool> m_descending = new List<bool>();
        private readonly List<bool> m_groupBy = new List<bool>();

        internal SortedColumnsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public int Count
        {
            get { return m_columns.Count; }
        }

        public int Add(string key, bool descending, bool groupBy)
        {
            UltraGridColumn column = m_band.Columns[key];
            int i = m_columns.IndexOf(column);
            if (i >= 0)
            {
                m_columns.RemoveAt(i);
                m_descending.RemoveAt(i);
                m_groupBy.RemoveAt(i);
            }
            m_columns.Add(column);
            m_descending.Add(descending);
            m_groupBy.Add(groupBy);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            m_band.Layout.Grid.RefreshRows();
            return m_columns.Count - 1;
        }

        public void Clear()
        {
            foreach (UltraGridColumn column in m_columns)
                column.SortIndicator = SortIndicator.None;
            m_columns.Clear();
            m_descending.Clear();
            m_groupBy.Clear();
            m_band.Layout.Grid.RefreshRows();
        }

        /// <summary>The first group-by column, or null.</summary>
        internal UltraGridColumn GroupByColumn
        {
            get
            {
                int i = m_groupBy.IndexOf(true);
                return i < 0 ? null : m_columns[i];
            }
        }

        internal int Compare(UltraGridRow x, UltraGridRow y)
        {
            for (int i = 0; i < m_columns.Count; i++)
            {
                int c = CompareValues(x.GetValue(m_columns[i]), y.GetValue(m_columns[i]));
                if (c != 0)
                    return m_descending[i] ? -c : c;
            }
            return 0;
        }

        internal static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a is DBNull;
            bool bNull = b == null || b is DBNull;
            if (aNull || bNull)
                return aNull == bNull ? 0 : (aNull ? -1 : 1);
            return Comparer.Default.Compare(a, b);
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }
    }
}

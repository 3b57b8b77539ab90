// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid: a multi-band grid bound to a data source. Each list of
// the source is a band, each child list of its items (a relation, a nested binding list) a child band. The rows
// are shown in a DataGridView, each band's rows under a header line of that band's columns, children indented
// under their expanded parent row. Only the members the method editor (012) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : Control, ISupportInitialize
    {
        /// <summary>
        /// The band depth is fixed here. In Infragistics it is set through the layout's
        /// MaxBandDepth.
        /// </summary>
        private const int MaxBandDepth = 8;

        private readonly UltraGridLayout m_layout;
        private readonly Selected m_selected = new Selected();
        private readonly DataGridView m_view;
        private readonly GridElement m_mainElement;
        private readonly List<Line> m_lines = new List<Line>();
        private readonly List<IBindingList> m_watchedLists = new List<IBindingList>();
        private IBindingList m_watchedRoot;
        private readonly Dictionary<object, bool> m_expanded = new Dictionary<object, bool>();
        private RowsCollection m_rows;
        private object m_dataSource;
        private string m_dataMember;
        private IList m_list;
        private UltraGridRow m_activeRow;
        private UltraGridCell m_activeCell;
        private IUltraCalcManager m_calcManager;
        private int m_updateLevel;
        private bool m_building;
        private bool m_syncing;

        public UltraGrid()
        {
            m_layout = new UltraGridLayout(this);
            m_rows = new RowsCollection(null, null);
            m_mainElement = new GridElement(this);

            m_view = new DataGridView();
            m_view.Dock = DockStyle.Fill;
            m_view.VirtualMode = true;
            m_view.AllowUserToAddRows = false;
            m_view.AllowUserToDeleteRows = false;
            m_view.AllowUserToResizeRows = false;
            m_view.ColumnHeadersVisible = false;
            m_view.RowHeadersWidth = 24;
            m_view.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            m_view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            m_view.BackgroundColor = SystemColors.Window;
            m_view.CellValueNeeded += OnViewCellValueNeeded;
            m_view.CellValuePushed += OnViewCellValuePushed;
            m_view.CellFormatting += OnViewCellFormatting;
            m_view.CellBeginEdit += OnViewCellBeginEdit;
            m_view.CellClick += OnViewCellClick;
            m_view.CellDoubleClick += OnViewCellDoubleClick;
            m_view.CurrentCellChanged += OnViewCurrentCellChanged;
            m_view.SelectionChanged += OnViewSelectionChanged;
            m_view.DataError += (s, e) => e.ThrowException = false;
            m_view.MouseDown += (s, e) => OnMouseDown(ToGrid(e));
            m_view.MouseUp += (s, e) => OnMouseUp(ToGrid(e));
            Controls.Add(m_view);
        }

        #region Events

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event CellEventHandler AfterCellUpdate;
        public event CellDataErrorEventHandler CellDataError;
        public event CancelableCellEventHandler BeforeCellListDropDown;
        public event CellEventHandler AfterCellListCloseUp;
        public event CellEventHandler ClickCellButton;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event EventHandler AfterCellActivate;
        public event EventHandler AfterRowActivate;
        public event EventHandler AfterEnterEditMode;
        public event CancelEventHandler BeforeEnterEditMode;

        #endregion

        #region Properties

        public UltraGridLayout DisplayLayout
        {
            get { return m_layout; }
        }

        /// <summary>The rows of the first band.</summary>
        public RowsCollection Rows
        {
            get { return m_rows; }
        }

        public Selected Selected
        {
            get { return m_selected; }
        }

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                DataBind();
            }
        }

        public string DataMember
        {
            get { return m_dataMember; }
            set
            {
                m_dataMember = value;
                if (m_dataSource != null)
                    DataBind();
            }
        }

        public UltraGridRow ActiveRow
        {
            get { return m_activeRow; }
            set
            {
                if (m_activeRow != value)
                    OnActiveRowChange(value, true);
            }
        }

        public UltraGridCell ActiveCell
        {
            get { return m_activeCell; }
            set
            {
                if (m_activeCell == value)
                    return;
                if (value != null && m_activeRow != value.Row)
                    OnActiveRowChange(value.Row, true);
                m_activeCell = value;
                ShowActive();
                OnAfterCellActivate();
            }
        }

        /// <summary>The calc manager that evaluates formulas over this grid's bands.</summary>
        public IUltraCalcManager CalcManager
        {
            get { return m_calcManager; }
            set
            {
                Infragistics.Win.UltraWinCalcManager.UltraCalcManager old = m_calcManager as Infragistics.Win.UltraWinCalcManager.UltraCalcManager;
                if (old != null)
                    old.RemoveGrid(this);
                m_calcManager = value;
                Infragistics.Win.UltraWinCalcManager.UltraCalcManager manager = value as Infragistics.Win.UltraWinCalcManager.UltraCalcManager;
                if (manager != null)
                    manager.AddGrid(this);
            }
        }

        /// <summary>Changes how cells are drawn (colors of the back and fore ground).</summary>
        public IUIElementDrawFilter DrawFilter { get; set; }

        public UltraGridState CurrentState
        {
            get
            {
                UltraGridState state = UltraGridState.None;
                if (m_activeRow != null)
                    state |= UltraGridState.Row;
                if (m_activeCell != null)
                    state |= UltraGridState.Cell;
                if (m_view.IsCurrentCellInEditMode)
                    state |= UltraGridState.InEdit;
                return state;
            }
        }

        internal UIElement MainElement
        {
            get { return m_mainElement; }
        }

        #endregion

        #region Public methods

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        public void BeginUpdate()
        {
            m_updateLevel++;
        }

        public void EndUpdate()
        {
            if (m_updateLevel > 0 && --m_updateLevel == 0)
                RefreshDisplay();
        }

        /// <summary>Carries out a keyboard action; false when it could not (an edit that was refused).</summary>
        public bool PerformAction(UltraGridAction action)
        {
            switch (action)
            {
                case UltraGridAction.ExitEditMode:
                case UltraGridAction.CommitRow:
                    return !m_view.IsCurrentCellInEditMode || m_view.EndEdit();
                case UltraGridAction.EnterEditMode:
                    return m_view.BeginEdit(true);
                case UltraGridAction.NextRow:
                case UltraGridAction.PrevRow:
                    UltraGridRow row = m_activeRow == null ? null : m_activeRow.GetSibling(action == UltraGridAction.NextRow ? SiblingRow.Next : SiblingRow.Previous);
                    if (row == null)
                        return false;
                    ActiveRow = row;
                    return true;
            }
            // Every other UltraGridAction does nothing here and gives false, unlike Infragistics,
            // which carries out the whole set of actions.
            return false;
        }

        /// <summary>Builds the bands and rows from the data source again.</summary>
        public void DataBind()
        {
            if (m_watchedRoot != null)
                m_watchedRoot.ListChanged -= OnListChanged;
            m_watchedRoot = null;
            m_layout.Bands.Clear();
            m_list = ResolveList(m_dataSource, m_dataMember);
            if (m_list != null)
            {
                string name = m_list is ITypedList ? ((ITypedList)m_list).GetListName(null) : null;
                if (string.IsNullOrEmpty(name))
                    name = m_list.GetType().Name;
                AddBand(name, null, new PropertyDescriptor[0]);
                m_watchedRoot = m_list as IBindingList;
                if (m_watchedRoot != null)
                    m_watchedRoot.ListChanged += OnListChanged;
                OnInitializeLayout(new InitializeLayoutEventArgs(m_layout));
            }
            RefreshRows();
        }

        #endregion

        #region Protected virtual methods

        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            if (InitializeLayout != null)
                InitializeLayout(this, e);
        }

        protected virtual void OnInitializeRow(InitializeRowEventArgs e)
        {
            if (InitializeRow != null)
                InitializeRow(this, e);
        }

        protected virtual void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            if (BeforeCellUpdate != null)
                BeforeCellUpdate(this, e);
        }

        protected virtual void OnAfterCellUpdate(CellEventArgs e)
        {
            if (AfterCellUpdate != null)
                AfterCellUpdate(this, e);
        }

        protected virtual void OnCellDataError(CellDataErrorEventArgs e)
        {
            if (CellDataError != null)
                CellDataError(this, e);
        }

        protected virtual void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {
            if (BeforeCellListDropDown != null)
                BeforeCellListDropDown(this, e);
        }

        protected virtual void OnAfterCellListCloseUp(CellEventArgs e)
        {
            if (AfterCellListCloseUp != null)
                AfterCellListCloseUp(this, e);
        }

        protected virtual void OnClickCellButton(CellEventArgs e)
        {
            if (ClickCellButton != null)
                ClickCellButton(this, e);
        }

        protected virtual void OnDoubleClickRow(DoubleClickRowEventArgs e)
        {
            if (DoubleClickRow != null)
                DoubleClickRow(this, e);
        }

        protected virtual void OnAfterCellActivate()
        {
            if (AfterCellActivate != null)
                AfterCellActivate(this, EventArgs.Empty);
        }

        protected virtual void OnBeforeEnterEditMode(CancelEventArgs e)
        {
            if (BeforeEnterEditMode != null)
                BeforeEnterEditMode(this, e);
        }

        protected virtual void OnAfterEnterEditMode()
        {
            if (AfterEnterEditMode != null)
                AfterEnterEditMode(this, EventArgs.Empty);
        }

        /// <summary>Makes the row active; true when it became so.</summary>
        protected virtual bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
        {
            // This stub raises no cancelable event before the change and always gives true.
            // Infragistics raises its before-activate events, and a handler there can refuse the
            // new row.
            m_activeRow = newActiveRow;
            if (m_activeCell != null && m_activeCell.Row != newActiveRow)
                m_activeCell = null;
            if (scrollIntoView)
                ShowActive();
            if (AfterRowActivate != null)
                AfterRowActivate(this, EventArgs.Empty);
            return true;
        }

        #endregion

        #region Binding

        private static IList ResolveList(object source, string member)
        {
            if (source == null)
                return null;
            if (!string.IsNullOrEmpty(member))
                return ListBindingHelper.GetList(source, member) as IList;
            IListSource listSource = source as IListSource;
            if (listSource != null)
                return listSource.GetList();
            return source as IList;
        }

        private static bool IsListProperty(PropertyDescriptor pd)
        {
            Type type = pd.PropertyType;
            return !type.IsArray && (typeof(IList).IsAssignableFrom(type) || typeof(IListSource).IsAssignableFrom(type));
        }

        private void AddBand(string key, UltraGridBand parent, PropertyDescriptor[] accessors)
        {
            UltraGridBand band = new UltraGridBand(m_layout, key, parent, accessors.Length == 0 ? null : accessors[accessors.Length - 1]);
            m_layout.Bands.Add(band);
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(m_list, accessors.Length == 0 ? null : accessors);
            List<PropertyDescriptor> children = new List<PropertyDescriptor>();
            int position = 0;
            foreach (PropertyDescriptor pd in properties)
            {
                if (IsListProperty(pd))
                    children.Add(pd);
                else
                    band.Columns.Add(new UltraGridColumn(band, pd, position++));
            }
            if (accessors.Length >= MaxBandDepth)
                return;
            foreach (PropertyDescriptor pd in children)
            {
                if (Array.Exists(accessors, a => a.Name == pd.Name) || m_layout.Bands.Exists(pd.Name))
                    continue;
                PropertyDescriptor[] childAccessors = new PropertyDescriptor[accessors.Length + 1];
                accessors.CopyTo(childAccessors, 0);
                childAccessors[accessors.Length] = pd;
                AddBand(pd.Name, band, childAccessors);
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // A child band's DataView: its rows' values changed in place (e.g. by an undo, which ends no command) are
            // shown again; the rows are built again when a command ends (the globals band's Reset).
            if (sender is DataView && sender != m_watchedRoot)
            {
                if (!InvokeRequired)
                    m_view.Invalidate();
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshRows));
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                DataBind();
                return;
            }
            RefreshRows();
        }

        private static object RowKey(object listObject)
        {
            DataRowView rowView = listObject as DataRowView;
            return rowView != null ? (object)rowView.Row : listObject;
        }

        /// <summary>Builds the rows from the lists again, keeping the rows' expansion and the active row.</summary>
        internal void RefreshRows()
        {
            if (m_building)
                return;
            object activeKey = m_activeRow == null ? null : RowKey(m_activeRow.ListObject);
            string activeBand = m_activeRow == null ? null : m_activeRow.Band.Key;
            string activeColumn = m_activeCell == null ? null : m_activeCell.Column.Key;
            m_building = true;
            try
            {
                // The child lists are watched anew as the rows are built.
                foreach (IBindingList list in m_watchedLists)
                    list.ListChanged -= OnListChanged;
                m_watchedLists.Clear();
                m_selected.Rows.Clear();
                m_selected.Cells.Clear();
                m_rows = new RowsCollection(m_layout.Bands.Count > 0 ? m_layout.Bands[0] : null, null);
                if (m_list != null && m_layout.Bands.Count > 0)
                    FillRows(m_rows, m_list);
            }
            finally
            {
                m_building = false;
            }
            m_activeRow = null;
            m_activeCell = null;
            if (activeKey != null)
            {
                UltraGridRow row = FindRow(m_rows, activeBand, activeKey);
                m_activeRow = row;
                if (row != null && activeColumn != null && row.Cells.Exists(activeColumn))
                    m_activeCell = row.Cells[activeColumn];
            }
            RefreshDisplay();
        }

        private static UltraGridRow FindRow(RowsCollection rows, string band, object key)
        {
            foreach (UltraGridRow row in rows)
            {
                UltraGridGroupByRow group = row as UltraGridGroupByRow;
                UltraGridRow found = null;
                if (group != null)
                    found = FindRow(group.Rows, band, key);
                else if (row.Band.Key == band && object.Equals(RowKey(row.ListObject), key))
                    return row;
                else
                {
                    foreach (UltraGridChildBand child in row.ChildBands)
                    {
                        found = FindRow(child.Rows, band, key);
                        if (found != null)
                            break;
                    }
                }
                if (found != null)
                    return found;
            }
            return null;
        }

        private void FillRows(RowsCollection rows, IList list)
        {
            UltraGridBand band = rows.Band;
            List<UltraGridRow> dataRows = new List<UltraGridRow>();
            foreach (object item in list)
            {
                UltraGridRow row = new UltraGridRow(band, item);
                foreach (UltraGridBand childBand in m_layout.Bands)
                {
                    if (childBand.ParentBand != band)
                        continue;
                    UltraGridChildBand child = new UltraGridChildBand(childBand, row);
                    row.ChildBands.Add(child);
                    IList childList = ResolveList(childBand.ListDescriptor.GetValue(item), null);
                    if (childList == null)
                        continue;
                    IBindingList bindingList = childList as IBindingList;
                    if (bindingList != null && !m_watchedLists.Contains(bindingList))
                    {
                        bindingList.ListChanged += OnListChanged;
                        m_watchedLists.Add(bindingList);
                    }
                    FillRows(child.Rows, childList);
                }
                dataRows.Add(row);
            }

            // A stable sort by the band's sorted columns.
            List<UltraGridRow> order = new List<UltraGridRow>(dataRows);
            dataRows.Sort((a, b) =>
            {
                int c = band.SortedColumns.Compare(a, b);
                return c != 0 ? c : order.IndexOf(a).CompareTo(order.IndexOf(b));
            });

            UltraGridColumn groupBy = m_layout.ViewStyleBand == ViewStyleBand.OutlookGroupBy ? band.SortedColumns.GroupByColumn : null;
            UltraGridGroupByRow group = null;
            foreach (UltraGridRow row in dataRows)
            {
                if (groupBy != null)
                {
                    object value = row.GetValue(groupBy);
                    if (group == null || SortedColumnsCollection.CompareValues(group.Value, value) != 0)
                    {
                        group = new UltraGridGroupByRow(band, groupBy, value);
                        rows.Add(group);
                        InitRow(group, Tuple.Create(rows.ParentRow == null ? null : RowKey(rows.ParentRow.ListObject), band.Key, value));
                    }
                    group.Rows.Add(row);
                }
                else
                {
                    rows.Add(row);
                }
                InitRow(row, RowKey(row.ListObject));
            }
        }

        internal void RememberExpansion(object key, bool expanded)
        {
            m_expanded[key] = expanded;
        }

        private void InitRow(UltraGridRow row, object key)
        {
            row.ExpansionKey = key;
            bool expanded;
            bool known = key != null && m_expanded.TryGetValue(key, out expanded);
            if (known)
                row.Expanded = m_expanded[key];
            OnInitializeRow(new InitializeRowEventArgs(row, known));
            if (key != null)
                m_expanded[key] = row.Expanded;
        }

        #endregion

        #region Values

        /// <summary>Sets a cell's value as the user does: BeforeCellUpdate may refuse it, a refused conversion is a data error.</summary>
        internal bool UpdateCellValue(UltraGridCell cell, object value)
        {
            PropertyDescriptor pd = cell.Column.PropertyDescriptor;
            object newValue;
            try
            {
                newValue = ConvertValue(cell.Column, value);
            }
            catch (Exception ex)
            {
                RaiseDataError(ex);
                return false;
            }
            BeforeCellUpdateEventArgs e = new BeforeCellUpdateEventArgs(cell, newValue);
            OnBeforeCellUpdate(e);
            if (e.Cancel)
            {
                RefreshDisplay();
                return false;
            }
            try
            {
                pd.SetValue(cell.Row.ListObject, newValue);
                IEditableObject editable = cell.Row.ListObject as IEditableObject;
                if (editable != null)
                    editable.EndEdit();
            }
            catch (Exception ex)
            {
                RaiseDataError(ex);
                return false;
            }
            OnAfterCellUpdate(new CellEventArgs(cell));
            RefreshDisplay();
            return true;
        }

        private void RaiseDataError(Exception ex)
        {
            CellDataErrorEventArgs e = new CellDataErrorEventArgs(ex);
            OnCellDataError(e);
            // This stub has no Error event and shows the message box itself, where Infragistics
            // raises its Error event when RaiseErrorEvent is true.
            if (e.RaiseErrorEvent)
                MessageBox.Show(this, ex.Message, "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            RefreshDisplay();
        }

        private static object ConvertValue(UltraGridColumn column, object value)
        {
            Type type = column.DataType;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (value == null || value is DBNull || (text != null && text.Length == 0 && underlying != typeof(string)))
                return column.PropertyDescriptor.ComponentType == typeof(DataRowView) ? (object)DBNull.Value : null;
            if (underlying.IsInstanceOfType(value))
                return value;
            if (text != null)
            {
                IValueList list = column.ValueList;
                ValueList valueList = list as ValueList;
                if (valueList != null)
                {
                    foreach (ValueListItem item in valueList.ValueListItems)
                    {
                        if (item.DisplayText == text)
                            return item.DataValue;
                    }
                }
                TypeConverter converter = TypeDescriptor.GetConverter(underlying);
                return converter.ConvertFromString(null, CultureInfo.CurrentCulture, text.Trim());
            }
            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }

        internal static string FormatValue(UltraGridColumn column, object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (column.ValueList != null)
            {
                string text = column.ValueList.GetText(value);
                if (text != null)
                    return text;
            }
            IFormattable formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(column.Format))
                return formattable.ToString(column.Format, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        #endregion

        #region Display

        private enum LineKind { Header, Row, GroupBy }

        private sealed class Line
        {
            public LineKind Kind;
            public UltraGridBand Band;
            public UltraGridRow Row;
            public int Depth;
            public List<UltraGridColumn> Columns;
        }

        /// <summary>Shows the rows again (filters, hidden bands and columns, expansion).</summary>
        internal void RefreshDisplay()
        {
            if (m_updateLevel > 0 || m_building || IsDisposed)
                return;
            m_lines.Clear();
            AddLines(m_rows, 0);
            int columnCount = 1;
            foreach (Line line in m_lines)
                columnCount = Math.Max(columnCount, line.Columns.Count + 1);
            m_syncing = true;
            try
            {
                m_view.CancelEdit();
                m_view.RowCount = 0;
                m_view.ColumnCount = columnCount;
                m_view.Columns[0].Width = 40;
                m_view.Columns[0].ReadOnly = true;
                for (int i = 1; i < columnCount; i++)
                {
                    m_view.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    m_view.Columns[i].Width = 100;
                    m_view.Columns[i].AutoSizeMode = i == columnCount - 1 && m_layout.AutoFitStyle == AutoFitStyle.ExtendLastColumn
                        ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                }
                m_view.RowCount = m_lines.Count;
            }
            finally
            {
                m_syncing = false;
            }
            ShowActive();
            m_view.Invalidate();
        }

        private void AddLines(RowsCollection rows, int depth)
        {
            UltraGridBand headerBand = null;
            foreach (UltraGridRow row in rows)
            {
                if (!row.IsVisible)
                    continue;
                UltraGridGroupByRow group = row as UltraGridGroupByRow;
                if (group != null)
                {
                    m_lines.Add(new Line { Kind = LineKind.GroupBy, Band = row.Band, Row = row, Depth = depth, Columns = new List<UltraGridColumn>() });
                    if (group.Expanded)
                        AddLines(group.Rows, depth + 1);
                    continue;
                }
                List<UltraGridColumn> columns = row.Band.GetVisibleColumns();
                if (headerBand != row.Band)
                {
                    m_lines.Add(new Line { Kind = LineKind.Header, Band = row.Band, Depth = depth, Columns = columns });
                    headerBand = row.Band;
                }
                m_lines.Add(new Line { Kind = LineKind.Row, Band = row.Band, Row = row, Depth = depth, Columns = columns });
                if (!row.Expanded)
                    continue;
                bool any = false;
                foreach (UltraGridChildBand child in row.ChildBands)
                {
                    if (child.Band.Hidden)
                        continue;
                    int before = m_lines.Count;
                    AddLines(child.Rows, depth + 1);
                    any |= m_lines.Count > before;
                }
                if (any)
                    headerBand = null;
            }
        }

        private bool HasChildRows(UltraGridRow row)
        {
            UltraGridGroupByRow group = row as UltraGridGroupByRow;
            if (group != null)
                return group.Rows.Count > 0;
            foreach (UltraGridChildBand child in row.ChildBands)
            {
                if (!child.Band.Hidden && child.Rows.Count > 0)
                    return true;
            }
            return false;
        }

        private UltraGridCell CellAt(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || rowIndex >= m_lines.Count || columnIndex < 1)
                return null;
            Line line = m_lines[rowIndex];
            if (line.Kind != LineKind.Row || columnIndex > line.Columns.Count)
                return null;
            return line.Row.Cells[line.Columns[columnIndex - 1]];
        }

        private void OnViewCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= m_lines.Count)
                return;
            Line line = m_lines[e.RowIndex];
            if (e.ColumnIndex == 0)
            {
                string indent = new string(' ', 2 * line.Depth);
                e.Value = line.Kind == LineKind.Header ? indent : indent + (HasChildRows(line.Row) ? (line.Row.Expanded ? "-" : "+") : " ");
                return;
            }
            if (line.Kind == LineKind.GroupBy)
            {
                e.Value = e.ColumnIndex == 1 ? line.Row.ToString() : null;
                return;
            }
            if (e.ColumnIndex > line.Columns.Count)
                return;
            UltraGridColumn column = line.Columns[e.ColumnIndex - 1];
            if (line.Kind == LineKind.Header)
            {
                // The sort direction is written into the caption as text here, while Infragistics
                // draws a sort glyph in the header.
                string sort = column.SortIndicator == SortIndicator.Ascending ? " ^" : column.SortIndicator == SortIndicator.Descending ? " v" : string.Empty;
                e.Value = column.Header.Caption + sort;
                return;
            }
            string text;
            try
            {
                text = FormatValue(column, line.Row.GetValue(column));
            }
            catch (Exception ex)
            {
                text = ex.Message;
            }
            // An edit-button column is shown as its text followed by an ellipsis, while
            // Infragistics draws a real button in the cell.
            e.Value = column.Style == ColumnStyle.EditButton ? text + " ..." : text;
        }

        private void OnViewCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null)
                BeginInvoke(new MethodInvoker(() => UpdateCellValue(cell, e.Value == null ? string.Empty : e.Value)));
        }

        private void OnViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= m_lines.Count)
                return;
            Line line = m_lines[e.RowIndex];
            if (line.Kind != LineKind.Row)
            {
                e.CellStyle.BackColor = SystemColors.Control;
                e.CellStyle.Font = new Font(m_view.Font, FontStyle.Bold);
                return;
            }
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
                return;
            bool selected = m_view.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected;
            AppearanceData data = new AppearanceData();
            data.BackColor = selected ? SystemColors.Highlight : e.CellStyle.BackColor;
            data.ForeColor = selected ? SystemColors.HighlightText : e.CellStyle.ForeColor;
            if (DrawFilter != null)
            {
                // Only the BeforeDrawBackColor phase of cell elements is offered to the filter
                // here, and only the back and fore colours it leaves in the data are used.
                // Infragistics calls the filter for every element and phase the filter asks for.
                UIElementDrawParams drawParams = new UIElementDrawParams(new CellUIElement(m_mainElement, cell), data);
                if ((DrawFilter.GetPhasesToFilter(ref drawParams) & DrawPhase.BeforeDrawBackColor) != 0)
                    DrawFilter.DrawElement(DrawPhase.BeforeDrawBackColor, ref drawParams);
            }
            e.CellStyle.BackColor = data.BackColor;
            e.CellStyle.ForeColor = data.ForeColor;
            e.CellStyle.SelectionBackColor = data.BackColor;
            e.CellStyle.SelectionForeColor = data.ForeColor;
        }

        private void OnViewCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                e.Cancel = true;
                return;
            }
            // A cell's button is clicked whether or not its text may be edited.
            if (cell.Column.Style == ColumnStyle.EditButton)
            {
                e.Cancel = true;
                BeginInvoke(new MethodInvoker(() => OnClickCellButton(new CellEventArgs(cell))));
                return;
            }
            CancelEventArgs before = new CancelEventArgs();
            OnBeforeEnterEditMode(before);
            if (before.Cancel)
            {
                e.Cancel = true;
                return;
            }
            // A value list opens here as a context menu when editing would start, so no text can
            // be typed into such a cell, unlike the dropdown editor Infragistics shows in the
            // cell.
            if (cell.Column.ValueList is ValueList)
            {
                e.Cancel = true;
                BeginInvoke(new MethodInvoker(() => DropDown(cell, e.RowIndex, e.ColumnIndex)));
                return;
            }
            OnAfterEnterEditMode();
        }

        /// <summary>Shows the cell's value list under the cell; the item picked becomes the cell's value.</summary>
        private void DropDown(UltraGridCell cell, int rowIndex, int columnIndex)
        {
            CancelableCellEventArgs e = new CancelableCellEventArgs(cell);
            OnBeforeCellListDropDown(e);
            if (e.Cancel)
                return;
            ValueList list = (ValueList)cell.Column.ValueList;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (ValueListItem item in list.GetSortedItems())
            {
                object dataValue = item.DataValue;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.DisplayText);
                menuItem.Checked = object.Equals(dataValue, cell.Value);
                menuItem.Click += (s, a) => UpdateCellValue(cell, dataValue);
                menu.Items.Add(menuItem);
            }
            menu.Closed += (s, a) => BeginInvoke(new MethodInvoker(() =>
            {
                OnAfterCellListCloseUp(new CellEventArgs(cell));
                menu.Dispose();
            }));
            Rectangle rect = m_view.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            menu.Show(m_view, new Point(rect.Left, rect.Bottom));
        }

        private void OnViewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= m_lines.Count || e.ColumnIndex != 0)
                return;
            Line line = m_lines[e.RowIndex];
            if (line.Row != null && HasChildRows(line.Row))
            {
                line.Row.Expanded = !line.Row.Expanded;
            }
        }

        private void OnViewCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= m_lines.Count)
                return;
            Line line = m_lines[e.RowIndex];
            if (line.Kind == LineKind.Row)
                OnDoubleClickRow(new DoubleClickRowEventArgs(line.Row));
        }

        private void OnViewCurrentCellChanged(object sender, EventArgs e)
        {
            if (m_syncing || m_view.CurrentCell == null)
                return;
            int rowIndex = m_view.CurrentCell.RowIndex;
            if (rowIndex < 0 || rowIndex >= m_lines.Count)
                return;
            Line line = m_lines[rowIndex];
            if (line.Kind == LineKind.Header)
                return;
            m_syncing = true;
            try
            {
                if (m_activeRow != line.Row)
                    OnActiveRowChange(line.Row, false);
                UltraGridCell cell = CellAt(rowIndex, m_view.CurrentCell.ColumnIndex);
                if (cell != m_activeCell)
                {
                    m_activeCell = cell;
                    OnAfterCellActivate();
                }
            }
            finally
            {
                m_syncing = false;
            }
        }

        private void OnViewSelectionChanged(object sender, EventArgs e)
        {
            if (m_syncing)
                return;
            m_selected.Rows.Clear();
            m_selected.Cells.Clear();
            foreach (DataGridViewRow viewRow in m_view.SelectedRows)
            {
                if (viewRow.Index < m_lines.Count && m_lines[viewRow.Index].Kind == LineKind.Row)
                    m_selected.Rows.SetSelected(m_lines[viewRow.Index].Row, true);
            }
            if (m_selected.Rows.Count > 0)
                return;
            foreach (DataGridViewCell viewCell in m_view.SelectedCells)
            {
                UltraGridCell cell = CellAt(viewCell.RowIndex, viewCell.ColumnIndex);
                if (cell != null)
                    m_selected.Cells.SetSelected(cell, true);
            }
        }

        /// <summary>Moves the view's current cell to the active cell (or row).</summary>
        private void ShowActive()
        {
            if (m_syncing || m_activeRow == null)
                return;
            for (int i = 0; i < m_lines.Count; i++)
            {
                if (m_lines[i].Row != m_activeRow || m_lines[i].Kind == LineKind.Header)
                    continue;
                int column = 0;
                if (m_activeCell != null)
                    column = m_lines[i].Columns.IndexOf(m_activeCell.Column) + 1;
                m_syncing = true;
                try
                {
                    if (column >= 0 && column < m_view.ColumnCount && m_view.Rows[i].Cells[column].Visible)
                        m_view.CurrentCell = m_view.Rows[i].Cells[column];
                }
                catch (InvalidOperationException)
                {
                    // The view refuses to move while it commits an edit; the active cell stays as set.
                }
                finally
                {
                    m_syncing = false;
                }
                return;
            }
        }

        private MouseEventArgs ToGrid(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + m_view.Left, e.Y + m_view.Top, e.Delta);
        }

        /// <summary>The element of the grid's surface; finds the cell, header or row selector under a point.</summary>
        private sealed class GridElement : UIElement
        {
            private readonly UltraGrid m_grid;

            internal GridElement(UltraGrid grid)
                : base(null, grid)
            {
                m_grid = grid;
            }

            public override UIElement ElementFromPoint(Point point)
            {
                DataGridView view = m_grid.m_view;
                DataGridView.HitTestInfo hit = view.HitTest(point.X - view.Left, point.Y - view.Top);
                if (hit.RowIndex < 0 || hit.RowIndex >= m_grid.m_lines.Count)
                    return this;
                Line line = m_grid.m_lines[hit.RowIndex];
                if (hit.Type == DataGridViewHitTestType.RowHeader)
                    return line.Kind == LineKind.Row ? new RowSelectorUIElement(this, line.Row) : (UIElement)this;
                if (line.Kind == LineKind.Header)
                {
                    if (hit.ColumnIndex >= 1 && hit.ColumnIndex <= line.Columns.Count)
                        return new HeaderUIElement(this, line.Columns[hit.ColumnIndex - 1].Header);
                    return new HeaderUIElement(this, line.Band.Header);
                }
                UltraGridCell cell = m_grid.CellAt(hit.RowIndex, hit.ColumnIndex);
                if (cell != null)
                    return new CellUIElement(this, cell);
                return line.Kind == LineKind.Row ? new RowSelectorUIElement(this, line.Row) : (UIElement)this;
            }
        }

        #endregion
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
}

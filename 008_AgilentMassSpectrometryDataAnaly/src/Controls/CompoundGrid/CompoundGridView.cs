/*
 * Shows the library's displayed compounds in a virtual-mode grid, whose rows are display indexes
 * that the library access object maps to compound ids. Cell values are read under the library lock
 * only when the lock is free at once. Row count, selection and sort are refreshed through
 * UpdateRows when the UIContext raises its library, count, property and selection events, and
 * UpdateRows reposts itself while the lock is busy. Selection flows both ways, and m_selecting
 * stops each direction from echoing the other. Copy puts compounds on the clipboard as a
 * LibraryDataSet plus text, and Paste turns such a data set back into one Paste command with new
 * compound ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using AppContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid {
    /// <summary>
    /// The compound table: one row per compound of the display list (in its order), one column per compound
    /// property. Cell values are read from the library as rows are shown; an edited cell is stored with the
    /// SetCompoundProperty command. Selected rows are the selected compounds of the <see cref="UIContext"/>.
    /// Clicking a column header sorts the display list by that column; clicking it again reverses the order.
    /// </summary>
    public sealed class CompoundGridView : DataGridView {

        /// <summary>
        /// Category used when tracing data errors.
        /// </summary>
        private const string CatError = "[ERROR] CompoundGridView";

        private UIContext m_uiContext;
        /// <summary>
        /// True while the grid changes its own rows or selection. It stops OnSelectionChanged from
        /// sending that selection back to the UIContext, and stops
        /// UIContext_SelectedCompoundsChanged from refreshing while this view is the one selecting.
        /// </summary>
        private bool m_selecting;
        private bool m_columnsInitialized;
        /// <summary>
        /// Column name of the last header sort, or null when unsorted. A new, created or closed
        /// library resets it.
        /// </summary>
        private string m_sortColumn;
        private bool m_sortAscending;

        public CompoundGridView() {
            // In virtual mode rows hold no data: values come in through OnCellValueNeeded and go
            // out through OnCellValuePushed.
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = true;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = true;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            RowHeadersWidth = 24;
            BackgroundColor = System.Drawing.SystemColors.Window;
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIContext UIContext {
            get { return m_uiContext; }
            // Handlers move from the old context to the new one, so the view never listens to two
            // contexts. Setting null detaches all of them.
            set {
                if (null != m_uiContext) {
                    m_uiContext.LibraryOpened -= UIContext_LibraryChanged;
                    m_uiContext.LibraryCreated -= UIContext_LibraryChanged;
                    m_uiContext.LibraryClosed -= UIContext_LibraryClosed;
                    m_uiContext.CompoundCountChanged -= UIContext_CompoundCountChanged;
                    m_uiContext.CompoundPropertiesChanged -= UIContext_CompoundPropertiesChanged;
                    m_uiContext.SelectedCompoundsChanged -= UIContext_SelectedCompoundsChanged;
                }
                m_uiContext = value;
                if (null != m_uiContext) {
                    m_uiContext.LibraryOpened += UIContext_LibraryChanged;
                    m_uiContext.LibraryCreated += UIContext_LibraryChanged;
                    m_uiContext.LibraryClosed += UIContext_LibraryClosed;
                    m_uiContext.CompoundCountChanged += UIContext_CompoundCountChanged;
                    m_uiContext.CompoundPropertiesChanged += UIContext_CompoundPropertiesChanged;
                    m_uiContext.SelectedCompoundsChanged += UIContext_SelectedCompoundsChanged;
                }
            }
        }

        private LibraryAccessBase Access {
            get { return (null != m_uiContext) ? m_uiContext.AppContext.LibraryAccess : null; }
        }

        /// <summary>
        /// Editing needs an open library that is neither read-only nor in the compressed format.
        /// This gates ReadOnly, Delete and Paste.
        /// </summary>
        private bool IsEditable {
            get {
                AppContext context = (null != m_uiContext) ? m_uiContext.AppContext : null;
                return null != context && context.IsOpen && !context.IsReadOnly && MSLibraryFormat.Compressed != context.Format;
            }
        }

        #endregion

        #region Columns

        /// <summary>
        /// Creates a column per compound property (named after it) and applies the header texts, formats,
        /// widths and visible columns of the settings.
        /// </summary>
        public void InitColumns() {
            LibraryDataSet.CompoundDataTable table = Utilities.ReferenceDataSet.Compound;
            Columns.Clear();
            foreach (DataColumn dataColumn in table.Columns) {
                DataGridViewColumn column;
                // The mol file property gets its own column and cell types, and every other
                // property is shown as text.
                if (object.ReferenceEquals(dataColumn, table.MolFileColumn)) {
                    column = new MolFileColumn();
                    column.CellTemplate = new MolFileCell();
                } else {
                    column = new DataGridViewTextBoxColumn();
                }
                column.Name = dataColumn.ColumnName;
                column.DataPropertyName = dataColumn.ColumnName;
                column.ValueType = dataColumn.DataType;
                // Programmatic, so the grid never sorts itself. Header clicks go through
                // OnColumnHeaderMouseClick, which sorts the display list in the library.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                // Ids and the edit time are set by the library and by commands, not typed in.
                column.ReadOnly = object.ReferenceEquals(dataColumn, table.LibraryIDColumn)
                    || object.ReferenceEquals(dataColumn, table.CompoundIDColumn)
                    || object.ReferenceEquals(dataColumn, table.LastEditDateTimeColumn);
                Columns.Add(column);
            }
            ColumnSettings.UpdateHeaderTexts(this);
            ColumnSettings.UpdateFormats(this);
            ColumnSettings.InitColumnWidths(this);
            ColumnSettings.InitVisibleColumns(this);
            // Tells Dispose to save widths and visible columns.
            m_columnsInitialized = true;
            UpdateRows(false);
        }

        #endregion

        #region Rows and cells

        /// <summary>
        /// Gets the compound id shown in a row.
        /// </summary>
        public int GetCompoundIdFromRowIndex(int rowIndex) {
            // Row index and display index are the same number, because rows follow the display
            // list in order.
            return Access.GetCompoundIdFromDisplayIndex(rowIndex);
        }

        /// <summary>
        /// Updates the rows (and with <paramref name="sort"/> the sort order) and the selected rows. Commands
        /// report their changes while they hold the library lock, possibly from another thread that waits for
        /// this one; so the update never waits for the lock but is posted again until the lock is free.
        /// </summary>
        private void UpdateRows(bool sort) {
            object lockObject = (null != m_uiContext) ? m_uiContext.AppContext.LockObject : null;
            // Monitor is reentrant, so a thread that already holds the lock gets in. Only a lock
            // held by another thread makes the call post itself again through BeginInvoke with the
            // same sort flag.
            if (null != lockObject && !Monitor.TryEnter(lockObject)) {
                m_uiContext.SynchronizeInvoke.BeginInvoke(new Action<bool>(UpdateRows), new object[] { sort });
                return;
            }
            try {
                RefreshRows();
                if (sort) {
                    AutoSort();
                }
            } finally {
                if (null != lockObject) {
                    Monitor.Exit(lockObject);
                }
            }
        }

        private void RefreshRows() {
            LibraryAccessBase access = Access;
            // No library means zero rows.
            int count = (null != access) ? access.DisplayedCompoundCount : 0;
            // Changing RowCount can change the selection, and the flag keeps that change from
            // reaching the UIContext.
            m_selecting = true;
            try {
                if (RowCount != count) {
                    // An empty display list clears the rows instead of setting RowCount.
                    if (0 == count) {
                        Rows.Clear();
                    } else {
                        RowCount = count;
                    }
                }
                ReadOnly = !IsEditable;
            } finally {
                m_selecting = false;
            }
            // The selection is rebuilt from the UIContext after the row count settles, because
            // indexes may now point at other compounds.
            SelectRows();
            Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e) {
            base.OnCellValueNeeded(e);
            LibraryAccessBase access = Access;
            // A row beyond the current display list, left over from before a refresh, is given no
            // value.
            if (null == access || e.RowIndex >= access.DisplayedCompoundCount) {
                return;
            }
            object lockObject = m_uiContext.AppContext.LockObject;
            // A paint never waits for a command or search that holds the library; the row is painted again
            // when that one reports its changes.
            if (Monitor.TryEnter(lockObject)) {
                try {
                    int id = access.GetCompoundIdFromDisplayIndex(e.RowIndex);
                    // The column name is the compound property name, as set by InitColumns.
                    e.Value = access.GetCompoundProperty(id, Columns[e.ColumnIndex].Name);
                } finally {
                    Monitor.Exit(lockObject);
                }
            }
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e) {
            base.OnCellValuePushed(e);
            LibraryAccessBase access = Access;
            if (null == access) {
                return;
            }
            object value = e.Value;
            // DBNull and empty text both clear the property by sending null.
            if (value is DBNull || (value is string && 0 == ((string)value).Length)) {
                value = null;
            }
            int id = access.GetCompoundIdFromDisplayIndex(e.RowIndex);
            // The value is not written here. The SetCompoundProperty command stores it and makes
            // the change undoable.
            Utilities.ExecuteCommand(this, new SetCompoundProperty(m_uiContext.AppContext, id, Columns[e.ColumnIndex].Name, value));
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) {
            // Text that does not convert to the column's type is refused, and the cell stays in edit.
            Trace.WriteLineIf(ts.TraceError, e.Exception, CatError);
            Utilities.ShowMessage(FindForm(), e.Exception.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
        }

        #endregion

        #region Selection

        private List<CompoundKey> GetSelectedKeys() {
            List<CompoundKey> keys = new List<CompoundKey>();
            LibraryAccessBase access = Access;
            if (null == access) {
                return keys;
            }
            foreach (DataGridViewRow row in SelectedRows) {
                // Only rows inside the display list map to compounds.
                if (row.Index >= 0 && row.Index < access.DisplayedCompoundCount) {
                    keys.Add(new CompoundKey(access.GetCompoundIdFromDisplayIndex(row.Index)));
                }
            }
            return keys;
        }

        protected override void OnSelectionChanged(EventArgs e) {
            base.OnSelectionChanged(e);
            // Ignored while the view itself is selecting rows, so a selection taken from the
            // UIContext does not loop back to it.
            if (m_selecting || null == m_uiContext) {
                return;
            }
            m_selecting = true;
            try {
                m_uiContext.SelectCompounds(GetSelectedKeys());
            } finally {
                m_selecting = false;
            }
        }

        private void UIContext_SelectedCompoundsChanged(object sender, EventArgs e) {
            if (!m_selecting) {
                // Only selections made elsewhere rebuild the rows, because the grid's own
                // selection is already shown.
                UpdateRows(false);
            }
        }

        /// <summary>
        /// Selects the rows of the compounds selected in the UI context; a compound not in the display list
        /// (hidden by a search) has no row.
        /// </summary>
        private void SelectRows() {
            LibraryAccessBase access = Access;
            m_selecting = true;
            try {
                ClearSelection();
                if (null == access || null == m_uiContext) {
                    return;
                }
                int first = -1;
                // The keys are copied first, so the loop walks a fixed list even if the selection
                // changes while rows are being selected.
                foreach (CompoundKey key in new List<CompoundKey>(m_uiContext.SelectedCompoundKeys)) {
                    int index;
                    try {
                        // A key the library does not know is skipped, like one outside the display
                        // list.
                        index = access.CompoundDisplayIndexOf(key.CompoundId);
                    } catch (KeyNotFoundException) {
                        continue;
                    }
                    if (index < 0 || index >= RowCount) {
                        continue;
                    }
                    Rows[index].Selected = true;
                    if (0 > first) {
                        first = index;
                    }
                }
                if (0 <= first) {
                    // Scrolls to the row of the first selected key in selection order, which need
                    // not be the topmost selected row.
                    FirstDisplayedScrollingRowIndex = first;
                }
            } finally {
                m_selecting = false;
            }
        }

        #endregion

        #region Sorting

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e) {
            base.OnColumnHeaderMouseClick(e);
            if (null == Access || MouseButtons.Left != e.Button || 0 > e.ColumnIndex) {
                return;
            }
            string name = Columns[e.ColumnIndex].Name;
            // A new column sorts ascending, and the same column flips its order. Clicking Name
            // gives ascending, clicking it again gives descending, and a third click gives
            // ascending. Clicking another column after that starts ascending again.
            bool ascending = (name != m_sortColumn) || !m_sortAscending;
            Sort(name, ascending);
        }

        private void Sort(string name, bool ascending) {
            using (new WaitCursor()) {
                // The library reorders its display list. The grid only repaints, because rows read
                // their values by display index.
                Access.Sort(new string[] { name }, ascending, null, null);
            }
            m_sortColumn = name;
            m_sortAscending = ascending;
            // Only the sorted column shows a glyph, and all others are cleared.
            foreach (DataGridViewColumn column in Columns) {
                column.HeaderCell.SortGlyphDirection = (column.Name == name)
                    ? (ascending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
            }
            // Selection is rebuilt because the selected compounds now sit at other row indexes.
            SelectRows();
            Invalidate();
        }

        /// <summary>
        /// Keeps a sorted table sorted after edits, while it has no more rows than the AutoSortRows setting.
        /// </summary>
        private void AutoSort() {
            LibraryAccessBase access = Access;
            ApplicationSettings settings = ApplicationSettings.Instance;
            // Without settings the limit is 0, so only an empty list is sorted again. With
            // AutoSortRows at 5000, a sorted list of 6000 compounds keeps its old order after an
            // edit.
            int limit = (null != settings) ? settings.AutoSortRows : 0;
            if (null != m_sortColumn && null != access && access.DisplayedCompoundCount <= limit) {
                Sort(m_sortColumn, m_sortAscending);
            }
        }

        #endregion

        #region Library events

        private void UIContext_LibraryChanged(object sender, EventArgs e) {
            // A different or closed library drops the sort column and the glyphs, since this view
            // has not sorted its display list.
            m_sortColumn = null;
            foreach (DataGridViewColumn column in Columns) {
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            UpdateRows(false);
        }

        private void UIContext_LibraryClosed(object sender, EventArgs e) {
            // The selection is cleared before refreshing, so no keys of the closed library remain
            // selected.
            m_uiContext.SelectCompounds(null);
            UIContext_LibraryChanged(sender, e);
        }

        private void UIContext_CompoundCountChanged(object sender, EventArgs e) {
            // Added or removed compounds can break the order, so the sort is applied again within
            // the AutoSort limit.
            UpdateRows(true);
        }

        private void UIContext_CompoundPropertiesChanged(object sender, CompoundPropertiesChangedEventArgs e) {
            foreach (CompoundProperty property in e.Properties) {
                // A new sort is needed only when an edited property is the sort column, and one
                // match is enough.
                if (property.Name == m_sortColumn) {
                    UpdateRows(true);
                    break;
                }
            }
            // Every change repaints, so edited cells are read again.
            Invalidate();
        }

        #endregion

        #region Cut, Copy, Paste, Delete

        public bool CanDelete {
            get { return IsEditable && 0 < SelectedRows.Count; }
        }

        public void Delete() {
            // An edit in progress belongs to a row that is about to go or to move; ended later, it would be
            // saved into whichever compound then sits in that row. The grid keeps the focus that the edit box had.
            bool focused = ContainsFocus;
            CancelEdit();
            if (focused) {
                Focus();
            }
            Delete del = new Delete(m_uiContext.AppContext);
            // All selected compounds go into one Delete command, so a single undo restores them.
            foreach (CompoundKey key in GetSelectedKeys()) {
                del.DeleteCompound(key);
            }
            Utilities.ExecuteCommand(this, del);
        }

        public bool CanCopy {
            get { return null != Access && 0 < SelectedRows.Count; }
        }

        /// <summary>
        /// Puts the selected compounds with their spectra on the clipboard, as a library data set and as
        /// tab-separated text of the visible columns.
        /// </summary>
        public void Copy() {
            List<CompoundKey> keys = GetSelectedKeys();
            ApplicationSettings settings = ApplicationSettings.Instance;
            // Without settings at most 1024 compounds are copied. More than the limit raises an
            // error before anything is put on the clipboard.
            int limit = (null != settings) ? settings.MaxCompoundsToCopy : 1024;
            if (keys.Count > limit) {
                throw new LibraryEditException(string.Format(CultureInfo.CurrentUICulture, Resources.Err_NumCompoundsExceedsLimitToCopy, limit));
            }
            // Sorted with CompoundKey's own ordering, so both clipboard formats list compounds in
            // that order rather than in selection order.
            keys.Sort();
            DataObject obj = new DataObject();
            // The data set is read under the lock, so no command changes the compounds while they
            // are copied.
            lock (m_uiContext.AppContext.LockObject) {
                obj.SetData(GetCompounds(Access, keys));
            }
            obj.SetText(GetText(keys));
            try {
                // The false argument keeps the data on the clipboard only while the application
                // runs. Clipboard failures come back as LibraryEditException.
                Clipboard.SetDataObject(obj, false);
            } catch (ExternalException ex) {
                throw new LibraryEditException(ex.Message, ex);
            }
        }

        private static LibraryDataSet GetCompounds(LibraryAccessBase access, List<CompoundKey> keys) {
            LibraryDataSet set = new LibraryDataSet();
            // Constraints are off, so rows can be added whatever the data set's keys or relations
            // require.
            set.EnforceConstraints = false;
            foreach (CompoundKey key in keys) {
                LibraryDataSet.CompoundRow compound = set.Compound.NewCompoundRow();
                foreach (DataColumn column in set.Compound.Columns) {
                    object value = access.GetCompoundProperty(key.CompoundId, column.ColumnName);
                    // Missing values become DBNull, which the data set uses for empty cells.
                    compound[column] = (null == value) ? DBNull.Value : value;
                }
                set.Compound.AddCompoundRow(compound);
                // Every spectrum of each compound is copied with all its columns, derived ones
                // included.
                foreach (int spectrumId in access.GetSpectrumIds(key.CompoundId)) {
                    LibraryDataSet.SpectrumRow spectrum = set.Spectrum.NewSpectrumRow();
                    foreach (DataColumn column in set.Spectrum.Columns) {
                        object value = access.GetSpectrumProperty(key.CompoundId, spectrumId, column.ColumnName);
                        spectrum[column] = (null == value) ? DBNull.Value : value;
                    }
                    set.Spectrum.AddSpectrumRow(spectrum);
                }
            }
            return set;
        }

        private string GetText(List<CompoundKey> keys) {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in Columns) {
                if (column.Visible) {
                    columns.Add(column);
                }
            }
            // Columns follow the order the user sees, which can differ from the order of the
            // column collection after columns are dragged.
            columns.Sort(delegate(DataGridViewColumn c1, DataGridViewColumn c2) { return c1.DisplayIndex - c2.DisplayIndex; });
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < columns.Count; i++) {
                sb.Append(0 < i ? "\t" : string.Empty).Append(columns[i].HeaderText);
            }
            sb.AppendLine();
            foreach (CompoundKey key in keys) {
                for (int i = 0; i < columns.Count; i++) {
                    object value = Access.GetCompoundProperty(key.CompoundId, columns[i].Name);
                    // Formattable values use the column's display format, so numbers and dates
                    // read as they do in the grid.
                    string text = (value is IFormattable) ? ((IFormattable)value).ToString(columns[i].DefaultCellStyle.Format, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
                    // Tabs and line breaks become spaces, so each value stays in one cell and each
                    // compound on one line. For example, a tab between two words becomes a single
                    // space.
                    sb.Append(0 < i ? "\t" : string.Empty).Append(null == text ? string.Empty : text.Replace('\t', ' ').Replace("\r", " ").Replace("\n", " "));
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }

        public bool CanCut {
            // Cut needs both something to copy and a library that allows deleting.
            get { return CanCopy && CanDelete; }
        }

        public void Cut() {
            // Copy runs first, so if it throws because of too many compounds or a busy clipboard,
            // nothing is deleted.
            Copy();
            Delete();
        }

        private static LibraryDataSet GetClipboardCompounds() {
            IDataObject data;
            try {
                data = Clipboard.GetDataObject();
            } catch (ExternalException ex) {
                throw new LibraryEditException(ex.Message, ex);
            }
            // Clipboard contents of any other kind give null, which Paste reports as containing no
            // compounds.
            if (null == data || !data.GetDataPresent(typeof(LibraryDataSet))) {
                return null;
            }
            return data.GetData(typeof(LibraryDataSet)) as LibraryDataSet;
        }

        public bool CanPaste {
            get {
                if (!IsEditable) {
                    return false;
                }
                try {
                    IDataObject data = Clipboard.GetDataObject();
                    return null != data && data.GetDataPresent(typeof(LibraryDataSet));
                } catch (ExternalException) {
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds the compounds on the clipboard, with their spectra, as new compounds, and selects them.
        /// </summary>
        public void Paste() {
            LibraryDataSet set = GetClipboardCompounds();
            if (null == set || 0 == set.Compound.Count) {
                Utilities.ShowMessage(this, Resources.Err_DataInClipboardNotContainCompound, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AppContext context = m_uiContext.AppContext;
            Paste paste = new Paste(context);
            int compoundId;
            lock (context.LockObject) {
                // New ids are handed out from this value, one per compound. If
                // FindNextNewCompoundId returns 40 and the clipboard holds three compounds, they
                // get 40, 41 and 42.
                compoundId = Access.FindNextNewCompoundId();
            }
            foreach (LibraryDataSet.CompoundRow compound in set.Compound.Rows) {
                List<CompoundProperty> properties = new List<CompoundProperty>();
                foreach (DataColumn column in set.Compound.Columns) {
                    // Id columns and the edit time are left out, because the new compound gets its
                    // own id and the command stamps the time. Empty cells are left out too.
                    if (!object.ReferenceEquals(column, set.Compound.LibraryIDColumn)
                        && !object.ReferenceEquals(column, set.Compound.CompoundIDColumn)
                        && !object.ReferenceEquals(column, set.Compound.LastEditDateTimeColumn)
                        && !compound.IsNull(column)) {
                        properties.Add(new CompoundProperty(compoundId, column.ColumnName, compound[column]));
                    }
                }
                paste.NewCompound(compoundId, properties.ToArray());
                foreach (LibraryDataSet.SpectrumRow spectrum in set.Spectrum.Rows) {
                    // Spectra are matched to their compound by the id it had on the clipboard.
                    // They are then filed under the new id and keep their own spectrum ids.
                    if (spectrum.CompoundID != compound.CompoundID) {
                        continue;
                    }
                    List<SpectrumProperty> spectrumProperties = new List<SpectrumProperty>();
                    foreach (DataColumn column in set.Spectrum.Columns) {
                        // Id, derived, signature and edit-time columns are dropped, because the
                        // Paste command computes them again from the pasted peaks.
                        if (!Utilities.IsSpectrumIdColumn(column.ColumnName)
                            && !Utilities.IsSpectrumDerivedColumn(column.ColumnName)
                            && !Utilities.IsSpectrumMzSignatureColumn(column.ColumnName)
                            && set.Spectrum.LastEditDateTimeColumn.ColumnName != column.ColumnName
                            && !spectrum.IsNull(column)) {
                            spectrumProperties.Add(new SpectrumProperty(compoundId, spectrum.SpectrumID, column.ColumnName, spectrum[column]));
                        }
                    }
                    paste.NewSpectrum(compoundId, spectrum.SpectrumID, spectrumProperties.ToArray());
                }
                compoundId++;
            }
            object ret;
            // The new compounds are selected only when the command ran.
            if (Utilities.ExecuteCommand(this, paste, out ret)) {
                List<CompoundKey> keys = new List<CompoundKey>();
                foreach (int id in paste.NewCompoundIds) {
                    keys.Add(new CompoundKey(id));
                }
                m_uiContext.SelectCompounds(keys);
            }
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Column settings are saved only if InitColumns ran, and only once, since the flag
                // is then cleared.
                if (m_columnsInitialized) {
                    ColumnSettings.SaveColumnWidths(this);
                    ColumnSettings.SaveVisibleColumns(this);
                    m_columnsInitialized = false;
                }
                // Detaches every context handler before the grid is disposed.
                UIContext = null;
            }
            base.Dispose(disposing);
        }
    }
}

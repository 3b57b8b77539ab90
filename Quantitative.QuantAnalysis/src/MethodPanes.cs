/*
 * Supplies the method-editing panes to the tool handlers. MethodPanes owns a hidden host panel, a
 * tasks pane and an error list pane, adds them to the form, and listens for the context's
 * method-editing start and end. StartEditing puts a new QuantMethodCtrl in the host and shows it
 * in place of the batch table; EndEditing disposes that control and brings the batch table back.
 * The nested pane classes wrap the controls for the handlers, most members forwarding to the
 * wrapped control, and the method table pane also exports the grid's visible rows to Excel, text
 * or XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The method-editing panes of the main window (012's method table, method tasks and method error
    /// list) as the tool handlers see them. While a method is edited the method table takes the place
    /// of the batch table, the tasks on its left and the error list below it; each editing session gets
    /// a method table of its own, bound to the session's method, under the toolbars (Control="MethodTable"
    /// in Toolbars.xml) that stay for all sessions.
    /// </summary>
    internal sealed class MethodPanes
    {
        private readonly PresentationState m_state;
        private readonly ToolManager m_toolManager;
        private readonly Control m_worktable;
        private readonly MethodTablePane m_table;
        private readonly MethodTasksPane m_tasks;
        private readonly MethodErrorListPane m_errors;
        /// <summary>
        /// This panel is the control registered as MethodTable in the tool map, so the toolbars
        /// built on it stay across sessions while the method control inside it changes.
        /// </summary>
        private readonly Panel m_host = new Panel();

        internal MethodPanes(Form form, PresentationState state, ToolManager toolManager, Control worktable)
        {
            m_state = state;
            m_toolManager = toolManager;
            m_worktable = worktable;
            m_host.Name = "MethodTable";
            m_host.Dock = DockStyle.Fill;
            m_host.Visible = false;
            // The table pane holds no control until the first editing session starts.
            m_table = new MethodTablePane(m_host);
            m_tasks = new MethodTasksPane();
            m_tasks.Control.Dock = DockStyle.Left;
            m_tasks.Control.Width = 220;
            m_tasks.Control.Visible = false;
            m_errors = new MethodErrorListPane(state);
            m_errors.Control.Dock = DockStyle.Bottom;
            m_errors.Control.Height = 150;
            m_errors.Control.Visible = false;
            m_errors.Control.SetPresentationState(state);
            form.Controls.Add(m_host);
            form.Controls.Add(m_errors.Control);
            form.Controls.Add(m_tasks.Control);
            // These calls bring the tasks pane to the very front, then the error list, ahead of
            // the host and the form's earlier children; the batch table is brought to the front
            // within its own parent.
            m_errors.Control.BringToFront();
            m_tasks.Control.BringToFront();
            m_worktable.BringToFront();
            // Each start of editing runs StartEditing, which first ends any session that is still
            // shown.
            state.Context.MethodEditingStarted += delegate { StartEditing(); };
            state.Context.MethodEditingEnded += delegate { EndEditing(); };
        }

        internal IMethodTablePane Table { get { return m_table; } }
        internal IMethodTasksPane Tasks { get { return m_tasks; } }
        internal IMethodErrorListPane Errors { get { return m_errors; } }

        /// <summary>What holds the method table and its toolbars.</summary>
        internal Control TableHost { get { return m_host; } }

        /// <summary>Once the tools are built: fills the tasks pane; the serial dilution toolbar waits for the concentration setup, the context menu for the grid.</summary>
        internal void SetupTools()
        {
            // Without a MethodTasks definition the tasks pane stays empty, and without the serial
            // dilution toolbar nothing is hidden.
            ExplorerBarDefinition definition = m_toolManager.GetExplorerBarDefinition("MethodTasks");
            if (null != definition)
                m_tasks.Control.SetupTasks(m_toolManager, definition, null);
            IToolbar dilution = m_table.GetToolbar("MethodTable.SerialDilution");
            if (null != dilution)
                dilution.Visible = false;
            // The grid shows ContextMenu.MethodTable itself, where it was clicked.
            m_host.ContextMenuStrip = null;
        }

        private void StartEditing()
        {
            // Ending first keeps one method control in the host even when two starts arrive
            // without an end between them.
            EndEditing();
            // Each session gets a fresh control bound to the presentation state and the shared
            // tool manager.
            QuantMethodCtrl control = new QuantMethodCtrl();
            control.Dock = DockStyle.Fill;
            control.SetPresentationState(m_state);
            control.SetToolbarsManager(m_toolManager);
            m_table.Control = control;
            m_host.Controls.Add(control);
            control.BringToFront();
            m_host.Visible = true;
            m_host.BringToFront();
            m_worktable.Visible = false;
            // The error list stays hidden here; ValidateMethod shows it.
            m_tasks.Control.Visible = true;
        }

        private void EndEditing()
        {
            QuantMethodCtrl control = m_table.Control;
            // Nothing to do when no session is shown, so an end without a start is harmless.
            if (null == control)
                return;
            // The pane's reference is cleared before the control is disposed, so pane members that
            // check for null see no session from here on.
            m_table.Control = null;
            m_host.Controls.Remove(control);
            control.Dispose();
            m_host.Visible = false;
            m_tasks.Control.Visible = false;
            m_errors.Control.Visible = false;
            // The list is emptied so the next session starts with no messages from this one.
            m_errors.Control.SetMessages(new MethodValidationMessage[0]);
            m_worktable.Visible = true;
        }

        /// <summary>What the panes share: they show no toolbars of their own and copy, paste and print nothing.</summary>
        internal abstract class Pane<T> : IPane where T : Control
        {
            /// <summary>
            /// Set by the subclass constructors, or by MethodPanes for the table pane, where it is
            /// null whenever no session is open.
            /// </summary>
            internal T Control;

            /// <summary>
            /// With no control the getter reports hidden and the setter is ignored.
            /// </summary>
            public virtual bool Visible
            {
                get { return null != Control && Control.Visible; }
                set { if (null != Control) Control.Visible = value; }
            }

            public void Activate() { if (null != Control) Control.Focus(); }
            /// <summary>
            /// By default a pane reports no toolbars and finds none.
            /// </summary>
            public virtual string[] GetToolbarIds() { return new string[0]; }
            public virtual IToolbar GetToolbar(string id) { return null; }
            public bool CanCopy { get { return false; } }
            public void Copy() { }
            public virtual bool CanDelete { get { return false; } }
            public virtual void Delete() { }
            public bool CanPaste { get { return false; } }
            public void Paste() { }
            public virtual bool CanPrint { get { return false; } }
            public virtual void PageSetup() { }
            public virtual void PrintPreview() { }
            public virtual void Print(bool displayDialog) { }
        }

        internal sealed class MethodTasksPane : Pane<MethodTasksControl>, IMethodTasksPane
        {
            internal MethodTasksPane() { Control = new MethodTasksControl(); }
            public IExplorerBarGroup GetGroup(string id) { return Control.GetGroup(id); }
        }

        internal sealed class MethodErrorListPane : Pane<MethodErrorListCtrl>, IMethodErrorListPane
        {
            private readonly PresentationState m_state;

            internal MethodErrorListPane(PresentationState state)
            {
                m_state = state;
                Control = new MethodErrorListCtrl();
            }

            /// <summary>Lists the method's errors; the pane opens when there are any, or always when asked.</summary>
            public void ValidateMethod(bool alwaysShowPane)
            {
                // A pane that is already open stays open even when there are no messages.
                MethodValidationMessage[] messages = m_state.EditMethodState.ValidateMethod();
                Control.SetMessages(messages);
                if (alwaysShowPane || 0 < messages.Length)
                    Control.Visible = true;
            }
        }

        /// <summary>The method table of the editing session; with no session it is hidden and empty.</summary>
        internal sealed class MethodTablePane : Pane<QuantMethodCtrl>, IMethodTablePane
        {
            /// <summary>
            /// Toolbar lookups go to this host, where the tools were built, not to the session's
            /// control.
            /// </summary>
            private readonly Control m_host;
            internal MethodTablePane(Control host) { m_host = host; }

            /// <summary>
            /// Reads the session control directly, so the members that use it need an open session.
            /// </summary>
            private GridControlBase Grid { get { return Control.GridControl; } }

            public override string[] GetToolbarIds() { return ToolStripToolbar.GetIds(m_host); }
            public override IToolbar GetToolbar(string id) { return ToolStripToolbar.Find(m_host, id); }

            public override bool CanDelete { get { return null != Control && Control.CanDelete; } }
            public override void Delete() { Control.Delete(); }
            public override bool CanPrint { get { return null != Control && Control.CanPrint; } }
            public override void PageSetup() { Control.PageSetup(); }
            public override void PrintPreview() { Control.PrintPreview(); }
            public override void Print(bool displayDialog) { Control.Print(displayDialog); }

            public bool CanDeleteRows { get { return null != Control && Control.CanDeleteRows; } }
            public void DeleteRows() { Control.DeleteRows(); }
            public bool CanGroupByTimeSegment { get { return null != Control && Control.CanGroupByTimeSegment; } }
            public bool GroupByTimeSegment { get { return null != Control && Control.GroupByTimeSegment; } set { Control.GroupByTimeSegment = value; } }
            public void ActivateCell(string columnName) { Control.ActivateCell(columnName); }
            public MethodEditTaskMode TaskMode { get { return Control.MethodEditTaskMode; } set { Control.MethodEditTaskMode = value; } }
            public OutlierColumns OutlierSetup { get { return Control.OutlierSetup; } set { Control.OutlierSetup = value; } }
            /// <summary>
            /// A new wrapper is built on each read; with no session the filter is null.
            /// </summary>
            public ITimeSegmentFilter TimeSegmentFilter { get { return null == Control ? null : new SegmentFilter(Control.TimeSegmentFilterInfo); } }
            public void SetTimeSegmentFilter(CompoundFilterType filterType, int timeSegment) { Control.TimeSegmentFilterInfo = new TimeSegmentFilterInfo(filterType, timeSegment); }
            /// <summary>
            /// An empty array with no session.
            /// </summary>
            public short[] GetFilteredCompoundIds() { return null == Control ? new short[0] : Control.GetFilteredCompoundIds(); }
            public bool CanBrowseAcquisitionMethod { get { return null != Control && Control.CanBrowseAcquisitionMethod; } }
            public void BrowseAcquisitionMethod() { Control.BrowseAcquisitionMethod(); }
            public bool CanFillDown { get { return null != Control && Control.CanFillDown; } }
            public void FillDown() { Control.FillDown(); }

            #region IGrid
            public string LastRawBandName { get { return Grid.LastRawBandName; } }
            public string LastRawColumnName { get { return Grid.LastRawColumnName; } }
            /// <summary>
            /// Logical names here are the raw names: the last logical band and column are the last
            /// raw ones, and the two methods below return their raw arguments.
            /// </summary>
            public string LastLogicalBandName { get { return Grid.LastRawBandName; } }
            public string LastLogicalColumnName { get { return Grid.LastRawColumnName; } }
            public string GetLogicalBandName(string rawBandName, string rawColumnName) { return rawBandName; }
            public string GetLogicalColumnName(string rawBandName, string rawColumnName) { return rawColumnName; }

            public string[] GetColumnNames(string logicalBandName)
            {
                List<string> names = new List<string>();
                // The band is looked up by its key in the grid's layout; each column key is listed
                // in band order.
                foreach (UltraGridColumn column in Grid.DisplayLayout.Bands[logicalBandName].Columns)
                    names.Add(column.Key);
                return names.ToArray();
            }

            public string GetColumnCaption(string logicalBandName, string logicalColumnName)
            {
                return Grid.DisplayLayout.Bands[logicalBandName].Columns[logicalColumnName].Header.Caption;
            }

            public bool IsColumnVisible(string logicalBandName, string logicalColumnName)
            {
                // Existence is checked first, so unknown names give false instead of failing in
                // the indexers.
                return ColumnExists(logicalBandName, logicalColumnName) && !Grid.DisplayLayout.Bands[logicalBandName].Columns[logicalColumnName].Hidden;
            }

            public void ShowColumnsDialog() { Grid.ShowColumnsDialog(); }
            public void HideColumn(string logicalBandName, string logicalColumnName) { Grid.HideColumn(logicalBandName, logicalColumnName); }
            public void ShowColumn(string logicalBandName, string logicalColumnName, string columnNameAfter) { Grid.ShowColumn(logicalBandName, logicalColumnName, columnNameAfter); }
            public void ResetColumns() { Grid.ResetColumns(); }
            public bool SupportsSaveLoadColumnSettings() { return null != Control && Grid.SupportsSaveLoadColumnSettings(); }
            public void LoadColumnSettings(string file) { Grid.LoadColumnSettings(file); }
            public void SaveColumnSettings(string file) { Grid.SaveColumnSettings(file); }

            public void Sort(string rawBandName, string rawColumnName, bool ascending)
            {
                UltraGridBand band = Grid.DisplayLayout.Bands[rawBandName];
                // Any earlier sort is cleared, so only the one column sorts; the second argument
                // is the descending flag and the third keeps the column out of grouping.
                band.SortedColumns.Clear();
                band.SortedColumns.Add(rawColumnName, !ascending, false);
            }

            public void ResetSort() { Grid.ResetSort(); }
            /// <summary>
            /// True whenever a session control exists.
            /// </summary>
            public bool CanExpandAll { get { return null != Control; } }
            public void ExpandAll() { Control.ExpandAll(); }
            public void CollapseAll() { Control.CollapseAll(); }

            /// <summary>The exported rows as a workbook (numbers stay numbers), as the batch table writes it.</summary>
            public void ExportToExcel(string file)
            {
                UIScriptIFImpls.WorktablePane.WriteExcel(GetExportTable(), file);
            }

            public void ExportToText(string file, string delimiter)
            {
                UIScriptIFImpls.WorktablePane.WriteText(GetExportTable(), file, delimiter);
            }

            public void ExportToXml(string file)
            {
                DataTable table = GetExportTable();
                foreach (DataColumn column in table.Columns)
                    column.ColumnName = XmlConvert.EncodeLocalName(column.ColumnName);
                table.WriteXml(file);
            }

            /// <summary>
            /// The method table as shown: the rows of the active row's band (the compounds' when there is
            /// none or it is the batch row) that are neither hidden nor filtered out, in their order, with the band's visible
            /// columns (captions; numbers, flags and times as they are, other values as text in the invariant culture).
            /// </summary>
            private DataTable GetExportTable()
            {
                UltraGridRow active = Grid.ActiveRow;
                // When the active row is in the batch band, or there is none, the compound band
                // under the batch-to-compound relation key is exported instead.
                UltraGridBand band = null == active || SchemaConsts.BatchTableName == active.Band.Key ? Grid.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound] : active.Band;
                List<UltraGridColumn> columns = band.GetVisibleColumns();
                DataTable table = new DataTable(XmlConvert.EncodeLocalName(band.Key));
                foreach (UltraGridColumn column in columns)
                    table.Columns.Add(column.Key, column.DataType.IsPrimitive || typeof(DateTime) == column.DataType ? column.DataType : typeof(string)).Caption = column.Header.Caption;
                // The walk starts at the grid's top-level rows and descends to the chosen band.
                AddExportRows(table, band, columns, Grid.Rows);
                return table;
            }

            private static void AddExportRows(DataTable table, UltraGridBand band, List<UltraGridColumn> columns, RowsCollection rows)
            {
                // A hidden or filtered-out row is skipped together with everything below it;
                // group-by rows are entered through their own rows; rows of other bands are
                // entered through their child bands.
                foreach (UltraGridRow row in rows)
                {
                    if (row.Hidden || row.IsFilteredOut)
                        continue;
                    UltraGridGroupByRow group = row as UltraGridGroupByRow;
                    if (null != group)
                    {
                        AddExportRows(table, band, columns, group.Rows);
                        continue;
                    }
                    // A row of the exported band is added, but its children are not visited.
                    if (row.Band == band)
                    {
                        DataRow data = table.NewRow();
                        foreach (UltraGridColumn column in columns)
                        {
                            object value = row.Cells[column.Key].Value;
                            // Null and DBNull leave the cell empty. String columns get
                            // invariant-culture text, so a decimal 1.5 is written as "1.5"
                            // whatever the user's culture.
                            if (null != value && !(value is DBNull))
                                data[column.Key] = typeof(string) == table.Columns[column.Key].DataType ? Convert.ToString(value, CultureInfo.InvariantCulture) : value;
                        }
                        table.Rows.Add(data);
                        continue;
                    }
                    foreach (UltraGridChildBand child in row.ChildBands)
                        AddExportRows(table, band, columns, child.Rows);
                }
            }
            /// <summary>
            /// Null when the grid has no active row, and likewise below for the active cell.
            /// </summary>
            public string ActiveBandName { get { return null == Grid.ActiveRow ? null : Grid.ActiveRow.Band.Key; } }
            public string ActiveColumnName { get { return null == Grid.ActiveCell ? null : Grid.ActiveCell.Column.Key; } }

            public bool ColumnExists(string rawBandName, string rawColumnName)
            {
                return Grid.DisplayLayout.Bands.Exists(rawBandName) && Grid.DisplayLayout.Bands[rawBandName].Columns.Exists(rawColumnName);
            }

            /// <summary>
            /// Always reports no selected rows, and AutoFitColumns does nothing.
            /// </summary>
            public IGridRow[] GetSelectedRows() { return new IGridRow[0]; }
            public void AutoFitColumns() { }
            #endregion
        }

        /// <summary>
        /// Read-only view over the filter info that was current when TimeSegmentFilter was read.
        /// </summary>
        private sealed class SegmentFilter : ITimeSegmentFilter
        {
            private readonly TimeSegmentFilterInfo m_info;
            internal SegmentFilter(TimeSegmentFilterInfo info) { m_info = info; }
            public CompoundFilterType FilterType { get { return m_info.Type; } }
            public int TimeSegment { get { return m_info.TimeSegment; } }
        }
    }
}

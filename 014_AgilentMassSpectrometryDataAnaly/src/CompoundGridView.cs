/*
 * Shows the compound table of a shared Context in a virtual-mode grid and turns deletes, pastes
 * and cell edits into commands run against that Context. Cells are read on demand from a DataView
 * over the compound table. The row at index m_view.Count shows the pending new compound when there
 * is one, and one more row always follows as the entry row. Initialize must be called before the
 * other members, since it sets the context, the columns, the view and the event hooks. View
 * changes and the context's new-compound events only resize or repaint the grid, and m_updating
 * mutes most of them while a paste runs.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    /// ------------------------------------------------------------------
    /// <summary>
    /// Compound grid view.
    /// </summary>
    /// ------------------------------------------------------------------
    public class CompoundGridView : DataGridView
    {
        //###########################################################
        //#                                                         #
        //#                           Types                         #
        //#                                                         #
        //###########################################################

        #region Types

        private const string CatError = "[ERROR] CompoundGridView";
        private const string CatVerbose = "[VERBOSE] CompoundGridView";

        #endregion

        //###########################################################
        //#                                                         #
        //#                          Fields                         #
        //#                                                         #
        //###########################################################

        #region Fields

        private Context m_context;

        /// <summary>
        /// View over the compound table whose row indexes are the grid's row indexes, so index
        /// m_view.Count is the first row past the stored compounds.
        /// </summary>
        private DataView m_view;

        /// <summary>
        /// Set while a pasted command executes, so that view and context events do not resize the
        /// grid row by row; Paste resizes once in its finally block instead.
        /// </summary>
        private bool m_updating = false;

        // Mono's grid raises neither RowValidating nor CancelRowEdit, and its own new row shifts
        // the rows of a virtual grid; there the grid keeps no new row and the pending row is
        // validated and cancelled below.
        private static readonly bool s_mono = null != Type.GetType("Mono.Runtime");

        #endregion

        //###########################################################
        //#                                                         #
        //#                       Constructors                      #
        //#                                                         #
        //###########################################################

        #region Costructors

        public CompoundGridView()
        {
            // Copies selected cells as tab-separated text without headers, the form Paste splits
            // on tabs and line breaks, so a copied block can be pasted back into the grid.
            this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
        }

        #endregion

        //###########################################################
        //#                                                         #
        //#                      Overrides                          #
        //#                                                         #
        //###########################################################

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Unhooks the four context handlers, so the context no longer calls into this grid
            // once it is disposed, and disposes the view.
            if (disposing)
            {
                if (m_context != null)
                {
                    m_context.NewCompoundStart -= new EventHandler(Context_NewCompoundStart);
                    m_context.NewCompoundCommit -= new EventHandler(Context_NewCompoundCommit);
                    m_context.NewCompoundCancel -= new EventHandler(Context_NewCompoundCancel);
                    m_context.NewCompoundColumnChanged -= new DataColumnChangeEventHandler(Context_NewCompoundColumnChanged);
                }

                if (m_view != null)
                {
                    m_view.Dispose();
                    m_view = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        //###########################################################
        //#                                                         #
        //#                         Public                          #
        //#                                                         #
        //###########################################################

        #region Public

        public void Initialize(Context context)
        {
            // In virtual mode the grid asks for every cell through OnCellValueNeeded and reports
            // committed edits through OnCellValuePushed instead of binding to a data source.
            this.VirtualMode = true;
            // On Mono the grid keeps no user-add row; the row past the data still exists, because
            // UpdateRowCount always counts one extra row.
            this.AllowUserToAddRows = !s_mono;

            m_context = context;
            // InitColumns reads m_context, so the context must be set first; with a null context
            // it leaves the grid without columns.
            this.InitColumns();

            m_context.NewCompoundStart += new EventHandler(Context_NewCompoundStart);
            m_context.NewCompoundCommit += new EventHandler(Context_NewCompoundCommit);
            m_context.NewCompoundCancel += new EventHandler(Context_NewCompoundCancel);
            m_context.NewCompoundColumnChanged += new DataColumnChangeEventHandler(Context_NewCompoundColumnChanged);

            m_view = new DataView(m_context.DataSet.Compound);
            // The view reports additions, deletions and resets of the table, which keep RowCount
            // in step with it.
            m_view.ListChanged += new ListChangedEventHandler(DataView_ListChanged);

            this.UpdateRowCount();
        }

        public bool CanDelete()
        {
            if (this.IsCurrentCellInEditMode)
            {
                return false;
            }

            if (0 < this.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                return true;
            }

            if (0 < this.GetCellCount(DataGridViewElementStates.Selected))
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Collects every removal from the current selection into one Delete command and executes
        /// it once, so a mixed selection of whole rows and single cells becomes a single command.
        /// </summary>
        public void Delete(bool copyToClipboard)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Delete", CatVerbose);

            if (copyToClipboard)
            {
                // Copying comes first, while the values are still there, so Delete(true) acts as a
                // cut.
                this.Copy();
            }

            //
            // Iterate through selected rows and columns, deleting each in a command
            //

            string nameColumnName = m_context.DataSet.Compound.CompoundNameColumn.ColumnName;
            Commands.Delete command = new Commands.Delete(m_context);
            // Records the rows deleted whole, so the cell pass below skips their cells; the
            // dictionary is used only as a set of row indexes.
            Dictionary<int, int> deletedRows = new Dictionary<int, int>();

            //
            // Iterate selected rows
            //

            for (int row = this.Rows.GetNextRow(-1, DataGridViewElementStates.Selected); 0 <= row; row = this.Rows.GetNextRow(row, DataGridViewElementStates.Selected))
            {
                deletedRows[row] = row;

                // Row m_view.Count is the pending compound only when one exists; otherwise it is
                // the entry row, and rows past it hold nothing, so both are skipped.
                if (row == m_view.Count)
                {
                    if (m_context.NewCompound != null)
                    {
                        command.DeleteNewCompound();
                    }
                }
                else if (row < m_view.Count)
                {
                    // A stored compound is passed to the command by the value in its name cell,
                    // which in virtual mode comes from the view through OnCellValueNeeded.
                    command.DeleteCompound((string)this.Rows[row].Cells[nameColumnName].Value);
                }
            }

            //
            // Iterate selected cells
            //

            int rowCount = this.RowCount;
            int columnCount = this.ColumnCount;

            for (int row = 0; row < rowCount; row++)
            {
                if (!deletedRows.ContainsKey(row))
                {
                    DataGridViewRow gridRow = this.Rows[row];

                    for (int column = 0; column < columnCount; column++)
                    {
                        DataGridViewCell cell = gridRow.Cells[column];

                        // Cells that already hold DBNull are left out, so clearing them adds
                        // nothing to the command.
                        if (cell.Selected && !(cell.Value is DBNull))
                        {
                            if (row == m_view.Count)
                            {
                                if (m_context.NewCompound != null)
                                {
                                    command.DeleteNewCompoundColumn(cell.OwningColumn.Name);
                                }
                            }
                            else if (row < m_view.Count)
                            {
                                command.DeleteColumn((string)gridRow.Cells[nameColumnName].Value, cell.OwningColumn.Name);
                            }
                        }
                    }
                }
            }

            // When nothing could be deleted, for example when only the entry row or empty cells
            // were selected, the command is disposed instead of executed.
            if (0 < command.Count)
            {
                // An AppException is an expected failure that is shown to the user; any other
                // exception is logged and rethrown.
                try
                {
                    command.Execute();
                }
                catch (AppException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    Utils.ShowExceptionMessage(this, ex);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
            }
            else
            {
                command.Dispose();
            }
        }

        /// <summary>
        /// While editing, copying needs selected text in a text box editor; outside edit mode the
        /// grid selection is copied, and Copy does nothing when GetClipboardContent returns null.
        /// </summary>
        public bool CanCopy()
        {
            if (this.IsCurrentCellInEditMode)
            {
                TextBox textbox = this.EditingControl as TextBox;
                return (textbox != null && 0 < textbox.SelectionLength);
            }

            return true;
        }

        public void Copy()
        {
            if (this.IsCurrentCellInEditMode)
            {
                TextBox textbox = this.EditingControl as TextBox;
                if (textbox != null)
                {
                    textbox.Copy();
                }
            }
            else
            {
                DataObject dataObj = this.GetClipboardContent();
                if (dataObj != null)
                {
                    // Passing true leaves the data on the clipboard after the application exits.
                    System.Windows.Forms.Clipboard.SetDataObject(dataObj, true);
                }
            }
        }

        /// <summary>
        /// Paste needs clipboard text and a current cell, because the current cell gives the first
        /// row and column that the text fills.
        /// </summary>
        public bool CanPaste()
        {
            if (!System.Windows.Forms.Clipboard.ContainsText())
            {
                return false;
            }

            return (null != this.CurrentCell);
        }

        public void Paste()
        {
            // During a cell edit the text goes into the editing text box, not through a command.
            if (this.IsCurrentCellInEditMode)
            {
                TextBox textbox = this.EditingControl as TextBox;
                if (textbox != null)
                {
                    textbox.Paste();
                }
            }
            else
            {
                string clipboard = System.Windows.Forms.Clipboard.GetText();
                if(string.IsNullOrEmpty(clipboard))
                {
                    return;
                }

                // Each clipboard line fills one grid row, and its tab-separated values fill
                // consecutive columns.
                StringReader reader = new StringReader(clipboard);
                string line;

                string nameColumnName = m_context.DataSet.Compound.CompoundNameColumn.ColumnName;
                Commands.Paste command = new Commands.Paste(m_context);

                //
                // Get first row
                //

                int rowIndex = this.CurrentCell.RowIndex;

                //
                // Read lines
                //

                while((line = reader.ReadLine())!= null)
                {
                    // Every line starts again at the current cell's column, so pasted lines stay
                    // aligned in columns.
                    int columnIndex = this.CurrentCell.ColumnIndex;

                    // An empty line sets nothing, but rowIndex still advances below, so that grid
                    // row is passed over unchanged.
                    if (!string.IsNullOrEmpty(line))
                    {
                        //
                        // Split
                        //

                        string[] values = line.Split('\t');

                        //
                        // Determine whether this is a new compound
                        //

                        bool isNewCompound = false;
                        string compoundName = null;

                        // At m_view.Count the line goes into the pending compound, and one is
                        // started if none exists; past that row, every line starts a new compound.
                        // Each of these is committed at the end of its line. With 5 stored
                        // compounds and none pending, three lines pasted at row 5 queue three
                        // start, set and commit sequences.
                        if (rowIndex == m_view.Count)
                        {
                            isNewCompound = true;
                            if (m_context.NewCompound == null)
                            {
                                command.StartNewCompound();
                            }
                        }
                        else if (rowIndex > m_view.Count)
                        {
                            isNewCompound = true;
                            command.StartNewCompound();
                        }
                        else
                        {
                            // A stored compound's name is read from the view rather than from the
                            // grid cell.
                            compoundName = (string)m_view[rowIndex][nameColumnName];
                        }

                        for (int i = 0; i < values.Length; i++)
                        {
                            // Values beyond the last grid column are dropped.
                            if (columnIndex + i < this.ColumnCount)
                            {
                                //
                                // Set null for an empty value
                                //

                                object obj = values[i];
                                // Empty values become null, which the context stores as DBNull.
                                // The name column is the exception: an empty string is passed on
                                // and is refused there by the context with an AppException.
                                if (nameColumnName != this.Columns[columnIndex + i].Name)
                                {
                                    if (string.IsNullOrEmpty(values[i]))
                                    {
                                        obj = null;
                                    }
                                }

                                if (isNewCompound)
                                {
                                    command.SetNewCompoundColumn(this.Columns[columnIndex + i].Name, obj);
                                }
                                else
                                {
                                    command.SetCompoundColumn(compoundName, this.Columns[columnIndex + i].Name, obj);
                                }

                                // After the name column is set, the following values of the same
                                // line address the compound under its new name, so a line that
                                // renames a compound also updates that renamed row.
                                if (nameColumnName == this.Columns[columnIndex + i].Name)
                                {
                                    compoundName = values[i];
                                }
                            }
                        }

                        //
                        // Commit new compound
                        //

                        if (isNewCompound)
                        {
                            command.CommitNewCompound();
                        }
                    }

                    rowIndex++;
                }

                //
                // Do it
                //

                if (0 == command.Count)
                {
                    command.Dispose();
                    return;
                }

                try
                {
                    // m_updating mutes the view and new-compound handlers while the command runs;
                    // the finally block then resizes and repaints once, even when execution fails.
                    m_updating = true;
                    command.Execute();
                }
                catch (AppException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    Utils.ShowExceptionMessage(this, ex);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    m_updating = false;
                    this.UpdateRowCount();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Pushes the cell edit and validates the current row, as leaving the row does, where the
        /// grid does not (Mono); returns false when the row is to be kept.
        /// </summary>
        public bool ValidateCurrentRow()
        {
            // The event arguments carry the current cell's address, as the grid's own row
            // validation would.
            DataGridViewCellCancelEventArgs e = new DataGridViewCellCancelEventArgs(this.CurrentCellAddress.X, this.CurrentCellAddress.Y);
            // A cell value that the grid cannot commit keeps the user on the row.
            if (this.IsCurrentCellInEditMode && !this.EndEdit())
            {
                return false;
            }

            // OnRowValidating commits a pending compound on this row and sets Cancel when that
            // commit fails.
            this.OnRowValidating(e);
            return !e.Cancel;
        }

        #endregion

        //###########################################################
        //#                                                         #
        //#                         Private                         #
        //#                                                         #
        //###########################################################

        #region Private

        private void InitColumns()
        {
            // Columns are rebuilt from scratch each time, so calling this again does not add
            // duplicate columns.
            this.Columns.Clear();
            if (m_context == null)
            {
                return;
            }

            m_view = new DataView(m_context.DataSet.Compound);

            ReportFixedGraphicsDataSet.CompoundDataTable pkTable = m_context.DataSet.Compound;

            ResourceManager manager = Resources.ResourceManager;

            // Only these five compound columns are shown, in this order. Grid column names equal
            // the table column names, which Paste, Delete and the cell handlers rely on when they
            // pass a column name to the context.
            foreach (string name in new string[] {"CompoundName", "MinY", "MaxY", "MinX", "MaxX"})
            {
                DataColumn column = m_context.DataSet.Compound.Columns[name];
                // Header text comes from a resource named Col_ plus the column name;
                // ResourceManager.GetString returns null when none exists, and the column name is
                // then used.
                string headerCaption = manager.GetString("Col_" + column.ColumnName);
                if (string.IsNullOrEmpty(headerCaption))
                {
                    headerCaption = column.ColumnName;
                }

                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = headerCaption;
                gridColumn.Name = column.ColumnName;
                // The value type lets the grid convert edited text to the column's type; text that
                // cannot be converted ends in OnDataError.
                gridColumn.ValueType = column.DataType;
                // The name column is 160 pixels wide and the numeric columns 80.
                gridColumn.Width = (pkTable.CompoundNameColumn == column) ? 160 : 80;

                // Double columns are right-aligned and all other columns left-aligned.
                if (typeof(double) == gridColumn.ValueType)
                {
                    gridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else
                {
                    gridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }

                this.Columns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Row count is the stored compounds, plus one for a pending compound, plus the trailing
        /// entry row. For example, 4 stored compounds and a pending one give 6 rows: 0-3 stored, 4
        /// pending and 5 the entry row.
        /// </summary>
        private void UpdateRowCount()
        {
            int rows = m_view.Count;
            if (m_context.NewCompound != null)
            {
                rows++;
            }

            this.RowCount = rows + 1;
        }

        /// <summary>
        /// Commits the pending compound and returns false when it has no name or the commit fails,
        /// so that row validation can keep the user on the row.
        /// </summary>
        private bool CommitNewCompound()
        {
            // Callers check NewCompound first, so a call with nothing pending is a usage error.
            if (m_context.NewCompound == null)
            {
                throw new InvalidOperationException();
            }

            // An unnamed compound is not committed: the user is told, and the name cell of the
            // pending row at m_view.Count becomes current so the name can be typed.
            if (m_context.NewCompound.IsNull(m_context.DataSet.Compound.CompoundNameColumn.ColumnName))
            {
                Utilities.ShowMessage(
                    this,
                    Resources.Err_EnterCompoundName,
                    Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);

                this.CurrentCell = this.Rows[m_view.Count].Cells[m_context.DataSet.Compound.CompoundNameColumn.ColumnName];
                return false;
            }

            try
            {
                // CommitNewCompound here is the command class, not this method.
                CommitNewCompound command = new CommitNewCompound(m_context);
                command.Execute();
            }
            catch (AppException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utils.ShowExceptionMessage(this, ex);
                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }

            return true;
        }
        #endregion

        //###########################################################
        //#                                                         #
        //#                       Event Handlers                    #
        //#                                                         #
        //###########################################################

        #region Event Handlers

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // The base method is not called, so neither the DataError event nor the default error
            // dialog appears; the message is shown and focus returns to the grid.
            Utils.ShowExceptionMessage(this, e.Exception);
            this.Focus();
        }

        /// <summary>
        /// Supplies each cell on demand. Rows below m_view.Count come from the view, row
        /// m_view.Count comes from the pending compound when there is one, and every other row,
        /// such as the entry row, stays empty.
        /// </summary>
        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);

            string name;
            // Column indexes outside the grid's columns, such as the -1 used for header cells, get
            // no value.
            if (0 <= e.ColumnIndex && e.ColumnIndex < this.Columns.Count)
            {
                name = this.Columns[e.ColumnIndex].Name;
            }
            else
            {
                return;
            }

            int rowIndex = e.RowIndex;
            if (0 <= rowIndex && rowIndex < m_view.Count)
            {
                e.Value = m_view[rowIndex][name];
            }
            else if((0 <= rowIndex && rowIndex == m_view.Count) && m_context.NewCompound != null)
            {
                e.Value = m_context.NewCompound[name];
            }
        }

        /// <summary>
        /// Turns each committed cell edit into a command. A stored row is changed by compound name.
        /// At m_view.Count the edit either starts a pending compound with this first value or sets
        /// a column of the one already pending, and edits in any later row are ignored.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);

            string name;
            if (0 <= e.ColumnIndex && e.ColumnIndex < this.Columns.Count)
            {
                name = this.Columns[e.ColumnIndex].Name;
            }
            else
            {
                return;
            }

            Commands.CommandBase command = null;

            object val = e.Value;

            int rowIndex = e.RowIndex;
            if (0 <= rowIndex && rowIndex < m_view.Count)
            {
                string nameColumnName = m_context.DataSet.Compound.CompoundNameColumn.ColumnName;
                // Because the cell value is read through OnCellValueNeeded, it is still the stored
                // name even when the name itself is being edited, so a rename finds the row under
                // its old name.
                command = new SetCompoundColumn(m_context, (string)this.Rows[e.RowIndex].Cells[nameColumnName].Value, name, val);
            }
            else if ((0 <= rowIndex && rowIndex == m_view.Count))
            {
                if (m_context.NewCompound == null)
                {
                    command = new StartNewCompound(m_context, name, val);
                }
                else
                {
                    command = new SetNewCompoundColumn(m_context, name, val);
                }
            }

            if (command == null)
            {
                return;
            }

            // An AppException is shown to the user and the edit is not applied; any other
            // exception is logged and rethrown.
            try
            {
                command.Execute();
            }
            catch (AppException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utils.ShowExceptionMessage(this, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        /// <summary>
        /// Leaving the pending compound's row commits it; a failed commit cancels validation, so
        /// the user stays on the row to correct it.
        /// </summary>
        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            base.OnRowValidating(e);

            if (e.RowIndex == m_view.Count && m_context.NewCompound != null)
            {
                //
                // Commit a new compound.  If there is a problem committing a new
                // compound with the current value, cancel validation of this row.
                //

                if (!CommitNewCompound())
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The m_view check skips validation before Initialize, and CurrentCellAddress.Y is
        /// negative when there is no current cell; staying in the same row never validates.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // On Mono, leaving a row validates it first; a failed validation keeps the row.
            if (s_mono && m_view != null && 0 <= this.CurrentCellAddress.Y && rowIndex != this.CurrentCellAddress.Y && !this.ValidateCurrentRow())
            {
                return false;
            }

            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // On Mono, Esc outside a cell edit cancels the row edit; Esc in a cell edit cancels
            // that edit, after which Mono would leave the grid without the focus.
            if (s_mono && e.KeyCode == Keys.Escape)
            {
                if (!this.IsCurrentCellInEditMode)
                {
                    this.OnCancelRowEdit(new QuestionEventArgs());
                }
                else
                {
                    this.CancelEdit();
                    this.Focus();
                    // Returning true marks Esc as handled, so the base grid does not process the
                    // key again.
                    return true;
                }
            }

            return base.ProcessDataGridViewKey(e);
        }

        /// <summary>
        /// Cancels only the pending compound, and only when the current row is the one at
        /// m_view.Count; cancelling on stored rows does nothing here.
        /// </summary>
        protected override void OnCancelRowEdit(QuestionEventArgs e)
        {
            base.OnCancelRowEdit(e);

            //
            // Prevent default handling.
            //

            e.Response = false;

            //
            // Cancel the new compound.
            //

            if (this.CurrentRow != null && m_view.Count == this.CurrentRow.Index && m_context.NewCompound != null)
            {
                CancelNewCompound command = new CancelNewCompound(m_context);
                command.Execute();
            }
        }

        /// <summary>
        /// Keeps the grid in step with the compound table. Additions, deletions and resets change
        /// the row count, value changes only repaint, and moves or any other change do both.
        /// Nothing is done during a paste, which resizes once when it finishes.
        /// </summary>
        private void DataView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (m_updating)
            {
                return;
            }

            switch (e.ListChangedType)
            {
            case ListChangedType.Reset:
            case ListChangedType.ItemAdded:
            case ListChangedType.ItemDeleted:
                this.UpdateRowCount();
                break;

            case ListChangedType.ItemChanged:
                this.Invalidate();
                break;

            case ListChangedType.ItemMoved:
            default:
                this.UpdateRowCount();
                this.Invalidate();
                break;
            }

        }

        /// <summary>
        /// Starting, committing or cancelling a pending compound changes whether its extra row
        /// exists, so each recomputes the row count unless a paste is running.
        /// </summary>
        private void Context_NewCompoundStart(object sender, EventArgs e)
        {
            if(!m_updating)
            {
                UpdateRowCount();
            }
        }

        private void Context_NewCompoundCommit(object sender, EventArgs e)
        {
            if(!m_updating)
            {
                UpdateRowCount();
            }
        }

        private void Context_NewCompoundCancel(object sender, EventArgs e)
        {
            if(!m_updating)
            {
                UpdateRowCount();
            }
        }

        private void Context_NewCompoundColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // A column change of the pending compound changes only what its row shows, so the grid
            // repaints; this handler ignores m_updating.
            this.Invalidate();
        }

        #endregion
    }
}

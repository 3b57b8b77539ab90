namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    using System.IO;

    using System.Data;


    /// <summary>
    ///   An abstract base class that encapsulates the behaviour of a <see name="QuantitationDataSetBase"/> that is supported by a command context.
    /// </summary>
    public abstract class DataSetBase : QuantitationDataSet
    {
        #region Trace categories

        private const string CatBase = "AppCommand.DataSetBase";
        private const string CatVerbose = "[VERBOSE] AppCommand.DataSetBase";

        #endregion

        #region Private fields

        private AppCommandContext commandContext;
        private bool selfChanging;

        #endregion

        #region Abstract behaviour

        /// <summary>
        ///   Creates the command that deletes the given row.
        /// </summary>
        /// <param name="row">The row to delete.</param>
        /// <returns>The command that deletes the row.</returns>
        internal abstract AppCommandBase CreateDeleteRowCommand(DataRow row);

        /// <summary>
        ///   Creates the command that sets a column value of the given row.
        /// </summary>
        /// <param name="row">The row whose column is set.</param>
        /// <param name="column">The column to set.</param>
        /// <param name="proposedValue">The value to set.</param>
        /// <returns>The command that sets the column value.</returns>
        internal abstract AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue);

        /// <summary>
        ///   Marks the row identified by the given row identifier as dirty or clean.
        /// </summary>
        /// <param name="rowId">The row identifier of the row.</param>
        /// <param name="dirty">If <see langword="true"/> the row is marked dirty.</param>
        internal abstract void SetDirty(RowIdBase rowId, bool dirty);

        #endregion

        #region Construction behaviour

        /// <summary>
        ///   Creates a new instance of the class.
        /// </summary>
        /// <param name="context">The command context supporting the data set.</param>
        internal DataSetBase(AppCommandContext context)
        {
            this.commandContext = context;
        }

        /// <summary>
        ///   Connects or disconnects a data set from the container using <see cref="DataSetContainerBase"/>.
        /// </summary>
        /// <param name="table">The table to connect or disconnect.</param>
        /// <param name="connect">If <see langword="true"/> the table is connected otherwise it is disconnected.</param>
        internal void ConnectEditableTable(DataTable table, bool connect)
        {
            // Each handler added here must be removed with the same method in the disconnect
            // branch. Otherwise a table that is detached and then reattached would raise every
            // event twice.
            if (connect)
            {
                table.TableNewRow += new DataTableNewRowEventHandler(this.EditableTableNewRow);
                table.RowChanged += new DataRowChangeEventHandler(this.EditableTableRowChanged);
                table.RowDeleting += new DataRowChangeEventHandler(this.EditableTableRowDeleting);
                table.RowDeleted += new DataRowChangeEventHandler(this.EditableTableRowDeleted);
                table.ColumnChanging += new DataColumnChangeEventHandler(this.EditableTableColumnChanging);
                table.ColumnChanged += new DataColumnChangeEventHandler(this.EditableTableColumnChanged);
            }
            else
            {
                table.TableNewRow -= new DataTableNewRowEventHandler(this.EditableTableNewRow);
                table.RowChanged -= new DataRowChangeEventHandler(this.EditableTableRowChanged);
                table.RowDeleting -= new DataRowChangeEventHandler(this.EditableTableRowDeleting);
                table.RowDeleted -= new DataRowChangeEventHandler(this.EditableTableRowDeleted);
                table.ColumnChanging -= new DataColumnChangeEventHandler(this.EditableTableColumnChanging);
                table.ColumnChanged -= new DataColumnChangeEventHandler(this.EditableTableColumnChanged);
            }
        }

        /// <summary>
        ///   Connects or disconnects a data set from the container using <see cref="DataSetContainerBase"/>.
        /// </summary>
        /// <param name="table">The table to connect or disconnect.</param>
        /// <param name="connect">If <see langword="true"/> the table is connected otherwise it is disconnected.</param>
        internal void ConnectNonEditableTable(DataTable table, bool connect)
        {
            if (connect)
            {
                // Read-only tables also handle RowChanging, which editable tables do not use, so
                // that adds and edits are rejected before they happen.
                table.TableNewRow += new DataTableNewRowEventHandler(this.NonEditableTableNewRow);
                table.RowChanging += new DataRowChangeEventHandler(this.NonEditableTableRowChanging);
                table.RowChanged += new DataRowChangeEventHandler(this.NonEditableTableRowChanged);
                table.RowDeleting += new DataRowChangeEventHandler(this.NonEditableTableRowDeleting);
                table.RowDeleted += new DataRowChangeEventHandler(this.NonEditableTableRowDeleted);
                table.ColumnChanging += new DataColumnChangeEventHandler(this.NonEditableTableColumnChanging);
                table.ColumnChanged += new DataColumnChangeEventHandler(this.NonEditableTableColumnChanged);
            }
            else
            {
                table.TableNewRow -= new DataTableNewRowEventHandler(this.NonEditableTableNewRow);
                table.RowChanging -= new DataRowChangeEventHandler(this.NonEditableTableRowChanging);
                table.RowChanged -= new DataRowChangeEventHandler(this.NonEditableTableRowChanged);
                table.RowDeleting -= new DataRowChangeEventHandler(this.NonEditableTableRowDeleting);
                table.RowDeleted -= new DataRowChangeEventHandler(this.NonEditableTableRowDeleted);
                table.ColumnChanging -= new DataColumnChangeEventHandler(this.NonEditableTableColumnChanging);
                table.ColumnChanged -= new DataColumnChangeEventHandler(this.NonEditableTableColumnChanged);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets the object to use for locking.
        /// </summary>
        public object LockObject
        {
            get { return this.commandContext.LockObject; }
        }

        /// <summary>
        ///   Gets the command context supporting the data set.
        /// </summary>
        public AppCommandContext CommandContext
        {
            get { return this.commandContext; }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the data set is self changing.
        /// </summary>
        internal bool SelfChanging
        {
            get
            {
                bool value;
                // The flag is read and written under the context's shared lock, so event handlers
                // running on other threads see a consistent value.
                lock (this.LockObject)
                {
                    value = this.selfChanging;
                }
                return value;
            }
            set
            {
                lock (this.LockObject)
                {
                    this.selfChanging = value;
                }
            }
        }

        /// <summary>
        ///   Gets the number formatting object used to deteremine how numbers are presented in the data set.
        /// </summary>
        public override INumericFormat NumberFormat
        {
            get { return this.commandContext.NumberFormat; }
        }

        #endregion

        #region Data modification behaviour

        /// <summary>
        ///   Indicates that changes to rows are about to be made.
        /// </summary>
        /// <remarks>
        ///   This can be used to notify a data set that a change that will cause changes to rows in tables to be made. In
        ///   this case the data set knows not to notify its container about the changes discovered from notifications of
        ///   changes to tables in the set.
        /// </remarks>
        internal void BeginChange()
        {
            // BeginChange and EndChange do not nest. The first EndChange clears suppression even
            // if several BeginChange calls came before it.
            lock (this.LockObject)
            {
                this.selfChanging = true;
            }
        }

        /// <summary>
        ///   Indicates that changes to rows have been completed and their notification to the container are no longer suppressed.
        /// </summary>
        internal void EndChange()
        {
            lock (this.LockObject)
            {
                this.selfChanging = false;
            }
        }

        #endregion

        #region Data configuration behaviour

        /// <summary>
        ///   Adds a row to an editable table.
        /// </summary>
        /// <param name="rowId">The row identifier of the row to add.</param>
        internal void AddRow(RowIdBase rowId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "AddRow", CatVerbose);
            lock (this.LockObject)
            {
                // The row is marked dirty even when the call is ignored because a self change is
                // already running, so redo or replay from inside a command still flags the row.
                this.SetDirty(rowId, true);
                // When a command is executing because this data set raised an event, the table has
                // already been changed, so applying the change again is skipped.
                if (this.selfChanging)
                {
                    return;
                }
                try
                {
                    this.selfChanging = true;
                    rowId.AddRowTo(this);
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   Removes a row from an editable table.
        /// </summary>
        /// <param name="rowId">The row identifier of the row to remove.</param>
        internal void RemoveRow(RowIdBase rowId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "RemoveRow", CatVerbose);
            lock (this.LockObject)
            {
                this.SetDirty(rowId, true);
                if (this.selfChanging)
                {
                    return;
                }
                try
                {
                    this.selfChanging = true;
                    rowId.RemoveRowFrom(this);
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   Sets one more column values for a row in an editable table.
        /// </summary>
        /// <param name="rowId">The row identifier of the row to set.</param>
        /// <param name="nameValues">The column names and values to set.</param>
        internal void SetColumnValues(RowIdBase rowId, IEnumerable<NameValue> nameValues)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SetColumnValues", CatVerbose);
            lock (this.LockObject)
            {
                this.SetDirty(rowId, true);
                if (this.selfChanging)
                {
                    return;
                }

                try
                {
                    this.selfChanging = true;

                    DataRow desiredRow = rowId.FindRow(this);
                    foreach (NameValue nameValue in nameValues)
                    {
                        // A null value is stored as DBNull, because a DataRow column cannot hold
                        // null.
                        desiredRow[nameValue.Name] = (nameValue.Value == null ? DBNull.Value : nameValue.Value);
                    }
                }
                catch (ArgumentException e)
                {
                    // Column-name or type errors from the row indexer are rewrapped as command
                    // exceptions, so callers handle one exception type.
                    throw new ApplicationCommandException(e.Message, e);
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   Sets a single column value for a row in an editable table.
        /// </summary>
        /// <param name="rowId">The row identifier of the row to set.</param>
        /// <param name="columnName">The name of the column to set.</param>
        /// <param name="value">The value to set.</param>
        internal void SetColumnValue(RowIdBase rowId, string columnName, object value)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SetColumnValue", CatVerbose);
            lock (this.LockObject)
            {
                this.SetDirty(rowId, true);
                if (this.selfChanging)
                {
                    return;
                }

                try
                {
                    this.selfChanging = true;

                    DataRow targetRow = rowId.FindRow(this);
                    targetRow[columnName] = (value == null ? DBNull.Value : value);
                    // The single-column path accepts the change right away, so the row does not
                    // stay marked modified. The multi-value path above leaves its changes pending.
                    targetRow.AcceptChanges();
                }
                catch (ArgumentException e)
                {
                    throw new ApplicationCommandException(e.Message, e);
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   Removes the child rows of the one indicated by the given row identifier.
        /// </summary>
        /// <param name="rowId">The row identifier of the row to remove the children from.</param>
        public void RemoveChildRows(RowIdBase rowId)
        {
            lock (this.LockObject)
            {
                if (this.selfChanging)
                {
                    return;
                }

                try
                {
                    DataRow row = rowId.FindRow(this);
                    // A missing row is an error here. The flag is set only after this check, so
                    // the finally clause resets a flag that was never raised.
                    if (row == null)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.RowNotFound);
                    }

                    this.selfChanging = true;

                    foreach (DataRelation relation in row.Table.ChildRelations)
                    {
                        if (relation.ChildKeyConstraint != null)
                        {
                            DataRow[] childRows = row.GetChildRows(relation);
                            foreach (DataRow child in childRows)
                            {
                                // Children are removed outright rather than marked deleted, so
                                // nothing is left for AcceptChanges or RejectChanges to act on.
                                child.Table.Rows.Remove(child);
                            }
                        }
                    }
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   Restores the row from a row store.
        /// </summary>
        /// <param name="rowStore">The row store to restore the row from.</param>
        public void RestoreRow(RowStore rowStore)
        {
            lock (this.LockObject)
            {
                try
                {
                    this.selfChanging = true;
                    // Constraints are suspended while a stored row is put back, because its parent
                    // or child rows may not be present yet. They are switched back on in the
                    // finally block, which validates the whole set.
                    this.EnforceConstraints = false;
                    rowStore.Restore(this);
                }
                finally
                {
                    this.selfChanging = false;
                    this.EnforceConstraints = true;
                }
            }
        }

        /// <summary>
        ///   Restores the child rows from a row store.
        /// </summary>
        /// <param name="rowStore">The row store to restore the row from.</param>
        public void RestoreChildRows(RowStore rowStore)
        {
            lock (this.LockObject)
            {
                try
                {
                    this.selfChanging = true;
                    // Only the stored children are restored; the parent row in the store is left
                    // untouched.
                    foreach (RowStore store in rowStore.Children)
                    {
                        store.Restore(this);
                    }
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        #endregion

        #region Results specific behaivour

        /// <summary>
        ///   Merges the results from the given dataset, replacing any results held within it associated
        ///   with the same batch.
        /// </summary>
        /// <param name="dataset">The dataset that contains the results to merge.</param>
        /// <param name="batchId">The identifier of the batch whose results are to be replaced.</param>
        public void MergeResults(QuantitationDataSet dataset, short batchId)
        {
            try
            {
                // Pending changes are accepted first so that the RejectChanges in the catch rolls
                // back only this merge and not earlier unsaved edits.
                this.AcceptChanges();
                // Constraints are off while the old batch rows are deleted and the new ones read
                // in, because parent and child rows arrive in no guaranteed order.
                this.EnforceConstraints = false;
                this.selfChanging = true;

                foreach (DataTable table in this.Tables)
                {
                    // BeginLoadData suspends notifications, index maintenance and constraints on
                    // each table while the bulk replace runs; every table is paired with
                    // EndLoadData in the finally block.
                    table.BeginLoadData();
                }

                foreach (DataTable table in this.Tables)
                {
                    // Only rows whose batch-id column equals the given batch are marked deleted.
                    // The filter is built by string concatenation, so a batch of 3 gives the
                    // expression "<BatchID column>=3". Tables lacking that column make Select
                    // throw, which lands in the catch and rejects everything.
                    foreach (DataRow row in table.Select(SchemaConsts.BatchBatchID + "=" + batchId))
                    {
                        row.Delete();
                    }
                }

                // The incoming results are copied by serialising to XML and reading them back into
                // this set. That way they are merged as new rows rather than sharing row objects
                // with the other data set.
                using (MemoryStream stream = new MemoryStream())
                {
                    dataset.WriteXml(stream);
                    // The stream must be rewound before reading, or ReadXml would start at the end
                    // and load nothing.
                    stream.Position = 0;
                    this.ReadXml(stream);
                }

                this.AcceptChanges();
            }
            catch (Exception)
            {
                // Any failure during the merge rolls back to the state accepted at the start and
                // is passed on to the caller.
                this.RejectChanges();
                throw;
            }
            finally
            {
                // Flags and load mode are restored on every path. Load mode ends first, because
                // EndLoadData puts back the EnforceConstraints value that BeginLoadData found.
                // EnforceConstraints is switched back on after that and after any rollback, so
                // constraint violations left by the merged data surface at this point.
                this.selfChanging = false;

                foreach (DataTable table in this.Tables)
                {
                    table.EndLoadData();
                }

                this.EnforceConstraints = true;
            }
        }

        /// <summary>
        ///   Commits changes made to database records.
        /// </summary>
        internal void CommitChanges()
        {
            this.AcceptChanges();
        }

        #endregion

        #region Editable table event handlers

        /// <summary>
        ///   The event handler for when a new row is added to an editable table.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the added row.</param>
        /// <remarks>The implementation of this event handler is a no-op.</remarks>
        internal void EditableTableNewRow(object sender, DataTableNewRowEventArgs e)
        {
        }

        /// <summary>
        ///   The event handler for when a row in an editable table has changed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changed row.</param>
        internal virtual void EditableTableRowChanged(object sender, DataRowChangeEventArgs e)
        {
            lock (this.LockObject)
            {
                // New rows may only enter an editable table through this data set's own paths,
                // such as AddRow or a restore. Any other add is rejected after the fact, once the
                // row is already in the table.
                if (DataRowAction.Add == e.Action && !this.selfChanging)
                {
                    throw new ApplicationCommandException(ExceptionMessages.AddingRowNotSupported);
                }
            }
        }

        /// <summary>
        ///   The event handler for when a row in an editable table is about to be deleted.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the deleting row.</param>
        internal void EditableTableRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            lock (this.LockObject)
            {
                // Deletes that the data set makes itself, such as cascades and restores, must not
                // produce a command, or undo would record them twice.
                if (this.selfChanging)
                {
                    return;
                }

                // Create the delete command
                AppCommandBase command = this.CreateDeleteRowCommand(e.Row);
                try
                {
                    this.selfChanging = true;
                    command.Execute();
                }
                finally
                {
                    this.selfChanging = false;
                }

                // Delete all of the child rows
                try
                {
                    this.selfChanging = true;
                    foreach (DataRelation relation in e.Row.Table.ChildRelations)
                    {
                        if (relation.ChildKeyConstraint != null)
                        {
                            DataRow[] childRows = e.Row.GetChildRows(relation);
                            foreach (DataRow row in childRows)
                            {
                                row.Delete();
                            }
                        }
                    }
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   The event handler for when a row in an editable table has been deleted.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the deleted row.</param>
        /// <remarks>The implementation of this event handler is a no-op.</remarks>
        internal void EditableTableRowDeleted(object sender, DataRowChangeEventArgs e)
        {
        }

        /// <summary>
        ///   The event handler for when a column in an editable table is about to change.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changing column.</param>
        internal void EditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            lock (this.LockObject)
            {
                if (this.selfChanging)
                {
                    return;
                }
                // Detached rows are still being built and are not yet part of the table, so
                // setting their columns needs no command.
                if (DataRowState.Detached == e.Row.RowState)
                {
                    return;
                }

                // Every outside column edit on an attached row becomes a set-column command, run
                // under the flag so that its own write into the row does not re-enter this
                // handler.
                AppCommandBase command = this.CreateSetColumnCommand(e.Row, e.Column, e.ProposedValue);
                try
                {
                    this.selfChanging = true;
                    command.Execute();
                }
                finally
                {
                    this.selfChanging = false;
                }
            }
        }

        /// <summary>
        ///   The event handler for when a column in an editable table has changed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changed column.</param>
        /// <remarks>The implementation of this event handler is a no-op.</remarks>
        internal virtual void EditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
        }

        #endregion

        #region Non-editable table event handlers

        /// <summary>
        ///   The event handler for when a new row is added to a non-editable table.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the added row.</param>
        internal void NonEditableTableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // Creating a new row for a read-only table is refused before it can even be filled,
            // unless the change is the data set's own.
            lock (this.LockObject)
            {
                if (!this.selfChanging)
                {
                    throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
                }
            }
        }

        /// <summary>
        ///   The event handler for when a new row in a non-editable table is about to changed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changing row.</param>
        internal virtual void NonEditableTableRowChanging(object sender, DataRowChangeEventArgs e)
        {
            // Change, delete and add on a read-only table are refused unless the data set itself
            // is making the change. Other actions, such as commit and rollback, pass through.
            switch (e.Action)
            {
                case DataRowAction.Change:
                case DataRowAction.Delete:
                case DataRowAction.Add:
                lock (this.LockObject)
                {
                    if (!this.selfChanging)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
                    }
                }
                break;
            }
        }

        /// <summary>
        ///   The event handler for when a new row in a non-editable table has changed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changed row.</param>
        internal void NonEditableTableRowChanged(object sender, DataRowChangeEventArgs e)
        {
        }

        /// <summary>
        ///   The event handler for when a new row in a non-editable table is about to deleted.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the deleting row.</param>
        internal void NonEditableTableRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // This check reads the flag without taking the lock, unlike the other non-editable
            // handlers.
            if (!this.selfChanging)
            {
                throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
            }
        }

        /// <summary>
        ///   The event handler for when a new row in a non-editable table has been deleted.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the deleted row.</param>
        internal void NonEditableTableRowDeleted(object sender, DataRowChangeEventArgs e)
        {
        }

        /// <summary>
        ///   The event handler for when a column in a non-editable table is about to change.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changing column.</param>
        internal virtual void NonEditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            lock (this.LockObject)
            {
                // Any column write on a read-only table from outside the data set is rejected
                // before the value is stored.
                if (!this.selfChanging)
                {
                    throw new ApplicationCommandException(ExceptionMessages.CannotChangeRow);
                }
            }
        }

        /// <summary>
        ///   The event handler for when a column in a non-editable table has changed.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments related to the changed column.</param>
        internal void NonEditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
        }

        #endregion

        #region Helper delegates

        private delegate void AddRowMethod(RowIdBase rowId);

        private delegate void EmptyMethod();

        private delegate void MergeMethod(QuantitationDataSet dataset, short batchId);

        private delegate void MergeResultsMethod(short batchId, short sampleId, short compoundId, QuantitationDataSet dataset);

        private delegate void RemoveChildRowsMethod(RowIdBase rowId);

        private delegate void RemoveRowMethod(RowIdBase rowId);

        private delegate void RestoreRowMethod(RowStore store);

        private delegate void SetColumnValueMethod(RowIdBase rowId, string columnName, object value);

        private delegate void SetColumnValuesMethod(RowIdBase rowId, IEnumerable<NameValue> nameValues);

        #endregion
    }
}

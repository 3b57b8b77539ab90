/*
 * Keeps the rows of open quantitation batch files and handles creating, opening, saving and
 * closing them, importing samples, and applying an analysis method to samples. Rows of every batch
 * share the same tables and are told apart by their BatchID column; the short batch id also
 * indexes the owned BatchFiles collection. Most changing operations take LockObject and set
 * SelfChanging so the change handlers inherited from DataSetBase skip the data set's own edits.
 * Applying a method copies manual integrations and edited integration parameters into detached
 * QuantitationDataSet objects, removes the sample's child rows, merges the method tables with a
 * handler that stamps the sample's ids on each added row, and then writes the saved copies back.
 * Bulk edits switch EnforceConstraints off and turn it back on through SafeEnforceConstraints,
 * which drops Peak and PeakQualifier rows that still carry errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Text;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Batch-level data set: sample rows live in Batch, and each result table is keyed by batch id
    /// and sample id, so every operation below filters by those columns to stay inside one batch.
    /// </summary>
    public sealed class BatchDataSet : DataSetBase
    {
        // Data Directory Name
        public static readonly string QuantResultsDir = "QuantResults";
        
        #region Diagnostics and Tracing

        /// <summary>
        /// Category strings passed to Trace.WriteLine; the error and verbose forms prefix the base
        /// with a level tag so trace output can be told apart by level.
        /// </summary>
        private const string CatBase = "AppCommand.BatchDataSet";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion

        /// <summary>
        /// Owned collection of open batch files, indexed by the short batch id held in every row;
        /// created with the context's lock object, disposed and set to null in Dispose.
        /// </summary>
        private BatchFiles batchFiles;

        /// <summary>
        /// Creates batchFiles before connecting the table handlers, so any handler that reaches
        /// SetDirty already finds the collection.
        /// </summary>
        public BatchDataSet(AppCommandContext context)
            : base(context)
        {
            batchFiles = new BatchFiles(context.LockObject);
            ConnectTables(true);
        }

        /// <summary>
        /// Handlers are disconnected before the batch files are disposed, and both happen under
        /// LockObject, so no table event reaches a disposed collection; the base class is disposed
        /// last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (LockObject)
                {
                    ConnectTables(false);

                    // batchFiles is nulled after disposal, so a second Dispose call skips this
                    // step.
                    if (null != batchFiles)
                    {
                        batchFiles.Dispose();
                        batchFiles = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        private void ConnectTables(bool connect)
        {
            // Samples are edited and removed through commands (CreateSetColumnCommand,
            // CreateDeleteRowCommand); the result tables change only by the data set itself.
            ConnectEditableTable(this.Batch, connect);
            // The result tables join the non-editable group; their column changes go to
            // NonEditableTableColumnChanging, which turns only concentration edits into commands.
            ConnectNonEditableTable(this.TargetCompound, connect);
            ConnectNonEditableTable(this.TargetQualifier, connect);
            ConnectNonEditableTable(this.Calibration, connect);
            ConnectNonEditableTable(this.Peak, connect);
            ConnectNonEditableTable(this.PeakQualifier, connect);
        }

        #region Public Properties

        /// <summary>
        /// Returns null once the data set has been disposed.
        /// </summary>
        public BatchFiles BatchFiles
        {
            get { return batchFiles; }
        }

        /// <summary>
        /// Reports the audit trail setting only when exactly one batch file is open; with none or
        /// several open it returns false.
        /// </summary>
        public bool AuditTrail
        {
            get
            {
                bool auditTrail = false;
                if (batchFiles.Count == 1) auditTrail = batchFiles[0].BatchAttributes.AuditTrail;
                return auditTrail;
            }
        }

        #endregion

        /// <summary>
        /// Only the batch part of the row id matters here: the whole batch file is marked dirty,
        /// whatever sample or compound the row belongs to.
        /// </summary>
        internal override void SetDirty(RowIdBase rowId, bool dirty)
        {
            batchFiles[rowId.BatchId].SetDirty(dirty);
        }

        /// <summary>
        /// The row must carry the Batch table's BatchID and SampleID columns, both unboxed as
        /// short; the resulting command removes the sample by those two ids.
        /// </summary>
        internal override AppCommandBase CreateDeleteRowCommand(DataRow row)
        {
            return new CmdRemoveSample(CommandContext, (short)row[SchemaConsts.BatchBatchID], (short)row[SchemaConsts.BatchSampleID]);
        }

        /// <summary>
        /// Turns a proposed cell edit into an undoable command; only sample rows and target
        /// compound rows are supported, any other row type throws InvalidOperationException.
        /// </summary>
        internal override AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue)
        {
            if (row is QuantitationDataSet.BatchRow)
            {
                return new CmdSetSampleAttribute(CommandContext, (short)row[SchemaConsts.BatchBatchID], (short)row[SchemaConsts.BatchSampleID], column.ColumnName, proposedValue);
            }
            else if (row is QuantitationDataSet.TargetCompoundRow)
            {
                // Target compound edits are addressed by batch, sample and compound id; the
                // command also receives false as its last argument.
                return new CmdSetTargetCompoundAttribute(CommandContext, 
                    (short)row[SchemaConsts.TargetCompoundBatchID], 
                    (short)row[SchemaConsts.TargetCompoundSampleID], 
                    (short)row[SchemaConsts.TargetCompoundCompoundID], 
                    column.ColumnName, proposedValue, false);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Adds nothing to the base handling of editable table column changes.
        /// </summary>
        internal override void EditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            base.EditableTableColumnChanged(sender, e);
        }

        /// <summary>
        /// Filters row-level change events from the result tables before the base class sees them;
        /// adds, deletes and rows of other tables still go to the base handler.
        /// </summary>
        internal override void NonEditableTableRowChanging(object sender, DataRowChangeEventArgs e)
        {
            // Date/Time changes in the TargetCompound row are handled here, so don't pass them on.
            if (DataRowAction.Change == e.Action && (e.Row is QuantitationDataSet.TargetCompoundRow))
            {
                return;
            }
            base.NonEditableTableRowChanging(sender, e);
        }

        /// <summary>
        /// Among result-table column edits, only the expected and ISTD concentration columns of
        /// target compound rows become commands; every other column, and every other table, goes to
        /// the base handler.
        /// </summary>
        internal override void NonEditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row is QuantitationDataSet.TargetCompoundRow)
            {
                if (SchemaConsts.TargetCompoundExpectedConcentration == e.Column.ColumnName ||
                    SchemaConsts.TargetCompoundISTDConcentration == e.Column.ColumnName)
                {
                    // The lock plus the SelfChanging test stop recursion: when the command writes
                    // the same column, the event fires again on this thread, the monitor is
                    // re-entered and SelfChanging is already true, so nothing is executed twice.
                    lock (LockObject)
                    {
                        if (!SelfChanging)
                        {
                            if (DataRowState.Detached == e.Row.RowState)
                            {
                                // Do not execute the command for detached rows
                                return;
                            }
                            else
                            {
                                // The command is built from the proposed value while the edit is
                                // still pending, and SelfChanging is reset in finally even when
                                // Execute throws.
                                AppCommandBase cmd = CreateSetColumnCommand(e.Row, e.Column, e.ProposedValue);
                                try
                                {
                                    SelfChanging = true;
                                    cmd.Execute();
                                }
                                finally
                                {
                                    SelfChanging = false;
                                }
                            }
                        }
                    }
                    // Returning here keeps concentration columns away from the base handler
                    // whether or not a command ran, including for detached rows.
                    return;
                }
            }

            base.NonEditableTableColumnChanging(sender, e);
        }

        #region Batch File Operations

        /// <summary>
        /// Creates the results folder if needed, refuses an existing file of the same name,
        /// registers the batch, sets its audit trail and name, raises BatchFileCreated and returns
        /// the new batch id.
        /// </summary>
        public short NewBatchTable(string dataPath, string fileName, bool auditTrail)
        {
            if (ts.TraceVerbose) Trace.WriteLine("NewBatchTable - DataPath:" + dataPath + ", FileName:" + fileName, CatVerbose);

            // A newly created batch is always writable.
            bool readOnly = false;

            // Create the result directory if it does not exist
            string batchResultsDir = Path.GetDirectoryName(dataPath).EndsWith(QuantResultsDir) ? dataPath : Path.Combine(dataPath, QuantResultsDir);
            // Example: for dataPath Data\Run1 the parent Data does not end with QuantResults, so
            // the folder becomes Data\Run1\QuantResults; for Data\QuantResults\Run1 the parent
            // does end with it, so dataPath itself is used.
            if (!Directory.Exists(batchResultsDir)) 
            {
                try
                {
                    Directory.CreateDirectory(batchResultsDir); 
                }
                catch (Exception exception)
                {
                    // Any failure to create the folder becomes an ApplicationCommandException
                    // whose text ends with the original exception message.
                    throw new ApplicationCommandException(ExceptionMessages.FailedToCreateQuantResultsDir + exception.Message);
                }
            }

            // Check if the batch file already exists
            if (File.Exists(batchResultsDir + "\\" + fileName))
            {
                // An existing file is never overwritten by a new batch; the caller must choose
                // another name or open the file.
                throw new ApplicationCommandException(ExceptionMessages.BatchFileAlreadyExists);
            }
            
            short batchId;
            // Adding the file and setting its attributes happen in one section under the same lock
            // the other batch operations take.
            lock (LockObject) 
            {
                batchId = batchFiles.Add(batchResultsDir, fileName, readOnly);
                
                // Initialize Batch Attributes
                batchFiles[batchId].BatchAttributes.AuditTrail = auditTrail;
                // The extension is stripped twice, so a name such as Batch1.batch.bin gives the
                // batch name Batch1.
                batchFiles[batchId].BatchAttributes.BatchName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(fileName));
            }
            
            // Raise the BatchFileCreated event
            CommandContext.OnBatchFileCreated(new BatchEventArgs(batchId));
            return batchId;
        }

        /// <summary>
        /// Applies the same folder rule as NewBatchTable to build a path without opening anything;
        /// the folder and file name are joined with a backslash.
        /// </summary>
        public static string GetFullBatchFilePath(string batchDataDir, string batchFileName)
        {
            string batchResultsDir = Path.GetDirectoryName(batchDataDir).EndsWith(QuantResultsDir) ? batchDataDir : Path.Combine(batchDataDir, QuantResultsDir);
            
            string fullBatchFilePath = batchResultsDir + "\\" + batchFileName;
            return fullBatchFilePath;
        }

        /// <summary>
        /// Builds the path from the open batch file's DataPath, always adding the results folder;
        /// returns null when the indexer yields no batch file.
        /// </summary>
        public string GetFullBatchFilePath(short batchId)
        {
            string fullBatchFilePath = null;
            
            BatchFile batchFile = this.BatchFiles[batchId];
            if (null != batchFile)
            {
                string batchResultsDir = Path.Combine(batchFile.DataPath, QuantResultsDir);
                fullBatchFilePath = Path.Combine(batchResultsDir, batchFile.FileName);
            }
            return fullBatchFilePath;
        }

        /// <summary>
        /// Imports each directory as a sample with consecutive sample ids starting at the first
        /// free id; null or empty input returns an empty array without touching the batch.
        /// </summary>
        public QuantitationDataSet.BatchRow[] ImportSamplesUsingWorklistData(string[] sampleDirectories, short batchId)
        {
            List<QuantitationDataSet.BatchRow> samplesImported = new List<QuantitationDataSet.BatchRow>();
            if (sampleDirectories != null && sampleDirectories.Length > 0)
            {
                List<string> errors = new List<string>();

                // The id advances only when a row comes back, so a failed or null import does not
                // use up an id. Example: directories A, B, C with first free id 5 and B failing
                // gives A id 5 and C id 6.
                short sampleId = FindUnusedSampleID(batchId);
                try
                {
                    foreach (string sample in sampleDirectories)
                    {
                        // Errors are collected per directory so one bad sample does not stop the
                        // rest from being imported.
                        try
                        {
                            QuantitationDataSet.BatchRow sampleRow = ImportSampleFromWorklist(sample, batchId, sampleId);
                            if (null != sampleRow)
                            {
                                samplesImported.Add(sampleRow);
                                ++sampleId;
                            }
                        }
                        catch (Exception ex) { errors.Add(ex.Message); }
                    }
                }
                finally
                {
                    // Runs even when an exception escapes, so the trace always reports how many
                    // samples were imported.
                    Trace.WriteLineIf(ts.TraceVerbose, "Imported " + samplesImported.Count + " samples from worklist", CatVerbose);

                    // When any directory failed, one exception lists every collected message under
                    // a heading, and the rows already imported are not returned to the caller.
                    if (errors.Count > 0)
                    {
                        StringBuilder message = new StringBuilder(ExceptionMessages.FailedToAddSamplesFromWorklist);
                        message.AppendLine();
                        foreach (string error in errors)
                        {
                            message.AppendLine(error);
                        }

                        throw new ApplicationCommandException(message.ToString());
                    }
                }
            }

            return samplesImported.ToArray();
        }

        /// <summary>
        /// Resolves a sample directory, then loads its sample information from the sequence file if
        /// one exists for the batch, or else from the sample's acquisition worklist; the built row
        /// is returned to the caller.
        /// </summary>
        private QuantitationDataSet.BatchRow ImportSampleFromWorklist(string sampleDir, short batchId, short sampleId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ImportSampleFromWorklist - sampleDir:" + sampleDir, CatVerbose);

            QuantitationDataSet.BatchRow sampleRow = null;

            // Find the data directory so that the Worklist.xml does not need to be in the data directory
            string sampleName = Path.GetFileName(sampleDir);
            // A relative sample directory is resolved against the batch's DataPath, while an
            // absolute one is used unchanged.
            string fullSampleDir = sampleDir;
            string batchDir = BatchFiles[batchId].DataPath;
            if (!Path.IsPathRooted(sampleDir))
            {
                fullSampleDir = Path.Combine(batchDir, sampleDir);
            }

            // Check if the sample directory exists
            if (!Directory.Exists(fullSampleDir))
            {
                Trace.WriteLineIf(ts.TraceError, "Sample directory not found: " + fullSampleDir, CatError);
                // A missing sample directory throws with the full path appended to the message.
                throw new ApplicationCommandException(ExceptionMessages.SampleDirectoryNotFound + fullSampleDir);
            }

            // Check if the sequence file exists - try to import the sample information from the sequence file first.
            SequenceTable sequenceTable = new SequenceTable(batchDir, sampleName);
            if (sequenceTable.SequenceFileExists)
            {
                try
                {
                    // The sequence loader can return null; the caller then skips the sample
                    // without using up its id.
                    sampleRow = sequenceTable.LoadSampleInfo(this, batchId, sampleId);
                    if (null != sampleRow) 
                        Trace.WriteLine("Imported sample " + sampleRow.DataFileName + " from sequence file " + sequenceTable.SequenceFile, CatVerbose);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, "Failed to import sample from sequence table :" + ex.Message, CatError);
                    // Any sequence loading failure is wrapped with the original exception kept as
                    // the inner exception.
                    throw new ApplicationCommandException(ExceptionMessages.FailedToImportSampleFromSequence, ex);
                }
            }
            else
            {
                // Without a sequence file the worklist must sit in the AcqData folder of the
                // resolved sample directory, or the import throws with that path.
                string workListFile = Path.Combine(fullSampleDir, "AcqData/Worklist.xml");
                if (!File.Exists(workListFile))
                {
                    Trace.WriteLineIf(ts.TraceError, "Worklist not found: " + workListFile, CatError);
                    throw new ApplicationCommandException(ExceptionMessages.WorklistFileNotFound + workListFile);
                }
                try 
                {
                    Worklist worklist = new Worklist(sampleName, workListFile);
                    sampleRow = worklist.LoadSampleInfo(this, batchId, sampleId);
                    Trace.WriteLine("Imported sample " + sampleName + " from worklist", CatVerbose);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ExceptionMessages.FailedToImportSampleFromWorklist + " :" + ex.Message, CatError);
                    // Worklist failures are traced and wrapped the same way as sequence failures,
                    // keeping the inner exception.
                    throw new ApplicationCommandException(ExceptionMessages.FailedToImportSampleFromWorklist, ex);
                }
            }
            return sampleRow;
        }

        /// <summary>
        /// Registers the file, raises BatchFileOpening with the new id before loading, loads the
        /// rows into this data set, and raises BatchFileOpened only after a successful load.
        /// </summary>
        public short OpenBatchTable(string dataPath, string fileName, bool readOnly)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OpenBatchTable", CatVerbose);
            
            short batchId;
            string batchResultsDir;
            lock (LockObject) 
            {
                // Unlike NewBatchTable, this always appends the results folder to the given path.
                batchResultsDir = Path.Combine(dataPath, QuantResultsDir);
                batchId = batchFiles.Add(batchResultsDir, fileName, readOnly);

                // Raise the BatchFileOpening event
                CommandContext.OnBatchFileOpening(new BatchEventArgs(batchId));

                // Load Batch
                try
                {
                    batchFiles[batchId].Load(this);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // A failed load removes the just-registered batch so the id does not stay in
                    // batchFiles; the message gets the original exception text appended.
                    batchFiles.Remove(batchId);
                    throw new ApplicationCommandException(ExceptionMessages.FailedToOpenBatchFile + " " + ex.Message);
                }
                
            }
            
            // Raise the BatchFileOpened event
            CommandContext.OnBatchFileOpened(new BatchEventArgs(batchId));
            return batchId;
        }

        /// <summary>
        /// Saves one open batch and raises BatchFileSaved under the lock; an unknown id throws
        /// BatchNotFound.
        /// </summary>
        public void SaveBatchTable(short batchId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SaveBatchTable", CatVerbose);
            
            lock (LockObject) 
            {
                if (!batchFiles.Contains(batchId))
                {
                    throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
                }

                // Save the batch
                BatchFile batchFile = batchFiles[batchId];
                // Binary files are written in place; any other file goes through the private
                // SaveBatchTableAs with its own DataPath and FileName and saveXmlBak set, so it is
                // written again under a .bin name.
                if (batchFile.IsBinary)
                {
                    batchFile.Save(this, batchId);
                }
                else
                {
                    SaveBatchTableAs(batchId, batchFile.DataPath, batchFile.FileName, true);
                }

                // Raise the BatchFileSaved event 
                CommandContext.OnBatchFileSaved(new BatchEventArgs(batchId));
            }

        }

        /// <summary>
        /// Saves an open batch under a new folder and name; the XML backup flag is off, and
        /// BatchFileSaved is raised inside the lock after the save.
        /// </summary>
        public void SaveBatchTableAs(short batchId, string dataPath, string fileName)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "SaveBatchTableAs", CatVerbose);
            
            lock (LockObject) 
            {
                // Check that the batch exists
                if (!BatchFiles.Contains(batchId))
                {
                    throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
                }

                // Save and raise the BatchFileSaved event
                SaveBatchTableAs(batchId, dataPath, fileName, false);
                CommandContext.OnBatchFileSaved(new BatchEventArgs(batchId));
            }
        }

        /// <summary>
        /// Writes the batch as a .bin file in the results folder of dataPath, moving any file
        /// already there to a .save copy first.
        /// </summary>
        private void SaveBatchTableAs(short batchId, string dataPath, string fileName, bool saveXmlBak)
        {
            // Grab the old batch path before re-saving
            BatchFile batchFile = this.BatchFiles[batchId];
            // The old path is read before SaveAs so the old file can still be checked after the
            // batch file has been saved under its new name.
            string oldBatchPath = batchFile.BatchFilePath;

            // The extension is always replaced by .bin: Batch1.batch.xml becomes Batch1.batch.bin.
            string newBinFileName = Path.GetFileNameWithoutExtension(fileName) + ".bin";
            string newBinFileResultsPath = Path.Combine(dataPath, QuantResultsDir);

            // Make sure that the new bin file can be written, save .save file if the bin file exists
            MakeSureBatchFileCanBeWritten(newBinFileResultsPath, newBinFileName);
            batchFile.SaveAs(this, batchId, newBinFileResultsPath, newBinFileName, saveXmlBak);

            // Delete the old batch file if it is empty
            FileInfo oldFile = new FileInfo(oldBatchPath);
            // Only a zero-length old file is deleted; an old file with content stays on disk.
            if (oldFile.Exists && oldFile.Length == 0)
            {
                File.Delete(oldBatchPath);
            }
        }

        /// <summary>
        /// Moves an existing target file aside so the save never writes over it: Batch1.batch.bin
        /// in the folder becomes Batch1.batch.save there.
        /// </summary>
        private void MakeSureBatchFileCanBeWritten(string batchFilePath, string fileName)
        {
            string fullBatchFilePath = Path.Combine(batchFilePath, fileName);

            // If the file exists then rename the file to a .save file
            if (File.Exists(fullBatchFilePath))
            {
                string batchSaveFile = Path.Combine(batchFilePath, Path.GetFileNameWithoutExtension(fullBatchFilePath) + ".save");

                // Ready the .save file for overwrite
                if (File.Exists(batchSaveFile))
                {
                    File.Delete(batchSaveFile);
                }
                
                // Make the current bin file an archived .save file
                File.Move(fullBatchFilePath, batchSaveFile);
            }
        }

        /// <summary>
        /// Removes every row of every table and every batch file, with the closing and closed
        /// events raised outside the lock.
        /// </summary>
        public void CloseAllTables()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "CloseAllTables", CatVerbose);
            
            // One event argument object is shared by the Closing and Closed events.
            BatchEventArgs e = new BatchEventArgs(-1);

            // Raise the BatchFileClosing event with BatchId = -1 to indicate all batches are closing
            CommandContext.OnBatchFileClosing(e);

            // Clear all batch data
            lock (LockObject)
            {
                try
                {
                    SelfChanging = true;
                    // Clear runs with SelfChanging set so the change handlers ignore the mass
                    // removal; if it throws, SelfChanging is still reset and BatchFileClosed is
                    // not raised.
                    Clear();

                    batchFiles.Clear();
                }
                finally
                {
                    SelfChanging = false;
                }
            }
            
            // Raise the BatchFileClosed event with BatchId = -1 to indicate all batches are closed
            CommandContext.OnBatchFileClosed(e);
        }

        /// <summary>
        /// BatchFileClosing is raised before the id is checked, so listeners see Closing even for
        /// an unknown id, which then throws and BatchFileClosed is not raised.
        /// </summary>
        public void CloseBatchTable(short batchId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "CloseBatchTable", CatVerbose);

            BatchEventArgs e = new BatchEventArgs(batchId);

            // Raise the BatchFileClosing event for the batch that is closing
            CommandContext.OnBatchFileClosing(e);

            lock (LockObject)
            {
                try
                {
                    SelfChanging = true;

                    if (!batchFiles.Contains(batchId))
                    {
                        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
                    }
                    
                    // Retrieve all the batch rows for the batch that is closing
                    DataRow[] batchRows = Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId);
                    foreach(DataRow row in batchRows)
                    {
                        QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row;
                        Batch.RemoveBatchRow(batchRow);
                    }
                    
                    // Remove the batch file
                    batchFiles.Remove(batchId);
                }
                finally
                {
                    SelfChanging = false;
                }
            }

            // Raise the BatchFileClosed event
            CommandContext.OnBatchFileClosed(e);
        }

        /// <summary>
        /// Deletes the batch's peak and peak qualifier results and unlinks each compound's primary
        /// peak, then moves the batch to the ClientResults state; on any failure the deletions are
        /// rolled back and the exception rethrown.
        /// </summary>
        public void ClearResults(short batchId)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ClearResults", CatVerbose);

            // Accept any pending changes
            this.AcceptChanges();

            try
            {
                SelfChanging = true;

                // Turn off constraints so that we delete the children in any order
                this.EnforceConstraints = false;

                // Delete the Peaks
                DataRow[] rows = Peak.Select(SchemaConsts.PeakBatchID + "=" + batchId);
                foreach (DataRow row in rows)
                {
                    row.Delete();
                }

                // Delete the Peak Qualifiers
                rows = PeakQualifier.Select(SchemaConsts.PeakQualifierBatchID + "=" + batchId);
                foreach (DataRow row in rows)
                {
                    row.Delete();
                }

                // Set the PrimaryHitPeakID = null for all target compounds
                rows = TargetCompound.Select(SchemaConsts.TargetCompoundBatchID + "=" + batchId);
                foreach (DataRow row in rows)
                {
                    // Nulling the primary hit link keeps target compounds from pointing at peaks
                    // that no longer exist once constraints are enforced again.
                    row[SchemaConsts.TargetCompoundPrimaryHitPeakID] = System.DBNull.Value;
                }

                // Accept the changes and propagate them to the underlying dataset
                AcceptChanges();
                // The batch state changes only after the deletions have been committed.
                this.batchFiles[batchId].SetBatchState(BatchState.ClientResults);
            }
            catch (Exception)
            {
                // Roll back the deletions
                RejectChanges();
                throw;
            }
            finally
            {
                // Turning constraints back on can throw ConstraintException, and that exception
                // would leave this method.
                EnforceConstraints = true;
                SelfChanging = false;
            }

            // Accept the changes in case Reject changes blew anything away
            AcceptChanges();
        }
        #endregion

        /// <summary>
        /// Saves the new calibration reference sample for this sample (referred to by sampleRow) in the DataBase.
        /// Note that it does not update the member variable in BatchFile.
        /// </summary>
        /// <param name="sampleRow"></param>
        /// <param name="refSampleRow"></param>
        public void SetupCalibrationReference(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet.BatchRow refSampleRow)
        {
            // Update the row
            BeginChange();
            try
            {
                // The reference id is written even when the reference is the sample itself; then
                // the sample's calibration rows are kept.
                sampleRow.CalibrationReferenceSampleID = refSampleRow.SampleID;

                // If the row has a new standard, clear the calibration table so that the calibration is rebuilt from the method
                if (sampleRow != refSampleRow)
                {
                    // Every calibration level of every compound of this sample is removed from the
                    // Calibration table.
                    QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();
                    foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
                    {
                        foreach (QuantitationDataSet.CalibrationRow levelRow in compoundRow.GetCalibrationRows())
                        {
                            Calibration.RemoveCalibrationRow(levelRow);
                        }
                    }
                }
            }
            finally
            {
                // Runs in finally, so the batch is marked dirty even when the update throws.
                EndChange();
                batchFiles[sampleRow.BatchID].SetDirty(true);
            }
        }

        /// <summary>
        /// Applies the current method to every sample of one batch, raising ApplyMethodStarted, one
        /// MethodAppliedToSample event per sample, and ApplyMethodEnded.
        /// </summary>
        public void ApplyMethodToAllSamples(AppCommandContext context, short batchId)
        {
            DataRow[] batchRows = this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId);
            List<SampleRowId> sampleRowIds = new List<SampleRowId>();
            // First pass: collects the sample ids for the Started event and fills in missing
            // calibration references; an empty batch never reaches batchRows[0].
            foreach (DataRow row in batchRows)
            {
                QuantitationDataSet.BatchRow sampleRow = (QuantitationDataSet.BatchRow)row;
                sampleRowIds.Add(new SampleRowId(sampleRow.BatchID, sampleRow.SampleID));
                // A sample without a calibration reference takes the batch's first sample, which receives the method's levels.
                if (sampleRow.IsCalibrationReferenceSampleIDNull())
                    SetupCalibrationReference(sampleRow, (QuantitationDataSet.BatchRow)batchRows[0]);
            }
            
            // Qualifier limits are updated and integration parameter edits cleared once for the
            // whole batch, before any sample is applied.
            CommandContext.MethodDataSet.UpdateAllQualifierLimits();
            ClearIntegrationParamsModifications(batchId, context.MethodDataSet);

            // The same argument object is passed to the Started and Ended events.
            ApplyMethodEventArgs methodEventArgs = new ApplyMethodEventArgs(context.MethodDataSet, sampleRowIds);
            context.OnApplyMethodStarted(methodEventArgs);

            try
            {
                // Constraints stay off for all samples; they are checked once in finally through
                // SafeEnforceConstraints.
                this.EnforceConstraints = false;
                 
                // A fresh selection is taken instead of reusing the first pass's array.
                foreach (DataRow row in this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId))
                {
                    QuantitationDataSet.BatchRow sampleRow = (QuantitationDataSet.BatchRow)row;
                    // Sleep(0) gives the rest of the time slice to other ready threads between
                    // samples.
                    Thread.Sleep(0);
                    
                    // Apply the method to individual sample
                    ApplyMethodToSampleImpl(batchId, sampleRow.SampleID);
                    
                    Thread.Sleep(0);
                    context.OnMethodAppliedToSample(new ApplyMethodEventArgs(context.MethodDataSet, new SampleRowId[] { new SampleRowId(sampleRow.BatchID, sampleRow.SampleID) }));
                }

                // The method data set is marked clean only after every sample was applied without
                // an exception.
                CommandContext.MethodDataSet.SetDirty(null, false);
            }
            finally
            {
                SafeEnforceConstraints();
                
                // ApplyMethodToSample does not set the last applied time stamp and method origin; it is done here.
                BatchAttributes batchAttributes = this.BatchFiles[batchId].BatchAttributes;
                // Runs in finally, so the timestamp, method origin and ApplyMethodEnded are also
                // set when a sample fails.
                batchAttributes.DAMethodLastAppliedTimeStamp = DateTime.Now;
                batchAttributes.DAMethodPathFileNameOrigin = CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin;
                context.OnApplyMethodEnded(methodEventArgs);
            }
        }

        /// <summary>
        /// Applies the method to one sample with the same preparation as the batch-wide path but
        /// raises no events and leaves the batch's timestamp and method origin unchanged.
        /// </summary>
        public void ApplyMethodToSample(short batchId, short sampleId)
        {
            this.EnforceConstraints = false;

            try
            {
                // Clear any integration param modifications and any envelope limit modifications
                CommandContext.MethodDataSet.UpdateAllQualifierLimits();
                ClearIntegrationParamsModifications(batchId, CommandContext.MethodDataSet);

                ApplyMethodToSampleImpl(batchId, sampleId);
            }
            finally
            {
                SafeEnforceConstraints();
            }
        }

        /// <summary>
        /// Turns constraints on; if that throws ConstraintException, every Peak and PeakQualifier
        /// row with errors is removed and constraints are enforced once more, so errors in other
        /// tables still throw.
        /// </summary>
        private void SafeEnforceConstraints()
        {
            try
            {
                this.EnforceConstraints = true;
            }
            catch (ConstraintException)
            {
                // Remove the peak results that violate the constraints and enforce the constraints again.
                foreach (DataRow row in new ArrayList(this.Peak.Rows))
                {
                    if (row.HasErrors)
                        this.Peak.Rows.Remove(row);
                }

                foreach (DataRow row in new ArrayList(this.PeakQualifier.Rows))
                {
                    if (row.HasErrors)
                        this.PeakQualifier.Rows.Remove(row);
                }

                this.EnforceConstraints = true;
            }
        }

        /// <summary>
        /// Replaces one sample's compounds, qualifiers and, for reference samples, calibration
        /// levels with the method's rows, keeping kept manual integrations and edited integration
        /// parameters; any failure rolls back this data set and rethrows.
        /// </summary>
        private void ApplyMethodToSampleImpl(short batchId, short sampleId)
        {
            lock (LockObject)
            {
                try
                {
                    if (!batchFiles.Contains(batchId))
                    {
                        throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
                    }

                    MethodDataSet methodDataSet = CommandContext.MethodDataSet;
                    if (null == methodDataSet)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.MethodDataNotFound);
                    }
                    // Committing both data sets first makes the RejectChanges in the catch undo
                    // only this sample's apply.
                    methodDataSet.AcceptChanges();
                    AcceptChanges();

                    SampleRowId sampleRowId = new SampleRowId(batchId, sampleId);
                    SetDirty(sampleRowId, true);

                    QuantitationDataSet.BatchRow sampleRow = Batch.FindByBatchIDSampleID(batchId, sampleId);
                    // Both snapshots are taken before RemoveChildRows deletes the original rows.
                    QuantitationDataSet manualIntegrationResults = SaveManualIntegrationResults(sampleRow, methodDataSet);
                    QuantitationDataSet editedIntegrationParamsResults = SaveEditedIntegrationParameters(sampleRow, methodDataSet);
                    RemoveChildRows(sampleRowId);

                    // Rows merged in from the method get the batch and sample id of this sample.
                    DataRowChangeEventHandler quantitationDataSet_ChangeEventHandler = delegate(object sender, DataRowChangeEventArgs e)
                    {
                        // The method's rows are keyed with batch and sample id -1, as the lookups
                        // in SaveManualIntegrationResults show; each added row gets this sample's
                        // ids. The TargetCompound column names are used for all three tables, so
                        // each must have columns of those names.
                        if (DataRowAction.Add == e.Action)
                        {
                            e.Row[SchemaConsts.TargetCompoundBatchID] = batchId;
                            e.Row[SchemaConsts.TargetCompoundSampleID] = sampleId;
                        }
                    };

                    // SelfChanging keeps the table change handlers from turning the merged edits
                    // into commands.
                    this.SelfChanging = true;
                    try
                    {
                        TargetCompound.RowChanged += quantitationDataSet_ChangeEventHandler;
                        Calibration.RowChanged += quantitationDataSet_ChangeEventHandler;
                        TargetQualifier.RowChanged += quantitationDataSet_ChangeEventHandler;

                        TargetCompound.Merge(methodDataSet.TargetCompound);

                        // For standard addition or bracketing with the following calibration sample, each sample is its own calibration reference.
                        BatchAttributes methodBatchAttributes = methodDataSet.BatchAttributes;

                        if (methodBatchAttributes.StandardAddition ||
                            methodBatchAttributes.BracketingType == BracketingType.CalibrationSampleFollowingPrevious)
                        {
                            // Forcing the reference to the sample itself makes the next test merge
                            // the method's calibration levels into this sample.
                            sampleRow.CalibrationReferenceSampleID = sampleRow.SampleID;
                        }

                        // Calibration levels are merged only into a sample that is its own
                        // reference; other samples use their reference sample's levels.
                        if (!sampleRow.IsCalibrationReferenceSampleIDNull() && sampleRow.CalibrationReferenceSampleID == sampleRow.SampleID)
                        {
                            Calibration.Merge(methodDataSet.Calibration);
                        }

                        TargetQualifier.Merge(methodDataSet.TargetQualifier);

                        // These actions must occur after the method is merged into the sample.
                        RestoreEditedIntegrationParameters(sampleRow, editedIntegrationParamsResults);

                        // Saved peaks are copied value by value into new rows, since a row that
                        // belongs to another data set's table cannot be added here.
                        if (null != manualIntegrationResults)
                        {
                            // Now add all the M.I. results back in
                            foreach (System.Data.DataRow row in manualIntegrationResults.Peak.Rows)
                            {
                                QuantitationDataSet.PeakRow oldPeakRow = (QuantitationDataSet.PeakRow)row;
                                QuantitationDataSet.PeakRow newPeakRow = Peak.NewPeakRow();
                                foreach (System.Data.DataColumn c in Peak.Columns)
                                {
                                    newPeakRow[c.ColumnName] = oldPeakRow[c.ColumnName];
                                }
                                Peak.AddPeakRow(newPeakRow);
                            }

                            foreach (System.Data.DataRow row in manualIntegrationResults.PeakQualifier.Rows)
                            {
                                QuantitationDataSet.PeakQualifierRow oldPeakQualifierRow = (QuantitationDataSet.PeakQualifierRow)row;
                                QuantitationDataSet.PeakQualifierRow newPeakQualifierRow = PeakQualifier.NewPeakQualifierRow();
                                foreach (System.Data.DataColumn c in PeakQualifier.Columns)
                                {
                                    newPeakQualifierRow[c.ColumnName] = oldPeakQualifierRow[c.ColumnName];
                                }
                                PeakQualifier.AddPeakQualifierRow(newPeakQualifierRow);
                            }
                        }

                        // Update the expected conc. for each compound
                        // This section of code needs to be last or it clobbers changes made during synchronization.
                        if (!sampleRow.IsSampleTypeNull() && Enums.IsCalibrationOrQCOrCCSample(sampleRow.SampleType))
                        {
                            // A null level name matches only calibration rows whose LevelName
                            // reads as null.
                            string calLevelName = sampleRow.IsLevelNameNull() ? null : sampleRow.LevelName;

                            foreach (QuantitationDataSet.TargetCompoundRow targetRow in sampleRow.GetTargetCompoundRows())
                            {
                                // Reset the expected concentration
                                targetRow["ExpectedConcentration"] = System.DBNull.Value;
                                // Find the level
                                DataRow[] calRows = Calibration.Select(SchemaConsts.BatchBatchID + "=" + batchId + " AND CompoundID=" + targetRow.CompoundID);
                                foreach (DataRow row in calRows)
                                {
                                    QuantitationDataSet.CalibrationRow calRow = (QuantitationDataSet.CalibrationRow)row;
                                    if (calRow.LevelName == calLevelName)
                                    {
                                        targetRow.ExpectedConcentration = calRow.LevelConcentration;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Samples that are not calibration, QC or CC samples never keep an
                            // expected concentration.
                            foreach (QuantitationDataSet.TargetCompoundRow targetRow in sampleRow.GetTargetCompoundRows())
                            {
                                // Reset the expected concentration
                                targetRow["ExpectedConcentration"] = System.DBNull.Value;
                            }
                        }
                        // Update Batch Attributes
                        this.BatchFiles[batchId].SetBatchAttributes(methodDataSet.BatchAttributes, true);

                        // Update method name in the sample
                        string pathname = CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin;
                        // An empty or null method origin leaves the sample's method file and path
                        // names unchanged.
                        if (pathname != null && pathname != String.Empty)
                        {
                            sampleRow.DAMethodFileName = System.IO.Path.GetFileName(pathname);
                            sampleRow.DAMethodPathName = System.IO.Path.GetDirectoryName(pathname);
                        }

                        // Clear messages
                        sampleRow.QuantitationMessage = null;
                        // Quantitation results and messages are cleared, and missing transitions
                        // of compounds and qualifiers are filled from the method.
                        foreach (QuantitationDataSet.TargetCompoundRow targetRow in sampleRow.GetTargetCompoundRows())
                        {
                            ClearResultsInCompoundRow(targetRow);
                            targetRow.QuantitationMessage = null;

                            if (targetRow.IsTransitionNull())
                            {
                                methodDataSet.UpdateTransition(targetRow);
                            }

                            foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in targetRow.GetTargetQualifierRows())
                            {
                                qualifierRow.QuantitationMessage = null;

                                if (qualifierRow.IsTransitionNull())
                                {
                                    methodDataSet.UpdateTransition(qualifierRow);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The handlers are removed in finally so later row additions to these
                        // tables are not re-stamped with this sample's ids.
                        TargetCompound.RowChanged -= quantitationDataSet_ChangeEventHandler;
                        Calibration.RowChanged -= quantitationDataSet_ChangeEventHandler;
                        TargetQualifier.RowChanged -= quantitationDataSet_ChangeEventHandler;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Only this data set is rolled back; the method data set keeps the changes it
                    // accepted at the start.
                    RejectChanges();
                    throw;
                }
                finally
                {
                    SelfChanging = false;
                }
            }
        }

        /// <summary>
        /// Collects the sample's manual peaks that remain valid under the method into a detached
        /// data set; returns null when the method deleted compounds or qualifiers, when nothing is
        /// kept, or when an exception occurred before the copy was built.
        /// </summary>
        private QuantitationDataSet SaveManualIntegrationResults(QuantitationDataSet.BatchRow sampleRow, MethodDataSet methodDataSet)
        {
            // If the method changed the compound or qualifier ions then there would be nothing to put back so just return
            if (methodDataSet.CompoundsDeleted || methodDataSet.QualifiersDeleted)
            {
                return null;
            }

            QuantitationDataSet manualIntegrationResults = null;
            
            List<QuantitationDataSet.PeakRow> peaks = new List<QuantitationDataSet.PeakRow>();
            List<QuantitationDataSet.PeakQualifierRow> peakQualifiers = new List<QuantitationDataSet.PeakQualifierRow>();

            try
            {
                foreach (QuantitationDataSet.TargetCompoundRow oldTargetRow in sampleRow.GetTargetCompoundRows())
                {
                    // Method compounds are found under batch and sample id -1; a compound missing
                    // from the method keeps none of its peaks.
                    QuantitationDataSet.TargetCompoundRow newTargetRow = methodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID((short)-1, (short)-1, oldTargetRow.CompoundID);

                    if (null != newTargetRow)
                    {
                        if (KeepTargetPeak(oldTargetRow, newTargetRow))
                        {
                            QuantitationDataSet.PeakRow primaryPeakRow = FindPrimaryPeak(oldTargetRow);
                            if (null != primaryPeakRow)
                            {
                                peaks.Add(primaryPeakRow);
                            }
                        }
                        //loop over qualifiers and check if they are manually integrated. If so save those too, otherwise leave them out of the results to be re-integrated
                        foreach (QuantitationDataSet.TargetQualifierRow oldTargetQualifierRow in oldTargetRow.GetTargetQualifierRows())
                        {
                            //find corresponding new qualifier in new compound object
                            QuantitationDataSet.TargetQualifierRow newTargetQualifierRow = methodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID((short)-1, (short)-1, oldTargetQualifierRow.CompoundID, oldTargetQualifierRow.QualifierID);
                            // A kept qualifier brings all its peak qualifier rows and their parent
                            // peaks; Contains stops a parent peak from being added twice. A parent
                            // peak is saved this way even when the compound's own peak check
                            // failed.
                            if (null != newTargetQualifierRow && KeepQualifierPeak(oldTargetQualifierRow, newTargetQualifierRow))
                                foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in oldTargetQualifierRow.GetPeakQualifierRows())
                                {
                                    peakQualifiers.Add(peakQualifierRow);
                                    if (!peaks.Contains(peakQualifierRow.PeakRowParent))
                                    {
                                        peaks.Add(peakQualifierRow.PeakRowParent);
                                    }
                                }
                        }
                    }
                }
            
                if (peaks.Count > 0)
                {
                    // Constraints are off in the copy because only peaks and peak qualifiers are
                    // copied, without their parent target rows.
                    manualIntegrationResults = new QuantitationDataSet();
                    manualIntegrationResults.EnforceConstraints = false;

                    foreach (QuantitationDataSet.PeakRow oldPeakRow in peaks)
                    {
                        QuantitationDataSet.PeakRow newPeakRow = manualIntegrationResults.Peak.NewPeakRow();
                        foreach(System.Data.DataColumn column in manualIntegrationResults.Peak.Columns)
                        {
                            newPeakRow[column.ColumnName] = oldPeakRow[column.ColumnName];
                        }
                        manualIntegrationResults.Peak.AddPeakRow(newPeakRow);
                    }
                    
                    foreach (QuantitationDataSet.PeakQualifierRow oldPeakQualifierRow in peakQualifiers)
                    {
                        QuantitationDataSet.PeakQualifierRow newPeakQualifierRow = manualIntegrationResults.PeakQualifier.NewPeakQualifierRow();
                        foreach(System.Data.DataColumn column in manualIntegrationResults.PeakQualifier.Columns)
                        {
                            newPeakQualifierRow[column.ColumnName] = oldPeakQualifierRow[column.ColumnName];
                        }
                        manualIntegrationResults.PeakQualifier.AddPeakQualifierRow(newPeakQualifierRow);
                    }
                }
            }
            catch (Exception)
            {
            }

            return manualIntegrationResults;
        }

        //Keep the old target peak if it was manually integrated and the parameters that impact the trace are unchanged.
        private bool KeepTargetPeak(QuantitationDataSet.TargetCompoundRow batchCompoundRow, QuantitationDataSet.TargetCompoundRow methodCompoundRow)
        {
            QuantitationDataSet.PeakRow oldPeakRow = FindPrimaryPeak(batchCompoundRow);
            // Only a primary peak marked as manually integrated can be kept.
            bool keepTargetPeak = oldPeakRow != null && oldPeakRow.ManuallyIntegrated;

            if (keepTargetPeak)
            {
                // Check the signal type and scan type
                keepTargetPeak = SameSignalAndScanType(batchCompoundRow, methodCompoundRow);
                if (keepTargetPeak)
                {
                    // Check the RT against the new extraction window
                    keepTargetPeak = PeakRTInExtractionWindow(batchCompoundRow, methodCompoundRow);
                }
            }

            // If the trace parameters are invalid then remove the manual integration
            if (keepTargetPeak && "MS" == batchCompoundRow.SignalType)
            {
                 // For MS signals, the m/z and both extraction window limits and their units must
                 // be identical in batch and method.
                 keepTargetPeak = batchCompoundRow.MZ == methodCompoundRow.MZ &&
                     batchCompoundRow.MZExtractionWindowFilterLeft == methodCompoundRow.MZExtractionWindowFilterLeft &&
                     batchCompoundRow.MZExtractionWindowFilterRight == methodCompoundRow.MZExtractionWindowFilterRight &&
                     batchCompoundRow.MZExtractionWindowUnits == methodCompoundRow.MZExtractionWindowUnits;

                 // Selected m/z counts as equal when both are null or both are set and equal; one
                 // null and one set gives false.
                 bool selectedMzEquals = (batchCompoundRow.IsSelectedMZNull() == methodCompoundRow.IsSelectedMZNull() && 
                                          batchCompoundRow.IsSelectedMZNull())
                                             || (!batchCompoundRow.IsSelectedMZNull() && !methodCompoundRow.IsSelectedMZNull() && batchCompoundRow.SelectedMZ == methodCompoundRow.SelectedMZ);
                 keepTargetPeak = keepTargetPeak && selectedMzEquals;
            }

            return keepTargetPeak;
        }

        /// <summary>
        /// Keeps a qualifier's peaks when any of its peak qualifiers is manually integrated and its
        /// trace settings match the method; unlike the target check, retention time is not
        /// compared.
        /// </summary>
        private bool KeepQualifierPeak(QuantitationDataSet.TargetQualifierRow batchQualifierRow, QuantitationDataSet.TargetQualifierRow methodQualifierRow)
        {
            bool keepQualifierPeak = false;
            //check each qualifier peak - if any are manually integrated set keepQualifierPeak = true
            foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in batchQualifierRow.GetPeakQualifierRows())
            {
                if (peakQualifierRow.ManuallyIntegrated)
                {
                    QuantitationDataSet.TargetCompoundRow batchCompoundRow = batchQualifierRow.TargetCompoundRowParent;
                    QuantitationDataSet.TargetCompoundRow methodCompoundRow = methodQualifierRow.TargetCompoundRowParent;

                    keepQualifierPeak = SameSignalAndScanType(batchCompoundRow, methodCompoundRow);
                    if (keepQualifierPeak && "MS" == batchCompoundRow.SignalType)
                    {
                        keepQualifierPeak = batchQualifierRow.MZ == methodQualifierRow.MZ &&
                        batchQualifierRow.MZExtractionWindowFilterLeft == methodQualifierRow.MZExtractionWindowFilterLeft &&
                        batchQualifierRow.MZExtractionWindowFilterRight == methodQualifierRow.MZExtractionWindowFilterRight &&
                        batchQualifierRow.MZExtractionWindowUnits == methodQualifierRow.MZExtractionWindowUnits;

                        bool selectedMzEquals = (batchQualifierRow.IsSelectedMZNull() == methodQualifierRow.IsSelectedMZNull() &&
                                                 batchQualifierRow.IsSelectedMZNull())
                                                    || (!batchQualifierRow.IsSelectedMZNull() && !methodQualifierRow.IsSelectedMZNull() && batchQualifierRow.SelectedMZ == methodQualifierRow.SelectedMZ);
                        keepQualifierPeak = keepQualifierPeak && selectedMzEquals;
                    }
                    // Stops at the first manual peak that passes; a manual peak that fails leaves
                    // the flag false, and the loop goes on to the next peak.
                    if (keepQualifierPeak) break;
                }
            }

            return keepQualifierPeak; 
        }

        /// <summary>
        /// Only the batch row's SignalType selects the branch: MS compares scan types, anything
        /// else compares signal name and instance, where two nulls count as equal.
        /// </summary>
        private bool SameSignalAndScanType(QuantitationDataSet.TargetCompoundRow batchCompoundRow, QuantitationDataSet.TargetCompoundRow methodCompoundRow)
        {
            bool sameSignalAndScanType = false;
            if ("MS" == batchCompoundRow.SignalType)
            {
                sameSignalAndScanType = batchCompoundRow.ScanType == methodCompoundRow.ScanType;
            }
            else
            {
                bool signalNameEquals = (batchCompoundRow.IsSignalNameNull() == methodCompoundRow.IsSignalNameNull() &&
                                         batchCompoundRow.IsSignalNameNull())
                                                || (!batchCompoundRow.IsSignalNameNull() && !methodCompoundRow.IsSignalNameNull() && batchCompoundRow.SignalName == methodCompoundRow.SignalName);
                bool signalInstanceEquals = (batchCompoundRow.IsSignalInstanceNull() == methodCompoundRow.IsSignalInstanceNull() &&
                                             batchCompoundRow.IsSignalInstanceNull())
                                                || (!batchCompoundRow.IsSignalInstanceNull() && !methodCompoundRow.IsSignalInstanceNull() && batchCompoundRow.SignalInstance == methodCompoundRow.SignalInstance);
                sameSignalAndScanType = signalNameEquals && signalInstanceEquals;
            }
            return sameSignalAndScanType;
        }

        /// <summary>
        /// Tests the batch compound's RetentionTime against the method's recognition window; a null
        /// batch retention time counts as inside.
        /// </summary>
        private bool PeakRTInExtractionWindow(QuantitationDataSet.TargetCompoundRow batchCompoundRow, QuantitationDataSet.TargetCompoundRow methodCompoundRow)
        {
            // Check for within RT delta
            bool inRtRange = true;
            if (!batchCompoundRow.IsRetentionTimeNull())
            {
                double methodCompoundRT = methodCompoundRow.RetentionTime;
                double methodRetentionTimeDeltaMin;
                double methodRetentionTimeDeltaMax;
                // Example in minutes: RT 10.0 with left 0.2 and right 0.3 gives 9.8 to 10.3.
                if (methodCompoundRow.RetentionTimeDeltaUnits == RTRecognitionWindowUnits.Minutes.ToString())
                {
                    methodRetentionTimeDeltaMin = methodCompoundRow.LeftRetentionTimeDelta;
                    methodRetentionTimeDeltaMax = methodCompoundRow.RightRetentionTimeDelta;
                }
                else // Percent
                {
                    // Any unit other than Minutes is taken as percent: RT 10.0 with left and right
                    // 5 gives deltas of 0.5 and a window of 9.5 to 10.5.
                    double percentMethodCompoundTime = methodCompoundRT / 100.0;
                    methodRetentionTimeDeltaMin = methodCompoundRow.LeftRetentionTimeDelta * percentMethodCompoundTime;
                    methodRetentionTimeDeltaMax = methodCompoundRow.RightRetentionTimeDelta * percentMethodCompoundTime;
                }
                
                double minMethodCompoundRT = methodCompoundRT - methodRetentionTimeDeltaMin;
                double maxMethodCompoundRT = methodCompoundRT + methodRetentionTimeDeltaMax;
                inRtRange = batchCompoundRow.RetentionTime >= minMethodCompoundRT && batchCompoundRow.RetentionTime <= maxMethodCompoundRT;
            }

            return inRtRange;
        }

        /// <summary>
        /// Clear all fields that relate to the results of a quantitation analysis.
        /// </summary>
        public static void ClearResultsInCompoundRow(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Expected concentration, peaks and messages are left untouched here; the callers
            // reset those themselves.
            compoundRow["AverageRelativeRetentionTime"] = DBNull.Value;
            compoundRow["AverageResponseFactor"] = DBNull.Value;
            compoundRow.CurveFitFormula = null;
            compoundRow["CurveFitLimitLow"] = DBNull.Value;
            compoundRow["CurveFitLimitHigh"] = DBNull.Value;
            compoundRow["CurveFitR2"] = DBNull.Value;
            compoundRow.CurveFitStatus = null;
            compoundRow.OutlierAverageResponseFactor = null;
            compoundRow.OutlierCCAverageResponseFactor = null;
            compoundRow.OutlierCCRelativeResponseFactor = null;
            compoundRow.OutlierCustomCalculation = null;
            compoundRow.OutlierMinimumCurveFitR2 = null;
            compoundRow.OutlierRelativeResponseFactor = null;
            compoundRow.OutlierResponseCheckBelowLimit = null;
            compoundRow.OutlierResponseFactor = null;
            compoundRow["UserCustomCalculation"] = DBNull.Value;
        }

        /// <summary>
        /// Fetch IP params that have been modified since the last time the method was applied. This is done
        /// so the modifications may be reapplied after all IP's are set to the values in the method.
        /// </summary>
        /// <returns>null if none has modifications</returns>
        private QuantitationDataSet SaveEditedIntegrationParameters(QuantitationDataSet.BatchRow sampleRow, MethodDataSet methodDataSet)
        {
            // Copies the sample's compound and qualifier rows flagged as having modified
            // integration parameters into a detached data set; nothing is saved when the method
            // deleted compounds, and qualifiers are also skipped when it deleted qualifiers.
            QuantitationDataSet editedIntegrationParamsDS = null;

            List<QuantitationDataSet.TargetCompoundRow> modifiedCompoundRows = new List<QuantitationDataSet.TargetCompoundRow>();
            List<QuantitationDataSet.TargetQualifierRow> modifiedQualifierRows = new List<QuantitationDataSet.TargetQualifierRow>();

            if (!methodDataSet.CompoundsDeleted)
            {
                foreach (QuantitationDataSet.TargetCompoundRow oldTargetRow in sampleRow.GetTargetCompoundRows())
                {
                    if (!oldTargetRow.IsIntegrationParametersModifiedNull() && oldTargetRow.IntegrationParametersModified)
                    {
                        modifiedCompoundRows.Add(oldTargetRow);
                    }
                    if (!methodDataSet.QualifiersDeleted)
                    {
                        foreach (QuantitationDataSet.TargetQualifierRow oldTargetQualifierRow in oldTargetRow.GetTargetQualifierRows())
                        {
                            if (!oldTargetQualifierRow.IsIntegrationParametersModifiedNull() && oldTargetQualifierRow.IntegrationParametersModified)
                            {
                                modifiedQualifierRows.Add(oldTargetQualifierRow);
                            }
                        }
                    }
                }
            }
            
            if (modifiedCompoundRows.Count > 0 || modifiedQualifierRows.Count > 0)
            {
                editedIntegrationParamsDS = new QuantitationDataSet();
                // Constraints are off in the copy because the qualifier rows are copied without
                // their parent rows.
                editedIntegrationParamsDS.EnforceConstraints = false;

                foreach (QuantitationDataSet.TargetCompoundRow targetRow in modifiedCompoundRows)
                {
                    QuantitationDataSet.TargetCompoundRow newTargetRow = editedIntegrationParamsDS.TargetCompound.NewTargetCompoundRow();
                    foreach (System.Data.DataColumn column in editedIntegrationParamsDS.TargetCompound.Columns)
                    {
                        // Copy all the column values from the old TargetCompoundRow to the new TargetCompoundRow
                        newTargetRow[column.ColumnName] = targetRow[column.ColumnName];
                    }
                    editedIntegrationParamsDS.TargetCompound.AddTargetCompoundRow(newTargetRow);
                }

                foreach (QuantitationDataSet.TargetQualifierRow targetRow in modifiedQualifierRows)
                {
                    QuantitationDataSet.TargetQualifierRow newTargetRow = editedIntegrationParamsDS.TargetQualifier.NewTargetQualifierRow();
                    foreach (System.Data.DataColumn column in editedIntegrationParamsDS.TargetQualifier.Columns)
                    {
                        // Copy all the column values from the old TargetQualifierRow to the new TargetQualifierRow
                        newTargetRow[column.ColumnName] = targetRow[column.ColumnName];
                    }
                    editedIntegrationParamsDS.TargetQualifier.AddTargetQualifierRow(newTargetRow);
                }
            }

            return editedIntegrationParamsDS;
        }

        // Reset the modified integration parameters in the method to those of batch rows whose parameters were not modified.
        private void ClearIntegrationParamsModifications(short batchId, MethodDataSet methodDataSet)
        {
            // The method data set's SelfChanging value is saved and restored, so a caller that
            // already set it keeps it.
            bool selfChanging = methodDataSet.SelfChanging;
            try
            {
                methodDataSet.SelfChanging = true;
                // Pending method edits are committed first, so the changes made below are the only
                // pending ones.
                methodDataSet.AcceptChanges();

                foreach (QuantitationDataSet.TargetCompoundRow methodTargetRow in methodDataSet.TargetCompound.Rows)
                {
                    if (!methodTargetRow.IsIntegrationParametersModifiedNull() && methodTargetRow.IntegrationParametersModified)
                    {
                        // The first batch row of this compound with unmodified parameters, from
                        // any sample of the batch, supplies the integrator and parameters; with no
                        // such row the method row stays flagged as modified.
                        QuantitationDataSet.TargetCompoundRow[] targetRows = this.FindCompoundRowsWithUnmodifiedIntegrationParameters(batchId, methodTargetRow.CompoundID);
                        if (targetRows.Length > 0)
                        {
                            methodTargetRow.Integrator = targetRows[0].Integrator;
                            methodTargetRow.IntegrationParameters = targetRows[0].IsIntegrationParametersNull() ? null : targetRows[0].IntegrationParameters;
                            methodTargetRow.IntegrationParametersModified = false;
                        }
                    }
                }

                foreach (QuantitationDataSet.TargetQualifierRow methodTargetQualifierRow in methodDataSet.TargetQualifier.Rows)
                {
                    if (!methodTargetQualifierRow.IsIntegrationParametersModifiedNull() && methodTargetQualifierRow.IntegrationParametersModified)
                    {
                        QuantitationDataSet.TargetQualifierRow[] targetQualifierRows = this.FindQualifierRowsWithUnmodifiedIntegrationParameters(batchId, methodTargetQualifierRow.CompoundID, methodTargetQualifierRow.QualifierID);
                        if (targetQualifierRows.Length > 0)
                        {
                            methodTargetQualifierRow.IntegrationParameters = targetQualifierRows[0].IsIntegrationParametersNull() ? null : targetQualifierRows[0].IntegrationParameters;
                            methodTargetQualifierRow.IntegrationParametersModified = false;
                        }
                    }
                }
            }
            finally
            {
                methodDataSet.SelfChanging = selfChanging;
            }
        }

        /// <summary>
        /// Return target compound rows where the IP in the batch have not been modified since the last apply.
        /// This includes rows where the Modification flag has not been set.
        /// </summary>
        public QuantitationDataSet.TargetCompoundRow[] FindCompoundRowsWithUnmodifiedIntegrationParameters(short batchId, short compoundId)
        {
            // The filter counts a null modification flag as unmodified, so rows whose flag was
            // never set are included.
            QuantitationDataSet.TargetCompoundRow[] targetRows = (QuantitationDataSet.TargetCompoundRow[])TargetCompound.Select
                                                                 (
                                                                     "BatchID=" + batchId +
                                                                         " AND CompoundID=" + compoundId +
                                                                     " AND (NOT IntegrationParametersModified OR IntegrationParametersModified IS NULL)"
                                                                 );
            return targetRows;
        }

        /// <summary>
        /// Return target qualifier rows where the IP in the batch have not been modified since the last apply.
        /// This includes rows where the Modification flag has not been set.
        /// </summary>
        public QuantitationDataSet.TargetQualifierRow[] FindQualifierRowsWithUnmodifiedIntegrationParameters(short batchId, short compoundId, short qualifierId)
        {
            // Same rule as the compound lookup, narrowed by qualifier id.
            QuantitationDataSet.TargetQualifierRow[] targetRows = (QuantitationDataSet.TargetQualifierRow[])TargetQualifier.Select
                                                                     (
                                                                         "BatchID=" + batchId +
                                                                             " AND CompoundID=" + compoundId +
                                                                             " AND QualifierID=" + qualifierId +
                                                                         " AND (NOT IntegrationParametersModified OR IntegrationParametersModified IS NULL)"
                                                                     );
            return targetRows;
        }

        private void RestoreEditedIntegrationParameters(QuantitationDataSet.BatchRow sampleRow, QuantitationDataSet editedDS)
        {
            // A null set means no edits were saved, so nothing is restored.
            if (null != editedDS)
            {
                try
                {
                    // Column events are suppressed while the saved values are written back, and
                    // turned on again in finally.
                    ColumnEventsDisabled = true;

                    foreach (QuantitationDataSet.TargetCompoundRow editedTargetRow in editedDS.TargetCompound.Rows)
                    {
                        // Saved rows are found again by the sample's batch id and their own sample
                        // and compound ids; compounds not merged from the method are skipped.
                        QuantitationDataSet.TargetCompoundRow targetRow = TargetCompound.FindByBatchIDSampleIDCompoundID(sampleRow.BatchID, editedTargetRow.SampleID, editedTargetRow.CompoundID);
                        if (null != targetRow)
                        {
                            targetRow.Integrator = editedTargetRow.Integrator;
                            targetRow.IntegrationParameters = editedTargetRow.IsIntegrationParametersNull() ? null : editedTargetRow.IntegrationParameters;
                            targetRow.IntegrationParametersModified = true;
                        }
                    }

                    foreach (QuantitationDataSet.TargetQualifierRow editedTargetQualifierRow in editedDS.TargetQualifier.Rows)
                    {
                        QuantitationDataSet.TargetQualifierRow targetQualifierRow = TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(sampleRow.BatchID, editedTargetQualifierRow.SampleID, editedTargetQualifierRow.CompoundID, editedTargetQualifierRow.QualifierID);
                        if (null != targetQualifierRow)
                        {
                            targetQualifierRow.IntegrationParameters = editedTargetQualifierRow.IsIntegrationParametersNull() ? null : editedTargetQualifierRow.IntegrationParameters;
                            targetQualifierRow.IntegrationParametersModified = true;
                        }
                    }
                }
                finally
                {
                    ColumnEventsDisabled = false;
                }
            }
        }

        /// <summary>
        /// Picks a sample with target compounds, preferring Calibration, QC or CC samples, then
        /// plain samples, then any sample of the batch; returns null when none has compounds.
        /// </summary>
        public QuantitationDataSet.BatchRow GetMethodSample(short batchId)
        {
            QuantitationDataSet.BatchRow sampleRow = null;

            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])Batch.Select(
                "BatchID=" + batchId + " AND (SampleType='Calibration' OR SampleType='QC' OR SampleType='CC')");

            sampleRow = GetMethodSample(sampleRows);

            if (null == sampleRow)
            {
                sampleRows = (QuantitationDataSet.BatchRow[])Batch.Select(
                    "BatchID=" + batchId + " AND SampleType='Sample'");

                sampleRow = GetMethodSample(sampleRows);

                // Grab any sample available.
                if(null == sampleRow)
                {
                    sampleRows = (QuantitationDataSet.BatchRow[])Batch.Select("BatchID=" + batchId);
                    sampleRow = GetMethodSample(sampleRows);
                }
            }

            return sampleRow;
        }

        /// <summary>
        /// Scans the candidates from the end, so the last one in Select order that has target
        /// compounds wins; an empty array gives null.
        /// </summary>
        private QuantitationDataSet.BatchRow GetMethodSample(QuantitationDataSet.BatchRow[] candidateSampleRows)
        {
            QuantitationDataSet.BatchRow sampleRow = null;
            for (int i = candidateSampleRows.Length-1; i >= 0; i--)
            {
                QuantitationDataSet.BatchRow candidateRow = candidateSampleRows[i];
                if (candidateRow.GetTargetCompoundRows().Length > 0)
                {
                    sampleRow = candidateRow;
                    break;
                }
            }

            return sampleRow;
        }


        /// <summary>
        /// Adds the imported samples to the batch, assigns sample ids and orders the samples by acquisition date/time.
        /// </summary>
        /// <param name="addedSampleRows"></param>
        public void AddSamplesSortByAcqDate(QuantitationDataSet.BatchRow[] addedSampleRows)
        {
            // Renumbering re-keys result rows of the non-editable tables, a change of the data
            // set itself; AssignSampleID re-keys child rows before their parent, so constraints
            // stay off until all rows hold their new ids.
            bool selfChanging = SelfChanging;
            try
            {
                SelfChanging = true;
                EnforceConstraints = false;
                List<QuantitationDataSet.BatchRow> addedSamplesList = new List<QuantitationDataSet.BatchRow>(addedSampleRows);

                // calculate total samples
                int numSamples = Batch.Rows.Count + addedSamplesList.Count;
                
                List<QuantitationDataSet.BatchRow> totalSamplesList = new List<QuantitationDataSet.BatchRow>(numSamples);

                // add the existing samples
                QuantitationDataSet.BatchRow[] existingSamples = (QuantitationDataSet.BatchRow[])Batch.Select();
                totalSamplesList.AddRange(existingSamples);
                
                // add the new samples
                totalSamplesList.AddRange(addedSampleRows);
                
                short highestPossibleSampleid = 16383;
                
                // Example: 16000 existing rows plus 400 added gives 16400, which is not below
                // 16383, so the call throws before any id changes.
                if (numSamples >= (int)highestPossibleSampleid)
                {
                    throw new ApplicationCommandException(string.Format(ExceptionMessages.TooManySamples, numSamples, highestPossibleSampleid));
                }
                
                // get the set of used sampleIDs
                List<short> sampleIdsAvailable = new List<short>(totalSamplesList.Count);
                foreach (QuantitationDataSet.BatchRow sample in totalSamplesList)
                {
                    sampleIdsAvailable.Add(sample.SampleID);
                }

                // Move every sample to an unused id above the sample count so the final ids can be assigned without collisions
                foreach (QuantitationDataSet.BatchRow sample in totalSamplesList)
                {
                    // Moves each sample to the lowest free id at or above the sample count.
                    // Example: ids 0, 1, 2 give a count of 3, so they move to 3, 4 and 5; the
                    // final ids 0 to 2 can then be given without clashing.
                    for (short possibleId = (short)numSamples; possibleId < short.MaxValue; possibleId++)
                    {
                        // if available
                        if (!sampleIdsAvailable.Contains(possibleId))
                        {
                            // swap the items
                            sampleIdsAvailable.Remove(sample.SampleID);
                            sampleIdsAvailable.Add(possibleId);
                            AssignSampleID(sample, possibleId); // <-AssignSampleID, as opposed to sample.SampleId, so onscreen changes.
                            break;
                        }
                    }
                }

                // Sort samples by acq datetime
                List<QuantitationDataSet.BatchRow> acqDateSortList = new List<QuantitationDataSet.BatchRow>(numSamples);
                List<QuantitationDataSet.BatchRow> nullAcqList = new List<QuantitationDataSet.BatchRow>();
                foreach (QuantitationDataSet.BatchRow sample in totalSamplesList)
                {
                    // Samples without an acquisition time are kept apart so the sort only compares
                    // real times.
                    if (!sample.IsAcqDateTimeNull())
                        acqDateSortList.Add(sample);
                    else
                        nullAcqList.Add(sample);
                }

                // List.Sort is unstable, so samples with equal times may end up in any order.
                acqDateSortList.Sort(new SampleComparer());

                // Put the rows without an AcqDateTime before the rows with one
                QuantitationDataSet.BatchRow[] inAcqOrder = new QuantitationDataSet.BatchRow[numSamples];
                short nextLoc = 0;
                foreach (QuantitationDataSet.BatchRow sampleRow in nullAcqList)
                {
                    inAcqOrder[nextLoc++] = sampleRow;
                }
                foreach (QuantitationDataSet.BatchRow sampleRow in acqDateSortList)
                {
                    inAcqOrder[nextLoc++] = sampleRow;
                }

                // The cast is within range since numSamples was checked against the limit above.
                short numberOfSamples = (short)numSamples;

                // Make sure the sample rows are added in sample order
                for (nextLoc = 0; nextLoc < numberOfSamples; nextLoc++)
                {
                    QuantitationDataSet.BatchRow row = inAcqOrder[nextLoc];
                    // Existing rows are re-keyed through AssignSampleID, which also moves their
                    // child rows; new rows are not in Batch yet, so their id is set and they are
                    // added.
                    if (!addedSamplesList.Contains(row))
                    {
                        // Existing row: reassign its sample ID
                        AssignSampleID(row, nextLoc);
                    }
                    else
                    {
                        // New row: set the sample ID and add the row.
                        row.SampleID = nextLoc;
                        Batch.AddBatchRow(row);
                    }
                }
            }
            finally
            {
                EnforceConstraints = true;
                SelfChanging = selfChanging;
                // Only the batch of the first added row is marked dirty; an empty array marks
                // none.
                if (addedSampleRows.Length > 0)
                {
                    short batchId = addedSampleRows[0].BatchID;
                    BatchFiles[batchId].SetDirty(true);
                }
            }
        }

        /// <summary>
        /// Find the first unused sampleID for a batch
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        internal short GetNewSampleId(short batchId)
        {
            // Returns the lowest unused id: with ids 0, 1 and 3 used, it returns 2. Throws
            // ApplicationException when every id up to short.MaxValue - 1 is used.
            for (short sampleId = 0; sampleId < short.MaxValue; sampleId++)
            {
                QuantitationDataSet.BatchRow row = Batch.FindByBatchIDSampleID(batchId, sampleId);
                if (null == row) return sampleId;
            }

            throw new ApplicationException();
        }

        #region Results Support

        #region Fix Y-Scale Support

#region GetFixedYScaleForChromatogram implementation

        /// <summary>
        /// These overloads use the lowest calibration level by default.
        /// </summary>
        public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId)
        {
            return this.GetFixedYScaleForChromatogram(batchId, sampleId, compoundId, true);
        }
        public double GetFixedYScaleForChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return GetFixedYScaleForChromatogram(compoundRow, true);
        }
        /// <summary>
        /// A compound that cannot be found throws TargetCompoundNotFound.
        /// </summary>
        public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId, bool useLowestCalLevel)
        {
            QuantitationDataSet.TargetCompoundRow compoundRow = TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
            if (null == compoundRow)
            {
                throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            }
            return GetFixedYScaleForChromatogram(compoundRow, useLowestCalLevel);
        }
        public double GetFixedYScaleForChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow, bool useLowestCalLevel)
        {
            // Calibration levels are read from the compound's calibration reference sample, not
            // from the compound's own sample.
            QuantitationDataSet.CalibrationRow[] calRows = (QuantitationDataSet.CalibrationRow[])Calibration.Select(
                "BatchID=" + compoundRow.BatchID +
                " AND SampleID=" + compoundRow.BatchRowParent.CalibrationReferenceSampleID +
                " AND CompoundID=" + compoundRow.CompoundID);
            
            // Despite its name, the value holds the highest response when useLowestCalLevel is
            // false.
            double lowestCalRepsonse = useLowestCalLevel ? FindLowestCalResponse(calRows) : FindHighestCalResponse(calRows);

            double yScale = 0;
            // see if the compound is quantitated by height and use peak height if it is, otherwise use peak area
            if (!compoundRow.IsQuantitateByHeightNull() && compoundRow.QuantitateByHeight)
            {
                yScale = lowestCalRepsonse;
            }
            else
            {
                // An area response is turned into a height with the height/area ratio of the
                // compound's largest peak. Example: response 2000 with largest area 50000 and
                // height 10000 gives ratio 0.2 and scale 400.
                double peakHeightAreaRatio = EstimatePeakHeightAreaRatio(compoundRow.CompoundID);
                yScale = lowestCalRepsonse * peakHeightAreaRatio;
            }
            return yScale;
        }

        /// <summary>
        /// Takes the largest response among enabled levels that have one; if none qualify, the
        /// start value remains and the method throws.
        /// </summary>
        private static double FindHighestCalResponse(QuantitationDataSet.CalibrationRow[] calRows)
        {
            double response = double.MinValue;
            foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                if (!calRow.IsLevelResponseNull() && calRow.LevelEnable)
                {
                    if (calRow.LevelResponse > response)
                    {
                        response = calRow.LevelResponse;
                    }
                }
            }
            if (response == double.MinValue)
            {
                throw new ApplicationCommandException(ExceptionMessages.FailedToFindFixedYScale);
            }
            return response;
        }

        /// <summary>
        /// Same as the highest search with the comparison reversed; no enabled level with a
        /// response throws.
        /// </summary>
        private static double FindLowestCalResponse(QuantitationDataSet.CalibrationRow[] calRows)
        {
            double response = double.MaxValue;
            foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
            {
                if (!calRow.IsLevelResponseNull() && calRow.LevelEnable)
                {
                    if (calRow.LevelResponse < response)
                    {
                        response = calRow.LevelResponse;
                    }
                }
            }
            if (response == double.MaxValue)
            {
                throw new ApplicationCommandException(ExceptionMessages.FailedToFindFixedYScale);
            }
            return response;
        }

        /// <summary>
        /// Searches the primary peak of this compound in every Batch row, across all open batches,
        /// and keeps the height of the largest area; with no positive area the ratio is NaN, which
        /// makes the y scale NaN.
        /// </summary>
        private double EstimatePeakHeightAreaRatio(short compoundId)
        {
            double maxArea = 0;
            double maxHeight = 0;
            // Look through the TargetCompounds to find the one with the largest area. 
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])Batch.Select();

            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                QuantitationDataSet.TargetCompoundRow targetRow = TargetCompound.FindByBatchIDSampleIDCompoundID(batchRow.BatchID, batchRow.SampleID, compoundId);
                QuantitationDataSet.PeakRow peakRow = FindPrimaryPeak(targetRow);
                if (null != peakRow && !peakRow.IsAreaNull() && !peakRow.IsHeightNull())
                {
                    if (peakRow.Area > maxArea)
                    {
                        maxArea = peakRow.Area;
                        maxHeight = peakRow.Height;
                    }
                }
            }

            double peakHeightAreaRatio = double.NaN;
            if (maxArea > 0)
                peakHeightAreaRatio = maxHeight / maxArea;

            return peakHeightAreaRatio;
        }
#endregion GetFixedYScaleForChromatogram implementation

#endregion

        #endregion

        #region Class SampleComparer
        /// <summary>
        /// Orders samples by acquisition time, placing a null time before any value; the same row
        /// compares equal to itself.
        /// </summary>
        private class SampleComparer : IComparer<QuantitationDataSet.BatchRow>
        {
            public int Compare(QuantitationDataSet.BatchRow x, QuantitationDataSet.BatchRow y)
            {
                // Two different rows that both lack a time compare equal.
                int val = 0;
                
                if (x != y)
                {
                    // Sorted on acq time
                    if (!x.IsAcqDateTimeNull())
                    {
                        if (!y.IsAcqDateTimeNull())
                        {
                            val = x.AcqDateTime.CompareTo(y.AcqDateTime);
                        }
                        else
                        {
                            // Null are before values
                            val = 1;
                        }
                    }
                    else if (!y.IsAcqDateTimeNull())
                    {
                        val = -1;
                    }
                }
                return val;
            }
        }
        #endregion

        /// <summary>
        /// Delegate types whose signatures match ApplyMethodToSample, the single batch id
        /// operations such as CloseBatchTable, CloseAllTables, OpenBatchTable and the public
        /// SaveBatchTableAs.
        /// </summary>
        private delegate void ApplyMethodToSampleMethod(short batchId, short sampleId);
        private delegate void BatchTableMethod(short batchId);
        private delegate void CloseAllTablesMethod();
        private delegate short OpenBatchTableMethod(string dataPath, string fileName, bool readOnly);
        private delegate void SaveBatchAsMethod(short batchId, string dataPath, string fileName);
    }
}

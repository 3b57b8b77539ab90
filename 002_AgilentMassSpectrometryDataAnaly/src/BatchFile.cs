/*
 * Owns the open file handle for one batch and moves batch data between that file and a
 * BatchDataSet. The data is stored as XML or binary, chosen by a .bin suffix on the file name. The
 * constructor opens or creates the file and stores any open failure in Exception instead of
 * throwing, so the owner must check it. Load reads from the stream, Save rewrites the whole file
 * through a temporary file, and SaveAs points the object at a new file and calls Save. Dispose
 * takes the lock object shared with the owning BatchFiles collection, and deletes a file this
 * object created but never saved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Security;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public sealed class BatchFile : MarshalByRefObject
	{
		private const string CatBase    = "AppCommand.BatchFile";
		private const string CatError   = "[ERROR] AppCommand.BatchFile";
		private const string CatWarning = "[WARNING] AppCommand.BatchFile";
		private const string CatVerbose = "[VERBOSE] AppCommand.BatchFile";

        public const string BINARY_FILE_EXT = ".bin";

		/// <summary>
		/// Lock shared with the owning collection; Dispose holds it while it closes the stream and
		/// deletes a new file.
		/// </summary>
		private object lockObject;
		private short batchId;
		private string dataPath;
		private string batchFilePath;
		private string fileName;
		/// <summary>
		/// True when the file did not exist at construction, and stays true until a Save succeeds;
		/// while it is true, Dispose deletes the file.
		/// </summary>
		private bool isNewFile;
		private bool dirty;
		private bool isSingleSample;
		private FileStream stream;
		/// <summary>
		/// Open failure caught by the constructor; null when the stream opened.
		/// </summary>
		private Exception exception;
		private BatchAttributes batchAttributes = new BatchAttributes();
		private bool isReadOnly;
        /// <summary>
        /// Set from the .bin suffix of the file name; SaveAs sets it again for the new name.
        /// </summary>
        private bool binary;

		internal BatchFile (
			object lockObj,
			short id,
			string batchFileDir,
			string batchFileName,
			bool readOnly)
		{
			lockObject = lockObj;
			batchId = id;
			dataPath = BatchFileDirToDataPath(batchFileDir);
			fileName = batchFileName;
			isReadOnly = readOnly;
            batchFilePath = GetFullPath(batchFileDir, fileName);
			// Checked before opening, because FileMode.Create below makes the file exist.
			isNewFile = !File.Exists(batchFilePath);
            binary = batchFileName.EndsWith(BINARY_FILE_EXT);

			try
			{
				if (isNewFile)
				{
					stream = new FileStream(batchFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
				}
				else
				{
					// A read-only open lets others read and write, so it can share the file with a
					// process that already has it open for writing; a writable open lets others
					// only read.
					stream = new FileStream(
						batchFilePath, 
						FileMode.Open, 
						readOnly ? FileAccess.Read : FileAccess.ReadWrite, 
						readOnly ? FileShare.ReadWrite : FileShare.Read);
				}
			}
			catch (IOException ioX)
			{
				// The failure is kept rather than thrown; BatchFiles.Add reads Exception, disposes
				// this object and throws.
				exception = ioX;
			}
			catch (SecurityException secX)
			{
				exception = secX;
			}
			catch (UnauthorizedAccessException unX)
			{
				exception = unX;
			}
		}

		~BatchFile ()
		{
			Dispose(false);
		}

		internal void Dispose ()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose (bool disposing)
		{
			if (disposing)
			{
				lock (lockObject)
				{
					// Decided before the stream is cleared. Only a file this object created and
					// never saved is removed. A failed open leaves stream null, so nothing is
					// deleted.
					bool deleteFile = (stream != null && isNewFile);
					if (stream != null)
					{
						stream.Close();
						stream = null;
					}
					if (deleteFile)
						File.Delete(batchFilePath);
					dataPath = null;
					batchFilePath = null;
					fileName = null;
					exception = null;
				}
			}
		}

		#region Properties

		public short ID
		{
			get { return batchId; }
		}

		public bool IsNewFile
		{
			get { return isNewFile; }
		}

		public string DataPath
		{
			get { return dataPath; }
		}

		public string BatchFilePath
		{
			get { return batchFilePath; }
		}
		
		public string FileName
		{
			get { return fileName; }
		}

		public bool IsDirty
		{
			get { return dirty; }
		}


        public bool IsBinary
        {
            get { return binary; }
        }


		public bool IsReadOnly
		{
			get { return isReadOnly; }
		}

		public BatchAttributes BatchAttributes
		{
			get { return batchAttributes; }
		}

		public BatchState BatchState
		{
			get { return this.BatchAttributes.BatchState; }
		}

		public bool IsSingleSampleMode
		{
			get { return isSingleSample; }
		}

		internal Exception Exception
		{
			get { return exception; }
		}

		#endregion Properties

		internal void SetDirty (bool dirtyFlag)
		{
			dirty = dirtyFlag;
		}

		internal void SetBatchState (BatchState state)
		{
			this.BatchAttributes.BatchState = state;
		}

		internal void SetSingleSampleMode (bool flag)
		{
			isSingleSample = flag;
		}

		internal void Load (BatchDataSet dataset)
		{
			// Rewinds because the stream may already have been read or written.
			stream.Position = 0;

			try
			{
				dataset.BeginChange();
				dataset.ColumnEventsDisabled = true;
				dataset.EnforceConstraints = false;
				foreach (DataTable table in dataset.Tables)
					table.BeginLoadData();
				// Commits the current state so that RejectChanges in the catch rolls back only the
				// rows added by this load.
				dataset.AcceptChanges();
                
                if (binary)
                {
                    BinaryBatch.Read(dataset, batchId, stream);
                }
                else
                {
				    // The reader stamps this batch's ID on every added row and reads the root
				    // element's attributes into batchAttributes.
				    using (BatchReader reader = new BatchReader(stream, dataset, batchId, batchAttributes))
				    {
					    try
					    {
						    dataset.ReadXml(reader);
					    }
					    catch (System.Xml.XmlException)
					    {
						    // if the file cannot be read as XML, try to read it as a binary file.
						    // if that fails as well, the batch file is considered corrupted.
						    try
						    {
							    // After an XML parse error, the same bytes are read again as
							    // binary from the start; only if that also fails is the file
							    // reported as unreadable.
							    stream.Position = 0;
                                BinaryBatch.Read(dataset, batchId, stream);
    						}
							catch (Exception ex)
							{
								throw new ApplicationCommandException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ExceptionMessages.FailedToOpenBatchFile, ex);
							}
					    }
				    }
				}

				// Runs the step-by-step schema upgrade when the file's schema version differs from
				// the application's.
				if (batchAttributes.SchemaVersion != batchAttributes.AppSchemaVersion)
					BatchSchemaUpgrade.ConvertDataSet(dataset, 
						batchAttributes.SchemaVersion, batchAttributes.AppSchemaVersion);
                
				batchAttributes.LoadFromExtendedProperties(dataset);
			}
			catch (Exception exception)
			{
				Trace.WriteLineIf(ts.TraceError, exception, CatError);
				dataset.RejectChanges();
				throw;
			}
			finally
			{
				foreach (DataTable table in dataset.Tables)
					table.EndLoadData();
				dataset.EnforceConstraints = true;
				dataset.ColumnEventsDisabled = false;
				dataset.EndChange();
			}
		}
		
		internal void SaveAs (
			BatchDataSet dataset,
			short batchId,
			string path,
			string file,
			bool saveBackupFile)
		{
            ts.Enter("SaveAs", CatBase);
			if (isSingleSample)
                throw new NotSupportedException (
					Agilent.MassSpectrometry.DataAnalysis.Quantitative.ExceptionMessages.SaveSingleSampleNotSupported);

			// Keeps the current stream, names and flags so that a failure below can put the object
			// back on the original file.
			FileStream    oldStream = stream;
			string        oldFile   = fileName;
			string        oldPath   = dataPath;
			string        oldPath2  = batchFilePath;
			bool          oldBinary = binary;
			bool          oldReadOnly = isReadOnly;

			try
			{
                binary = file.EndsWith(BINARY_FILE_EXT);
                string fileNameWithPath = GetFullPath(path, file);
			    batchFilePath = fileNameWithPath;
				dataPath      = BatchFileDirToDataPath(path);
				fileName      = file;
                // CreateNew throws if the target exists. In that case stream still equals
                // oldStream, and the catch deletes nothing.
                stream        = new FileStream(fileNameWithPath, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
				// The new file is writable, also when this batch was opened read-only.
				isReadOnly = false;
				Save(dataset, batchId);
                // The old file is released only after the new one has been written.
                oldStream.Close();
                
                if ( binary )
                {
                    if ( saveBackupFile )
                        RenameBatchXmlFile(oldPath2);
                }
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				// Closes and deletes only a new file opened by this call, then restores every
				// saved field before rethrowing.
				if (stream != null && stream != oldStream)
				{
					stream.Close();
					File.Delete(batchFilePath);
				}
				binary        = oldBinary;
				stream        = oldStream;
				fileName      = oldFile;
				dataPath      = oldPath;
				batchFilePath = oldPath2;
				isReadOnly    = oldReadOnly;
				throw;
			}
			finally
			{
                ts.Finish("SaveAs", CatBase);
            
			}
		}

		/* SaveAs/Save section.
		 * 
		 * This function saves batch data.
		 * It writes to a temporary file, then deletes all of the contents of the current file,
		 * and then copies the contents of the temporary file to the current file.
		 */
		internal void Save (BatchDataSet dataset, short batchId)
		{
			if (isReadOnly)
			{
				throw new ApplicationCommandException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources.ErrMsg_BatchWasOpenedAsReadOnly);
			}

            // The analyst name is the compliance user when a command context gives one, otherwise
            // the operating-system account name.
            Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IComplianceLight cl = dataset.CommandContext != null ? dataset.CommandContext.ComplianceLight : null;
            
            string analystName = cl != null ? cl.User : null;

            if ( string.IsNullOrEmpty(analystName) )
                analystName = System.Environment.UserName;
            
            batchAttributes.AnalystName             = analystName;
			batchAttributes.BatchDataPathFileName   = BatchFilePath;
			batchAttributes.BatchName               = fileName;

			// Synchronize DataFileName and SampleName
			foreach (QuantitationDataSet.BatchRow batch in dataset.Batch.Rows)
			{
				// Example: a row with a null DataFileName and SampleName "Run1.D" gets
				// DataFileName "Run1.D"; for "Run1" it stays null.
				if (batch.IsDataFileNameNull())
				{
					string sampleName = batch.SampleName;
					if (sampleName.ToLower(CultureInfo.CurrentCulture).EndsWith(".d"))
						batch.DataFileName = sampleName;
				}
			}

		
            {
                // A separate data set holds only this batch's rows, so other batches in the shared
                // data set are not written.
                QuantitationDataSet dataSet = new QuantitationDataSet();
                
                {
                    try
				    {
					    // Tables are merged one at a time, so related rows can arrive before their
					    // parents; constraints are checked once all rows are in.
					    dataSet.EnforceConstraints = false;
					    foreach (DataTable table in dataset.Tables)
					    {
						    // Example: for batchId 2 this selects the rows whose batch ID column
						    // is 2; in the copy, that column is then set to -1.
						    DataRow[] tableRows = dataset.Tables[table.TableName].Select(SchemaConsts.BatchBatchID + "=" + batchId);
						    dataSet.Merge(tableRows);
						    foreach (DataRow row in dataSet.Tables[table.TableName].Rows)
							    row[SchemaConsts.BatchBatchID] = -1;
					    }
					    dataSet.AcceptChanges();
					    dataSet.EnforceConstraints = true;

                        // Output goes to a temporary file first, so the batch file is truncated
                        // only once the full content exists.
                        string tempFile = System.IO.Path.GetTempFileName();
                        using (FileStream tempStream = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite))
                        {
                            if (binary)
                            {
                                BinaryBatch.Write(dataset, batchId, tempStream);
                            }
                            else // !binary
                            {
						        using (BatchWriter writer = new BatchWriter(tempStream, dataSet, this))
						        {
							        writer.WriteStartDocument();
							        dataSet.WriteXml(writer);
							        writer.WriteEndDocument();
							        writer.Flush();
						        }

                            } // !binary
                        }

						// Truncates the batch file so the copied bytes, 1024 at a time, replace
						// its old contents.
						stream.SetLength(0);
						using (FileStream tempStream = new FileStream(tempFile, FileMode.Open, FileAccess.Read))
						{
							byte[] buff = new byte[1024];
							int readBytes = 0;
							while (0 < (readBytes = tempStream.Read(buff, 0, 1024)))
							{
								stream.Write(buff, 0, readBytes);
							}
						}
						stream.Flush();
					
						// A failure to delete the temporary file is only traced, because the save
						// itself has already succeeded.
						try
						{
							File.Delete(tempFile);
						}
						catch (Exception excp)
						{
							Trace.WriteLineIf(ts.TraceWarning, "Failed to delete temporary file.\r\n" + excp, CatWarning);
						}

						// Marks the file as saved, so Dispose no longer deletes it.
						isNewFile = false;
						dirty = false;
					}
					finally
                    {
                        if (dataSet != null)
					        dataSet.Dispose();
					}
				}
			}
		}

        private void RenameBatchXmlFile (string xmlFilePath)
        {
            // Only a .xml path (case-insensitive) is moved. For example, batch.xml is copied to
            // batch.xml.bak, overwriting an older backup, and then deleted. Failures are only
            // traced.
            if ( ".xml" == Path.GetExtension(xmlFilePath).ToLower() )
            {
                try
                {
                    // copy an xml file of which extension is changed to bak
                    File.Copy(xmlFilePath, xmlFilePath + ".bak", true);
                    // delete an orignal xml file
                    File.Delete(xmlFilePath);
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceWarning, 
                        "Failed to rename batch.xml file to .xml.bak", CatWarning);
                }
            }
        }
        
		internal void SetBatchAttributes (
			BatchAttributes batchAttributes, bool preserveAuditTrail)
		{
            bool savedFlag = this.BatchAttributes.AuditTrail;
            // The clone keeps later changes to the caller's object out of this batch. With
            // preserveAuditTrail, this batch's previous AuditTrail flag survives the replacement.
            this.batchAttributes = (BatchAttributes) batchAttributes.Clone();

            // when the copied batch is executed, overwrite the saved flag again.
            if (preserveAuditTrail)
                this.batchAttributes.AuditTrail = savedFlag;
		}

        public static string GetFullBatchPath(string batchFileDir, string fileName)
        {
            // Unlike the constructor, which combines the directory as given, this first strips the
            // results folder via BatchFileDirToDataPath.
            return GetFullPath(BatchFileDirToDataPath(batchFileDir), fileName);
        }

        internal static string BatchFileDirToDataPath(string batchFileDir)
        {
            string datapath = batchFileDir;
            // Everything from the last occurrence of the results folder name onward is dropped; a
            // directory without that name is returned unchanged.
            int i = batchFileDir.LastIndexOf(BatchDataSet.QuantResultsDir);
            if (-1 != i)
            {
                datapath = batchFileDir.Remove(i);
            }
            return datapath;
        }

        internal static string GetFullPath(string batchFileDir, string fileName)
        {
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(batchFileDir, fileName));
        }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Serialization;

	#endregion Using directives

	/// <summary>
	/// The <see cref="MethodDataSet"/> is intended to hold quantitation method
	/// data for manipulation and persistence.
	/// </summary>
	/// <remarks>
	/// Eventually, it should replace the use of <see cref="QuantitationDataSet"/>.
	/// Since it is derived from <see cref="DataSetBase"/>, it includes sample data tables
	/// as well. A newly constructed method data set contains an empty sample level
	/// dataset. The most common way to load a method dataset is with the
	/// <see cref="MethodDataSet.ImportFromFile"/> method which invokes the
	/// <see cref="MethodReader"/> xml data reader class.
	/// <para>
	/// Note that although the data member properties are declared in the generated
	/// <see cref="QuantitationDataSet"/> partial class, the methods that manipulate
	/// the data are located here.
	/// </para>
	/// </remarks>	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Dispose is called via base class DataSetBase.")]
	public sealed partial class MethodDataSet : DataSetBase
	{
		/// <summary>
		/// Identifies the <see cref="MethodDataSet"/> table row(s) that contain the method data.
		/// </summary>
		public const short BatchID = -1;

		/// <summary>
		/// Identifies the <see cref="MethodDataSet"/> table row(s) that contain the method data.
		/// </summary>
		public const short SampleID = -1;

		#region Constructors

		/// <summary>
		/// Construct a new instance of the <see cref="MethodDataSet"/> object.
		/// </summary>
		/// <param name="context">Back pointer to the application command context.
		/// Same as <see cref="QuantitationCommandContext"/> but to maintain application layer separation.
		/// </param>
		internal MethodDataSet(AppCommandContext context)
			: base(context)
		{
			ConnectTables(true);
			ConnectColumns(true);
			InitNew();
		}

		#endregion Constructors

		#region IDispose

		/// <summary>
		/// Called by <see cref="ApplicationCommandBase.Dispose()"/> after all commands
		/// have been ended.  Releases resources used by <see cref="MethodDataSet"/>.
		/// </summary>
		/// <param name="disposing">true if being disposed, false if finalizing.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this.LockObject)
				{
					// Handlers are detached under the lock before the base releases the tables.
					ConnectTables(false);
					ConnectColumns(false);

					if (this.BatchAttributes != null)
					{
						// The handler added in InitBatchAttributes is removed here, so the
						// attributes object no longer refers back to this data set.
						this.BatchAttributes.StandardAdditionChangeEvent -= StandardAdditionChangeEventHandler;
					}
				}
			}

			base.Dispose(disposing);
		}

		#endregion IDispose

		#region Properties

		/// <summary>
		/// Gets a value indicating whether the method data set has unsaved changes.
		/// </summary>
		/// <value>
		/// <para>Returns <code>true</code> if the method data set contains unsaved changes.
		/// </para>
		/// <para>Returns <code>false</code> if the method data set has been saved</para>
		/// </value>
		public bool IsDirty
		{
			get
			{
				return this.dirty;
			}
		}

		/// <summary>
		/// Gets a value indicating whether one or more compound rows has been deleted.
		/// </summary>
		/// <value>
		/// <para>Returns <code>true</code> if one or more compounds have been deleted.
		/// This flag is reset each time a method sample is saved.
		/// </para>
		/// <para>Returns <code>false</code> if no compound row has been deleted.
		/// </para>
		/// </value>
		/// <remarks>
		/// This property enables views of the method to determine whether a reinitialization
		/// of their controls is required.  For example, if a view has controls whose values
		/// are based on the method's compound table rows, the view should monitor this property.
		/// If the value is <code>true</code>, the view can then reload the controls.
		/// In this way, the structure of the controls can be changed depending on the
		/// number of compounds in the method's compound table.
		/// </remarks>
		public bool CompoundsDeleted
		{
			get
			{
				return this.compoundsDeleted;
			}
		}

		/// <summary>
		/// Gets a value indicating whether one or more qualifier rows has been deleted.
		/// </summary>
		/// <value>
		/// <para>
		/// Returns <code>true</code> if one or more qualifiers have been deleted.
		/// This flag is reset each time a method sample is saved.
		/// </para>
		/// <para>Returns <code>false</code> if no qualifier row has been deleted.
		/// </para>
		/// </value>
		/// <remarks>
		/// This property enables views of the method to determine whether a reinitialization
		/// of their controls is required.  For example, if a view has controls whose values
		/// are based on the method's qualifier table rows, the view should monitor this property.
		/// If the value is <code>true</code>, the view can then reload the controls.
		/// In this way, the structure of the controls can be changed depending on the
		/// number of qualifiers in the method's qualifier table.
		/// </remarks>
		public bool QualifiersDeleted
		{
			get
			{
				return this.qualifiersDeleted;
			}
		}

		/// <summary>
		/// Gets the batch attributes for the current <see cref="MethodDataSet"/>.
		/// </summary>
		/// <remarks>
		/// <para>
		/// The <see cref="Quantitative.BatchAttributes"/> class provides an encapsulation around
		/// a set of pre-defined extended properties.
		/// The extended properties are defined within the <see cref="SchemaConsts.Constraint"/> class.
		/// The extended properties are persisted to Xml as a data column within the
		/// <see cref="QuantitationDataSet.CalibrationTableDataTable"/> data table within the
		/// <see cref="QuantitationDataSet"/> class.
		/// </para>
		/// </remarks>
		public BatchAttributes BatchAttributes
		{
			get
			{
				return this.batchAttributes;
			}
		}

		/// <summary>
		/// Gets the sample information for the <see cref="MethodDataSet"/>.
		/// </summary>
		/// <remarks>
		/// Note the sample returned may actually be a batch compound or calibration sample.
		/// </remarks>
		public QuantitationDataSet.BatchRow SampleRow
		{
			get
			{
				return this.sampleRow;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Connect or disconnect table event handlers.
		/// </summary>
		private void ConnectTables(bool connect)
		{
			ConnectEditableTable(this.TargetCompound, connect);
			ConnectEditableTable(this.TargetQualifier, connect);
			ConnectEditableTable(this.Calibration, connect);
			ConnectNonEditableTable(this.Batch, connect);
			ConnectNonEditableTable(this.Peak, connect);
			ConnectNonEditableTable(this.PeakQualifier, connect);
		}

		/// <summary>
		/// Initialize this (sub)class.
		/// </summary>
		private void InitNew()
		{
			bool saveState;
			lock (this.LockObject)
			{
				saveState = SelfChanging;
				try
				{
					SelfChanging = true;

					this.dirty = false;
					this.methodFilePath = null;

					// The m/z format is static, so the most recently initialised method data set
					// decides it for every instance.
					MethodDataSet.mzFormat = this.CommandContext.NumberFormat.GetFormat(NumericColumnCategory.Mass);

					// Clear the contents of all tables.
					Clear();

					// Create a new sample row.
					this.sampleRow = Batch.NewBatchRow();
					// Method rows use BatchID and SampleID -1 so that they stay distinct from real
					// batch samples.
					this.sampleRow.BatchID = BatchID;
					this.sampleRow.SampleID = SampleID;

					// Make the sample sampleID of the same sample.
					this.sampleRow.CalibrationReferenceSampleID = this.sampleRow.SampleID;

					// The sample row must exist before batch attributes and compound rows can be
					// attached beneath it.
					this.Batch.AddBatchRow(this.sampleRow);

					InitBatchAttributes();

					this.separationType = SeparationTechnique.Unknown;
					this.chromatographyType = ChromatographyType.UNKNOWN;
				}
				finally
				{
					SelfChanging = saveState;
				}
			}
		}

		/// <summary>
		/// Marks this method data set as dirty (unsaved) or not.
		/// </summary>
		internal override void SetDirty(RowIdBase rowId, bool dirty)
		{
			this.dirty = dirty;
		}

		/// <summary>
		/// Factory for creating instances of delete command objects.
		/// </summary>
		internal override AppCommandBase CreateDeleteRowCommand(DataRow row)
		{
			if (row is QuantitationDataSet.TargetCompoundRow)
			{
				return new CmdRemoveMethodTargetCompound(this.CommandContext,
					(short)row[SchemaConsts.TargetCompoundCompoundID]);
			}

			if (row is QuantitationDataSet.CalibrationRow)
			{
				return new CmdRemoveMethodCalibration(this.CommandContext,
					(short)row[SchemaConsts.CalibrationCompoundID],
					(short)row[SchemaConsts.CalibrationLevelID]);
			}

			if (row is QuantitationDataSet.TargetQualifierRow)
			{
				return new CmdRemoveMethodTargetQualifier(this.CommandContext,
					(short)row[SchemaConsts.TargetQualifierCompoundID],
					(short)row[SchemaConsts.TargetQualifierQualifierID]);
			}

			// Only the three editable method tables have delete commands. Any other row type
			// throws.
			throw new ApplicationException();
		}

		/// <summary>
		/// Factory for creating instances of set column command objects.
		/// </summary>
		internal override AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue)
		{
			if (row is QuantitationDataSet.TargetCompoundRow)
			{
				return new CmdSetMethodTargetCompoundAttribute(this.CommandContext,
					(short)row[SchemaConsts.TargetCompoundCompoundID], column.ColumnName, proposedValue);
			}

			if (row is QuantitationDataSet.CalibrationRow)
			{
				return new CmdSetMethodCalibrationAttribute(this.CommandContext,
					(short)row[SchemaConsts.CalibrationCompoundID],
					(short)row[SchemaConsts.CalibrationLevelID],
					column.ColumnName, proposedValue);
			}

			if (row is QuantitationDataSet.TargetQualifierRow)
			{
				return new CmdSetMethodTargetQualifierAttribute(this.CommandContext,
					(short)row[SchemaConsts.TargetQualifierCompoundID],
					(short)row[SchemaConsts.TargetQualifierQualifierID],
					column.ColumnName, proposedValue);
			}

			throw new ApplicationException();
		}

		#endregion

		#region Use of unused identifiers

		/// <summary>
		/// Gets the next (unused) compound id.  Kinda like a "get and increment" method.
		/// </summary>
		/// <returns>An unused compound id.</returns>
		internal short GetUniqueTargetCompoundId()
		{
			// Compound ids are probed upward from 0, so the lowest free id is reused first. With
			// ids 0, 1 and 3 in use this returns 2, not 4. It is not a running counter.
			for (short compoundId = 0; compoundId < Int16.MaxValue; compoundId++)
			{
				if (this.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchID, SampleID, compoundId) == null)
				{
					return compoundId;
				}
			}
			// This is reached only when every id from 0 to Int16.MaxValue - 1 is already taken.
			throw new ApplicationException();
		}

		/// <summary>
		/// Gets the next (unused) level id.  Kinda like a "get and increment" method.
		/// </summary>
		/// <returns>An unused level id for the specified compound id.</returns>
		internal short GetUniqueLevelId(short compoundId)
		{
			// Level ids are unique only within one compound, so the same level id can appear under
			// different compounds. The search returns the lowest free id, filling any gap left by
			// a deleted level.
			for (short levelId = 0; levelId < Int16.MaxValue; levelId++)
			{
				if (this.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(
					BatchID, SampleID, compoundId, levelId) == null)
				{
					return levelId;
				}
			}
			throw new ApplicationException();
		}

		/// <summary>
		/// Gets the next (unused) qualifier id.  Kinda like a "get and increment" method.
		/// </summary>
		/// <returns>An unused qualifier id for the specified compound id.</returns>
		internal short GetUniqueTargetQualifierId(short compoundId)
		{
			// Qualifier ids are unique only within one compound. The lowest free id is returned,
			// so a deleted qualifier's id is handed out again.
			for (short qualifierId = 0; qualifierId < Int16.MaxValue; qualifierId++)
			{
				if (this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
					BatchID, SampleID, compoundId, qualifierId) == null)
				{
					return qualifierId;
				}
			}
			throw new ApplicationException();
		}
		#endregion Use of unused identifiers

		#region Serialization methods
		/// <summary>
		/// Import a quantitation method from the given file path.
		/// </summary>
		/// <param name="fileName">Path name of quantitation method file (*.m).</param>
		/// <exception cref="ApplicationCommandException">if failed</exception>
		public void ImportFromFile(string fileName)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "ImportFromFile", CatVerbose);

			lock (this.LockObject)
			{
				this.SelfChanging = true;
				this.ColumnEventsDisabled = true;
				try
				{
					// Tables are reset before reading, so a partial earlier state never mixes with
					// the file contents.
					InitNew();

					try
					{
						// Constraints are suspended while reading, because parent and child rows
						// may arrive in any order.
						this.EnforceConstraints = false;

						using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
						{
							using (MethodReader reader = new MethodReader(stream, this, BatchID, SampleID))
							{
								// Import all quantitation method data from the specified file.
								ReadXml(reader);
							}
						}

						this.methodFilePath = fileName;
						this.dirty = false;

						// A file written under an older schema is converted in memory after
						// loading. It is still marked clean, because the file on disk is
						// unchanged.
						if (this.batchAttributes.SchemaVersion != this.batchAttributes.AppSchemaVersion)
						{
							BatchSchemaUpgrade.ConvertDataSet(this, this.batchAttributes.SchemaVersion, this.batchAttributes.AppSchemaVersion);
						}
					}
					catch (Exception e)
					{
						// On failure the tables are reset so a half-read method is not left
						// loaded.
						InitNew();
						throw new ApplicationCommandException(ExceptionMessages.FailedToOpenMethodFile + " " + e.Message);
					}
					finally
					{
						this.EnforceConstraints = true;
					}
				}
				catch (Exception)
				{
					InitNew();
					throw;
				}
				finally
				{
					this.SelfChanging = false;
					this.ColumnEventsDisabled = false;
					// The origin path is set even when the load fails, after InitNew has already
					// reset the data.
					this.BatchAttributes.DAMethodPathFileNameOrigin = fileName;
				}
			}
		}

		private delegate void ImportFromFileMethod(string fileName);

		/// <summary>
		/// Import a quantitation method from the given batch sample.
		/// </summary>
		/// <exception cref="ApplicationCommandException">if failed</exception>
		public void ImportFromSample(short batchId, short sampleId)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "ImportFromSample", CatVerbose);

			lock (this.LockObject)
			{
				this.SelfChanging = true;
				this.ColumnEventsDisabled = true;
				try
				{
					InitNew();

					BatchDataSet batchDataSet = this.CommandContext.BatchDataSet;
					this.batchAttributes.LoadFromExtendedProperties(batchDataSet);

					try
					{
						this.EnforceConstraints = false;

						foreach (DataTable dataTable in batchDataSet.Tables)
						{
							// Batch-level rows are skipped. The method keeps only its own single
							// sample row created by InitNew.
							if (SchemaConsts.BatchTableName == dataTable.TableName)
							{
								// This table does not hold method data.
								continue;
							}

							// This filter is built from the numeric ids, so it matches only the
							// given batch and sample.
							DataRow[] rows = dataTable.Select(
								SchemaConsts.BatchBatchID + "=" + batchId + " AND " +
								SchemaConsts.BatchSampleID + "=" + sampleId);

							if (rows != null)
							{
								foreach (DataRow sourceRow in rows)
								{
									DataRow row = this.Tables[dataTable.TableName].NewRow();

									foreach (DataColumn dataColumn in dataTable.Columns)
									{
										string columnName = dataColumn.ColumnName;

										if (SchemaConsts.BatchBatchID == columnName ||
											SchemaConsts.BatchSampleID == columnName)
										{
											// Copied rows are re-keyed to -1. Both BatchID and
											// SampleID take BatchID, which is also -1.
											row[columnName] = BatchID;
										}
										else
										{
											row[columnName] = sourceRow[columnName];
										}
									}
									this.Tables[dataTable.TableName].Rows.Add(row);
								}
							}
						}
					}
					finally
					{
						this.EnforceConstraints = true;
						this.BatchAttributes.DAMethodPathFileNameOrigin =
							batchDataSet.BatchFiles[batchId].BatchAttributes.DAMethodPathFileNameOrigin;
					}
				}
				finally
				{
					this.SelfChanging = false;
					this.ColumnEventsDisabled = false;
				}
			}
		}

		private delegate void ImportFromSampleMethod(short batchId, short sampleId);

		/// <summary>
		/// Gets the path name of the file from which this method was loaded.
		/// </summary>
		/// <returns>
		/// The path name of the quantitation method.  This method may return <code>null</code>
		/// if this method was not loaded from a quantitation method file (*.m).
		/// </returns>
		public string GetMethodFilePath()
		{
			return this.methodFilePath;
		}

		/// <summary>
		/// Clear the method file path.
		/// </summary>
		public void ClearMethodFilePath()
		{
			this.methodFilePath = null;
		}

		/// <summary>
		/// Save the method to the given file path.
		/// </summary>
		/// <param name="pathName">Path name of xml file where quantitation method
		/// data will be stored.
		/// </param>
		public void SaveAs(string pathName)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "SaveAs", CatVerbose);

			QuantitationDataSet tempDataSet = new QuantitationDataSet();
			try
			{
				// AcceptChanges commits pending edits so that Merge copies current values rather
				// than row versions.
				AcceptChanges();

				// The temporary set holds child tables without the sample row, so constraints stay
				// off while merging.
				tempDataSet.EnforceConstraints = false;

				tempDataSet.TargetCompound.Merge(this.TargetCompound);
				tempDataSet.TargetQualifier.Merge(this.TargetQualifier);
				tempDataSet.Calibration.Merge(this.Calibration);

				using (FileStream stream = new FileStream(pathName, FileMode.Create, FileAccess.Write))
				{
					using (MethodWriter writer = new MethodWriter(stream, tempDataSet, this.batchAttributes))
					{
						writer.WriteStartDocument();

						// Export all quantitation method data from this dataset into the specified file.
						tempDataSet.WriteXml(writer);

						writer.WriteEndDocument();
					}
				}

				// The path is recorded and the set marked clean only after the file has been
				// written completely.
				this.methodFilePath = pathName;
				this.dirty = false;
			}
			catch (IOException e)
			{
				throw new ApplicationCommandException(e.Message, e);
			}
			catch (UnauthorizedAccessException e)
			{
				throw new ApplicationCommandException(e.Message, e);
			}
			finally
			{
				if (tempDataSet != null)
				{
					tempDataSet.Dispose();
				}
			}
		}

		private delegate void SaveAsMethod(string pathName);

		#endregion Serialization methods

		#region BeginChange/EndChange/serialization

		public void BeginChange()
		{
			base.BeginChange();
			// Any change started through BeginChange counts as unsaved, even if it is later
			// abandoned.
			this.dirty = true;
		}

		public void EndChange()
		{
			base.EndChange();
		}

		public void StartLargeDataSetChange()
		{
			// Column handlers are detached during large edits, so derived values such as
			// transitions and limits are not recalculated until later.
			ConnectColumns(false);
			this.dirty = true;
		}

		public void EndLargeDataSetChange()
		{
			ConnectColumns(true);
		}

		/// <summary>
		/// Set sample name and path. Called when method is saved (in SampleList/SaveAs)
		///  to make figures sample info ready for Figure Editor(or others) without batch
		/// </summary>
		/// <param name="sampleDirPath"></param>
		public void SetSampleNameAndPath(string sampleDirPath)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					// The sample name is the last path segment and also serves as the data file
					// name.
					sampleRow.SampleName = Path.GetFileName(sampleDirPath);
					sampleRow.DataFileName = sampleRow.SampleName;
					sampleRow.DataPathName = Path.GetDirectoryName(sampleDirPath);
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		public void SetSampleAttributes(SeparationTechnique separationTechnique, ChromatographyType chromatographyType)
		{
			this.separationType = separationTechnique;
			this.chromatographyType = chromatographyType;
		}

		public void SetSampleAttributes(QuantitationDataSet.BatchRow batchSampleRow, SeparationTechnique separationTechnique, ChromatographyType chromatographyType)
		{
			this.separationType = separationTechnique;
			this.chromatographyType = chromatographyType;

			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					foreach (DataColumn column in this.Batch.Columns)
					{
						string columnName = column.ColumnName;

						// The key columns stay -1. Null values in the batch row do not overwrite
						// existing method values.
						if ("BatchID" != columnName &&
							"SampleID" != columnName &&
							!batchSampleRow.IsNull(columnName))
						{
							this.sampleRow[columnName] = batchSampleRow[columnName];
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}
		#endregion

		#region External methods used to update data set contents.

		/// <summary>
		/// Create a compound record using the specified <see cref="DAMethod"/> to run acquisition
		/// using the specified values for timesegment, compound, mz, and rt.
		/// </summary>
		public QuantitationDataSet.TargetCompoundRow AddCompoundFromAcquisition(
			TargetCompoundRowId rowId, ITimeSegment timeSegment, IAcquisitionCompound compound, double mz, double rt)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetCompoundRow row = (QuantitationDataSet.TargetCompoundRow)this.TargetCompound.NewRow();

					row.BatchID = rowId.BatchId;
					row.SampleID = rowId.SampleId;
					row.CompoundID = rowId.CompoundId;
					row.CompoundName = compound.Name;
					row.ISTDFlag = compound.IsISTD;
					row.CompoundType = (compound.IsISTD ? CompoundType.ISTD : CompoundType.Target).ToString();
					row.TimeSegment = timeSegment.Index;
					row.SelectedMZ = compound.PrecursorIonMZ;
					row.MZ = mz;
					row.RetentionTime = rt;

					// Defaults are applied before the acquisition data, so the scan type and
					// polarity read from the scan element override the configured ones.
					this.InitTargetCompoundRow(row);
					// The scan element is looked up by MZ, so MZ must be assigned before this
					// call.
					FillInAcquisitionMethodData(row, compound);

					this.TargetCompound.AddTargetCompoundRow(row);

					return row;
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Initialize some columns from the acquisition method.
		/// </summary>
		internal static void FillInAcquisitionMethodData(QuantitationDataSet.TargetCompoundRow compoundRow, IAcquisitionCompound compound)
		{
			IScanElement scan = compound.GetScanElement(compoundRow.MZ);
			if (scan != null)
			{
				compoundRow.ScanType = Enums.ToScanType(scan.ScanType).ToString();
				compoundRow.CollisionEnergy = scan.CollisionEnergy;
				compoundRow.FragmentorVoltage = scan.FragmentorVoltage;
				compoundRow.IonPolarity = scan.IonPolarity.ToString();
				compoundRow.IonSource = scan.IonSource;
			}
		}

		/// <summary>
		/// Initialize some columns from the acquisition method.
		/// </summary>
		internal static void FillInAcquisitionMethodData(QuantitationDataSet.TargetQualifierRow qualifierRow, IAcquisitionCompound compound)
		{
			IScanElement scan = compound.GetScanElement(qualifierRow.MZ);
			if (scan != null)
			{
				qualifierRow.CollisionEnergy = scan.CollisionEnergy;
				qualifierRow.FragmentorVoltage = scan.FragmentorVoltage;
			}
		}

		/// <summary>
		/// Initialize a row with quantitation method configuration values.
		/// </summary>
		public void InitTargetCompoundRow(QuantitationDataSet.TargetCompoundRow row)
		{
			if (row.ISTDFlag)
			{
				row["ISTDConcentration"] = DBNull.Value;

				row.CurveFit = null;
				row.CurveFitOrigin = null;
				row.CurveFitWeight = null;
			}
			else
			{
				row.CurveFit = CurveFit.GetDefaultCurveFitType().ToString();
				row.CurveFitOrigin = CurveFit.GetDefaultFitOriginType().ToString();
				row.CurveFitWeight = CurveFit.GetDefaultFitWeightType().ToString();

			}

			row.Multiplier = QuantitationConfig.Multiplier;
			row.QuantitateByHeight = QuantitationConfig.QuantitateByHeight;
			row.ConcentrationUnits = QuantitationConfig.UnitOfConcentration;

			row.Integrator = GetDefaultIntegratorType().ToString();
			row.IntegrationParameters = Enums.IsParameterFreeIntegrator(row.Integrator)
				? String.Empty : QuantitationConfig.IntegratorParameters;

			row.PeakFilterThreshold = QuantitationConfig.PeakFilterThreshold;
			row.PeakFilterThresholdValue = QuantitationConfig.PeakFilterThresholdValue;
			row.ThresholdNumberOfPeaks = QuantitationConfig.PeakFilterMaxPeakCount;
			row.PeakSelectionCriterion = Enums.ParsePeakSelectionCriterion(QuantitationConfig.PeakSelectionCriterion).ToString();

			// A scan type already set, for example from the acquisition method filled in
			// beforehand, is kept.
			if (row.IsScanTypeNull())
			{
				row.ScanType = AppLogicConfiguration.TandemMassSpec
					? MethodSetupConfig.ScanMode : MethodSetupConfig.NonTandemScanMode;
			}

			// The configured window is split evenly on both sides of the retention time: a window
			// of 1.0 minute gives 0.5 either way.
			double rt = QuantitationConfig.RetentionTimeWindow / 2;
			row.LeftRetentionTimeDelta = rt;
			row.RightRetentionTimeDelta = rt;
			row.RetentionTimeDeltaUnits = RTRecognitionWindowUnits.Minutes.ToString();

			// 3rd document, page 26
			if (row.IsSelectedMZNull() && !row.IsMZNull())
			{
				// 3rd document, page 26
				row.SelectedMZ = row.MZ;
			}

			if (AppLogicConfiguration.HighMassAccuracy)
			{
				row.MZExtractionWindowFilterLeft = MethodSetupConfig.TofMzExtractionWindowLeft;
				row.MZExtractionWindowFilterRight = MethodSetupConfig.TofMzExtractionWindowRight;
				row.MZExtractionWindowUnits = MethodSetupConfig.TofMzExtractionWindowUnits;
			}
			else
			{
				row.MZExtractionWindowFilterLeft = MethodSetupConfig.MzExtractionWindowLeft;
				row.MZExtractionWindowFilterRight = MethodSetupConfig.MzExtractionWindowRight;
				row.MZExtractionWindowUnits = MethodSetupConfig.MzExtractionWindowUnits;
			}

			// 3rd document, page 26
			row.TimeReferenceFlag = MethodSetupConfig.TimeReferenceFlag;

			row.NoiseAlgorithmType = Enums.ParseNoiseType(MethodSetupConfig.NoiseAlgorithmType).ToString();
			row.NoiseStandardDeviationMultiplier = MethodSetupConfig.NoiseStandardDeviationMultiplier;

			// 3rd document, page 26
			row.Smoothing = SmoothingType.None.ToString();

			row.SmoothingFunctionWidth = 15;
			row.SmoothingGaussianWidth = 5.0;
			row.SignalType = "MS";

			row.UncertaintyRelativeOrAbsolute = Enums.ParseUncertaintyMode(OutlierConfig.UncertaintyMode).ToString();

			row.AccuracyMaximumPercentDeviation = OutlierConfig.AccuracyMaxPercentDeviation;
			row.RetentionTimeWindow = OutlierConfig.RetentionTimeWindow;
			row.RetentionTimeWindowUnits = OutlierConfig.RetentionTimeWindowUnits == RTRecognitionWindowUnits.Minutes.ToString()
				? OutlierConfig.RetentionTimeWindowUnits : RTRecognitionWindowUnits.percentOfRT.ToString();

			row.IonPolarity = IonPolarity.Positive.ToString();
		}

		private IntegratorType GetDefaultIntegratorType()
		{
			switch (this.separationType)
			{
			case SeparationTechnique.GC:
				return Integrator.DefaultIntegratorTypeForGC;
			case SeparationTechnique.LC:
				return Integrator.DefaultIntegratorTypeForLC;
			default:
				// When the separation technique is unknown, the chromatography type decides, then
				// the application flavor, then the general default.
				if (ChromatographyType.GC == this.chromatographyType)
				{
					return Integrator.DefaultIntegratorTypeForGC;
				}
				else if (ChromatographyType.LC == this.chromatographyType)
				{
					return Integrator.DefaultIntegratorTypeForLC;
				}
				else
				{
					if (AppLogicConfiguration.IsGCFlavor)
					{
						return Integrator.DefaultIntegratorTypeForGC;
					}
					else if (AppLogicConfiguration.IsLCFlavor)
					{
						return Integrator.DefaultIntegratorTypeForLC;
					}
					else
					{
						return Integrator.DefaultIntegratorType;
					}
				}
			}
		}

		public QuantitationDataSet.TargetQualifierRow AddQualifierFromAcquisition(
			TargetQualifierRowId rowId, IAcquisitionCompound compound, double mz, double responseRatio)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetQualifierRow qrow = this.TargetQualifier.NewTargetQualifierRow();

					qrow.BatchID = rowId.BatchId;
					qrow.SampleID = rowId.SampleId;
					qrow.CompoundID = rowId.CompoundId;
					qrow.QualifierID = rowId.QualifierId;
					qrow.MZ = mz;
					qrow.RelativeResponse = responseRatio;

					FillInAcquisitionMethodData(qrow, compound);
					// Acquisition data is filled in first. The config defaults then apply only to
					// the extraction window, uncertainty and selected m/z, so the two do not
					// overlap.
					InitTargetQualifierRow(qrow);
					this.TargetQualifier.AddTargetQualifierRow(qrow);

					return qrow;
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Convert the given quantitation ion row to a qualifier row.
		/// Remove the old target compound row from the dataset.
		/// </summary>
		public QuantitationDataSet.TargetQualifierRow ConvertQuantIonToQualifier(
			QuantitationDataSet.TargetCompoundRow fromCpdRow, QuantitationDataSet.TargetCompoundRow toCpdRow,
			short qualifierId, double responseRatio)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetQualifierRow qualifierRow = this.TargetQualifier.NewTargetQualifierRow();
					qualifierRow.BatchID = fromCpdRow.BatchID;
					qualifierRow.SampleID = fromCpdRow.SampleID;
					qualifierRow.CompoundID = toCpdRow.CompoundID;
					qualifierRow.QualifierID = qualifierId;
					qualifierRow.MZ = fromCpdRow.MZ;
					qualifierRow.RelativeResponse = responseRatio;
					qualifierRow.CollisionEnergy = fromCpdRow.CollisionEnergy;
					qualifierRow.FragmentorVoltage = fromCpdRow.FragmentorVoltage;
					InitTargetQualifierRow(qualifierRow);
					// This is set after InitTargetQualifierRow, which would otherwise copy the new
					// parent's selected m/z. The converted ion keeps its own precursor.
					qualifierRow.SelectedMZ = fromCpdRow.SelectedMZ;

					// The qualifier is added before the old compound row is removed, so fromCpdRow
					// is still valid while its values are read.
					this.TargetQualifier.AddTargetQualifierRow(qualifierRow);

					this.TargetCompound.RemoveTargetCompoundRow(fromCpdRow);

					return qualifierRow;
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Convert a qualifier row to a qualifier row of a different compound.
		/// Remove the old qualifier row from the dataset.
		/// </summary>
		public QuantitationDataSet.TargetQualifierRow ConvertQualifier(
			QuantitationDataSet.TargetQualifierRow qualRow,
			QuantitationDataSet.TargetCompoundRow toCpdRow,
			short qualifierId, double responseRatio)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetQualifierRow newRow = this.TargetQualifier.NewTargetQualifierRow();
					QuantitationDataSet.TargetCompoundRow fromCpdRow = qualRow.TargetCompoundRowParent;

					newRow.BatchID = fromCpdRow.BatchID;
					newRow.SampleID = fromCpdRow.SampleID;
					newRow.CompoundID = toCpdRow.CompoundID;
					newRow.QualifierID = qualifierId;
					newRow.MZ = qualRow.MZ;
					newRow.RelativeResponse = responseRatio;
					newRow.CollisionEnergy = fromCpdRow.CollisionEnergy;
					newRow.FragmentorVoltage = fromCpdRow.FragmentorVoltage;
					InitTargetQualifierRow(newRow);
					// The selected m/z of the moved qualifier is restored after
					// InitTargetQualifierRow has overwritten it from the new parent.
					newRow.SelectedMZ = qualRow.SelectedMZ;

					this.TargetQualifier.AddTargetQualifierRow(newRow);

					// The old qualifier is removed only after its values have been copied into the
					// new row.
					this.TargetQualifier.RemoveTargetQualifierRow(qualRow);

					return newRow;
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Initialize a row with quantitation method configuration values.
		/// </summary>
		public static void InitTargetQualifierRow(QuantitationDataSet.TargetQualifierRow qrow)
		{
			if (AppLogicConfiguration.HighMassAccuracy)
			{
				qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.TofMzExtractionWindowLeft;
				qrow.MZExtractionWindowFilterRight = MethodSetupConfig.TofMzExtractionWindowRight;
				qrow.MZExtractionWindowUnits = MethodSetupConfig.TofMzExtractionWindowUnits;
			}
			else
			{
				qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.MzExtractionWindowLeft;
				qrow.MZExtractionWindowFilterRight = MethodSetupConfig.MzExtractionWindowRight;
				qrow.MZExtractionWindowUnits = MethodSetupConfig.MzExtractionWindowUnits;
			}

			qrow.Uncertainty = OutlierConfig.QualifierRatioUncertainty;

			// A qualifier takes the selected m/z of its parent compound first. It falls back to
			// its own m/z only when the parent has none.
			if (!qrow.TargetCompoundRowParent.IsSelectedMZNull())
			{
				qrow.SelectedMZ = qrow.TargetCompoundRowParent.SelectedMZ;
			}
			else if (!qrow.IsMZNull())
			{
				// 2nd document, page 26
				qrow.SelectedMZ = qrow.MZ;
			}
		}

		public QuantitationDataSet.CalibrationRow AddCalibrationLevel(
			CalibrationRowId rowId, CalibrationType calibrationType, string levelName, double concentration)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					return AddCalibrationLevelImpl(rowId, calibrationType, levelName, concentration);
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		private QuantitationDataSet.CalibrationRow AddCalibrationLevelImpl(
			CalibrationRowId rowId, CalibrationType calibrationType, string levelName, double concentration)
		{
			QuantitationDataSet.CalibrationRow row = this.Calibration.NewCalibrationRow();

			row.BatchID = rowId.BatchId;
			row.SampleID = rowId.SampleId;
			row.CompoundID = rowId.CompoundId;
			row.LevelID = rowId.LevelId;
			row.CalibrationType = calibrationType.ToString();
			row.LevelName = levelName;
			row.LevelConcentration = concentration;
			// A new level starts with a weight of 1 for later replicate averaging.
			row.LevelAverageCounter = 1;
			row.LevelEnable = true;

			this.Calibration.AddCalibrationRow(row);

			return row;
		}

		/// <summary>
		/// Copy the calibration rows from the source row to the destination.
		/// </summary>
		public void CopyCalibrationLevels(
			QuantitationDataSet.TargetCompoundRow src, QuantitationDataSet.TargetCompoundRow dest)
		{
			lock (this.LockObject)
			{
				try
				{
					// The destination's levels are deleted first so that copied LevelIDs cannot
					// collide with existing rows.
					DeleteAllCalibrationRows(dest);

					foreach (QuantitationDataSet.CalibrationRow sourceCalRow in src.GetCalibrationRows())
					{
						CalibrationRowId calRowId = new CalibrationRowId(
							sourceCalRow.BatchID, sourceCalRow.SampleID,
							dest.CompoundID, sourceCalRow.LevelID);
						CopyCalibrationRow(calRowId, sourceCalRow);
					}

					// Also, copy them to the associated ISTD compound if any
					QuantitationDataSet.TargetCompoundRow toISTDCompoundRow = this.FindRelatedISTDCompoundRow(dest);
					if (toISTDCompoundRow != null)
					{
						QuantitationDataSet.TargetCompoundRow fromISTDCompoundRow =
							this.FindRelatedISTDCompoundRow(src);

						// The ISTD levels are copied only when both compounds have an ISTD and the
						// ISTDs differ. Copying onto the same ISTD would first delete the very
						// rows being copied.
						if (fromISTDCompoundRow != null && toISTDCompoundRow != fromISTDCompoundRow)
						{
							DeleteAllCalibrationRows(toISTDCompoundRow);

							foreach (QuantitationDataSet.CalibrationRow istdSourceCalRow in
								fromISTDCompoundRow.GetCalibrationRows())
							{
								CalibrationRowId calRowId = new CalibrationRowId(
									istdSourceCalRow.BatchID, istdSourceCalRow.SampleID,
									toISTDCompoundRow.CompoundID, istdSourceCalRow.LevelID);
								CopyCalibrationRow(calRowId, istdSourceCalRow);
							}
						}
					}

					// This flag indicates that the diluation pattern may be incorrect.
					// e.g. Listed as "2" but not valid if calibration levels altered.
					SelfChanging = true;
					// The dilution pattern is copied last, after the level copies, because writing
					// concentrations into levels clears it. Copying it first would lose it.
					dest.DilutionPattern = src.IsDilutionPatternNull() ? null : src.DilutionPattern;
					if (src.IsDilutionHighestConcentrationNull())
					{
						dest["DilutionHighestConcentration"] = DBNull.Value;
					}
					else
					{
						dest.DilutionHighestConcentration = src.DilutionHighestConcentration;
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Delete all rows in the calibration table for a given compound.
		/// </summary>
		public void DeleteAllCalibrationRows(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			QuantitationDataSet.CalibrationRow[] calRows = compoundRow.GetCalibrationRows();
			foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
			{
				CalibrationRowId calRowId = new CalibrationRowId(
					calRow.BatchID, calRow.SampleID, calRow.CompoundID, calRow.LevelID);
				calRowId.RemoveRowFrom(this);
			}
		}

		/// <summary>
		/// Copy the specified calibration row . The new row is copy of the source row 
		/// and is also identified the supplied <see cref="CalibrationRowId"/>.
		/// </summary>
		/// <param name="rowId">
		/// The row identifier of the calibration row to be created (copied).
		/// </param>
		/// <param name="sourceCalRow">
		/// The source row to be copied.  This need not have the same LevelId as
		/// the calibration row identified by <paramref name="rowId"/>.
		/// </param>
		public QuantitationDataSet.CalibrationRow CopyCalibrationRow(
			CalibrationRowId rowId, QuantitationDataSet.CalibrationRow sourceCalRow)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				// Constraints are off while the row is filled and added, so a partly keyed row is
				// not checked before its key is set.
				this.EnforceConstraints = false;
				try
				{
					QuantitationDataSet.CalibrationRow newCalRow = this.Calibration.NewCalibrationRow();

					foreach (DataColumn column in this.Calibration.Columns)
					{
						// Every column is copied, including BatchID and SampleID. Only the
						// compound and level keys are then overwritten.
						newCalRow[column] = sourceCalRow[column];
					}
					newCalRow.CompoundID = rowId.CompoundId;
					newCalRow.LevelID = rowId.LevelId;
					this.Calibration.AddCalibrationRow(newCalRow);

					return newCalRow;
				}
				finally
				{
					this.EnforceConstraints = true;
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Combine all calibration levels that have the same name and calibration type.
		/// The first level is updated to reflect the averages of <see cref="QuantitationDataSet.CalibrationTableDataTable.LevelResponse"/>
		/// and <see cref="QuantitationDataSet.CalibrationTableDataTable.LevelResponseFactor"/>.
		/// The other levels are deleted.
		/// </summary>
		/// <param name="compoundId">
		/// Identifies the compound row for which the calibration levels are to be combined.
		/// Specify <code>-1</code> to combine calibration levels for all compounds.
		/// </param>
		public void CombineCalibrationReplicates(short compoundId)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					// A compound id equal to BatchID (-1) means all compounds. This overlaps the
					// sentinel value that marks method rows.
					if (BatchID == compoundId)
					{
						QuantitationDataSet.BatchRow sampleRow =
							this.Batch.FindByBatchIDSampleID(BatchID, SampleID);
						if (sampleRow == null)
						{
							Trace.WriteLineIf(ts.TraceError, "CombineCalibrationReplicates cannot find method sample", CatError);
							return;
						}

						// Process all compounds.
						foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in sampleRow.GetTargetCompoundRows())
						{
							CombineCalibrationReplicatesImpl(targetCompoundRow);

							// The related ISTD is combined once per target that refers to it.
							// Repeat passes are harmless because its merged levels then have a
							// single row each.
							QuantitationDataSet.TargetCompoundRow istdCompoundRow =
								this.FindRelatedISTDCompoundRow(targetCompoundRow);
							if (istdCompoundRow != null)
							{
								CombineCalibrationReplicatesImpl(istdCompoundRow);
							}
						}
					}
					else
					{
						// Process only the specified compound.
						QuantitationDataSet.TargetCompoundRow targetCompoundRow =
							this.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchID, SampleID, compoundId);
						if (targetCompoundRow == null)
						{
							Trace.WriteLineIf(ts.TraceWarning, "CombineCalibrationReplicates cannot find compoundId = " + compoundId, CatWarning);
							return;
						}

						CombineCalibrationReplicatesImpl(targetCompoundRow);

						QuantitationDataSet.TargetCompoundRow istdCompoundRow =
							this.FindRelatedISTDCompoundRow(targetCompoundRow);
						if (istdCompoundRow != null)
						{
							CombineCalibrationReplicatesImpl(istdCompoundRow);
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Recalculate the calibration levels for the specified compound row.
		/// </summary>
		private void CombineCalibrationReplicatesImpl(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// Prepare a dictionary of calibration rows, keyed on level name.
			Dictionary<string, List<QuantitationDataSet.CalibrationRow>> levelDictionary =
				new Dictionary<string, System.Collections.Generic.List<QuantitationDataSet.CalibrationRow>>();

			// For each calibration row belonging to this compound...
			foreach (QuantitationDataSet.CalibrationRow calRow in compoundRow.GetCalibrationRows())
			{
				// ...ignore rows for the Relative Response and Unknown calibration types.
				if (CalibrationType.Relative_Response.ToString() == calRow.CalibrationType ||
					CalibrationType.Unknown.ToString() == calRow.CalibrationType)
				{
					continue;
				}

				// Disabled levels are neither averaged nor deleted, even if they share a name with
				// enabled replicates.
				if (!calRow.LevelEnable)
				{
					continue;
				}

				// Given the level name as key, add this calibration row
				// to the dictionary.
				if (!levelDictionary.ContainsKey(calRow.LevelName))
				{
					levelDictionary[calRow.LevelName] = new List<QuantitationDataSet.CalibrationRow>();
				}
				levelDictionary[calRow.LevelName].Add(calRow);
			}

			// For those levels that have two or more rows...
			foreach (string key in levelDictionary.Keys)
			{
				List<QuantitationDataSet.CalibrationRow> calRowCollection = levelDictionary[key];
				// A level name with a single row has nothing to combine, so it keeps its own
				// response and counter.
				if (calRowCollection.Count <= 1)
				{
					continue;
				}

				// ...average the cal row collection.
				double sumLevelResponse = 0;
				double sumLevelResponseFactor = 0;
				double sumLevelAverageCounter = 0;

				// Pick the first row and overwrite it with the averaged values.
				QuantitationDataSet.CalibrationRow calRow1 = calRowCollection[0];

				// Average the two rows by scaling (multiplying) by LevelAverageCounter
				// and dividing by the sum of the LevelAverageCounter values.
				foreach (QuantitationDataSet.CalibrationRow calRow2 in calRowCollection)
				{
					// Get the weighting from the LevelAverageCounter column
					double weight = calRow2.LevelAverageCounter;

					// If the LevelAverageCounter column contains zero, set the weighting to one.
					double weightScale = (weight == 0.0) ? 1 : weight;

					// This is a weighted mean in which each row counts as many times as its
					// LevelAverageCounter. Rows (response 100, counter 2) and (response 130,
					// counter 1) give (200 + 130) / 3 = 110.
					sumLevelResponse += (calRow2.LevelResponse * weightScale);
					sumLevelResponseFactor += (calRow2.LevelResponseFactor * weightScale);
					// A counter of zero still gives a row a weight of 1, so the divisor below is
					// never zero.
					sumLevelAverageCounter += weightScale;

					// Skip the first row since we want to update it.
					if (calRow2 == calRow1)
					{
						// The first row's values are summed above but the row itself is kept,
						// because it receives the averages.
						continue;
					}

					// Delete all other rows except the first row.
					this.Calibration.RemoveCalibrationRow(calRow2);
				}

				// Update the first row.
				calRow1.LevelResponse = sumLevelResponse / sumLevelAverageCounter;
				calRow1.LevelResponseFactor = sumLevelResponseFactor / sumLevelAverageCounter;
				// The surviving row stands for all the replicates it averages, so a later merge
				// weights it by their number.
				calRow1.LevelAverageCounter = sumLevelAverageCounter;
			}
		}

		/// <summary>
		/// Updates the method's retention time.
		/// </summary>
		/// <param name="compoundId">Identifies the compound whose retention time is to be updated.</param>
		/// <param name="retentionTime">The new retention time to replace the existing value.</param>
		public void UpdateRetentionTime(short compoundId, double retentionTime)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetCompoundRow compoundRow = this.FindCompoundRow(this.sampleRow, compoundId);
					if (compoundRow != null)
					{
						// Note: as we accumulate more data, this is where we would alter
						// the time reference column to indicate that the retention time
						// has been modified from its original populated value; the new
						// value would have to be an integer that identifies the times the
						// change is made, and then each datafile's accompanying time reference
						// file would have to be consulted to compute the new, corrected time.

						compoundRow.RetentionTime = retentionTime;
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Updates a compound's base precursor parent ion.
		/// </summary>
		/// <param name="compoundId">The target compound's identifier.</param>
		/// <param name="mz">The precursor parent ion to assign.</param>
		public void UpdateMZ(short compoundId, double mz)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;

				try
				{
					QuantitationDataSet.TargetCompoundRow compoundRow = this.FindCompoundRow(this.sampleRow, compoundId);
					if (compoundRow != null)
					{
						compoundRow.MZ = mz;
						if (!compoundRow.IsScanTypeNull())
						{
							ScanType scanType = Enums.ParseScanType(compoundRow.ScanType);
							MSLevel msLevel = Enums.ToMSLevel(scanType);
							// For MS-level scans the precursor is the ion itself, so the selected
							// m/z follows the m/z.
							if (MSLevel.MS == msLevel)
							{
								compoundRow.SelectedMZ = mz;
							}
						}
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Updates a compound qualifier's m/z.
		/// </summary>
		/// <param name="compoundId">The compound on which the qualifier depends.</param>
		/// <param name="qualifierId">The qualifier whose m/z to change.</param>
		/// <param name="mz">The new m/z for the qualifier.</param>
		public void UpdateQualifierMZ(short compoundId, short qualifierId, double mz)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;

				try
				{
					QuantitationDataSet.TargetQualifierRow qualifierRow =
						this.GetTargetQualifierRow(BatchID, SampleID, compoundId, qualifierId);
					if (qualifierRow != null)
					{
						qualifierRow.MZ = mz;
						if (!qualifierRow.TargetCompoundRowParent.IsScanTypeNull())
						{
							ScanType scanType = Enums.ParseScanType(qualifierRow.TargetCompoundRowParent.ScanType);
							MSLevel msLevel = Enums.ToMSLevel(scanType);
							// The qualifier follows its parent compound's scan level when it
							// decides whether selected m/z tracks m/z.
							if (MSLevel.MS == msLevel)
							{
								qualifierRow.SelectedMZ = mz;
							}
						}
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Updates a compound's qualifier ratio.
		/// </summary>
		/// <param name="compoundId">The compound on which the qualifier depends.</param>
		/// <param name="qualifierId">The qualifier whose ratio to change.</param>
		/// <param name="qualifierRatio">The new numeric ratio to assign to the qualifier.</param>
		public void UpdateQualifierRatio(short compoundId, short qualifierId, double qualifierRatio)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;

				try
				{
					QuantitationDataSet.TargetQualifierRow qualifierRow =
						this.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
						BatchID, SampleID, compoundId, qualifierId);

					if (qualifierRow != null)
					{
						qualifierRow.RelativeResponse = qualifierRatio;
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Scan the quantitation method values for start-up errors.
		/// </summary>
		public void NormalizeMethod()
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					if (sampleRow != null)
					{
						QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();
						foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
						{
							TrimWhiteSpaceFromLevelNames(compoundRow.GetCalibrationRows());

							CloseGapsInQualifierIDList(compoundRow);

							if (compoundRow.IsTimeSegmentNull())
							{
								// A missing time segment defaults to segment 1.
								compoundRow.TimeSegment = 1;
							}
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Quantitation methods generated from batch configuration scripts may contain
		/// blank spaces at the end of the level names.  Trim them to avoid problems.
		/// </summary>
		private static void TrimWhiteSpaceFromLevelNames(QuantitationDataSet.CalibrationRow[] calRows)
		{
			foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
			{
				if (!calRow.IsLevelNameNull())
				{
					calRow.LevelName = calRow.LevelName.Trim();
				}
			}
		}

		/// <summary>
		/// The configuration scripts can produce a discontiguous list of qualifier ids.
		/// This code changes them to be contiguous.
		/// </summary>
		private static void CloseGapsInQualifierIDList(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// Get the highest qualifier ID
			short highestQualifierID = -1;
			QuantitationDataSet.TargetQualifierRow[] qualRows = compoundRow.GetTargetQualifierRows();
			foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualRows)
			{
				short qualifierID = qualifierRow.QualifierID;
				if (qualifierID > highestQualifierID)
				{
					highestQualifierID = qualifierID;
				}
			}

			// If it is greater than the count of qualifiers, there must
			// be a gap in the list of qualifier IDs.
			if (highestQualifierID >= qualRows.Length)
			{
				short index = 0;
				foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualRows)
				{
					// Ids are reassigned in the order GetTargetQualifierRows returns the rows, not
					// in the order of their old ids.
					qualifierRow.QualifierID = index++;
				}
			}
		}

		/// <summary>
		/// Clear all method tables and reinitialize. Then initialize batch attributes as well
		/// </summary>
		public void ClearMethod()
		{
			lock (this.LockObject)
			{
				SelfChanging = true;
				try
				{
					InitNew();
					// The fresh default attributes are written to the extended properties, so
					// persisted attributes match the cleared method.
					batchAttributes.ApplyToExtendedProperties(this);
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Gets a flag indicating which of four method sections are loaded.
		/// </summary>
		/// <remarks>
		/// Client applications may use this method to determine which parts of a
		/// quantitation method have been loaded by checking each flag bit in the
		/// return value.  This makes the behavior explicit.  Default behavior
		/// may include an implicit rule that method sections must be populated
		/// in order, starting with the first compound.  By explicitly checking for
		/// each condition, a client application can ask for the method sections
		/// individually rather than relying on an ordering depedency, perhaps
		/// using a conditional block as shown below.
		/// <para>For example:</para>
		/// <code>
		/// MethodState methodState = methodDataSet.GetMethodState();
		/// if ((methodState & MethodState.CompoundsAreFullySpecified) != 0)
		/// {
		///		//  Perform compound-specific operation.
		/// }
		///	if ((methodState & MethodState.QualifiersAreFullySpecified) != 0)
		///	{
		///		// Perform qualifier specific operation.
		///	}
		/// </code>
		/// </remarks>
		public MethodState GetMethodState()
		{
			MethodState methodState = MethodState.None;

			// Each flag is set when the table has any rows and then cleared by the first
			// incomplete row. An empty table leaves its flag unset.
			if (this.TargetCompound.Rows.Count > 0)
			{
				// Flag when compounds specified.
				methodState = MethodState.CompoundsAreFullySpecified | MethodState.CompoundToISTDRelationsAreFullySpecified;

				// Flag when compounds fully specified.
				foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in this.TargetCompound.Rows)
				{
					QuantitationDataSet.TargetCompoundRow compoundRow = targetCompoundRow;

					if (compoundRow.IsCompoundNameNull() ||
						compoundRow.IsMZNull() ||
						compoundRow.IsSelectedMZNull() ||
						compoundRow.IsRetentionTimeNull())
					{
						// One or more tables do not have appropriate default values.
						methodState &= ~MethodState.CompoundsAreFullySpecified;
					}

					// Only non-ISTD compounds need an ISTD compound id. ISTD compounds are exempt.
					if (compoundRow.IsISTDFlagNull() || !compoundRow.ISTDFlag)
					{
						if (compoundRow.IsISTDCompoundIDNull())
						{
							methodState &= ~MethodState.CompoundToISTDRelationsAreFullySpecified;
						}
					}
				}
			}

			if (this.TargetQualifier.Rows.Count > 0)
			{
				// Flag when qualifiers specified.
				methodState |= MethodState.QualifiersAreFullySpecified;

				// Flag when qualifiers fully specified.
				foreach (QuantitationDataSet.TargetQualifierRow targetQualifierRow in this.TargetQualifier.Rows)
				{
					if (targetQualifierRow.IsMZNull() ||
						targetQualifierRow.IsRelativeResponseNull() ||
						targetQualifierRow.IsUncertaintyNull())
					{
						// One or more tables do not have appropriate default values.
						methodState &= ~MethodState.QualifiersAreFullySpecified;
					}
				}
			}

			if (this.Calibration.Rows.Count > 0)
			{
				// Flag when calibration specified.
				methodState |= MethodState.CalibrationIsFullySpecified;

				// Flag when Calibration fully specified.
				foreach (QuantitationDataSet.CalibrationRow calibrationRow in this.Calibration.Rows)
				{
					if (calibrationRow.IsLevelResponseNull() ||
						calibrationRow.IsLevelConcentrationNull() ||
						calibrationRow.IsLevelAverageCounterNull())
					{
						// One or more tables do not have appropriate default values.
						methodState &= ~MethodState.CalibrationIsFullySpecified;
					}
				}
			}

			return methodState;
		}
		#endregion Miscellaneous

		#region Miscellaneous

		/// <summary>
		/// Calculates and updates the minimum and maximum surrogate ion limits 
		/// that are applied to the qualifier.
		/// </summary>
		public void UpdateAllQualifierLimits()
		{
			lock (this.LockObject)
			{
				SelfChanging = true;

				try
				{
					if (this.sampleRow != null)
					{
						QuantitationDataSet.TargetCompoundRow[] compoundRows = this.sampleRow.GetTargetCompoundRows();
						foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
						{
							QuantitationDataSet.TargetQualifierRow[] qualifierRows =
								compoundRow.GetTargetQualifierRows();

							foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
							{
								UpdateQualifierLimits(qualifierRow);
							}
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Calculates and updates the minimum and maximum surrogate ion limits 
		/// that are applied to the qualifier.
		/// </summary>
		private static void UpdateQualifierLimits(QuantitationDataSet.TargetQualifierRow qualifierRow)
		{
			if (qualifierRow != null)
			{
				// Mark both null.
				qualifierRow["QualifierRangeMinimum"] = DBNull.Value;
				// Both limits are cleared first, so if any input is null the qualifier is left
				// with no range at all rather than a stale one.
				qualifierRow["QualifierRangeMaximum"] = DBNull.Value;

				if (!qualifierRow.IsRelativeResponseNull() &&
					!qualifierRow.IsUncertaintyNull() &&
					!qualifierRow.TargetCompoundRowParent.IsUncertaintyRelativeOrAbsoluteNull())
				{
					double qualifierRatio = qualifierRow.RelativeResponse;
					double uncertainty = qualifierRow.Uncertainty;

					if (UncertaintyMode.Absolute.ToString() ==
						qualifierRow.TargetCompoundRowParent.UncertaintyRelativeOrAbsolute)
					{
						// In absolute mode the uncertainty is in ratio units. Ratio 50 with
						// uncertainty 20 gives the range 30 to 70, and the lower bound is clamped
						// at 0.
						qualifierRow.QualifierRangeMinimum = Math.Max(0, qualifierRatio - uncertainty);
						qualifierRow.QualifierRangeMaximum = qualifierRatio + uncertainty;
					}
					else
					{
						// In relative mode the uncertainty is a percentage of the ratio. Ratio 50
						// with 20 gives 0.2, so the range is 40 to 60.
						double uncertaintyDecimal = uncertainty/100;

						// Constraint: should be greater than or equal to zero.
						qualifierRow.QualifierRangeMinimum = Math.Max(0,
							qualifierRatio * (1.0 - uncertaintyDecimal));

						// No constraint: should be less than one hundred.
						qualifierRow.QualifierRangeMaximum = qualifierRatio * (1.0 + uncertaintyDecimal);
					}
				}
			}
		}
		#endregion Miscellaneous

		#region EventHandling support methods

		/// <summary>
		/// Initialize the object to carry key information
		/// </summary>
		private void InitBatchAttributes()
		{
			this.batchAttributes = new BatchAttributes();
			this.batchAttributes.LibraryPathFileName = MethodSetupConfig.LibraryPath;

			// The audit trail is shared only when a batch is open. Otherwise it keeps its default.
			if (this.CommandContext.BatchDataSet != null)
			{
				this.batchAttributes.AuditTrail = this.CommandContext.BatchDataSet.AuditTrail;
			}
			// InitNew runs on every import or clear and creates new attributes each time. The
			// handler is attached to the new object only.
			this.BatchAttributes.StandardAdditionChangeEvent += StandardAdditionChangeEventHandler;
		}

		/// <summary>
		/// Connect or disconnect table column event handlers.
		/// </summary>
		/// <param name="connect">Pass true to connect event handlers, or false to disconnect them.</param>
		private void ConnectColumns(bool connect)
		{
			if (connect)
			{
				this.TargetCompound.IntegrationParametersChanging +=
					this.IntegrationParametersChangeEventHandler;
				this.TargetCompound.MZChanged += this.MZChangeEventHandler;
				this.TargetCompound.SelectedMZChanged += this.SelectedMZChangeEventHandler;
				this.TargetCompound.NeutralLossGainChanged += this.NeutralLossGainChangeEventHandler;
				this.TargetCompound.ScanTypeChanged += this.ScanTypeChangeEventHandler;
				this.TargetCompound.ISTDFlagChanged += this.ISTDFlagChangeEventHandler;
				this.TargetCompound.CompoundTypeChanged += this.CompoundTypeChangeEventHandler;
				this.TargetCompound.ISTDConcentrationChanged += this.ISTDConcChangeEventHandler;
				this.TargetCompound.UncertaintyRelativeOrAbsoluteChanged += this.UncertantyModeChangeEventHandler;
				this.TargetCompound.ISTDCompoundIDChanged += this.ISTDCompoundIDChangeEventHandler;
				this.TargetCompound.RowDeleted += this.CompoundRowDeletedEventHandler;

				this.TargetQualifier.MZChanged += this.QualifierTransitionChangeEventHandler;
				this.TargetQualifier.SelectedMZChanged += this.QualifierTransitionChangeEventHandler;
				this.TargetQualifier.UncertaintyChanged += this.QualifierLimitsChangeEventHandler;
				this.TargetQualifier.RelativeResponseChanged += this.QualifierLimitsChangeEventHandler;
				this.TargetQualifier.AreaSumChanged += this.AreaSumChangeEventHandler;
				this.TargetQualifier.RowDeleted += this.QualifierRowDeletedEventHandler;

				this.Calibration.LevelConcentrationChanging += this.CalibrationLevelChangeEventHandler;
			}
			else
			{
				this.TargetCompound.IntegrationParametersChanging -= this.IntegrationParametersChangeEventHandler;
				this.TargetCompound.MZChanged -= this.MZChangeEventHandler;
				this.TargetCompound.SelectedMZChanged -= this.SelectedMZChangeEventHandler;
				this.TargetCompound.NeutralLossGainChanged -= this.NeutralLossGainChangeEventHandler;
				this.TargetCompound.ScanTypeChanged -= this.ScanTypeChangeEventHandler;
				this.TargetCompound.ISTDFlagChanged -= this.ISTDFlagChangeEventHandler;
				this.TargetCompound.CompoundTypeChanged -= this.CompoundTypeChangeEventHandler;
				this.TargetCompound.ISTDConcentrationChanged -= this.ISTDConcChangeEventHandler;
				this.TargetCompound.UncertaintyRelativeOrAbsoluteChanged -= this.UncertantyModeChangeEventHandler;
				this.TargetCompound.ISTDCompoundIDChanged -= this.ISTDCompoundIDChangeEventHandler;
				this.TargetCompound.RowDeleted -= this.CompoundRowDeletedEventHandler;

				this.TargetQualifier.MZChanged -= this.QualifierTransitionChangeEventHandler;
				this.TargetQualifier.SelectedMZChanged -= this.QualifierTransitionChangeEventHandler;
				this.TargetQualifier.UncertaintyChanged -= this.QualifierLimitsChangeEventHandler;
				this.TargetQualifier.RelativeResponseChanged -= this.QualifierLimitsChangeEventHandler;
				this.TargetQualifier.AreaSumChanged -= this.AreaSumChangeEventHandler;
				this.TargetQualifier.RowDeleted -= this.QualifierRowDeletedEventHandler;

				this.Calibration.LevelConcentrationChanging -= this.CalibrationLevelChangeEventHandler;
			}
		}

		private void CompoundRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
		{
			this.compoundsDeleted = true;
		}

		private void QualifierRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
		{
			this.qualifiersDeleted = true;
		}

		private void ScanTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow targetCompoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (targetCompoundRow != null)
			{
				UpdateTransition(targetCompoundRow);
				foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in targetCompoundRow.GetTargetQualifierRows())
				{
					UpdateTransition(qualifierRow);
				}
			}
		}

		private void MZChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (row != null)
			{
				UpdateTransition(row, true);
			}
		}

		private void SelectedMZChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow row = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (row != null)
			{
				UpdateTransition(row, false);
			}
		}

		private void QualifierTransitionChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetQualifierRow row = e.Row as QuantitationDataSet.TargetQualifierRow;
			if (row != null)
			{
				UpdateTransition(row);
			}
		}

		/// <summary>
		/// AreaSum mean we should always get the mass from the Quant ions
		/// </summary>
		private void AreaSumChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetQualifierRow row = e.Row as QuantitationDataSet.TargetQualifierRow;

			if (row != null)
			{
				UpdateTransition(row.TargetCompoundRowParent, true);
			}
		}

		/// <summary>
		/// When the NeutralLossGain changes, get the new scan type from the
		///  QC ion and recalculate the QC ion if possible.
		/// </summary>
		private void NeutralLossGainChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (compoundRow != null && !compoundRow.IsScanTypeNull())
			{
				ScanType scanType = (ScanType)Enum.Parse(typeof(ScanType), compoundRow.ScanType);
				if (scanType == ScanType.ParentIonScan || scanType == ScanType.NeutralLossScan)
				{
					if (!compoundRow.IsNeutralLossGainNull() && !compoundRow.IsSelectedMZNull())
					{
						// These column-event toggles are not wrapped in try/finally, so an
						// exception in the assignment leaves events disabled.
						ColumnEventsDisabled = true;
						// Column events are suspended so that setting MZ does not fire MZChanged.
						// That event would run UpdateNeutralLossGain and recompute NeutralLossGain
						// from the same values.
						compoundRow.MZ = compoundRow.SelectedMZ + compoundRow.NeutralLossGain;
						ColumnEventsDisabled = false;
					}
					UpdateNeutralLossGainTransition(compoundRow);
				}
			}
		}

		/// <summary>
		/// Update the qc or ql ion based on the neutral loss/gain.
		/// </summary>
		private void UpdateNeutralLossGain(QuantitationDataSet.TargetCompoundRow compound, bool mzUpdated)
		{
			if (mzUpdated)
			{
				if (!compound.IsMZNull() && !compound.IsSelectedMZNull())
				{
					ColumnEventsDisabled = true;
					// With MZ 300 and selected m/z 250 the gain is 50. Events are off so that this
					// assignment does not re-enter the transition handlers.
					compound.NeutralLossGain = compound.MZ - compound.SelectedMZ;
					ColumnEventsDisabled = false;
				}
			}
			else
			{
				if (!compound.IsSelectedMZNull() && !compound.IsNeutralLossGainNull())
				{
					ColumnEventsDisabled = true;
					// This is the reverse direction, used when SelectedMZ changed. The gain is
					// kept and MZ follows it: 260 + 50 gives 310.
					compound.MZ = compound.SelectedMZ + compound.NeutralLossGain;
					ColumnEventsDisabled = false;
				}
			}
		}

		/// <summary>
		/// Updates the <see cref="QuantitationDataSet.TargetCompoundRow.Transition" /> column of the
		/// <paramref name="compound" /> row based on the row's selected m/z, m/z,
		/// neutral loss and scan type values.
		/// </summary>
		public void UpdateTransition(QuantitationDataSet.TargetCompoundRow compound)
		{
			UpdateTransition(compound, true);
		}

		private void UpdateTransition(QuantitationDataSet.TargetCompoundRow compound, bool mzUpdated)
		{
			if (compound.IsScanTypeNull())
			{
				return;
			}

			try
			{
				ScanType scanType = (ScanType)Enum.Parse(typeof(ScanType), compound.ScanType);

				switch (scanType)
				{
					case ScanType.Scan:
					case ScanType.MultipleReactionMonitoring:
					case ScanType.SelectedIon:
						UpdateMRMTransition(compound);
						break;
					case ScanType.ParentIonScan:
					case ScanType.NeutralLossScan:
						// The neutral loss or gain must be brought into line before the transition
						// text is built, because the text includes it.
						UpdateNeutralLossGain(compound, mzUpdated);
						UpdateNeutralLossGainTransition(compound);
						break;
					default:
						// For scan types not listed here the transition is just the m/z, or null
						// if there is no m/z.
						compound.Transition = (compound.IsMZNull() ? null : compound.MZ.ToString(mzFormat));
						break;
				}
				// Any transition recalculation marks the method unsaved, even when it is triggered
				// by a column event rather than a command.
				this.dirty = true;
			}
			catch (Exception exception)
			{
				// Programmer error.
				string compoundName = compound.GetCompoundName();
				// A scan type string that is not a ScanType name lands here. It is logged, not
				// thrown, so the column edit that triggered it still completes.
				Trace.WriteLineIf(ts.TraceWarning, "UpdateTransition failed for compound " + compoundName + ", scanType = '" + compound.ScanType + "': " + exception.Message, CatWarning);
			}
		}

		/// <summary>
		/// Updates the qualifier row's <see cref="QuantitationDataSet.TargetQualifierRow.Transition"/> column based
		/// on the scan type of its compound and the qualifier's selected m/z and m/z.
		/// </summary>
		/// <param name="qualifier">The qualifier to process.</param>
		public void UpdateTransition(QuantitationDataSet.TargetQualifierRow qualifier)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = qualifier.TargetCompoundRowParent;

			if (compoundRow.IsScanTypeNull())
			{
				return;
			}

			try
			{
				ScanType compoundScanType = (ScanType)Enum.Parse(typeof(ScanType), compoundRow.ScanType);

				switch (compoundScanType)
				{
					case ScanType.Scan:
					case ScanType.MultipleReactionMonitoring:
					case ScanType.SelectedIon:
					case ScanType.NeutralLossScan:
					case ScanType.ParentIonScan:
						UpdateQualifierTransition(qualifier);
						break;
					default:
						qualifier.Transition = (qualifier.IsMZNull() ? null : qualifier.MZ.ToString(mzFormat));
						break;
				}
				this.dirty = true;
			}
			catch (Exception exception)
			{
				// Programmer error.
				string compoundName = compoundRow.GetCompoundName();
				// An unparsable compound scan type is logged and the qualifier's transition is
				// left unchanged.
				Trace.WriteLineIf(ts.TraceWarning, "UpdateTransition failed for qualifier of compound " + compoundName + ", scanType = '" + compoundRow.ScanType + "': " + exception.Message, CatWarning);
			}
		}

		/// <summary>
		/// Updates the row's <see cref="QuantitationDataSet.TargetCompoundRow.Transition" /> column based
		/// on the values in the row's <see cref="QuantitationDataSet.TargetCompoundRow.SelectedMZ" />,
		/// <see cref="QuantitationDataSet.TargetCompoundRow.MZ" />, and
		/// <see cref="QuantitationDataSet.TargetQualifierRow.MZ" /> columns.
		/// </summary>
		/// <remarks>
		/// <para>Uses the <see cref="QuantitationDataSet.TargetQualifierRow.AreaSum" /> column.</para>
		/// </remarks>
		private static void UpdateMRMTransition(QuantitationDataSet.TargetCompoundRow compound)
		{
			if (!compound.IsMZNull() && !compound.IsSelectedMZNull())
			{
				compound.Transition = String.Format("{0} -> {1}{2}",
					compound.SelectedMZ.ToString(mzFormat), compound.MZ.ToString(mzFormat), MakeQualifierString(compound));
			}
		}

		/// <summary>
		/// Updates the transition string of a qualifier ion from its selected m/z and m/z.
		/// </summary>
		/// <param name="qualifier">The qualifier to process.</param>
		internal static void UpdateQualifierTransition(QuantitationDataSet.TargetQualifierRow qualifier)
		{
			if (!qualifier.IsMZNull() && !qualifier.IsSelectedMZNull())
			{
				qualifier.Transition = String.Format("{0} -> {1}",
					qualifier.SelectedMZ.ToString(mzFormat), qualifier.MZ.ToString(mzFormat));
			}
		}

		/// <summary>
		/// Updates the row's <see cref="QuantitationDataSet.TargetCompoundRow.Transition" /> column based
		/// on the values in the row's <see cref="QuantitationDataSet.TargetCompoundRow.SelectedMZ" />,
		/// <see cref="QuantitationDataSet.TargetCompoundRow.MZ" />,
		/// <see cref="QuantitationDataSet.TargetCompoundRow.NeutralLossGain" />, and
		/// <see cref="QuantitationDataSet.TargetQualifierRow.MZ" />.
		/// </summary>
		private void UpdateNeutralLossGainTransition(QuantitationDataSet.TargetCompoundRow compound)
		{
			if (!compound.IsSelectedMZNull() && !compound.IsMZNull() && !compound.IsNeutralLossGainNull())
			{
				// A negative gain is written as " -" followed by its absolute value. Selected m/z
				// 250 with a gain of -18 reads "250 -18 -> 232", in mzFormat, plus any area-sum
				// qualifier m/z values.
				compound.Transition =
					String.Format("{0}{1}[{2}] -> {3}{4}",
						compound.SelectedMZ.ToString(mzFormat),
						compound.NeutralLossGain < 0 ? " -" : " ",
						Math.Abs(compound.NeutralLossGain).ToString(mzFormat),
						compound.MZ.ToString(mzFormat),
						MakeQualifierString(compound));
			}
		}

		/// <summary>
		/// Generate the qualifier string appearing in some displays of the transition string.
		/// </summary>
		private static string MakeQualifierString(QuantitationDataSet.TargetCompoundRow compound)
		{
			StringBuilder builder = new StringBuilder(32);

			QuantitationDataSet.TargetQualifierRow[] qualifierRows = compound.GetTargetQualifierRows();
			foreach (QuantitationDataSet.TargetQualifierRow qualifier in qualifierRows)
			{
				// Only qualifiers flagged AreaSum and holding an m/z are appended, each prefixed
				// with ", ".
				if (!qualifier.IsAreaSumNull() && qualifier.AreaSum && !qualifier.IsMZNull())
				{
					builder.Append(", ");
					builder.Append(qualifier.MZ.ToString(mzFormat));
				}
			}

			return builder.ToString();
		}

		/// <summary>
		/// Prevent the querant from changing the integration parameters when it is a fixed value.
		/// </summary>
		private void IntegrationParametersChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (compoundRow != null && !compoundRow.IsIntegratorNull())
			{
				if (Enums.IsParameterFreeIntegrator(compoundRow.Integrator))
				{
					// A parameter-free integrator replaces any proposed parameter text with an
					// empty string. This runs on the Changing event, so the stored value is
					// already empty.
					e.ProposedValue = String.Empty;
				}
			}
		}

		private void CompoundTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (compoundRow != null)
			{
				if (!compoundRow.IsCompoundTypeNull() &&
					compoundRow.CompoundType != CompoundType.ISTD.ToString())
				{
					// A compound that is not an ISTD loses its ISTD concentration. It gets default
					// curve-fit settings only if it had none, so an existing fit is kept.
					compoundRow["ISTDConcentration"] = DBNull.Value;

					if (compoundRow.IsCurveFitNull())
					{
						compoundRow.CurveFit = CurveFit.GetDefaultCurveFitType().ToString();
						compoundRow.CurveFitOrigin = CurveFit.GetDefaultFitOriginType().ToString();
						compoundRow.CurveFitWeight = CurveFit.GetDefaultFitWeightType().ToString();
					}
				}

				// Any change of compound type clears the expected concentration, including a
				// change to ISTD.
				compoundRow["ExpectedConcentration"] = DBNull.Value;
			}
		}

		private void ISTDConcChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (compoundRow != null &&
				!compoundRow.IsISTDConcentrationNull() &&
				!compoundRow.IsCompoundTypeNull() &&
				compoundRow.CompoundType == CompoundType.ISTD.ToString() &&
				!compoundRow.IsISTDFlagNull() &&
				compoundRow.ISTDFlag)
			{
				// Update the ISTD concentration in each calibration row
				//	so that the user doesn't have to fool around manually entering it into
				//	every calibration level.
				double concentration = compoundRow.ISTDConcentration;
				foreach (QuantitationDataSet.CalibrationRow calRows in compoundRow.GetCalibrationRows())
				{
					// Every calibration level of an ISTD compound takes the ISTD concentration.
					// This change fires the LevelConcentration handler, which clears the dilution
					// pattern.
					calRows.LevelConcentration = concentration;
				}
			}
		}

		private void ISTDFlagChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (compoundRow != null && !compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag)
			{
				// Setting the flag forces the ISTD compound type and removes the curve fit.
				// Clearing the flag does not restore either of them.
				compoundRow.CompoundType = CompoundType.ISTD.ToString();
				compoundRow.CurveFit = null;
				compoundRow.CurveFitOrigin  = null;
				compoundRow.CurveFitWeight  = null;
			}
		}

		private void ISTDCompoundIDChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (compoundRow != null)
			{
				if (!compoundRow.IsISTDCompoundIDNull())
				{
					if (compoundRow.IsRelativeRetentionTimeMaximumPercentDeviationNull())
					{
						// A default deviation is applied only when none is set, so a user value
						// survives reassignment to a different ISTD.
						compoundRow.RelativeRetentionTimeMaximumPercentDeviation =
							OutlierConfig.RelativeRetentionTimeWindow;
					}
				}
				else
				{
					compoundRow["RelativeRetentionTimeMaximumPercentDeviation"] = DBNull.Value;
				}
			}
		}

		private void QualifierLimitsChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetQualifierRow qualifierRow = e.Row as QuantitationDataSet.TargetQualifierRow;
			if (qualifierRow != null)
			{
				UpdateQualifierLimits(qualifierRow);
			}
		}

		/// <summary>
		/// Uncertainty Mode update all qualifiers for compound
		/// </summary>
		private void UncertantyModeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (compoundRow != null && !compoundRow.IsUncertaintyRelativeOrAbsoluteNull())
			{
				foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compoundRow.GetTargetQualifierRows())
				{
					UpdateQualifierLimits(qualifierRow);
				}
			}
		}

		private void CalibrationLevelChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.CalibrationRow calRow = e.Row as QuantitationDataSet.CalibrationRow;

			if (calRow != null)
			{
				QuantitationDataSet.TargetCompoundRow compoundRow = calRow.TargetCompoundRowParent;
				if (compoundRow != null)
				{
					// Changing any level concentration makes the stored dilution pattern and
					// highest concentration unreliable, so both are cleared.
					compoundRow.DilutionPattern = null;
					compoundRow["DilutionHighestConcentration"] = DBNull.Value;
				}
			}
		}

		private void StandardAdditionChangeEventHandler(object sender, EventArgs e)
		{
			lock (this.LockObject)
			{
				SelfChanging = true;

				try
				{
					// Update method to indicate relative response
					string curveFit = CurveFitType.None.ToString();

					// Update method to indicate standard addition only
					string curveFitOrigin = this.BatchAttributes.StandardAddition ?
						CurveFitOrigin.StandardAddition.ToString() : CurveFitOrigin.Imported.ToString();

					// Identify standard addition calibration rows.
					string calType = CalibrationType.StandardAddition.ToString();

					// Update all rows based on anything loaded into memory
					foreach (QuantitationDataSet.TargetCompoundRow row in this.TargetCompound.Rows)
					{
						// Every compound's curve fit becomes None whichever way StandardAddition
						// was switched. Only the origin depends on the new state.
						row.CurveFit = curveFit;
						row.CurveFitOrigin = curveFitOrigin;

						if (!this.BatchAttributes.StandardAddition)
						{
							// Remove the standard addition calibration rows.
							foreach (QuantitationDataSet.CalibrationRow calRow in row.GetCalibrationRows())
							{
								if (calRow.CalibrationType == calType)
								{
									this.Calibration.RemoveCalibrationRow(calRow);
								}
							}
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		#endregion EventHandling

		#region Fields

		private const string CatBase = "AppCommand.MethodDataSet";
		private const string CatError = "[ERROR] " + CatBase;
		private const string CatWarning = "[WARNING] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;

		private string methodFilePath;
		private BatchAttributes batchAttributes;
		private QuantitationDataSet.BatchRow sampleRow;
		private bool dirty;
		private static string mzFormat;

		// Used to choose the default integrator for a new compound.
		private SeparationTechnique separationType;
		private ChromatographyType chromatographyType;

		/// <summary>
		/// Indicates if any compounds have been deleted.
		/// </summary>
		private bool compoundsDeleted;

		/// <summary>
		/// Indicates if any qualifiers have been deleted.
		/// </summary>
		private bool qualifiersDeleted;

		#endregion Fields
	}
}

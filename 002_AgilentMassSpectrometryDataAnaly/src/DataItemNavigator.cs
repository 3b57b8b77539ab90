namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
  using System;
  using System.IO;
  using System.Globalization;
  using System.Text;

  /// <summary>
  /// DataItemNavigator helps navigation among all data items in a given batch. It keeps track of the current item and
  /// moves to a next item in a batch.
  /// </summary>
  public class DataItemNavigator: IDisposable
  {
    /// <summary>
    /// Trace category strings. The bracketed prefix marks the severity in the listener output, and
    /// the rest names this class.
    /// </summary>
    private const string CatBase = "DataItemNavigator";
    private const string CatError = "[ERROR] " + CatBase;
    private const string CatInfo = "[INFO] " + CatBase;
    private const string CatVerbose = "[VERBOSE] " + CatBase;

    private AppCommandContext context;
    private TargetQualifierRowId qualifierRowId;
    private string sampleDataPath;
    private IMSDataAccess dataAccess;

    /// <summary>
    /// Initializes a new instance of the DataItemNavigator class.
    /// </summary>
    /// <param name="commandContext">App command context.</param>
    public DataItemNavigator(AppCommandContext commandContext)
    {
      // The context supplies the batch dataset and the shared lock. It is held by reference and
      // cleared on Dispose.
      this.context = commandContext;
      // -1 in any position means "not selected". The navigator starts with nothing selected, so
      // the per-id lookups find no row until MoveSample is called.
      qualifierRowId = new TargetQualifierRowId(-1, -1, -1, -1);
    }

    /// <summary>
    /// Destructor, in case the user forgets to dispose.
    /// </summary>
    ~DataItemNavigator()
    {
      this.Dispose(false);
    }

    /// <summary>
    /// Dispose data item navigator.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the disposing path closes the sample data. From the finalizer nothing is touched,
    /// because other managed objects may already have been finalized by then.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (dataAccess != null)
        {
          dataAccess.CloseSampleData();
          dataAccess = null;
        }

        // After disposal the id properties and LockObject dereference these nulls, so the
        // navigator must not be used again.
        context = null;
        qualifierRowId = null;
      }
    }

    /// <summary>
    /// Gets batch id of current TargetQualifier row.
    /// </summary>
    /// <value>current batch id.</value>
    public short BatchId
    {
      get
      {
        return qualifierRowId.BatchId;
      }
    }

    /// <summary>
    /// Gets sample id of current TargetQualifier row.
    /// </summary>
    /// <value>current sample id.</value>
    public short SampleId
    {
      get
      {
        return qualifierRowId.SampleId;
      }
    }

    /// <summary>
    /// Gets compound id of current TargetQualifier row.
    /// </summary>
    /// <value>current compound id.</value>
    public short CompoundId
    {
      get
      {
        return qualifierRowId.CompoundId;
      }
    }

    /// <summary>
    /// Gets qualifier id of current TargetQualifier row.
    /// </summary>
    /// <value>current qualifier id.</value>
    public short QualifierId
    {
      get
      {
        return qualifierRowId.QualifierId;
      }
    }

    /// <summary>
    /// Returns true if ISTD exists in the current compound
    /// </summary>
    public bool HasIstd
    {
      get
      {
        // With no compound selected (CompoundId -1) this lookup finds no row, and the property
        // reports false.
        QuantitationDataSet.TargetCompoundRow compound = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, CompoundId);

        if (compound == null)
        {
          return false;
        }

        // A compound whose ISTD id is its own id is treated as having no separate internal
        // standard.
        if (compound.IsISTDCompoundIDNull() || compound.ISTDCompoundID == compound.CompoundID)
        {
          return false;
        }

        // The ISTD row is looked up in the same batch and sample as the current compound.
        QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, compound.ISTDCompoundID);

        return (istd != null);
      }
    }

    /// <summary>
    /// Gets current sample full path.
    /// </summary>
    public string SampleDataPath
    {
      get
      {
        return sampleDataPath;
      }
    }

    /// <summary>
    /// Gets data access object for the current sample.
    /// </summary>
    private IMSDataAccess DataAccess
    {
      get
      {
        // The data is reopened when there is no accessor, when it was closed, or when MoveSample
        // has changed the path. The path test is plain string inequality, so the path must always
        // be built the same way.
        if (this.dataAccess == null || !this.dataAccess.IsOpen || this.dataAccess.SampleDataPath != sampleDataPath)
        {
          try
          {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Opening DataAccess with sample data path = " + this.sampleDataPath, CatInfo);
            this.dataAccess = MSDataAccess.OpenSampleData(this.context.BatchDataSet, BatchId, SampleId, this.sampleDataPath);
            // Background subtraction is applied once, right after opening, so that every
            // chromatogram and spectrum read from this accessor reflects it.
            if (this.context.BatchDataSet.BatchFiles[BatchId].BatchAttributes.DynamicBackgroundSubtraction)
            {
              this.dataAccess.DynamicBackgroundSubtract();
            }
          }
          catch (Exception e)
          {
            // Any open failure is rethrown with the sample path in the message. The original
            // exception is kept as the inner exception.
            throw new ApplicationCommandException(
                string.Format(
                    CultureInfo.CurrentUICulture,
                    ExceptionMessages.OpenDataAccessFailed,
                    this.sampleDataPath),
                e);
          }
        }

        return dataAccess;
      }
    }

    /// <summary>
    /// Gets file information of current data file in the data navigator.
    /// </summary>
    public IBDAFileInformation FileInformation
    {
      get
      {
        return DataAccess.FileInformation;
      }
    }

    /// <summary>
    /// Gets the lock object associated with this application context.
    /// </summary>
    private Object LockObject
    {
      get
      {
        // The lock is shared with the context, so moves here are serialized with other code that
        // locks the same object.
        return context.LockObject;
      }
    }

    #region Navigating among items

    /// <summary>
    /// Moves to a sample at given batch id and sample id.
    /// </summary>
    /// <param name="batchId">batch id</param>
    /// <param name="sampleId">sample id</param>
    public void MoveSample(short batchId, short sampleId)
    {
      if (ts.TraceInfo)
      {
        StringBuilder sb = new StringBuilder(128);
        sb.Append("Enter MoveSample with batchId, sampleId = ");
        sb.Append(batchId);
        sb.Append(", ");
        sb.Append(sampleId);
        System.Diagnostics.Trace.WriteLine(sb.ToString(), CatInfo);
      }

      // The ids and the sample path are updated under one lock, so concurrent moves on the same
      // context cannot interleave.
      lock (LockObject)
      {
        TargetQualifierRowId newRowId = new TargetQualifierRowId(batchId, -1, -1, -1);

        // A sampleId of -1 selects the batch level only. In that case the sample path is left as
        // it was.
        if ((short)-1 != sampleId)
        {
          // Any throw here or in GetFullSampleDataPath happens before qualifierRowId is assigned,
          // so the current position is kept on failure.
          QuantitationDataSet.BatchRow sample = context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
          if (sample == null)
          {
            throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
          }

          sampleDataPath = DataItemNavigator.GetFullSampleDataPath(context.BatchDataSet, sample);
        }

        newRowId = new TargetQualifierRowId(batchId, sampleId, -1, -1);

        // Moving to a sample always resets the compound and qualifier to -1.
        qualifierRowId = newRowId;
      }
    }

    /// <summary>
    /// Moves to a compound at given compound id.
    /// </summary>
    /// <param name="compoundId">compound id</param>
    public void MoveCompound(short compoundId)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter MoveCompound with compoundId = " + compoundId, CatInfo);

      lock (LockObject)
      {
        short batchId = BatchId;
        short sampleId = SampleId;
        // The compound must exist in the currently selected sample. Selecting a compound resets
        // the qualifier to -1.
        QuantitationDataSet.TargetCompoundRow compound = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
        if (compound == null)
        {
          throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
        }

        qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, -1);
      }
    }

    /// <summary>
    /// Moves to a qualifier at given qualifier id.
    /// </summary>
    /// <param name="qualifierId">qualifier id</param>
    public void MoveQualifier(short qualifierId)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter MoveCompound with qualifierId = " + qualifierId, CatInfo);

      lock (LockObject)
      {
        short batchId = BatchId;
        short sampleId = SampleId;
        short compoundId = CompoundId;
        // The lookup uses the current compound, so MoveCompound must come first. With CompoundId
        // still -1 no row is found and this throws.
        QuantitationDataSet.TargetQualifierRow qualifier = context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
        if (qualifier == null)
        {
          throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
        }

        qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
      }
    }

    #endregion

    #region Getting data

    /// <summary>
    /// Gets total ion chromatogram from data access.
    /// </summary>
    /// <returns>Total ion chromatogram (TIC).</returns>
    public IChromatogram GetTIC()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetTIC", CatInfo);

      try
      {
        // An ApplicationCommandException from opening the data is wrapped again as
        // DataAccessFailed.
        return this.DataAccess.GetTIC();
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    public Signal[] GetAcquiredSignals()
    {
        return this.DataAccess.GetAcquiredSignals();
    }

    public IChromatogram GetTotalSignalChromatogram(double rtMin, double rtMax, Signal signal)
    {
        return this.DataAccess.GetTotalSignalChromatogram(rtMin, rtMax, signal);
    }

    /// <summary>
    /// Gets chromatogram from data access.
    /// </summary>
    /// <param name="paramSet">Parameters describing the chromatogram being extracted.</param>
    /// <returns>The chromatogram.</returns>
    public IChromatogram GetChromatogram(IPSetExtractChrom paramSet)
    {
      // This overload has no try block, so failures from the data access reach the caller
      // unwrapped.
      return DataAccess.GetChromatogram(paramSet);
    }

    /// <summary>
    /// Gets spectrum from data access.
    /// </summary>
    /// <param name="paramSet">Parameters describing the spectrum being extracted.</param>
    /// <returns>The spectrum.</returns>
    public ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet)
    {
      return DataAccess.GetSpectrum(paramSet);
    }

    /// <summary>
    /// Gets spectrum from data access.
    /// </summary>
    /// <param name="rtStart">The retention time for the start of the region, in minutes.</param>
    /// <param name="rtEnd">The retention time for the end of the region, in minutes.</param>
    /// <returns>The spectrum.</returns>
    public ISpectrum GetSpectrum(double rtStart, double rtEnd)
    {
      try
      {
        return DataAccess.GetSpectrum(rtStart, rtEnd);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    /// <summary>
    /// Gets target compound chromatogram from data access.
    /// </summary>
    /// <returns>Chromatogram of the target compound of the current target qualifier.</returns>
    public IChromatogram GetTargetCompoundChromatogram()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetCompoundChromatogram", CatInfo);

      try
      {
        return DataAccess.GetCompoundChromatogram(CompoundId);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    /// <summary>
    /// Gets target qualifier chromatogram from data access.
    /// </summary>
    /// <returns>Chromatogram of the current target qualifier.</returns>
    public IChromatogram GetTargetQualifierChromatogram()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

      try
      {
        // Failures arrive already wrapped by the overload below and are wrapped once more here.
        return GetTargetQualifierChromatogram(CompoundId, QualifierId);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }
    
    /// <summary>
    /// Gets target qualifier chromatogram from data access.
    /// </summary>
    /// <param name="compoundId">Compound ID of the target compound to be retrieved.</param>
    /// <param name="qualifierId">Qualifier ID of the target qualifier to be retrieved.</param>
    /// <returns>Chromatogram of the specified target qualifier.</returns>
    public IChromatogram GetTargetQualifierChromatogram(short compoundId, short qualifierId)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

      try
      {
        return DataAccess.GetQualifierChromatogram(compoundId, qualifierId);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    /// <summary>
    /// Gets ISTD compound chromatogram from data access.
    /// </summary>
    /// <returns>Chromatogram of the ISTD compound of the current target compound.</returns>
    public IChromatogram GetIstdCompoundChromatogram()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetIstdCompoundChromatogram", CatInfo);
      // The row lookups run outside the try block. A missing target or ISTD row therefore surfaces
      // as TargetCompoundNotFound, not DataAccessFailed.
      QuantitationDataSet.TargetCompoundRow target = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, CompoundId);
      if (target == null)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }

      QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(target.BatchID, target.SampleID, target.ISTDCompoundID);
      if (istd == null)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }

      try
      {
        // The ISTD row itself is passed, not its id.
        return DataAccess.GetCompoundChromatogram(istd);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    /// <summary>
    /// Gets target compound spectrum from data access.
    /// </summary>
    /// <returns>Spectrum of the target compound of the current target qualifier.</returns>
    public ISpectrum GetTargetCompoundSpectrum()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetCompoundSpectrum", CatInfo);

      try
      {
        return DataAccess.GetCompoundSpectrum(CompoundId);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    /// <summary>
    /// Gets target qualifier spectrum from data access.
    /// </summary>
    /// <param name="compoundId">Compound ID of the target compound to be retrieved.</param>
    /// <param name="qualifierId">Qualifier ID of the target qualifier to be retrieved.</param>
    /// <returns>Spectrum of the current target qualifier.</returns>
    public ISpectrum GetTargetQualifierSpectrum(short compoundId, short qualifierId)
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetQualifierSpectrum", CatInfo);

      try
      {
        return DataAccess.GetQualifierSpectrum(compoundId, qualifierId);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    /// <summary>
    /// Gets ISTD compound spectrum from data access.
    /// </summary>
    /// <returns>Spectrum of the ISTD compound of the current target compound.</returns>
    public ISpectrum GetIstdCompoundSpectrum()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter GetIstdCompoundSpectrum", CatInfo);

      QuantitationDataSet.TargetCompoundRow target = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, CompoundId);
      if (target == null)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }

      QuantitationDataSet.TargetCompoundRow istd = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(target.BatchID, target.SampleID, target.ISTDCompoundID);
      if (istd == null)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }

      try
      {
        return DataAccess.GetCompoundSpectrum(istd);
      }
      catch (Exception e)
      {
        throw new ApplicationCommandException(ExceptionMessages.DataAccessFailed, e);
      }
    }

    #endregion

    #region Static methods

    /// <summary>
    /// Get IChromatogramExtractParamSet for a target compound.
    /// </summary>
    /// <param name="dataset">QuantitationDataSet.</param>
    /// <param name="batchId">Current batch id.</param>
    /// <param name="sampleId">Current sample id.</param>
    /// <param name="compoundId">Current target compound id.</param>
    /// <returns>IChromatogramExtractParam.</returns>
    public static IPSetExtractChrom GetTargetCompoundChromatogramParameters(
      QuantitationDataSet dataset,
      short batchId,
      short sampleId,
      short compoundId)
    {
      // Static so that parameters can be built from any dataset without a navigator or open sample
      // data.
      QuantitationDataSet.TargetCompoundRow targetCompoundRow = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
      if (targetCompoundRow == null)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }

      // The factory chooses a builder from the row. The navigator does not inspect the row's
      // settings itself.
      IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(targetCompoundRow);
      return builder.GetTargetCompoundChromatogramParameters(targetCompoundRow);
    }

    /// <summary>
    /// Get IChromatogramExtractParamSet for a target qualifier.
    /// </summary>
    /// <param name="dataset">QuantitationDataSet.</param>
    /// <param name="batchId">Current batch id.</param>
    /// <param name="sampleId">Current sample id.</param>
    /// <param name="compoundId">Current target compound id.</param>
    /// <param name="qualifierId">Current target qualifier id.</param>
    /// <returns>IChromatogramExtractParam.</returns>
    public static IPSetExtractChrom GetTargetQualifierChromatogramParameters(
      QuantitationDataSet dataset,
      short batchId,
      short sampleId,
      short compoundId,
      short qualifierId)
    {
      QuantitationDataSet.TargetQualifierRow targetQualifierRow = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
      if (targetQualifierRow == null)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
      }

      IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(targetQualifierRow);
      return builder.GetTargetQualifierChromatogramParameters(targetQualifierRow);
    }

    /// <summary>
    /// Get the full sample path for a given data set and sample row.
    /// </summary>
    /// <param name="batchDataSet">BatchDataSet.</param>
    /// <param name="sampleRow">Sample row.</param>
    /// <returns>Full sample data path.</returns>
    public static string GetFullSampleDataPath(BatchDataSet batchDataSet, QuantitationDataSet.BatchRow sampleRow)
    {
      // Example: DataPath "C:\Data\B1" and DataFileName "S1.d" give "C:\Data\B1/S1.d".
      // Path.GetFullPath then normalizes this to "C:\Data\B1\S1.d". A relative DataPath is
      // resolved against the process's current directory.
      string sampleDataPath = batchDataSet.BatchFiles[sampleRow.BatchID].DataPath;
      if (!sampleRow.IsDataFileNameNull())
      {
        sampleDataPath = sampleDataPath + "/" + sampleRow.DataFileName;
      }
      else
      {
        // A null sample name is shown as an empty string, so the message can still be formatted.
        string msg = string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.NoSamplePathInBatch, (sampleRow.IsSampleNameNull()) ? string.Empty : sampleRow.SampleName);
        throw new ApplicationCommandException(msg);
      }

      sampleDataPath = Path.GetFullPath(sampleDataPath);
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "GetFullSampleDataPath returning " + sampleDataPath, CatInfo);
      return sampleDataPath;
    }
    #endregion

    public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId)
    {
      // The ids are passed explicitly. They are not taken from the navigator's current position.
      return this.context.BatchDataSet.GetFixedYScaleForChromatogram(batchId, sampleId, compoundId);
    }

    /// <summary>
    /// This method can be used to find the Start level response or low calibration level response.
    /// </summary>
    public double GetFixedYScaleForChromatogram(short batchId, short sampleId, short compoundId, bool useLowestCalLevel)
    {
        return this.context.BatchDataSet.GetFixedYScaleForChromatogram(batchId, sampleId, compoundId, useLowestCalLevel);
    }
  } // DataItemNavigator
}

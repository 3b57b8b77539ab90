using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// "Data access layer" for quantitation. Provides chromatogram and spectrum functions
    /// that are specialized for quantitation-related functions.
    /// </summary>
    public class MSDataAccess : IMSDataAccess
    {
        #region Private data
        // For quick access, probably better not put this in the resources
        private const string CatBase = "MSDataAccess";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        // signal for total ion chromatographic extraction
        static private readonly Signal MS_SIGNAL = new Signal();

        // Data Access cache
        static Dictionary<string, IMSDataAccess> daCache = new Dictionary<string, IMSDataAccess>();

        // Dictionary that keeps track of latest used chrom time range length for a compound, 
        // to be used for determining time ranges of chromatograms for subsequent samples.
        static Dictionary<Int16, double> chromTimeRangeCache = new Dictionary<short, double>();

        private QuantitationDataSet dataSet;
        private IDataAccess dataAccess;
        private bool isOpen = false;
        private bool isIndexedData = false;
        private DateTime lastAccessTime;
        private ChromatographyType chromatographyType;

        #endregion

        /// <summary>
        /// Factory method.  Creates unitary instance of MSDataAccess objects by sample 
        /// datapath.
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="batchId"></param>
        /// <param name="sampleId"></param>
        /// <param name="sampleDataPath"></param>
        /// <returns></returns>
        public static IMSDataAccess OpenSampleData(QuantitationDataSet dataSet, short batchId, short sampleId, string sampleDataPath)
        {
            IMSDataAccess da = null;

            // Lock to prevent other threads from interfering
            lock (daCache)
            {
                // Search in cache
                string daKey = GetDAKey(sampleDataPath, batchId, sampleId);
                // The key combines the path, batch and sample, so the same file opened under
                // another batch or sample gets its own instance.
                if (daCache.ContainsKey(daKey))
                {
                    da = daCache[daKey];
                    ((MSDataAccess)da).lastAccessTime = System.DateTime.Now;
                }
                else // Open data file
                {
                    // The memory check runs only when a new file is about to be opened. Going over
                    // the limit closes every cached sample, including ones other callers may still
                    // hold.
                    StayWithinMemoryLimits();
                    MSDataAccess msda = new MSDataAccess(dataSet, batchId, sampleId, sampleDataPath);
                    UpdateCache(msda, daKey);
                    da = msda;
                }
            }

            return da;
        }


        /// <summary>
        /// Close samples if current memory usage exceeds a pre-set limit.
        /// </summary>
        private static void StayWithinMemoryLimits()
        {
            // Passing false returns the current estimate without forcing a collection first.
            bool fullCollection = false;  // unintuitively, this means make a quick estimate vs. trigger another GC
            long memoryBytes = System.GC.GetTotalMemory(fullCollection);
            if (memoryBytes > DataAccessConfig.MaxQuantMemoryBytes)
            {
                CloseAllSamples();
            }
        }

        /// <summary>
        /// Add the data access object to the data access cache.
        /// </summary>
        /// <param name="da"></param>
        /// <param name="key"></param>
        private static void UpdateCache(MSDataAccess da, string key)
        {
            // Add throws on a duplicate key. The only caller holds the daCache lock and has
            // already checked that the key is absent.
            daCache.Add(key, da);
        }

        /// <summary>
        /// Forget all cached chrom time range lengths.
        /// </summary>
        public static void ClearChromRangeCache()
        {
            lock (chromTimeRangeCache)
            {
                chromTimeRangeCache.Clear();
            }
        }

        /// <summary>
        /// Remove any data cached about this compound, so range will be reset on the next sample.
        /// </summary>
        /// <param name="compoundRow"></param>
        public static void ClearChromRangeCache(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            lock (chromTimeRangeCache)
            {
                if (null != compoundRow && chromTimeRangeCache.ContainsKey(compoundRow.CompoundID))
                {
                    chromTimeRangeCache.Remove(compoundRow.CompoundID);
                }
            }
        }

        /// <summary>
        /// Keep track of latest used chrom time range length for a compound, to be used for 
        /// determining time ranges of chromatograms for subsequent samples.
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="scanRange"></param>
        private static void UpdateChromRangeCache(QuantitationDataSet.TargetCompoundRow compoundRow, IRange scanRange)
        {
            if (null != compoundRow)
            {
                // The width is stored, not the start and end, so later samples centre it on their
                // own expected retention time.
                double chromTimeRange = scanRange.End - scanRange.Start;
                lock (chromTimeRangeCache)
                {
                    if (chromTimeRangeCache.ContainsKey(compoundRow.CompoundID))
                    {
                        chromTimeRangeCache[compoundRow.CompoundID] = chromTimeRange;
                    }
                    else
                    {
                        chromTimeRangeCache.Add(compoundRow.CompoundID, chromTimeRange);
                    }
                }
            }
        }

        #region Constructors

		/// <summary>
		/// Constructs the sample data access object for the given sample data.
		/// </summary>
		/// <param name="dataSet">Quantitation data structure.</param>
		/// <param name="batchId">Batch ID.</param>
		/// <param name="sampleId">Sample ID.</param>
		/// <param name="sampleDataPath">Sample data path.</param>
		private MSDataAccess(QuantitationDataSet dataSet, short batchId, short sampleId, string sampleDataPath)
		{
			ts.Enter("Constructor", CatInfo);
            this.dataSet = dataSet;
            this.batchId = batchId;
            this.sampleId = sampleId;
            this.chromatographyType = ChromatographyType.Unknown;
            QuantitationDataSet.BatchRow sampleRow = dataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);

            // The data file name from the batch row must be a suffix of the path. A null name
            // skips this check.
            if ((sampleRow == null) ||
                (sampleDataPath == null) ||
                ((!sampleRow.IsDataFileNameNull()) && (!sampleDataPath.EndsWith(sampleRow.DataFileName))))
            {
                Trace.WriteLineIf(ts.TraceError, "Sample not found; data path = " + sampleDataPath, CatError);
                throw new ApplicationException(Properties.Resources.SampleNotFound + sampleDataPath);
            }

            // The order matters: the quant wrapper is chosen first, then indexed data, then the
            // older DataAccess.
            if (UseQuantDataAccess(sampleDataPath, sampleRow))
            {
                this.dataAccess = new QuantDataAccess(dataSet.NumberFormat);
            }
            else if (UseIndexedDataAccess(sampleDataPath, sampleRow))
            {
                this.dataAccess = new IndexedDataAccess(dataSet.NumberFormat);
                isIndexedData = true;
            }
            else
            {
                this.dataAccess = new DataAccess();
            }

			try
			{
				// A false return from the indexed open, or an exception from it, falls back to
				// DataAccess. A failure in the fallback itself is not retried again.
				if ((!OpenSampleDataImpl(sampleDataPath)) && IsIndexedData)
				{
                    RetryWithArcher(sampleDataPath);
				}
			}
			catch (Exception ex)
			{
				if (isIndexedData)
				{
					Trace.WriteLineIf(ts.TraceError, "Indexed Data Access failed to open data path = " + sampleDataPath + ": " + ex.Message, CatError);
                    RetryWithArcher(sampleDataPath);
				}
				else
				{
					// Rethrowing with throw ex resets the stack trace to this line.
					throw ex;
				}
			}
			ts.Finish("Constructor", CatInfo);
        }

        private void RetryWithArcher(string sampleDataPath)
        {
            // The flag is cleared before reopening because OpenSampleDataImpl reads it to choose
            // how time segments are cached.
            isIndexedData = false;
            this.dataAccess = new DataAccess();
            OpenSampleDataImpl(sampleDataPath);
        }

        /// <summary>
        /// Determine whether or not to use the new Quant DataAccess, which wraps the Indexed DataAccess,
        /// based upon instrument type, and config.  (Might eventually want to 
        /// replace this with something that checks the data structure.)
        /// </summary>
        /// <param name="sampleDataPath"></param>
        /// <param name="sampleRow"></param>
        /// <returns></returns>
        bool UseQuantDataAccess(string sampleDataPath, QuantitationDataSet.BatchRow sampleRow)
        {
            if (DataAccessConfig.UseOldDataAccess)
            {
                return false;
            }
            bool useQuantDataAccess = false;

            // MSD
            if ((!sampleRow.IsInstrumentTypeNull()) &&
                ("QTOF" != sampleRow.InstrumentType) &&
                ("TimeOfFlight" != sampleRow.InstrumentType))
            {
                useQuantDataAccess = true;
            }
            Trace.WriteLineIf(ts.TraceInfo, "Instrument Type = " + 
                (sampleRow.IsInstrumentTypeNull() ? "null" : sampleRow.InstrumentType), CatInfo);

            Trace.WriteLineIf(ts.TraceInfo, "useQuantDataAccess = " + useQuantDataAccess, CatInfo);
            return useQuantDataAccess;
        }

        private void TraceBreakEvenPoint(int numChromatograms, long profileSize, double breakEvenPoint)
        {
            StringBuilder message = new StringBuilder(256);
            message.Append("NumChromatograms = ");
            message.Append(numChromatograms);
            message.Append(", ProfileSize = ");
            message.Append(profileSize);
            message.Append(", BreakEvenPoint = ");
            message.Append(breakEvenPoint);
            Trace.WriteLine(message.ToString(), CatInfo);
        }

        /// <summary>
        /// Perform additional validation based upon data availability and instrument type.
        /// </summary>
        /// <param name="sampleDataPath"></param>
        /// <param name="sampleRow"></param>
        /// <returns></returns>
        bool UseIndexedDataAccess(string sampleDataPath, QuantitationDataSet.BatchRow sampleRow)
        {
            bool useIndexedDataAccess = false;
            if (DataAccessConfig.UseIndexedDataAccess &&
                IndexedDataAccess.GotIndexedData(sampleDataPath))
            {
                useIndexedDataAccess = true;

                // MSD
                if (!sampleRow.IsInstrumentTypeNull())
                {
                    if (("QTOF" == sampleRow.InstrumentType) ||
                        ("TimeOfFlight" == sampleRow.InstrumentType))
                    {
                        useIndexedDataAccess = false;
                    }
                }

                // Not supporting optional grid now
                if (useIndexedDataAccess && UseProfileData(sampleRow))
                {
                    useIndexedDataAccess = false;
                }
            }
            return useIndexedDataAccess;
        }

        public static bool UseProfileData(QuantitationDataSet.BatchRow sampleRow)
        {
            if (DataAccessConfig.UseProfileData)
            {
                // The profile file is looked up under DataPathName/DataFileName, not under the
                // path that was passed in.
                string profilePath = System.IO.Path.Combine(sampleRow.DataPathName, Path.Combine(sampleRow.DataFileName, "AcqData/MSProfile.bin"));
                if (File.Exists(profilePath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Open the MSD quant sample file
        /// </summary>
        /// <param name="sampleDataPath">The sample data path to open</param>
        /// <returns>True if the data was successfully opened</returns>
        private bool OpenSampleDataImpl(string sampleDataPath)
        {
            bool bOK;
            lock (lockObj)
            {
                try
                {
                    bOK = dataAccess.OpenDataFile(sampleDataPath);
                    if (bOK)
                    {
                        if (isIndexedData)
                        {
                            // Indexed data takes its time segments from the open accessor, while
                            // other data reads them from the path.
                            PeakUtil.CacheTimeSegments(GetTimeSegmentRanges());
                        }
                        else
                        {
                            PeakUtil.CacheTimeSegments(sampleDataPath);
                        }
                        isOpen = true;
                        lastAccessTime = DateTime.Now;
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(ts.TraceError, "Data access failed for data path = " + sampleDataPath + "; " + e.Message, CatError);
                    throw new ApplicationException(
                        string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.DataAccessFailed, sampleDataPath, e.Message));
                }
            }
            return bOK;
        }

        #endregion // Constructors

        #region Public Members

        #region Properties

        /// <summary>
        /// Gets the quantitation data set for the sample to which this object is bound.
        /// </summary>
        public QuantitationDataSet DataSet
        {
            get 
            { 
                return dataSet; 
            }
        }

        /// <summary>
        /// Gets the batch ID.
        /// </summary>
        public Int16 BatchID
        {
            get {  return batchId; }
        }

        private Int16 batchId = -1;

        /// <summary>
        /// Gets the sample ID.
        /// </summary>
        public Int16 SampleID
        {
            get { return sampleId; }
        }

        private Int16 sampleId = -1;


        /// <summary>
        /// Gets the Chromatographic Type for the sample to which this object is bound.
        /// </summary>
        public ChromatographyType ChromatographyType
        {
            get 
            {
                // The type is resolved on first read and cached. If it resolves to Unknown, it is
                // resolved again on the next read.
                if (chromatographyType == ChromatographyType.Unknown)
                {
                    chromatographyType = GetChromatographyType();
                }
                return chromatographyType; }
        }

        public IDataAccess CoreDataAccess
        {
            get { return dataAccess; }
        }

        /// <summary>
        /// Gets the lock object for the data file.
        /// </summary>
        protected object LockObject
        {
            get { return lockObj; }
        }
        /// <summary>
        /// This object is used to provide thread safety for the quantitation data access
        /// because the core data access is not thread safe.
        /// </summary>
        private object lockObj = new object();
        #endregion // Properties

        /// <summary>
        /// Close all open samples, and flush cache.
        /// </summary>
        public static void CloseAllSamples()
        {
            lock (daCache)
            {
                // Disposing the accessors does not remove instances already handed out. Callers
                // holding them see IsOpen as false.
                foreach (MSDataAccess da in daCache.Values)
                {
                    lock (da.lockObj)
                    {
                        ((IDisposable)da.dataAccess).Dispose();
                        da.isOpen = false;
                    }
                }
                daCache.Clear();
            }
            // Lose track of chrom time ranges
            ClearChromRangeCache();

            // A full collection is forced so the next memory estimate reflects the files that were
            // just released.
            GC.Collect();
        }


        /// <summary>
        /// Gets the file name of the sample to which this object is bound.
        /// </summary>
        public string SampleDataPath
        {
            get
            {
                string dataFileName;
                lock (lockObj)
                {
                    dataFileName = dataAccess.DataFileName;
                }
                return dataFileName;
            }
        }


        /// <summary>
        /// Gets a value indicating if the sample is opened.
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
        }

        /// <summary>
        /// Gets a value indicating if this is an Indexed Data.
        /// </summary>
        public bool IsIndexedData
        {
            get { return isIndexedData; }
        }

        public DateTime LastAccessTime
        {
            get { return lastAccessTime; }
        }

		/// <summary>
		/// Gets the object that contains data file information
		/// </summary>
		public IBDAFileInformation FileInformation
		{
			get { return dataAccess.FileInformation; }
		}

        /// <summary>
        /// Closes the sample data and removes it from the cache.
        /// </summary>
        public void CloseSampleData()
        {
            // daCache is taken before the instance lock here, the same order used in
            // OpenSampleData and CloseAllSamples.
            lock (daCache)
            lock (lockObj)
            {
                if (daCache.Count > 0)
                {
                    // remove sample from cache
                    string daKey = GetDAKey(this.SampleDataPath, batchId, sampleId);
                    if (daCache.ContainsKey(daKey))
                    {
                        daCache.Remove(daKey);
                    }
                }
                // dont leave sample file open after release
                this.dataAccess.CloseDataFile();
                isOpen = false;
            }
        }

        /// <summary>
        /// Gets total ion chromatogram.
        /// </summary>
        /// <returns>Total ion chromatogram.</returns>
        public IChromatogram GetTIC()
        {
            // Zero to double.MaxValue asks for the full run.
            return GetTotalSignalChromatogram(0, double.MaxValue, MS_SIGNAL);
        }

		/// <summary>
		/// Gets total ion chromatogram for the given retention time range.
		/// </summary>
		///<param name="rtMin">Start retention time in minutes.</param>
        ///<param name="rtMax">End retention time in minutes.</param>
		/// <returns>Total ion chromatogram.</returns>
		public IChromatogram GetTIC(double rtMin, double rtMax)
        {
            return GetTotalSignalChromatogram(rtMin, rtMax, MS_SIGNAL);
        }

        /// <summary>
        /// Gets total signal chromatogram for the given retention time range and data signal.
        /// </summary>
        /// <param name="rtMin">Start retention time in minutes.</param>
        /// <param name="rtMax">End retention time in minutes.</param>
        /// <param name="signal">A signal that specifies device , ordinal number and signal name</param>
        /// <returns>Total signal chromatogram.</returns>
        public IChromatogram GetTotalSignalChromatogram(double rtMin, double rtMax, Signal signal)
        {
            IPSetExtractChrom paramSet = GetPSetForTIC(rtMin, rtMax, signal);

            IChromatogram ticChrom;
            lock (lockObj)
            {
                ticChrom = GetChromatogramImpl(paramSet);
            }
            return ticChrom;
        }

        /// <summary>
        /// Gets spectrum.
        /// </summary>
        /// <param name="rtStart">Start retention time in minutes.</param>
        /// <param name="rtEnd">End retention time in minutes.</param>
        /// <returns>Spectrum.</returns>
        public ISpectrum GetSpectrum(double rtStart, double rtEnd)
        {
            // A new request object is built for each call, so overlapping callers keep their own
            // filters and ranges.
            IPSetExtractSpectrum request = new PSetExtractSpectrum();

			request.MSLevelFilter = MSLevel.All;
			request.MSScanTypeFilter = MSScanType.All;
			request.IonPolarityFilter = IonPolarity.Mixed;

            IRange rtRange = ParamSetBuilder.CreateRTRange(rtStart, rtEnd);
            RangeCollection scanRanges = new RangeCollection();
            scanRanges.DataUnit = rtRange.DataUnit;
            scanRanges.DataValueType = rtRange.DataValueType;
            scanRanges.Add(rtRange);
            request.ScanRange = scanRanges;

            request.MassRange = ParamSetBuilder.CreateMZRange(0, double.MaxValue);

            return GetSpectrumImpl(request);
        }

        public RangeCollection GetTimeSegmentRanges()
        {
            try
            {
                return this.dataAccess.GetTimeSegmentRanges();
            }
            catch (Exception)
            {
                return new RangeCollection();
            }
        }

        /// <summary>
        /// Returns the overall retention time range for the sample data
        /// </summary>
        /// <returns>
        /// The overall retention time range for the sample data; empty range if none can be determined
        /// </returns>
        public IRange GetChromatographicRange()
        {
            RangeCollection timeSegmentRanges = GetTimeSegmentRanges();
            return ArcherUtil.GetFullChromatographicRange(timeSegmentRanges);
        }

		/// <summary>
		/// Get chromatogram for the given compound.
		/// </summary>
		/// <param name="compoundId">Compound ID.</param>
		/// <returns>Chromatogram.</returns>
		public IChromatogram GetCompoundChromatogram(Int16 compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = GetTargetCompoundRow(compoundId);
            return GetCompoundChromatogram(row);
        }

        /// <summary>
        /// Gets chromatogram for the given compound.
        /// </summary>
        /// <param name="compoundRow">Compound row in the data set.</param>
        /// <returns>Chromatogram.</returns>
        public IChromatogram GetCompoundChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return GetCompoundChromatogram(compoundRow, true);
        }
        /// <summary>
        /// Gets chromatogram for the given compound.
        /// </summary>
        /// <param name="compoundRow">Compound row in the data set.</param>
        /// <returns>Chromatogram.</returns>
        public IChromatogram GetCompoundChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow, bool needTitle)
        {
            IChromatogram chromatogram = null;

			try
			{
                IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(compoundRow);
				IPSetExtractChrom request = builder.GetTargetCompoundChromatogramParameters(compoundRow, isIndexedData);
                SetQuantSpecificParameters(request, compoundRow, needTitle);
                SetRequestedSignal(request, compoundRow);
				chromatogram = GetOptimizedChrom(compoundRow, request);
			}
			catch (Exception ex)
			{
                string compoundName = compoundRow.GetCompoundName();
                
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound chromatogram for " + compoundName + ": " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetCompoundChrom, compoundName, ex.Message), ex);
			}
			return chromatogram;
		}

        /// <summary>
        /// Get chromatogram for the given qualifier.
        /// </summary>
        /// <param name="compoundId">Compound ID.</param>
        /// <param name="qualifierId">Qualifier ID.</param>
        /// <returns>Chromatogram.</returns>
        public IChromatogram GetQualifierChromatogram(Int16 compoundId, Int16 qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow row = GetTargetQualifierRow(compoundId, qualifierId);
            return GetQualifierChromatogram(row);
        }

        /// <summary>
        /// Get qualifier chromatogram.
        /// </summary>
        /// <param name="qualifierRow">Qualifier row in the data set.</param>
        /// <returns>Chromatogram.</returns>
        public IChromatogram GetQualifierChromatogram(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            return GetQualifierChromatogram(qualifierRow, true);
        }

        /// <summary>
        /// Get qualifier chromatogram.
        /// </summary>
        /// <param name="qualifierRow">Qualifier row in the data set.</param>
        /// <returns>Chromatogram.</returns>
        public IChromatogram GetQualifierChromatogram(QuantitationDataSet.TargetQualifierRow qualifierRow, bool needTitle)
        {
            IChromatogram chromatogram = null;

            try
            {
                IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(qualifierRow);
                IPSetExtractChrom request = builder.GetTargetQualifierChromatogramParameters(qualifierRow, isIndexedData);
                SetQuantSpecificParameters(request, qualifierRow.TargetCompoundRowParent, needTitle);
                SetRequestedSignal(request, qualifierRow.TargetCompoundRowParent);
                chromatogram = GetOptimizedChrom(qualifierRow.TargetCompoundRowParent, request);
            }
            catch (Exception ex)
            {
                string compoundName = qualifierRow.TargetCompoundRowParent.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get qualifier chromatogram for " + compoundName + ": " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetQualifierChrom, 
                        compoundName, ex.Message));
            }
            return chromatogram;
        }

        /// <summary>
        /// Gets response factor correction chromatogram
        /// </summary>
        /// <param name="compoundRow">Target compound row in the result set.</param>
        /// <returns>Response factor chromatogram.</returns>
        public IChromatogram GetAreaCorrectionChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            IChromatogram chromatogram = null;

            try
            {
                IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(compoundRow);
                IPSetExtractChrom request = builder.GetAreaCorrectionChromatogramParameters(compoundRow, isIndexedData);
                SetQuantSpecificParameters(request, compoundRow, false);
                chromatogram = GetOptimizedChrom(compoundRow, request);
            }
            catch (Exception ex)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get area correction chromatogram for " + compoundName + ": " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetAreaCorrectionChrom,
                        compoundName, ex.Message));
            }
            return chromatogram;
        }

        /// <summary>
        /// Gets the spectrum of given compound.
        /// </summary>
        /// <param name="compoundId">Compound ID.</param>
        /// <returns>Spectrum.</returns>
		public ISpectrum GetCompoundSpectrum(Int16 compoundId)
		{
			QuantitationDataSet.TargetCompoundRow row = GetTargetCompoundRow(compoundId);
			return GetCompoundSpectrum(row);
		}

        /// <summary>
        /// Gets the spectrum of given compound.
        /// </summary>
        /// <param name="compoundRow">Compound row in the result set.</param>
        /// <returns>Spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            ISpectrum spectrum = null;
            try
            {
                IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(compoundRow);
                IPSetExtractSpectrum request = builder.GetTargetCompoundSpectrumParameters(compoundRow);
                spectrum = GetSpectrum(request, compoundRow);
            }
            catch (Exception ex)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound spectrum for " + compoundName + ": " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetCompoundSpectrum,
                        compoundName, ex.Message));
            }
            return spectrum;
        }

        /// <summary>
		/// Gets the spectrum of given compound weighted by intensity across selected peak.
		/// </summary>
		/// <param name="compoundId">Compound ID.</param>
		/// <param name="selectedPeak">Selected peak, if applicable.</param>
		/// <returns>Spectrum.</returns>
		public ISpectrum GetCompoundSpectrum(Int16 compoundId, IChromPeak selectedPeak)
        {
            QuantitationDataSet.TargetCompoundRow row = GetTargetCompoundRow(compoundId);
            return GetCompoundSpectrum(row, selectedPeak);
        }

        /// <summary>
		/// Gets the spectrum of given compound weighted by intensity across selected peak.
		/// </summary>
		/// <param name="compoundRow">Compound row in the result set.</param>
		/// <param name="selectedPeak">Selected peak, if applicable.</param>
		/// <returns>Spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak)
        {
            ISpectrum spectrum = null;

            try
            {
                IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(compoundRow);
                IPSetExtractSpectrum request = builder.GetTargetCompoundSpectrumParameters(compoundRow, selectedPeak);
                spectrum = GetSpectrum(request, compoundRow);
            }
            catch (Exception ex)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get peak-averaged compound spectrum for " + compoundName + ": " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetAveragedPeakSpectrum,
                        compoundName, ex.Message));
            }
            return spectrum;
        }

        /// <summary>
        /// Gets the spectrum of given qualifier.
        /// </summary>
        /// <param name="compoundId">Compound ID.</param>
        /// <param name="qualifierId">Qualifier ID.</param>
        /// <returns>Spectrum.</returns>
		public ISpectrum GetQualifierSpectrum(Int16 compoundId, Int16 qualifierId)
		{
			QuantitationDataSet.TargetQualifierRow row = GetTargetQualifierRow(compoundId, qualifierId);
			return GetQualifierSpectrum(row);
		}

        /// <summary>
        /// Get the spectrum of given qualifier.
        /// </summary>
        /// <param name="qualifierRow">Qualifier row in the result set.</param>
        /// <returns>Spectrum.</returns>
        public ISpectrum GetQualifierSpectrum(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            ISpectrum spectrum = null;

            try
            {
                IParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(qualifierRow);
                IPSetExtractSpectrum request = builder.GetTargetQualifierSpectrumParameters(qualifierRow);
                spectrum = GetSpectrum(request, qualifierRow.TargetCompoundRowParent);
            }
            catch (Exception ex)
            {
                string compoundName = qualifierRow.TargetCompoundRowParent.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get qualifier spectrum for " + compoundName + ": " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetQualifierSpectrum,
                        compoundName, ex.Message));
            }
            return spectrum;
        }

        /// <summary>
        /// Get chromatogram for the given parameters.
		/// Only call this method if a graphical element will display the chromatogram.  For 
		/// reporting services and any other calculations, use GetOptimizedChrom() to make sure
		/// a minimum data point count is met for precision.
        /// </summary>
        /// <param name="rtStart">Start RT.</param>
        /// <param name="rtEnd">End RT.</param>
        /// <param name="precursorIon">Precursor ion.</param>
        /// <param name="productIons">Array of product ions.</param>
        /// <param name="ionPolarity">Positive/negative ion polarity.</param>
        /// <param name="compoundRow">Compound row in the data set.</param>
        /// <returns>Chromatogram.</returns>
		public IChromatogram GetChromatogram(double rtStart, double rtEnd, 
			double precursorIon, double [] productIons,
			IonPolarity ionPolarity, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            IChromatogram chromatogram = null;

			try
			{
                IParamSetBuilder builder = null;
                // A single product ion equal to the precursor is treated as an ion chromatogram;
                // anything else is built as MRM.
                if (productIons.Length == 1 && productIons[0] == precursorIon)
                {
                    builder = ParamSetBuilderFactory.GetInstance(ScanType.IonChromatogram);
                }
                else
                {
                    builder = ParamSetBuilderFactory.GetInstance(ScanType.MultipleReactionMonitoring);
                }

				IPSetExtractChrom request =  builder.GetChromatogramParameters(
                    rtStart, rtEnd, precursorIon, productIons, ionPolarity, compoundRow, isIndexedData);
				// This path skips widening and smoothing, unlike GetOptimizedChrom.
				chromatogram = GetChromatogramImpl(request);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, "Failed to get chromatogram for the specified range: " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetSpecifiedChrom, ex.Message));
			}
			return chromatogram;
		}

        /// <summary>
        /// Get chromatogram for the given parameter set.
        /// </summary>
        /// <param name="paramSet">Parameter set.</param>
        /// <returns>Chromatogram.</returns>
		public IChromatogram GetChromatogram(IPSetExtractChrom paramSet)
        {
            IChromatogram chromatogram = null;

			try
			{
				chromatogram = GetChromatogramImpl(paramSet);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, "Failed to get chromatogram for the specified pset: " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetChromForPSet, ex.Message));
			}

			return chromatogram;
        }

        /// <summary>
        /// Get spectrum for the given parameter set.
        /// </summary>
        /// <param name="paramSet">Parameter set.</param>
        /// <returns>Spectrum.</returns>
		public ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet)
        {
            ISpectrum spectrum = null;

			try
			{
				spectrum = GetSpectrumImpl(paramSet);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, "Failed to get spectrum for the specified pset: " + ex.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture,
                    Properties.Resources.CantGetSpectrumForPSet, ex.Message));
			}
			return spectrum;
		}

        /// <summary>
        /// Gets the spectrum of given compound, returning null for signals that
        /// have no spectrum (such as ACQ or FLD).
        /// </summary>
        /// <param name="paramSet">Parameter set.</param>
        /// <param name="compoundRow">Compound row in the result set.</param>
        /// <returns>Spectrum.</returns>
		private ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
			string signalType = SetRequestedSignal(paramSet, compoundRow);
			if (IsSpectrumDefinedForSignal(signalType))
			{
				return GetSpectrumImpl(paramSet);
			}
			else
			{
				return null;
			}
        }

        /// <summary>
        /// Get signals actually acquired in the data set and build an array of Signals.
        /// </summary>
        /// <returns>Array of Signal objects representing signals actually acquired.</returns>
        public Signal[] GetAcquiredSignals()
        {
            List<Signal> signals = new List<Signal>();

            IBDAFileInformation fileInformation = dataAccess.FileInformation;
            if (fileInformation.IsMSDataPresent())
            {
                signals.Add(MSDataAccess.MS_SIGNAL);
            }
            if (fileInformation.IsNonMSDataPresent())
            {
                // Indexed data lists its signals directly. Other data reads the device tables, and
                // only the detector types listed below contribute signals.
                if (dataAccess is IndexedDataAccess)
                {
                    IndexedDataAccess indexedDataAccess = dataAccess as IndexedDataAccess;
                    List<NonMSDataPoint> dataPointParams = indexedDataAccess.GetDeviceSignalInfo();
                    foreach (NonMSDataPoint point in dataPointParams)
                    {
                        Signal nonMSSignal = new Signal(point.DeviceName, point.OrdinalNumber, point.SignalName);
                        signals.Add(nonMSSignal);
                    }
                }
                else
                {
                    DataTable deviceTable = fileInformation.GetDeviceTable(StoredDataType.RawData);
                    foreach (DataRow row in deviceTable.Rows)
                    {
                        DeviceType deviceType = (DeviceType)row["Type"];
                        switch (deviceType)
                        {
                            case DeviceType.FlameIonizationDetector:
                            case DeviceType.ThermalConductivityDetector:
                            case DeviceType.RefractiveIndexDetector:
                            case DeviceType.MultiWavelengthDetector:
                            case DeviceType.ElectronCaptureDetector:
                            case DeviceType.VariableWavelengthDetector:
                            case DeviceType.AnalogDigitalConverter:
                            case DeviceType.EvaporativeLightScatteringDetector:
                            case DeviceType.GCDetector:
                            case DeviceType.FluorescenceDetector:
                                string deviceName = (string)row["Name"];
                                string datasetName = (string)row["DisplayName"];
                                int deviceOrdinalNumber = (int)row["OrdinalNumber"];
                                DataTable signalTable = fileInformation.GetSignalTable(datasetName, StoredDataType.RawData);
                                foreach (DataRow signalRow in signalTable.Rows)
                                {
                                    string signalName = (string)signalRow["SignalName"];
                                    Signal nonMSSignal = new Signal(deviceName, deviceOrdinalNumber, signalName);
                                    signals.Add(nonMSSignal);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return signals.ToArray();
        }


		#region Private Members

        /// <summary>
        /// Perform background subtraction of indexed data.
        /// </summary>
        public void DynamicBackgroundSubtract()
        {
            if (isIndexedData)
            {
                IndexedDataAccess indexedDataAccess = dataAccess as IndexedDataAccess;
                indexedDataAccess.SubtractBackground();
            }
        }

        /// <summary>
        /// Get a chrom, and if it doesn't have enough data points, get a new instance, widening the time
        /// range until there are enough data points.
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="paramSet"></param>
        /// <returns></returns>
        private IChromatogram GetOptimizedChrom(QuantitationDataSet.TargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
        {
            // The cached width is applied before extraction so later samples can skip the second,
            // wider read that EnsureChromHasEnoughPoints would otherwise make.
            bool isRangeOptimized = OptimizeChromTimeRange(compoundRow, paramSet);

            IChromatogram chrom = GetChromatogramImpl(paramSet);

            // When the cached width was used, the point count is not rechecked, so a sample with
            // sparser scans can return fewer points than the minimum.
            if (!isRangeOptimized)
            {
                chrom = EnsureChromHasEnoughPoints(compoundRow, paramSet, chrom);
            }

            // Smoothing runs on whichever chromatogram was chosen, after any widening.
            Smoothing.SmoothChromatogramIfNeeded(compoundRow, chrom);

            return chrom;
        }

        /// <summary>
        /// Set the chrom time range to that of a previously used chrom.
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="paramSet"></param>
        private bool OptimizeChromTimeRange(QuantitationDataSet.TargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
        {
            bool isRangeOptimized = false;
            // Only requests narrower than the cached width are widened. Example: a cached 1.2 min
            // against a requested 0.4 min gives ratio 3. Equal or wider requests return false and
            // go through the point-count check.
            if (null != compoundRow && chromTimeRangeCache.ContainsKey(compoundRow.CompoundID))
            {
                double oldChromTimeRange = chromTimeRangeCache[compoundRow.CompoundID];
                double newChromTimeRange = paramSet.ScanRange.End - paramSet.ScanRange.Start;
                if (newChromTimeRange < oldChromTimeRange)
                {
                    double ratio = oldChromTimeRange / newChromTimeRange;
                    WidenChromTimeRange(paramSet, ratio);

                    isRangeOptimized = true;
                }
            }
            return isRangeOptimized;
        }

        /// <summary>
        /// If the chrom has few enough data points -and the compound's integrator is MSD or MSMS- then
        /// widen the time range until the minimum data point count is hit, or until the end of the 
        /// available data is reached.
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="paramSet"></param>
        /// <param name="chrom"></param>
        /// <returns></returns>
        private IChromatogram EnsureChromHasEnoughPoints(QuantitationDataSet.TargetCompoundRow compoundRow, IPSetExtractChrom paramSet, IChromatogram chrom)
        {
            IChromatogram dataAccessChrom = chrom;
            // Widening happens at most once. The second read is not checked again, so the result
            // may still fall short of the minimum.
            if (NeedWiderChromRange(compoundRow, chrom))
            {
                WidenChromTimeRange(paramSet, chrom, compoundRow);

                try
                {
                    dataAccessChrom = GetChromatogramImpl(paramSet);
                    // The width is remembered only after the wider extraction succeeds, so a
                    // failed attempt never changes the width used for later samples.
                    UpdateChromRangeCache(compoundRow, paramSet.ScanRange);
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceError, "Failed to extract chrom with wider range: " + paramSet.ScanRange.Start + ", " + paramSet.ScanRange.End, CatError);
                    dataAccessChrom = chrom;
                }
            }
            return dataAccessChrom;
        }

        private bool NeedWiderChromRange(QuantitationDataSet.TargetCompoundRow compoundRow,IChromatogram chrom)
        {
            bool needWiderRange = false;
            // A null compound row is treated like an MS/MS integrator. Any other integrator, or a
            // null one, never triggers widening.
            if (null == compoundRow || (!compoundRow.IsIntegratorNull() && Enums.IsMsMsIntegrator(compoundRow.Integrator)))
            {
                needWiderRange = (chrom.Count < MethodSetupConfig.MinDataCountForMsMsIntegrator);
            }
            else if (!compoundRow.IsIntegratorNull() && Enums.IsMsIntegrator(compoundRow.Integrator))
            {
                needWiderRange = (chrom.Count < MethodSetupConfig.MinDataCountForMsIntegrator);
            }
            return needWiderRange;
        }

        /// <summary>
        /// The target count is the minimum of the compound's integrator (MS/MS unless it is an MS
        /// integrator). Example: 10 points with a minimum of 30 gives ratio 3, so the range
        /// triples. A zero count gives an infinite ratio.
        /// </summary>
        private void WidenChromTimeRange(IPSetExtractChrom paramSet, IChromatogram chrom, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            int minDataCount = (null != compoundRow && !compoundRow.IsIntegratorNull() && Enums.IsMsIntegrator(compoundRow.Integrator))
                ? MethodSetupConfig.MinDataCountForMsIntegrator : MethodSetupConfig.MinDataCountForMsMsIntegrator;
            double ratio = ((double)minDataCount / (double)chrom.Count);
            WidenChromTimeRange(paramSet, ratio);
        }

        /// <summary>
        /// Scales the scan range about its centre by ratio, then slides the window back inside the
        /// sample's chromatographic range without changing its length. Example: range 2.0–3.0 with
        /// ratio 3 gives length 3, extension 1, so 1.0–4.0; if the data ends at 3.5, the window
        /// shifts down by 0.5 to 0.5–3.5. Only one side is corrected, so a window longer than the
        /// whole run can still stick out past the start.
        /// </summary>
        private void WidenChromTimeRange(IPSetExtractChrom paramSet, double ratio)
        {
            // A ratio of 1 or less would keep or shrink the range, so the range is left untouched.
            if (ratio <= 1)
            {
                return;
            }
            IRange prevRange = paramSet.ScanRange;
            double prevLength = prevRange.End - prevRange.Start;
            double newLength = prevLength * ratio;
            double rangeExtension = (newLength - prevLength) / 2;
            double newStart = prevRange.Start - rangeExtension;
            double newEnd = prevRange.End + rangeExtension;
            IRange chromatographicRange = GetChromatographicRange();

            // The shift keeps the widened length rather than clipping it, so the point count
            // gained by widening is kept near the edges of the run.
            if (newEnd > chromatographicRange.End)
            {
                double extensionBeyondEnd = newEnd - chromatographicRange.End;
                newEnd -= extensionBeyondEnd;
                newStart -= extensionBeyondEnd;
            }
            else if (newStart < chromatographicRange.Start)
            {
                double extensionBeforeStart = chromatographicRange.Start - newStart;
                newEnd += extensionBeforeStart;
                newStart += extensionBeforeStart;
            }

            paramSet.ScanRange = ParamSetBuilder.CreateRTRange(newStart, newEnd);
        }

		private ChromatographyType GetChromatographyType()
		{
            return ArcherUtil.GetChromatographyType(SampleDataPath);
		}

		/// <summary>
		/// Configure parameter set to request a chromatogram for the signal
		/// type (MS, MWD, DAD, FLD, ELSD, etc.) currently selected by the user.
		/// </summary>
		/// <param name="paramSet">Parameter set to configure.</param>
        /// <param name="compoundRow">Compound row in the result set.</param>
        private void SetRequestedSignal(IPSetExtractChrom paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // MS or a null signal type leaves the request on its default MS settings.
            if (!compoundRow.IsSignalTypeNull() && "MS" != compoundRow.SignalType)
            {
				SetRequestedSignal(paramSet, new Signal(compoundRow));

                // Accommodate bizarre OpenLAB extraction by reference wavelength
                if (("DAD" == compoundRow.SignalType) &&
                    (!compoundRow.IsWavelengthExtractionRangeHighNull()) &&
                    (!compoundRow.IsWavelengthExtractionRangeLowNull()))
                {
                    // Wavelength extraction is used only when the row names no specific signal. A
                    // named signal keeps the Signal chromatogram type set above.
                    if (compoundRow.IsSignalNameNull() || compoundRow.IsSignalInstanceNull())
                    {
                        paramSet.ChromatogramType = ChromType.ExtractedWavelength;
                        paramSet.SignalWavelength = ParamSetBuilder.CreateWavelengthRange(
                            compoundRow.WavelengthExtractionRangeLow, compoundRow.WavelengthExtractionRangeHigh);
                        if ((!compoundRow.IsWavelengthReferenceRangeHighNull()) && 
                            (!compoundRow.IsWavelengthReferenceRangeLowNull()))
                        {
                            paramSet.ReferenceWavelength = ParamSetBuilder.CreateWavelengthRange(
                                compoundRow.WavelengthReferenceRangeLow, compoundRow.WavelengthReferenceRangeHigh);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Configure parameter set to request a chromatogram for the given signal.
		/// Device, ordinalNumber, and signalName act together to unambiguously
		/// specify this signal.
		/// 
		/// Could eventually add more fields to Signal class, such as UV wavelength.
		/// </summary>
		/// <param name="paramSet">Parameter set to configure.</param>
		/// <param name="signal">Signal to request.</param>
		private void SetRequestedSignal(IPSetExtractChrom paramSet, Signal signal)
        {
            if (!signal.IsMS)
            {
                // Only non-indexed extraction needs the file information attached to the request.
                if (!isIndexedData)
                {
                    paramSet.FileInformation = dataAccess.FileInformation;
                }
                paramSet.DeviceName = signal.DeviceName;
                paramSet.OrdinalNumber = signal.OrdinalNumber;
                if (string.Empty != signal.SignalName)
                {
                    paramSet.SignalName = signal.SignalName;
                }
                else  // starting in ECL B.01.00, the file may not contain a signal named "A", so we need to find one
                {
                    // "A" stays as the default when the indexed signal list is empty or no device
                    // name matches. A matching device with no signals throws instead.
                    paramSet.SignalName = "A";
                    if (dataAccess is IndexedDataAccess)
                    {
                        IndexedDataAccess indexedDataAccess = dataAccess as IndexedDataAccess;
                        List<string> signals = indexedDataAccess.GetSignals(signal.DeviceName);
                        if (signals.Count > 0)
                        {
                            paramSet.SignalName = signals[0];
                        }
                    }
                    else
                    {
                        IBDAFileInformation da = dataAccess.FileInformation;
                        DataTable deviceTable = da.GetDeviceTable(StoredDataType.RawData);
                        foreach (DataRow deviceRow in deviceTable.Rows)
                        {
                            if (((string)deviceRow["Name"]) == signal.DeviceName)
                            {
                                DataTable signalsTable = da.GetSignalTable(signal.GetDeviceNameOrdinalNumberString(), StoredDataType.RawData);

                                if (signalsTable.Rows.Count > 0)
                                {
                                    paramSet.SignalName = (string)signalsTable.Rows[0]["SignalName"];
                                    break;
                                }
                                else
                                {
                                    throw new ArgumentException();
                                }
                            }
                        }
                    }
                }
                paramSet.ChromatogramType = ChromType.Signal;
			}
		}

        /// <summary>
        /// Set up signal for
        /// 1) extract a spectrum, and 
        /// 2) determine if background subtraction is necessary
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        private string SetRequestedSignal(IPSetExtractSpectrum paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            string signalType = "MS";

            if (!compoundRow.IsSignalTypeNull() && "MS" != compoundRow.SignalType)
            {
                Signal signal = new Signal(compoundRow);
                SetRequestedSignal(paramSet, signal);
                signalType = signal.DeviceName;
            }
            return signalType;
        }

		/// <summary>
		/// Configure parameter set to request a spectrum for the given signal.
		/// Device, ordinalNumber, and signalName act together to unambiguously
		/// specify this signal.
		/// 
		/// Could eventually add more fields to Signal class, such as UV wavelength.
		/// </summary>
		/// <param name="paramSet">Parameter set to configure.</param>
		/// <param name="signal">Signal to request.</param>
		private void SetRequestedSignal(IPSetExtractSpectrum paramSet, Signal signal)
        {
            // for now, ignore other FLD, DAD, etc AUX, BIN, ACQ, etc.
            if (signal.DeviceName == "DAD")
            {
                paramSet.UVDeviceName = signal.DeviceName;
                paramSet.OrdinalNumber = signal.OrdinalNumber;
                paramSet.SpectrumType = SpecType.UVSpectrum;
            }
        }

        /// <summary>
        /// Determine if we know how to get a spectrum for this kind of signal,
        /// i.e. false for things like ACQ or FLD.
        /// </summary>
        /// <param name="signalType"></param>
        /// <returns></returns>
        private bool IsSpectrumDefinedForSignal(string signalType)
        {
            return (signalType == "MS" || signalType == "DAD");
        }

        private void SetQuantSpecificParameters(IPSetExtractChrom paramSet, QuantitationDataSet.TargetCompoundRow compoundRow, bool needTitle)
        {
            // The casts assume that indexed requests are always QuantPSetExtractChrom. A request
            // without a title also skips the smoothing flag.
            if (isIndexedData)
            {
                if (!needTitle)
                {
                    ((QuantPSetExtractChrom)paramSet).NeedTitle = false;
                }
                else
                {
                    ((QuantPSetExtractChrom)paramSet).Smoothing = (!compoundRow.IsSmoothingNull() && (compoundRow.Smoothing != SmoothingType.None.ToString()));
                }
            }
        }

        /// <summary>
        /// Returns a new parameter set for the requested total signal chromatogram
        /// </summary>
        /// <param name="rtMin"></param>
        /// <param name="rtMax"></param>
        /// <param name="signal"></param>
        /// <returns></returns>
        private IPSetExtractChrom GetPSetForTIC(double rtMin, double rtMax, Signal signal)
        {
            // Each call builds its own parameter set, so no settings carry over from an earlier
            // call.
            IPSetExtractChrom paramSet = new PSetExtractChrom();
            if (isIndexedData)
            {
                paramSet = new QuantPSetExtractChrom();
            }
            paramSet.ChromatogramType = ChromType.TotalIon;
            paramSet.DoCycleSum = true;
            IRange scanRange = new MinMaxRange(rtMin, rtMax);
            scanRange.DataUnit = DataUnit.Min;
            scanRange.DataValueType = DataValueType.XValues;
            paramSet.ScanRange = scanRange;
            SetRequestedSignal(paramSet, signal);

            // For MS, the polarity filter is taken from the file, so the TIC matches the polarity
            // that was acquired.
            if (signal.IsMS && dataAccess.FileInformation.MSScanFileInformation != null)
            {
                paramSet.IonPolarityFilter = dataAccess.FileInformation.MSScanFileInformation.IonPolarity;
            }
            return paramSet;
        }

        private IChromatogram GetChromatogramImpl(IPSetExtractChrom paramSet)
        {
            lock (lockObj)
            {
                ts.Enter("GetChromatogramImpl", CatInfo);
                // Only the first chromatogram is ever used, so a single one is requested.
                paramSet.SingleChromatogram = true;
                IChromatogram[] chromatograms = dataAccess.ReadChromatogram(paramSet);
                if (chromatograms == null || chromatograms.Length == 0)
                {
                    Trace.WriteLineIf(ts.TraceError, "No chromatogram by Data Access", CatError);
                    throw new ApplicationException(Properties.Resources.NoChromatogram);
                }
                ts.Finish("GetChromatogramImpl", CatInfo);
                return chromatograms[0];
            }
        }

        private ISpectrum GetSpectrumImpl(IPSetExtractSpectrum request)
        {
            lock (lockObj)
            {
                ts.Enter("GetSpectrumImpl", CatInfo);
                ISpectrum[] spectra = dataAccess.ReadSpectrum(request);
                if (spectra == null || spectra.Length == 0)
                {
                    Trace.WriteLineIf(ts.TraceError, "No spectrum by Data Access", CatError);
                    throw new ApplicationException(Properties.Resources.NoSpectrum);
                }
                ts.Finish("GetSpectrumImpl", CatInfo);
                return spectra[0];
            }
        }

        private QuantitationDataSet.TargetCompoundRow GetTargetCompoundRow(Int16 compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row =
                dataSet.GetCompoundRow(dataSet.Batch.FindByBatchIDSampleID(batchId, sampleId), compoundId);
            return row;
        }

        private QuantitationDataSet.TargetQualifierRow GetTargetQualifierRow(Int16 compoundId, Int16 qualifierId)
		{
            QuantitationDataSet.TargetQualifierRow qualifierRow =
				dataSet.GetTargetQualifierRow(batchId, sampleId, compoundId, qualifierId);
			return qualifierRow;
        }

        /// <summary>
        /// Generate a key for the MSDataAccess based on its members
        /// </summary>
        /// <param name="sampleDataPath"></param>
        /// <param name="batchId"></param>
        /// <param name="sampleId"></param>
        /// <returns></returns>
        private static string GetDAKey(string sampleDataPath, int batchId, int sampleId)
        {
            // The separators keep e.g. batch 1 with sample 12 apart from batch 11 with sample 2.
            return string.Concat(batchId, "/", sampleId, "/", sampleDataPath);
        }
        #endregion // Private Members

        #endregion // Public Members
    }
}

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using System;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Common parameter set builder methods used by MS and UV analyzers
	/// </summary>
	public abstract class ParamSetBuilder : IParamSetBuilder
    {

        #region IParamSetBuilder Members

		/// <summary>
		/// Supplied by each analyzer. The non-optimized chromatogram path starts from this instance
		/// and changes it in place.
		/// </summary>
		protected abstract IPSetExtractChrom ExtractChromPSetTemplate
		{
			get;
		}
		protected abstract IPSetExtractSpectrum ExtractSpectrumPSetTemplate
		{
			get;
		}



        /// <summary>
        /// Returns a chromatogram parameter set for the summary
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        public IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            return GetTargetCompoundChromatogramParameters(compoundRow, false);
        }

        /// <summary>
        /// Returns a summary chromatogram parameter set
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="optimizeForQuant"></param>
        /// <returns></returns>
		public IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant)
		{
			IPSetExtractChrom retval = GetChromatogramParameters(compoundRow, optimizeForQuant);

			// Collision energy, fragmentor ranges
			retval.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
			retval.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);

			return retval;
		}

		/// <summary>
		/// Returns a partial chromatogram parameter set
		/// </summary>
		/// <param name="compoundRow"></param>
		/// <param name="optimizeForQuant"></param>
		/// <returns></returns>
		private IPSetExtractChrom GetChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant)
		{
			IPSetExtractChrom retval = CreatePSetExtractChrom(optimizeForQuant);

			// Chromatogram type
			if (!optimizeForQuant)
			{
				// Throughput implication: With Detailed_Profile, we can extract all ions at once instead of individual ions,
				// but we have to summarize the points in confirmation code. In general, Profile vs Centroid extraction is 
				// approximately a wash, time-wise, and summary goes a little faster with Centroid data. So don't use Profile storage
				// for anything other than initial proposed optimization.

				if (MSDataAccess.UseProfileData(compoundRow.BatchRowParent))
					retval.DesiredMSStorage = DesiredMSStorageType.Profile;
				else
					retval.DesiredMSStorage = DesiredMSStorageType.PeakElseProfile;
			}

			// Filters
			ScanType acquiredScanType = Enums.ParseScanType(compoundRow.IsScanTypeNull() ? "" : compoundRow.ScanType);
			retval.MSLevelFilter = Enums.ToMSLevel(acquiredScanType);
			retval.MSScanTypeFilter = Enums.ToMSScanType(acquiredScanType);
			// A null polarity defaults to Positive. Enum.Parse throws on a string that names no
			// IonPolarity member.
			retval.IonPolarityFilter = compoundRow.IsIonPolarityNull() ? IonPolarity.Positive : (IonPolarity)Enum.Parse(typeof(IonPolarity), compoundRow.IonPolarity);

			// Scan range
			retval.ScanRange = GetRetentionTimeRange(compoundRow);
			// Mass range
			DefineChromMassRange(retval, compoundRow);

			return retval;
		}

		private IPSetExtractChrom CreatePSetExtractChrom(bool optimizeForQuant)
		{
			IPSetExtractChrom retval;
			if (optimizeForQuant)
			{
				retval = new QuantPSetExtractChrom();
				retval.ChromatogramType = ChromType.TotalSpectrum;
			}
			else
			{
				retval = ExtractChromPSetTemplate;
                // A template already set to MZofInterest keeps that type. Every other type is
                // forced to TotalSpectrum.
                if (retval.ChromatogramType != ChromType.MZofInterest)
                    retval.ChromatogramType = ChromType.TotalSpectrum;
			}
			// This is set on both paths, including the template instance.
			retval.SingleMzExpansionMode = SingleMzExpansionMode.Always;
			return retval;
		}

        /// <summary>
        /// Returns a qualifier chromatogram parameter set for the summary
        /// </summary>
        /// <param name="qualifierRow"></param>
        /// <returns></returns>
        public IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            return GetTargetQualifierChromatogramParameters(qualifierRow, false);
        }

        /// <summary>
        /// Returns a qualifier chromatogram parameter set for quantitation
        /// </summary>
        /// <param name="qualifierRow"></param>
        /// <param name="optimizeForQuant"></param>
        /// <returns></returns>
		public IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet.TargetQualifierRow qualifierRow, bool optimizeForQuant)
		{
			// The order matters here. The compound settings are built first, and then the
			// qualifier overwrites the mass ranges and the CE/FV ranges. Filters and the RT window
			// stay those of the parent compound.
			IPSetExtractChrom retval = GetChromatogramParameters(qualifierRow.TargetCompoundRowParent, optimizeForQuant);

			// Mass range
			DefineChromMassRange(retval, qualifierRow);

			// Collision energy, fragmentor ranges
			retval.CollisionEnergy = GetCollisionEnergyRange(qualifierRow, optimizeForQuant);
			retval.FragmentorVoltage = GetFragmentorVoltageRange(qualifierRow, optimizeForQuant);
			return retval;
		}

        /// <summary>
        /// Returns an area correction chromatogram parameter set for the summary or quantitation
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        public IPSetExtractChrom GetAreaCorrectionChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant)
        {
            IPSetExtractChrom retval = GetChromatogramParameters(compoundRow, optimizeForQuant);

            // This must follow GetChromatogramParameters, or the area-correction range would be
            // overwritten by the normal target range.
            SetAreaCorrectionMassRange(retval, compoundRow);

            // Collision energy, fragmentor ranges
            retval.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
            retval.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);
            return retval;
        }

        /// <summary>
        /// Returns a compound spectrum parameter set for the summary
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
		public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// The template instance is changed in place, including its storage, filters and
			// ranges.
			IPSetExtractSpectrum retval = ExtractSpectrumPSetTemplate;

			// DesiredMSStorage
			if (MSDataAccess.UseProfileData(compoundRow.BatchRowParent))
				retval.DesiredMSStorage = DesiredMSStorageType.Profile;
			else
				retval.DesiredMSStorage = DesiredMSStorageType.PeakElseProfile;

			// Single spectra are requested and are not averaged across the RT range.
			retval.AverageSpectrum = false;
            retval.SpectrumType = GetSpectrumType(compoundRow);

			// Filters
			ScanType acquiredScanType = Enums.ParseScanType(compoundRow.IsScanTypeNull() ? "" : compoundRow.ScanType);
			retval.MSLevelFilter = Enums.ToMSLevel(acquiredScanType);
			retval.MSScanTypeFilter = Enums.ToMSScanType(acquiredScanType);
			// Same polarity rule as for chromatograms: null means Positive, and an unknown name
			// throws.
			retval.IonPolarityFilter = compoundRow.IsIonPolarityNull() ? IonPolarity.Positive : (IonPolarity)Enum.Parse(typeof(IonPolarity), compoundRow.IonPolarity);

			// Display of the spectrum when no peak is selected since no IChromPeak exists for RTRangeFilter
			MinMaxRange rtRange = GetRTRangeForSpectrum(compoundRow);
			RangeCollection scanRange = new RangeCollection();
			scanRange.DataUnit = ((IRange)rtRange).DataUnit;
			scanRange.DataValueType = ((IRange)rtRange).DataValueType;
			scanRange.Add(rtRange);
			retval.ScanRange = scanRange;

			// this is so the display will show the range as is but the peak will drive the extractor
			retval.MzOfInterestFilter.Clear();

            DefineSpectrumMassRange(retval, compoundRow);

			// Collision energy, fragmentor ranges
			retval.CollisionEnergy = GetCollisionEnergyRange(compoundRow, false);
			retval.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, false);

			return retval;
		}

        /// <summary>
        /// Returns a compound spectrum parameter set for the summary
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="selectedPeak"></param>
        /// <returns></returns>
        public IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak)
        {
            IPSetExtractSpectrum pSet = GetTargetCompoundSpectrumParameters(compoundRow);
            // the scan range was handled differently in GetTargetCompoundSpectrumParameters to display correctly
            // and with nothing selected, but replace it now that something is selected
            RangeCollection scanRange = pSet.ScanRange;
            if (scanRange.Count > 0)
            {
                scanRange.RemoveAt(0);  // remove original
            }
            // Only the first entry, the default RT range, is replaced. If the collection was
            // empty, the peak range is simply added. Peak StartX/EndX are taken as minutes.
            scanRange.Add(CreateRTRange(selectedPeak.StartX, selectedPeak.EndX));
            pSet.ScanRange = scanRange;
            return pSet;
        }

        /// <summary>
        /// Returns a qualifier spectrum parameter set for the summary
        /// </summary>
        /// <param name="qualifierRow"></param>
        /// <returns></returns>
        public IPSetExtractSpectrum GetTargetQualifierSpectrumParameters(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            IPSetExtractSpectrum retval = GetTargetCompoundSpectrumParameters(qualifierRow.TargetCompoundRowParent);

			DefineSpectrumMassRange(retval, qualifierRow);

            // Collision energy, fragmentor ranges
            retval.CollisionEnergy = GetCollisionEnergyRange(qualifierRow, false);
            retval.FragmentorVoltage = GetFragmentorVoltageRange(qualifierRow, false);

            return retval;
        }

		/// <summary>
		/// Gets a chromatogram parameter set
		/// </summary>
        public IPSetExtractChrom GetChromatogramParameters(double rtStart, double rtEnd,
            double precursorIon,
            double[] productIons, 
            IonPolarity ionPolarity,
            QuantitationDataSet.TargetCompoundRow compoundRow,
			bool optimizeForQuant)
		{
            IPSetExtractChrom pSet = CreatePSetExtractChrom(optimizeForQuant);
			pSet.IonPolarityFilter = ionPolarity;

			pSet.ScanRange = CreateRTRange(rtStart, rtEnd);

            RangeCollection mzOfInterestFilter = new RangeCollection();
            IRange ionMZFilter = CreateMZRange(precursorIon, compoundRow);
            mzOfInterestFilter.DataUnit = ionMZFilter.DataUnit;
            mzOfInterestFilter.DataValueType = ionMZFilter.DataValueType;
            mzOfInterestFilter.Add(ionMZFilter);
            pSet.MzOfInterestFilter = mzOfInterestFilter;


            RangeCollection includeMassFilters = new RangeCollection();
            // DataUnit and DataValueType are reset on every pass. With no product ions, the
            // collection is empty and keeps its default unit.
            foreach (double productIon in productIons)
            {
                IRange productMZFilter = CreateMZRange(productIon, compoundRow);
                includeMassFilters.DataUnit = productMZFilter.DataUnit;
                includeMassFilters.DataValueType = productMZFilter.DataValueType;
                includeMassFilters.Add(productMZFilter);
            }
            pSet.IncludeMassRanges = includeMassFilters;

            // With a null compound row, CE/FV stay as created. CreateMZRange then falls back to
            // the configured window widths in m/z.
            if (compoundRow != null)
            {
                pSet.CollisionEnergy = GetCollisionEnergyRange(compoundRow, optimizeForQuant);
                pSet.FragmentorVoltage = GetFragmentorVoltageRange(compoundRow, optimizeForQuant);
            }

			return pSet;
		}

        /// <summary>
        /// Defines the mass filter for summary chromatograms
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="compoundRow"></param>
        protected virtual void DefineChromMassRange(IPSetExtractChrom paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (!compoundRow.IsMZNull())
            {
                RangeCollection includeMassRanges = new RangeCollection();
                IRange rangeOfInterest = GetMZRange(compoundRow);
                includeMassRanges.DataUnit = rangeOfInterest.DataUnit;
                includeMassRanges.DataValueType = rangeOfInterest.DataValueType;
                includeMassRanges.Add(rangeOfInterest);
                paramSet.IncludeMassRanges = includeMassRanges;
            }

            // A SelectedMZ of zero or below is treated as absent, so no precursor filter is set
            // from it.
            if (!compoundRow.IsSelectedMZNull()
                && 0.0 < compoundRow.SelectedMZ
                )
            {
                RangeCollection retval = new RangeCollection();
                IRange selectedMZRange = GetSelectedMZRange(compoundRow);
                retval.DataUnit = selectedMZRange.DataUnit;
                retval.DataValueType = selectedMZRange.DataValueType;
                retval.Add(selectedMZRange);
                paramSet.MzOfInterestFilter = retval;
            }

        }

        /// <summary>
        /// Defines the mass filter for summary chromatograms
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="qualifierRow"></param>
        protected virtual void DefineChromMassRange(IPSetExtractChrom paramSet, QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            if (!qualifierRow.IsMZNull())
            {
                RangeCollection includeMassRanges = new RangeCollection();
                IRange rangeOfInterest = GetMZRange(qualifierRow);
                includeMassRanges.DataUnit = rangeOfInterest.DataUnit;
                includeMassRanges.DataValueType = rangeOfInterest.DataValueType;
                includeMassRanges.Add(rangeOfInterest);
                paramSet.IncludeMassRanges = includeMassRanges;
            }
            QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;
            // The qualifier overrides the m/z-of-interest filter only when both precursors are set
            // and they differ. Otherwise the compound's precursor filter from the parent settings
            // is kept.
            if (!qualifierRow.IsSelectedMZNull() &&
                !compoundRow.IsSelectedMZNull() &&
                (compoundRow.SelectedMZ != qualifierRow.SelectedMZ)
                )
            {
                RangeCollection retval = new RangeCollection();
                IRange selectedMZRange = CreateMZRange(qualifierRow.SelectedMZ, qualifierRow);
                retval.DataUnit = selectedMZRange.DataUnit;
                retval.DataValueType = selectedMZRange.DataValueType;
                retval.Add(selectedMZRange);
                paramSet.MzOfInterestFilter = retval;
            }
        }

        /// <summary>
        /// Defines the mass filter for summary spectra
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="compoundRow"></param>
        protected virtual void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Both scan-range bounds must be present. The same range serves as the displayed mass
            // range and as the m/z-of-interest filter.
            if (!compoundRow.IsMZScanRangeLowNull() && !compoundRow.IsMZScanRangeHighNull())
            {
                IRange scanRange = CreateMZRange(compoundRow.MZScanRangeLow, compoundRow.MZScanRangeHigh);
                paramSet.MassRange = scanRange;

                RangeCollection mzOfInterestFilter = new RangeCollection();
                mzOfInterestFilter.DataUnit = scanRange.DataUnit;
                mzOfInterestFilter.DataValueType = scanRange.DataValueType;
                mzOfInterestFilter.Add(scanRange);

                paramSet.MzOfInterestFilter = mzOfInterestFilter;
            }
        }

        /// <summary>
        /// Defines the mass filter for summary spectra
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="qualifierRow"></param>
        protected virtual void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
			// Qualifier spectra use the parent compound's scan range and have no m/z window of
			// their own.
			DefineSpectrumMassRange(paramSet, qualifierRow.TargetCompoundRowParent);
        }

        /// <summary>
        /// Returns the RT range for a scan
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        public static MinMaxRange GetRetentionTimeRange(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // If the retention time or either delta is null, the range stays 0 to 0 and is not
            // left unset.
            double rtStart = 0.0;
            double rtEnd = 0.0;

			if (!compoundRow.IsRetentionTimeNull() && !compoundRow.IsLeftRetentionTimeDeltaNull() && !compoundRow.IsRightRetentionTimeDeltaNull())
			{
				double left = compoundRow.LeftRetentionTimeDelta;
				double right = compoundRow.RightRetentionTimeDelta;
				RTRecognitionWindowUnits targetRTWindowUnits = GetRetentionTimeDeltaUnits(compoundRow);
				if (RTRecognitionWindowUnits.percentOfRT == targetRTWindowUnits)
				{
					// In percentOfRT units the deltas are a share of the expected retention time.
					// At RT 10 min with deltas of 5 and 5, the window becomes 0.5 min on each
					// side, giving 9.5 to 10.5.
					left *= compoundRow.RetentionTime / 100.0;
					right *= compoundRow.RetentionTime / 100.0;
				}

				// Only the start is clamped at zero. At RT 1 min with a left delta of 2, the start
				// is 0 and not -1. The end is not capped.
				rtStart = Math.Max(0.0, compoundRow.RetentionTime - left);
				rtEnd = compoundRow.RetentionTime + right;
			}

            return CreateRTRange(rtStart, rtEnd);
        }

        public static MinMaxRange GetRTRangeForSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            MinMaxRange rtRange = null;

            // See if we have integration start and end time
            QuantitationDataSet dataSet = compoundRow.Table.DataSet as QuantitationDataSet;
            // The row may not be attached to a QuantitationDataSet. In that case, or when no
            // primary peak exists, the retention-time window is used.
            if (null != dataSet)
            {
                QuantitationDataSet.PeakRow primaryPeak = dataSet.FindPrimaryPeak(compoundRow);

                if (null != primaryPeak)
                {
                    // The integration start and end of the primary peak take priority over the
                    // method's RT window.
                    rtRange = CreateRTRange(primaryPeak.IntegrationStartTime, primaryPeak.IntegrationEndTime);
                }
            }

            if (null == rtRange)
            {
                rtRange = GetRetentionTimeRange(compoundRow);
            }

            return rtRange;
        }

        public static RTRecognitionWindowUnits GetRetentionTimeDeltaUnits(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Minutes are the default when no units are stored. They are also passed as the
            // fallback for parsing.
            RTRecognitionWindowUnits rtRecognitionWinUnits = RTRecognitionWindowUnits.Minutes;  // default
            if (!compoundRow.IsRetentionTimeDeltaUnitsNull())
            {
                rtRecognitionWinUnits = Enums.ParseRTRecognitionWindowUnits(compoundRow.RetentionTimeDeltaUnits, rtRecognitionWinUnits);
            }
            return rtRecognitionWinUnits;
        }

        /// <summary>
        /// Creates full scan chromatogram ranges
        /// </summary>
        /// <param name="rtMin"></param>
        /// <param name="rtMax"></param>
        /// <returns></returns>
        public static MinMaxRange CreateRTRange(double rtMin, double rtMax)
        {
            MinMaxRange minMaxRange = new MinMaxRange(rtMin, rtMax);
            IRange rtScanRange = minMaxRange;
            // Retention-time ranges are always Float64 values in minutes.
            rtScanRange.DataValueType = DataValueType.Float64;
            rtScanRange.DataUnit = DataUnit.Minutes;
            return minMaxRange;
        }

        /// <summary>
        /// Returns the MZ range for a target
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        protected IRange GetMZRange(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            double deltaLeft = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double deltaRight = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string units = (null != compoundRow && !compoundRow.IsMZExtractionWindowUnitsNull()) ? compoundRow.MZExtractionWindowUnits : null;
            return CreateMZRange(compoundRow.MZ, deltaLeft, deltaRight, units);
        }

        /// <summary>
        /// Returns the MZ range for a qualifier
        /// </summary>
        /// <param name="qualifierRow"></param>
        /// <returns></returns>
        protected IRange GetMZRange(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            double deltaLeft = qualifierRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : qualifierRow.MZExtractionWindowFilterLeft;
            double deltaRight = qualifierRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : qualifierRow.MZExtractionWindowFilterRight;
            string units = (null != qualifierRow && !qualifierRow.IsMZExtractionWindowUnitsNull()) ? qualifierRow.MZExtractionWindowUnits : null;
            return CreateMZRange(qualifierRow.MZ, deltaLeft, deltaRight, units);
        }

        /// <summary>
        /// Sets the area correction MZ range for an analyte
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="compoundRow"></param>
        private void SetAreaCorrectionMassRange(IPSetExtractChrom paramSet, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // We're supposed to extract only the range for this compound
            if (!compoundRow.IsAreaCorrectionMZNull())
            {
                double deltaLeft = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
                double deltaRight = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
                string units = (null != compoundRow && !compoundRow.IsMZExtractionWindowUnitsNull()) ? compoundRow.MZExtractionWindowUnits : null;

                IRange rangeOfInterest = CreateMZRange(compoundRow.AreaCorrectionMZ, deltaLeft, deltaRight, units);
                // This runs after DefineChromMassRange and replaces the include ranges it set.
                // Only the area-correction ion is kept, using the compound's extraction window.
                paramSet.IncludeMassRanges.Clear();
                paramSet.IncludeMassRanges.Add(rangeOfInterest);
            }
        }

        /// <summary>
        /// Returns the MZ range for the precursor
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        protected IRange GetSelectedMZRange(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            double deltaLeft = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double deltaRight = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string units = (null != compoundRow && !compoundRow.IsMZExtractionWindowUnitsNull()) ? compoundRow.MZExtractionWindowUnits : null;
            return CreateMZRange(compoundRow.SelectedMZ, deltaLeft, deltaRight, units);
        }

        /// <summary>
        /// Returns the MZ range for the precursor
        /// </summary>
        /// <param name="qualifierRow"></param>
        /// <returns></returns>
        protected IRange GetSelectedMZRange(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            double deltaLeft = qualifierRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : qualifierRow.MZExtractionWindowFilterLeft;
            double deltaRight = qualifierRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : qualifierRow.MZExtractionWindowFilterRight;
            string units = (null != qualifierRow && !qualifierRow.IsMZExtractionWindowUnitsNull()) ? qualifierRow.MZExtractionWindowUnits : null;
            return CreateMZRange(qualifierRow.SelectedMZ, deltaLeft, deltaRight, units);
        }

        /// <summary>
        /// Returns the range for a neutral gain transition based on a target compound
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        protected IRange GetNeutralGainLossMZRange(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            double deltaLeft = compoundRow.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compoundRow.MZExtractionWindowFilterLeft;
            double deltaRight = compoundRow.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compoundRow.MZExtractionWindowFilterRight;
            string units = (null != compoundRow && !compoundRow.IsMZExtractionWindowUnitsNull()) ? compoundRow.MZExtractionWindowUnits : null;
            // The sign of the neutral loss/gain is dropped, so -18 and 18 give the same window.
            return CreateMZRange(Math.Abs(compoundRow.NeutralLossGain), deltaLeft, deltaRight, units);

        }

        /// <summary>
        /// Creates an asymmetric range for a target analyte precursor or product ion
        /// </summary>
        /// <param name="mz"></param>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        internal static IRange CreateMZRange(double mz, QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A null row, or a null field, falls back to MethodSetupConfig. Null units mean
            // absolute m/z.
            double deltaLeft = (null != compoundRow && !compoundRow.IsMZExtractionWindowFilterLeftNull()) ? compoundRow.MZExtractionWindowFilterLeft : MethodSetupConfig.MzExtractionWindowLeft;
            double deltaRight = (null != compoundRow && !compoundRow.IsMZExtractionWindowFilterRightNull()) ? compoundRow.MZExtractionWindowFilterRight : MethodSetupConfig.MzExtractionWindowRight;
            string units = (null != compoundRow && !compoundRow.IsMZExtractionWindowUnitsNull()) ? compoundRow.MZExtractionWindowUnits : null;
            return CreateMZRange(mz, deltaLeft, deltaRight, units);
        }

        /// <summary>
        /// Creates an asymmetric range for a target analyte precursor or product ion
        /// </summary>
        /// <param name="mz"></param>
        /// <param name="qualifierRow"></param>
        /// <returns></returns>
        internal static IRange CreateMZRange(double mz, QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            double deltaLeft = (null != qualifierRow && !qualifierRow.IsMZExtractionWindowFilterLeftNull()) ? qualifierRow.MZExtractionWindowFilterLeft : MethodSetupConfig.MzExtractionWindowLeft;
            double deltaRight = (null != qualifierRow && !qualifierRow.IsMZExtractionWindowFilterRightNull()) ? qualifierRow.MZExtractionWindowFilterRight : MethodSetupConfig.MzExtractionWindowRight;
            string units = (null != qualifierRow && !qualifierRow.IsMZExtractionWindowUnitsNull()) ? qualifierRow.MZExtractionWindowUnits : null;
            return CreateMZRange(mz, deltaLeft, deltaRight, units);
        }

        /// <summary>
        /// Creates an asymmetric range for a target analyte precursor or product ion
        /// </summary>
        /// <param name="mz"></param>
        /// <param name="leftDelta"></param>
        /// <param name="rightDelta"></param>
        /// <param name="units"></param>
        /// <returns></returns>
        public static IRange CreateMZRange(double mz, double leftDelta, double rightDelta, string units)
        {
            // Worked example: ppm widths are scaled by mz/1,000,000. At m/z 500, 10 ppm becomes
            // 0.005 on each side. Percent widths are scaled by mz/100, so 0.1 % at m/z 500 gives
            // 0.5. Null or any other units string leaves the deltas as absolute m/z.
            if (MZDeltaUnits.ppm.ToString() == units)
            {
                // left and right ranges are in ppm - convert to mz
                double conversionToMzDenominator = mz/1000000;
                leftDelta *= conversionToMzDenominator;
                rightDelta *= conversionToMzDenominator;
            }
            else if (MZDeltaUnits.percent.ToString() == units)
            {
                // left and right ranges are in percent - convert to mz
                double conversionToMzDenominator2 = mz/100;
                leftDelta *= conversionToMzDenominator2;
                rightDelta *= conversionToMzDenominator2;
            }

            // else left and right deltas are already in mz - just use them as is
            
            IRange mzRange = new AsymmetricRange(mz, leftDelta, rightDelta);
            // The range stays asymmetric: at m/z 500 with deltas 0.3 and 0.7, it spans 499.7 to
            // 500.7.
            mzRange.DataValueType = DataValueType.Singularity;
            mzRange.DataUnit = DataUnit.MassToChargeRatio;
            return mzRange;
        }

        /// <summary>
        /// The bounds are absolute m/z values, with no delta and no unit conversion.
        /// </summary>
        internal static IRange CreateMZRange(double mzLow, double mzHigh) {
            IRange retval = new MinMaxRange(mzLow, mzHigh);
            retval.DataValueType = DataValueType.Singularity;
            retval.DataUnit = DataUnit.MassToChargeRatio;
            return retval;
        }

        /// <summary>
        /// Creates a center-width wavelength range
        /// </summary>
        /// <param name="low"></param>
        /// <param name="high"></param>
        /// <returns></returns>
        public static IRange CreateWavelengthRange(double low, double high)
        {
            // Converts low/high into center/width. For 250 to 270 nm, that is a center of 260 and
            // a width of 20. If low exceeds high, the width is negative.
            double mid = 0.5*(low + high);
			double width = high - low;
			IRange wavelengthRange = new CenterWidthRange(mid, width);
			wavelengthRange.DataValueType = DataValueType.Range;
			wavelengthRange.DataUnit = DataUnit.Wavelength;

			return wavelengthRange;
        }

        /// <summary>
        /// Adds qualifiers included in the sum of the area for the target analyte mass ranges
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="paramSet"></param>
        protected virtual void AddSummedQualifiers(QuantitationDataSet.TargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
        {
            QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();

            foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
            {
                // Only qualifiers flagged AreaSum add their m/z window to the summed ranges. Their
                // precursor is added only when it differs from the compound's.
                if (!qualifierRow.IsAreaSumNull() && qualifierRow.AreaSum && // Include the mass in the sum
                    !qualifierRow.IsMZNull()) //Sanity check, should always be true
                {
                    paramSet.IncludeMassRanges.Add(GetMZRange(qualifierRow));

                    if (!qualifierRow.IsSelectedMZNull() &&
                        !compoundRow.IsSelectedMZNull() &&
                        qualifierRow.SelectedMZ != compoundRow.SelectedMZ)
                    {
                        paramSet.MzOfInterestFilter.Add(GetSelectedMZRange(qualifierRow));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the collision energy range for a target analyte
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
		public IRange GetCollisionEnergyRange(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant)
		{
			// A delta of zero or below counts the same as a missing value. Worked example: CE 20
			// with delta 5 gives 15 to 25. Unlike the fragmentor voltage, the lower bound here is
			// not clamped at zero.
			if (compoundRow.IsCollisionEnergyDeltaNull() || compoundRow.IsCollisionEnergyNull() || compoundRow.CollisionEnergyDelta <= 0.0)
			{
				if (!optimizeForQuant)
					return new MinMaxRange();
				else
					return null;	// wild card="don't specifiy" for not optimized; "do use default" for optimized
			}
			double ceVal = compoundRow.CollisionEnergy;
			double ceDelta = compoundRow.CollisionEnergyDelta;
			return new MinMaxRange(ceVal - ceDelta, ceVal + ceDelta);
		}

		/// <summary>
		/// Returns the collision energy range for a qualifier
		/// </summary>
		/// <param name="qualifierRow"></param>
		/// <param name="optimizeForQuant"></param>
		/// <returns></returns>
		public IRange GetCollisionEnergyRange(QuantitationDataSet.TargetQualifierRow qualifierRow, bool optimizeForQuant)
		{
			if (qualifierRow.IsCollisionEnergyDeltaNull() || qualifierRow.IsCollisionEnergyNull() || qualifierRow.CollisionEnergyDelta <= 0.0)
			{
				if (!optimizeForQuant)
					return new MinMaxRange();
				else
					return null;	// wild card="don't specifiy" for not optimized; "do use default" for optimized
			}
			double ceVal = qualifierRow.CollisionEnergy;
			double ceDelta = qualifierRow.CollisionEnergyDelta;
            // Same rule as the compound overload: the lower bound is not clamped.
            return new MinMaxRange(ceVal - ceDelta, ceVal + ceDelta);
		}

		/// <summary>
		/// Gets the fragmentor voltage range as IRange
		/// </summary>
		/// <param name="compoundRow"></param>
		/// <param name="optimizeForQuant"></param>
		/// <returns></returns>
		public IRange GetFragmentorVoltageRange(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant)
		{
			if (compoundRow.IsFragmentorVoltageDeltaNull() || compoundRow.IsFragmentorVoltageNull() || compoundRow.FragmentorVoltageDelta <= 0.0)
			{
				if (!optimizeForQuant)
					return new MinMaxRange();
				else
					return null;	// wild card="don't specifiy" for not optimized; "do use default" for optimized
			}
			double fvVal = compoundRow.FragmentorVoltage;
			double fvDelta = compoundRow.FragmentorVoltageDelta;
			// The lower bound is clamped at zero. FV 100 with delta 150 gives 0 to 250.
			return new MinMaxRange(Math.Max(0.0, fvVal - fvDelta), fvVal + fvDelta);
		}

		/// <summary>
		/// Gets the fragmentor voltage range as IRange
		/// </summary>
		/// <param name="qualifierRow"></param>
		/// <param name="optimizeForQuant"></param>
		/// <returns></returns>
		public IRange GetFragmentorVoltageRange(QuantitationDataSet.TargetQualifierRow qualifierRow, bool optimizeForQuant)
		{
			if (qualifierRow.IsFragmentorVoltageDeltaNull() || qualifierRow.IsFragmentorVoltageNull() || qualifierRow.FragmentorVoltageDelta <= 0.0)
			{
				if (!optimizeForQuant)
					return new MinMaxRange();
				else
					return null;	// wild card="don't specifiy" for not optimized; "do use default" for optimized
			}
			double fvVal = qualifierRow.FragmentorVoltage;
			double fvDelta = qualifierRow.FragmentorVoltageDelta;
			// Same zero clamp as the compound overload, so a qualifier never gets a negative lower
			// voltage.
			return new MinMaxRange(Math.Max(0.0, fvVal - fvDelta), fvVal + fvDelta);
		}

        /// <summary>
        /// Gets spectrum type based on signal type.
        /// If signal is MS used profile or centroid based on instrument type.
        /// </summary>
        public static SpecType GetSpectrumType(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // A null signal type is treated as MS.
            string signalType = compoundRow.IsSignalTypeNull() ? "MS" : compoundRow.SignalType;
            if (signalType == "MS")
            {
                // Only a TimeOfFlight batch yields centroid spectra. Any other or unset instrument
                // type, and any non-MS signal, gives profile.
                if (!compoundRow.BatchRowParent.IsInstrumentTypeNull() && compoundRow.BatchRowParent.InstrumentType == "TimeOfFlight")
                {
                    return SpecType.CentroidSpectrum;
                }
                else
                {
                    return SpecType.ProfileSpectrum;
                }
            }
            else
            {
                return SpecType.ProfileSpectrum;
            }
        }

        #endregion
    }
}

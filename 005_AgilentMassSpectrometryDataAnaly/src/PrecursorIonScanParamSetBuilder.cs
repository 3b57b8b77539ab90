namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utitlity encapsulating the "parameter set building"
	/// functionality for precursor ion scan compounds and qualifiers.
	/// </summary>
	internal class PrecursorIonScanParamSetBuilder : ParamSetBuilder
    {
        private static IPSetExtractChrom sParamSet = new PSetExtractChrom();
        private static IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();

        protected override IPSetExtractChrom ExtractChromPSetTemplate
        {
            get { return sParamSet.Clone(); }
        }
        
        protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
        {
            get { return sRequest.Clone(); }
        }

		protected override void DefineChromMassRange(IPSetExtractChrom paramSet,
			QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// The include range is set only when a selected m/z exists; otherwise the template's
			// ranges stay in place.
			if (!compoundRow.IsSelectedMZNull())
			{
				RangeCollection massRanges1 = new RangeCollection();
				IRange range1 = GetSelectedMZRange(compoundRow);
				massRanges1.DataUnit = range1.DataUnit;
                massRanges1.DataValueType = range1.DataValueType;
				massRanges1.Add(range1);
				paramSet.IncludeMassRanges = massRanges1;
			}
			// Need to supply another m/z filter for surveying to ensure
			// we grab the correct parent ion.
			if (!compoundRow.IsMZNull())
			{
				RangeCollection massRanges2 = new RangeCollection();
				IRange range2 = GetMZRange(compoundRow);
				massRanges2.DataUnit = range2.DataUnit;
                massRanges2.DataValueType = range2.DataValueType;
				massRanges2.Add(range2);
				paramSet.MzOfInterestFilter = massRanges2;
			}
		}

		/// <summary>
		/// Defines mass range(s) needed to extract the compound's mass spectrum.
		/// </summary>
        /// <param name="paramSet"></param>
        /// <param name="compoundRow"></param>
        protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet,
			QuantitationDataSet.TargetCompoundRow compoundRow)
		{
            base.DefineSpectrumMassRange(paramSet, compoundRow);
			// A zero or negative m/z is treated as unset, so no filter is added.
			if (!compoundRow.IsMZNull() && (0.0 < compoundRow.MZ))
			{
				RangeCollection massRanges = new RangeCollection();
				IRange range = GetMZRange(compoundRow);
				massRanges.DataUnit = range.DataUnit;
                massRanges.DataValueType = range.DataValueType;
				massRanges.Add(range);
				paramSet.MzOfInterestFilter = massRanges;
			}
		}

        /// <summary>
        /// Adds any summed qualifiers.
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="paramSet"></param>
        private void AddSummedQualifiers(QuantitationDataSet.TargetCompoundRow compoundRow,
			IPSetExtractSpectrum paramSet)
		{
			QuantitationDataSet.TargetQualifierRow[] qualRows = compoundRow.GetTargetQualifierRows();
			foreach (QuantitationDataSet.TargetQualifierRow qualRow in qualRows)
			{
				if (!qualRow.IsAreaSumNull() && qualRow.AreaSum && (!qualRow.IsMZNull()))
				{
					// This adds to the existing filter, which throws if MzOfInterestFilter was
					// never set.
					paramSet.MzOfInterestFilter.Add(GetMZRange(qualRow));
				}
			}
		}
	}
}

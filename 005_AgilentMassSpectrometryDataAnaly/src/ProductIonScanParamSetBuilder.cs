namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utitlity encapsulating the "parameter set building"
	/// functionality for product ion scan compounds and qualifiers.
	/// </summary>
	internal class ProductIonScanParamSetBuilder : ParamSetBuilder
    {
        static private IPSetExtractChrom sParamSet = new PSetExtractChrom();
        static private IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();

        protected override IPSetExtractChrom ExtractChromPSetTemplate
        {
            get { return sParamSet.Clone(); }
        }
        
        protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
        {
            get { return sRequest.Clone(); }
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
			// A zero or negative selected m/z is treated as unset, and the base spectrum ranges
			// are left as they are.
			if (!compoundRow.IsSelectedMZNull() && (0.0 < compoundRow.SelectedMZ))
			{
				RangeCollection massRanges = new RangeCollection();
				IRange range = GetSelectedMZRange(compoundRow);
				massRanges.DataUnit = range.DataUnit;
                massRanges.DataValueType = range.DataValueType;
				massRanges.Add(range);
				paramSet.MzOfInterestFilter = massRanges;
			}
		}
	}
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utility encapsulating the "parameter set building"
	/// functionality for MRM compounds and qualifiers.
	/// </summary>
	internal class MRMParamSetBuilder : ParamSetBuilder
	{
		private static IPSetExtractChrom sParamSet = null;
		private static IPSetExtractSpectrum sRequest = null;

		/// <summary>
		/// MRM chromatograms are extracted by m/z of interest: the precursor selects the
		/// transition, the product ion range is summed.
		/// </summary>
		static MRMParamSetBuilder()
		{
			sParamSet = new PSetExtractChrom();
			sRequest = new PSetExtractSpectrum();
			sParamSet.ChromatogramType = ChromType.MZofInterest;
		}

		protected override IPSetExtractChrom ExtractChromPSetTemplate
		{
			get { return sParamSet.Clone(); }
		}

		protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
		{
			get { return sRequest.Clone(); }
		}

		/// <summary>
		/// The spectrum of an MRM compound holds the product ions of its precursor.
		/// </summary>
		protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet,
			QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			base.DefineSpectrumMassRange(paramSet, compoundRow);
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

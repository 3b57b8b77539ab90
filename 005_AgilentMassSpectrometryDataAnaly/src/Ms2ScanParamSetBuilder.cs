namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utility encapsulating the "parameter set building"
	/// functionality for MS2 scan compounds and qualifiers.
	/// </summary>
	internal class Ms2ScanParamSetBuilder : ParamSetBuilder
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

		/// <summary>
		/// The MS2 spectrum is that of the compound's precursor.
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

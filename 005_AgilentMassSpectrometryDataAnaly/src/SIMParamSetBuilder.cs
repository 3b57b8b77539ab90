/*
 * Builds extraction parameter sets for SIM compounds. Chromatograms are filtered to MS-level SIM
 * scans and limited to the compound's m/z range, while spectra keep the base settings but get an
 * unrestricted mass range.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utitlity encapsulating the "parameter set building"
	/// functionality for SIM scan compounds and qualifiers.
	/// </summary>
	internal class SIMParamSetBuilder : ParamSetBuilder
    {
        private static IPSetExtractChrom sParamSet = null;
        private static IPSetExtractSpectrum sRequest = null;

        /// <summary>
        /// The filters are set once on the static template, so every chromatogram set cloned from
        /// it through ExtractChromPSetTemplate carries MS level MS and scan type SIM.
        /// </summary>
        static SIMParamSetBuilder()
        {
            sParamSet = new PSetExtractChrom();
            sRequest = new PSetExtractSpectrum();
            sParamSet.MSLevelFilter = MSLevel.MS;
            sParamSet.MSScanTypeFilter = MSScanType.SIM;
        }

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
			// An MZ that is null, zero or negative adds no include range and leaves whatever the
			// cloned template holds.
			if (!compoundRow.IsMZNull() && (0.0 < compoundRow.MZ))
			{
				RangeCollection massRanges = new RangeCollection();
				IRange range = GetMZRange(compoundRow);
				massRanges.DataUnit = range.DataUnit;
                massRanges.DataValueType = range.DataValueType;
				massRanges.Add(range);
				paramSet.IncludeMassRanges = massRanges;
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
			// This replaces any mass range the base call set, so the spectrum covers the full
			// range.
			paramSet.MassRange = new MinMaxRange(); // full range
		}
	}
}

/*
 * Builds chromatogram and spectrum extraction parameter sets for neutral loss scans by overriding
 * hooks of ParamSetBuilder. Each hook acts only when the compound row has a NeutralLossGain. The
 * chromatogram set gets the selected m/z range as its include range plus a neutral gain/loss m/z
 * filter, and AddSummedQualifiers extends that include range. The spectrum set receives the same
 * filter after the base settings are applied.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utitlity encapsulating the "parameter set building"
	/// functionality for neutral loss scan compounds and qualifiers.
	/// </summary>
	internal class NeutralLossScanParamSetBuilder : ParamSetBuilder
    {
        /// <summary>
        /// These templates are shared by all instances; the two properties below return Clone() of
        /// them, so callers configure the returned object instead of the static one.
        /// </summary>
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
			// Without a NeutralLossGain, neither IncludeMassRanges nor MzOfInterestFilter is set
			// here, so both keep what the cloned template holds.
			if (!compoundRow.IsNeutralLossGainNull())
			{
				RangeCollection massRanges1 = new RangeCollection();
				IRange range1 = GetSelectedMZRange(compoundRow);
				// Each collection takes its unit and value type from the one range it holds.
				massRanges1.DataUnit = range1.DataUnit;
                massRanges1.DataValueType = range1.DataValueType;
				massRanges1.Add(range1);
				paramSet.IncludeMassRanges = massRanges1;
				// Need to supply another m/z filter for surveying to ensure
				// we grab the correct parent ion.
				RangeCollection massRanges2 = new RangeCollection();
				IRange range2 = GetNeutralGainLossMZRange(compoundRow);
				massRanges2.DataUnit = range2.DataUnit;
                massRanges2.DataValueType = range2.DataValueType;
				massRanges2.Add(range2);
				paramSet.MzOfInterestFilter = massRanges2;
			}
		}

        /// <summary>
        /// Adds any summed qualifiers.
        /// </summary>
        /// <param name="compoundRow"></param>
        /// <param name="paramSet"></param>
        protected override void AddSummedQualifiers(QuantitationDataSet.TargetCompoundRow compoundRow,
			IPSetExtractChrom paramSet)
		{
			// This collection is the one DefineChromMassRange stored, so that method must already
			// have run on this paramSet. It sets the collection under the same NeutralLossGain
			// check that guards every Add below.
			RangeCollection massRanges = paramSet.IncludeMassRanges;
			QuantitationDataSet.TargetQualifierRow[] qualRows = compoundRow.GetTargetQualifierRows();
			foreach (QuantitationDataSet.TargetQualifierRow qualRow in qualRows)
			{
				if (!qualRow.IsAreaSumNull() && qualRow.AreaSum && (!qualRow.IsMZNull()) &&
					!compoundRow.IsNeutralLossGainNull())
				{
					// The qualifier is extracted at its own m/z shifted by the gain/loss; for
					// example, MZ 300.0 with NeutralLossGain 98.0 passes 202.0 to CreateMZRange.
					double mz = qualRow.MZ - compoundRow.NeutralLossGain;
					// A qualifier's own left and right windows are used when present; each side
					// that is null falls back separately to the MethodSetupConfig default.
					double extractionLeft = qualRow.IsMZExtractionWindowFilterLeftNull() ?
						MethodSetupConfig.MzExtractionWindowLeft :
						qualRow.MZExtractionWindowFilterLeft;
					double extractionRight = qualRow.IsMZExtractionWindowFilterRightNull() ?
						MethodSetupConfig.MzExtractionWindowRight :
						qualRow.MZExtractionWindowFilterRight;
					IRange range = CreateMZRange(mz, extractionLeft, extractionRight,
						qualRow.MZExtractionWindowUnits);
					massRanges.Add(range);
				}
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
            // The base settings are applied first; then, when NeutralLossGain is present,
            // MzOfInterestFilter is replaced by a single neutral gain/loss range.
            base.DefineSpectrumMassRange(paramSet, compoundRow);
			if (!compoundRow.IsNeutralLossGainNull())
			{
				RangeCollection massRanges = new RangeCollection();
				IRange range = GetNeutralGainLossMZRange(compoundRow);
				massRanges.DataUnit = range.DataUnit;
                massRanges.DataValueType = range.DataValueType;
				massRanges.Add(range);
				paramSet.MzOfInterestFilter = massRanges;
			}
		}
	}
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utility encapsulating the "parameter set building"
	/// functionality for full scan (MS1) compounds and qualifiers.
	/// </summary>
	internal class Ms1ScanParamSetBuilder : ParamSetBuilder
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
	}
}

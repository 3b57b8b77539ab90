namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utility encapsulating the "parameter set building"
	/// functionality for MS2 scan compounds and qualifiers: an MS2 scan is built as a product
	/// ion scan, whose spectrum is that of the compound's precursor.
	/// </summary>
	internal class Ms2ScanParamSetBuilder : ProductIonScanParamSetBuilder
	{
	}
}

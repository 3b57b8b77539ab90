using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	#region =======================   IMSDataAccess   ==========================
	/// <summary>
	/// This is an abstraction layer for MS data access. It provides all necessary functions and hides 
	/// the actual data access object. File access name changes after unification of data access in A.06.
	/// This interface could be used to overcome those changes. It also provide migration from indexed
	/// storage to exploded storage.
	/// </summary>
	public interface IMSDataAccess
	{
		/// <summary>
		/// Path to the sample data file.
		/// </summary>
		string SampleDataPath { get; }

		/// <summary>
		/// Sample data file information.
		/// </summary>
		IBDAFileInformation FileInformation { get; }
		
		/// <summary>
		/// True if sample data file is open by data access.
		/// </summary>
		bool IsOpen { get; }

		/// <summary>
		/// True if sample data file is a non-unified data.
		/// </summary>
		bool IsIndexedData { get; }

		/// <summary>
		/// Returns last time when data access was accessed.
		/// </summary>
		DateTime LastAccessTime { get; }

		/// <summary>
		/// Returns chromatography type (Liquid or Gas).
		/// </summary>
		ChromatographyType ChromatographyType { get; }

		/// <summary>
		/// Returns core mass spectral data access object.
		/// </summary>
		IDataAccess CoreDataAccess { get; }

		/// <summary>
		/// Close sample data.
		/// </summary>
		void CloseSampleData();

		/// <summary>
		/// Get TIC chromatogram for entire TimeSegment
		/// </summary>
		IChromatogram GetTIC();

		/// <summary>
		/// Get TIC chromatogram from rtMin to rtMax, inclusive.
		/// </summary>
		IChromatogram GetTIC(double rtMin, double rtMax);

		/// <summary>
		/// Returns the total signal chromatogram from rtMin to rtMax for the given signal.
		/// </summary>
		IChromatogram GetTotalSignalChromatogram(double rtMin, double rtMax, Signal signal);

		/// <summary>
		/// Returns supported signals (TIC/XIC/UV).
		/// </summary>
		Signal[] GetAcquiredSignals();

		/// <summary>
		/// Performs dynamic background subtraction.
		/// </summary>
		void DynamicBackgroundSubtract();

		/// <summary>
		/// Returns one spectrum covering the retention time range from rtStart to rtEnd.
		/// </summary>
		ISpectrum GetSpectrum(double rtStart, double rtEnd);
		RangeCollection GetTimeSegmentRanges();
		IRange GetChromatographicRange();
		IChromatogram GetCompoundChromatogram(Int16 compoundId);
		IChromatogram GetCompoundChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow);
		/// <summary>
		/// When needTitle is false, the chromatogram is returned without a title.
		/// </summary>
		IChromatogram GetCompoundChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow, bool needTitle);
		IChromatogram GetQualifierChromatogram(Int16 compoundId, Int16 qualifierId);
		IChromatogram GetQualifierChromatogram(QuantitationDataSet.TargetQualifierRow qualifierRow);
		IChromatogram GetQualifierChromatogram(QuantitationDataSet.TargetQualifierRow qualifierRow, bool needTitle);
		IChromatogram GetAreaCorrectionChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow);
		ISpectrum GetCompoundSpectrum(Int16 compoundId);
		ISpectrum GetCompoundSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow);
		/// <summary>
		/// The spectrum is taken at the selected peak and not at the compound's default position.
		/// </summary>
		ISpectrum GetCompoundSpectrum(Int16 compoundId, IChromPeak selectedPeak);
		ISpectrum GetCompoundSpectrum(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak);
		ISpectrum GetQualifierSpectrum(Int16 compoundId, Int16 qualifierId);
		ISpectrum GetQualifierSpectrum(QuantitationDataSet.TargetQualifierRow qualifierRow);
		/// <summary>
		/// Builds a chromatogram from explicit retention time, precursor and product ion values
		/// instead of the values stored in the compound row, which still supplies the other
		/// settings.
		/// </summary>
		IChromatogram GetChromatogram(double rtStart, double rtEnd, double precursorIon, 
			double[] productIons, IonPolarity ionPolarity, 
			QuantitationDataSet.TargetCompoundRow compoundRow);
		/// <summary>
		/// The overloads that take a row or an ID lead to extraction settings such as the ones
		/// IParamSetBuilder makes; this one takes those settings directly.
		/// </summary>
		IChromatogram GetChromatogram(IPSetExtractChrom paramSet);
		ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet);
	}
	#endregion
	#region =======================   IParamSetBuilder   =======================
	/// <summary>
	/// Turns compound and qualifier rows into extraction settings for chromatograms and spectra.
	/// </summary>
	public interface IParamSetBuilder
	{
		IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow);
		/// <summary>
		/// With optimizeForQuant set, the settings are tuned for quantitation.
		/// </summary>
		IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant);
		IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet.TargetQualifierRow qualifierRow);
		IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet.TargetQualifierRow qualifierRow, bool optimizeForQuant);
		IPSetExtractChrom GetAreaCorrectionChromatogramParameters(QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant);
		IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow);
		/// <summary>
		/// When a peak is given, the spectrum settings are taken from that peak and not from the
		/// row alone.
		/// </summary>
		IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(QuantitationDataSet.TargetCompoundRow compoundRow, IChromPeak selectedPeak);
		IPSetExtractSpectrum GetTargetQualifierSpectrumParameters(QuantitationDataSet.TargetQualifierRow qualifierRow);
		IPSetExtractChrom GetChromatogramParameters(
			double rtStart, double rtEnd, double precursorIon, double[] productIons, IonPolarity ionPolarity, 
			QuantitationDataSet.TargetCompoundRow compoundRow, bool optimizeForQuant);
	}
	#endregion
	/// <summary>
	/// Reports the first problem found in the smoothing settings; None means the settings are
	/// usable.
	/// </summary>
	public enum SmoothingParameterError
	{
		None,
		SmoothingNull,
		InvalidSmoothingType,
		/// <summary>
		/// The Null members mean a width is missing, while the OutOfRange members mean a width is
		/// present but outside its allowed range.
		/// </summary>
		SmoothingFunctionWidthNull,
		SmoothingFunctionWidthOutOfRange,
		GaussianSmoothingWidthNull,
		GaussianSmoothingWidthOutOfRange,
		/// <summary>
		/// The SG23 and SG45 values have their own width checks, separate from the Gaussian and
		/// function widths.
		/// </summary>
		SG23SmoothingWidthOutOfRange,
		SG45SmoothingWidthOutOfRange
	}
}

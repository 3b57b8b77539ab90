using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Conversions between the text values of method and batch rows and the enumerations.
	/// </summary>
	public static class Enums
	{
		/// <summary>
		/// Parses a scan type name. An empty name means "not known" and gives Mixed (no scan
		/// filter). Besides the member names, the short names MRM, SIM, Full, ProductIon,
		/// PrecursorIon and NeutralLoss are accepted. Any other text throws ArgumentException.
		/// </summary>
		public static ScanType ParseScanType(string scanType)
		{
			if (string.IsNullOrEmpty(scanType))
			{
				return ScanType.Mixed;
			}
			switch (scanType.Trim().ToUpperInvariant())
			{
				case "MRM":
				case "DYNAMICMRM":
					return ScanType.MultipleReactionMonitoring;
				case "SIM":
					return ScanType.SelectedIon;
				case "FULL":
					return ScanType.Scan;
				case "PRODUCTION":
					return ScanType.ProductIonScan;
				case "PRECURSORION":
					return ScanType.ParentIonScan;
				case "NEUTRALLOSS":
					return ScanType.NeutralLossScan;
			}
			return (ScanType)Enum.Parse(typeof(ScanType), scanType.Trim(), true);
		}

		/// <summary>
		/// Scan type of a scan element of the acquisition method.
		/// </summary>
		public static ScanType ToScanType(MSScanType msScanType)
		{
			switch (msScanType)
			{
				case MSScanType.Scan:
				case MSScanType.SingleQuad:
					return ScanType.Scan;
				case MSScanType.SelectedIon:
					return ScanType.SelectedIon;
				case MSScanType.MRM:
					return ScanType.MultipleReactionMonitoring;
				case MSScanType.NeutralLoss:
					return ScanType.NeutralLossScan;
				case MSScanType.NeutralGain:
					return ScanType.NeutralGainScan;
				case MSScanType.PrecursorIon:
					return ScanType.ParentIonScan;
				case MSScanType.ProductIon:
					return ScanType.ProductIonScan;
				default:
					return ScanType.Mixed;
			}
		}

		/// <summary>
		/// MS level filter for a scan type: MS for single-stage scans, MSMS for tandem scans, All
		/// when the scan type is not known.
		/// </summary>
		public static MSLevel ToMSLevel(ScanType scanType)
		{
			switch (scanType)
			{
				case ScanType.Scan:
				case ScanType.SelectedIon:
				case ScanType.ScanSIM:
				case ScanType.MultipleIons:
				case ScanType.RetentionMassList:
				case ScanType.FragmentorScan:
					return MSLevel.MS;
				case ScanType.Mixed:
				case ScanType.IonChromatogram:
					return MSLevel.All;
				default:
					return MSLevel.MSMS;
			}
		}

		/// <summary>
		/// MS scan type filter for a scan type; All when the scan type is not known.
		/// </summary>
		public static MSScanType ToMSScanType(ScanType scanType)
		{
			switch (scanType)
			{
				case ScanType.Scan:
				case ScanType.FragmentorScan:
					return MSScanType.Scan;
				case ScanType.SelectedIon:
				case ScanType.MultipleIons:
				case ScanType.RetentionMassList:
					return MSScanType.SelectedIon;
				case ScanType.ScanSIM:
					return MSScanType.Scan | MSScanType.SelectedIon;
				case ScanType.MultipleReactionMonitoring:
					return MSScanType.MRM;
				case ScanType.ProductIonScan:
				case ScanType.MS2Scan:
				case ScanType.Fragment:
					return MSScanType.ProductIon;
				case ScanType.ParentIonScan:
				case ScanType.Precursor:
					return MSScanType.PrecursorIon;
				case ScanType.NeutralLossScan:
				case ScanType.PositiveNeutralLoss:
				case ScanType.NegativeNeutralLoss:
					return MSScanType.NeutralLoss;
				case ScanType.NeutralGainScan:
					return MSScanType.NeutralGain;
				default:
					return MSScanType.All;
			}
		}

		/// <summary>
		/// Parses a smoothing name; unknown text throws ArgumentException.
		/// </summary>
		public static SmoothingType ParseSmoothingType(string smoothing)
		{
			return (SmoothingType)Enum.Parse(typeof(SmoothingType), smoothing);
		}

		/// <summary>
		/// Smoothing function of the data access maths for a smoothing type. None has no function.
		/// </summary>
		public static SmoothingFunctionType ToSmoothingFunctionType(SmoothingType smoothingType)
		{
			switch (smoothingType)
			{
				case SmoothingType.Gaussian:
					return SmoothingFunctionType.Gaussian;
				case SmoothingType.SavitzkyGolayQuadraticCubic:
					return SmoothingFunctionType.SG;
				case SmoothingType.SavitzkyGolayQuarticQuintic:
					return SmoothingFunctionType.SG5;
				case SmoothingType.Boxcar:
					return SmoothingFunctionType.Boxcar;
				default:
					throw new ArgumentException("No smoothing function for " + smoothingType, "smoothingType");
			}
		}

		/// <summary>
		/// Parses retention time window units. Minutes are also written min, minutes or Units
		/// (absolute time units); percent of RT also Percent or percent. Unknown text throws
		/// ArgumentException.
		/// </summary>
		public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string units)
		{
			switch (units == null ? null : units.Trim().ToUpperInvariant())
			{
				case "MIN":
				case "MINUTES":
				case "UNITS":
					return RTRecognitionWindowUnits.Minutes;
				case "PERCENT":
				case "PERCENTOFRT":
					return RTRecognitionWindowUnits.percentOfRT;
			}
			throw new ArgumentException("Unknown retention time window units: " + units, "units");
		}

		/// <summary>
		/// As ParseRTRecognitionWindowUnits(string), with defaultUnits for text it does not know.
		/// </summary>
		public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string units, RTRecognitionWindowUnits defaultUnits)
		{
			try
			{
				return ParseRTRecognitionWindowUnits(units);
			}
			catch (ArgumentException)
			{
				return defaultUnits;
			}
		}

		/// <summary>
		/// Parses a noise algorithm name (configuration text); empty or unknown gives RMS.
		/// </summary>
		public static NoiseType ParseNoiseType(string noiseType)
		{
			return Parse<NoiseType>(noiseType, NoiseType.Rms);
		}

		/// <summary>
		/// Parses a peak selection criterion (configuration text); empty or unknown gives
		/// GreatestResponse.
		/// </summary>
		public static PeakSelectionCriterion ParsePeakSelectionCriterion(string criterion)
		{
			return Parse<PeakSelectionCriterion>(criterion, PeakSelectionCriterion.GreatestResponse);
		}

		/// <summary>
		/// Parses an uncertainty mode (configuration text); empty or unknown gives Relative.
		/// </summary>
		public static UncertaintyMode ParseUncertaintyMode(string mode)
		{
			return Parse<UncertaintyMode>(mode, UncertaintyMode.Relative);
		}

		/// <summary>
		/// True for the integrators that take no parameter set (Agile, Agile2).
		/// </summary>
		public static bool IsParameterFreeIntegrator(string integrator)
		{
			IntegratorType type;
			return TryParse<IntegratorType>(integrator, out type)
				&& (IntegratorType.Agile == type || IntegratorType.Agile2 == type);
		}

		/// <summary>
		/// True for the integrators of single-stage MS chromatograms (RTE, Genie).
		/// </summary>
		public static bool IsMsIntegrator(string integrator)
		{
			IntegratorType type;
			return TryParse<IntegratorType>(integrator, out type)
				&& (IntegratorType.RTE == type || IntegratorType.Genie == type);
		}

		/// <summary>
		/// True for the integrators made for MS/MS (MRM) chromatograms with few points (Agile,
		/// Agile2).
		/// </summary>
		public static bool IsMsMsIntegrator(string integrator)
		{
			IntegratorType type;
			return TryParse<IntegratorType>(integrator, out type)
				&& (IntegratorType.Agile == type || IntegratorType.Agile2 == type);
		}

		/// <summary>
		/// True for calibration, QC and continuing calibration samples (a sample type's text).
		/// </summary>
		public static bool IsCalibrationOrQCOrCCSample(string sampleType)
		{
			SampleType type;
			if (!TryParse<SampleType>(sampleType, out type))
			{
				return false;
			}
			switch (type)
			{
				case SampleType.Calibration:
				case SampleType.QualityControl:
				case SampleType.ContinuingCalibration:
				case SampleType.CCIfOutOfControl:
					return true;
				default:
					return false;
			}
		}

		private static T Parse<T>(string text, T defaultValue) where T : struct
		{
			T value;
			return TryParse<T>(text, out value) ? value : defaultValue;
		}

		private static bool TryParse<T>(string text, out T value) where T : struct
		{
			value = default(T);
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// Numeric text is not a member name, even when Enum.TryParse would take it.
			return !char.IsDigit(text.Trim()[0]) && Enum.TryParse<T>(text.Trim(), true, out value)
				&& Enum.IsDefined(typeof(T), value);
		}
	}
}

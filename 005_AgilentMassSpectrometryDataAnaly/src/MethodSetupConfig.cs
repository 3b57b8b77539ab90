using System;
using System.Configuration;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Method setup defaults: the values given to new compounds and used where a method leaves a
	/// value empty. Each can be set in the application configuration file (appSettings key
	/// "MethodSetup.&lt;name&gt;"); the defaults below apply otherwise.
	/// </summary>
	public static class MethodSetupConfig
	{
		private const string KeyPrefix = "MethodSetup.";

		/// <summary>m/z extraction window below the ion (units: MzExtractionWindowUnits).</summary>
		public static double MzExtractionWindowLeft
		{
			get { return GetDouble("MzExtractionWindowLeft", 0.3); }
		}

		/// <summary>m/z extraction window above the ion (units: MzExtractionWindowUnits).</summary>
		public static double MzExtractionWindowRight
		{
			get { return GetDouble("MzExtractionWindowRight", 0.7); }
		}

		public static string MzExtractionWindowUnits
		{
			get { return GetString("MzExtractionWindowUnits", MZDeltaUnits.Daltons.ToString()); }
		}

		/// <summary>m/z extraction window below the ion for high mass accuracy (TOF) data.</summary>
		public static double TofMzExtractionWindowLeft
		{
			get { return GetDouble("TofMzExtractionWindowLeft", 20.0); }
		}

		public static double TofMzExtractionWindowRight
		{
			get { return GetDouble("TofMzExtractionWindowRight", 20.0); }
		}

		public static string TofMzExtractionWindowUnits
		{
			get { return GetString("TofMzExtractionWindowUnits", MZDeltaUnits.ppm.ToString()); }
		}

		/// <summary>Fewest chromatogram points an MS integrator (RTE, Genie) is given.</summary>
		public static int MinDataCountForMsIntegrator
		{
			get { return (int)GetDouble("MinDataCountForMsIntegrator", 15); }
		}

		/// <summary>Fewest chromatogram points an MS/MS integrator (Agile) is given.</summary>
		public static int MinDataCountForMsMsIntegrator
		{
			get { return (int)GetDouble("MinDataCountForMsMsIntegrator", 30); }
		}

		/// <summary>Scan type of new compounds on tandem instruments.</summary>
		public static string ScanMode
		{
			get { return GetString("ScanMode", ScanType.MultipleReactionMonitoring.ToString()); }
		}

		/// <summary>Scan type of new compounds on single-stage instruments.</summary>
		public static string NonTandemScanMode
		{
			get { return GetString("NonTandemScanMode", ScanType.Scan.ToString()); }
		}

		public static string NoiseAlgorithmType
		{
			get { return GetString("NoiseAlgorithmType", NoiseType.Rms.ToString()); }
		}

		public static double NoiseStandardDeviationMultiplier
		{
			get { return GetDouble("NoiseStandardDeviationMultiplier", 5.0); }
		}

		/// <summary>Whether new compounds are retention time references.</summary>
		public static bool TimeReferenceFlag
		{
			get { return bool.Parse(GetString("TimeReferenceFlag", bool.FalseString)); }
		}

		/// <summary>Spectral library of the method; empty for none.</summary>
		public static string LibraryPath
		{
			get { return GetString("LibraryPath", string.Empty); }
		}

		private static string GetString(string name, string defaultValue)
		{
			string value = ConfigurationManager.AppSettings[KeyPrefix + name];
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}

		private static double GetDouble(string name, double defaultValue)
		{
			return double.Parse(GetString(name, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}
	}
}

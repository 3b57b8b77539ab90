/*
 * Holds process-wide defaults in static fields that any caller can read or overwrite through plain
 * get/set properties, with no validation, locking or reset, so a value once set stays for every
 * later reader in the application domain.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Outlier limits that new method compounds and qualifiers start from.
	/// </summary>
	public static class OutlierConfig
	{
		private static double s_accuracyMaxPercentDeviation = 20.0;
		private static double s_qualifierRatioUncertainty = 20.0;
		private static double s_relativeRetentionTimeWindow = 5.0;
		private static double s_retentionTimeWindow = 0.5;
		/// <summary>
		/// Stores the enum member's name as text, so a reader must parse it back; the setter
		/// accepts any string, even one that names no RTRecognitionWindowUnits member.
		/// </summary>
		private static string s_retentionTimeWindowUnits = RTRecognitionWindowUnits.Minutes.ToString();
		private static string s_uncertaintyMode = Quantitative.UncertaintyMode.Relative.ToString();

		public static double AccuracyMaxPercentDeviation
		{
			get { return s_accuracyMaxPercentDeviation; }
			set { s_accuracyMaxPercentDeviation = value; }
		}

		public static double QualifierRatioUncertainty
		{
			get { return s_qualifierRatioUncertainty; }
			set { s_qualifierRatioUncertainty = value; }
		}

		public static double RelativeRetentionTimeWindow
		{
			get { return s_relativeRetentionTimeWindow; }
			set { s_relativeRetentionTimeWindow = value; }
		}

		public static double RetentionTimeWindow
		{
			get { return s_retentionTimeWindow; }
			set { s_retentionTimeWindow = value; }
		}

		public static string RetentionTimeWindowUnits
		{
			get { return s_retentionTimeWindowUnits; }
			set { s_retentionTimeWindowUnits = value; }
		}

		public static string UncertaintyMode
		{
			get { return s_uncertaintyMode; }
			set { s_uncertaintyMode = value; }
		}
	}
}

/*
 * Holds process-wide quantitation defaults as static fields behind unchecked get/set properties; a
 * set value stays for every later reader in the application domain, and nothing here resets,
 * validates or synchronizes them.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Quantitation settings that new method compounds start from.
	/// </summary>
	public static class QuantitationConfig
	{
		private static double s_multiplier = 1.0;
		private static bool s_quantitateByHeight = false;
		private static string s_unitOfConcentration = "ng/ml";
		/// <summary>
		/// The setter stores any string without checking that it is XML.
		/// </summary>
		private static string s_integratorParameters = String.Empty;
		/// <summary>
		/// Held as a name string rather than an enum, so a misspelled value is kept as is and shows
		/// up only when a reader parses it.
		/// </summary>
		private static string s_peakFilterThreshold = "AreaPercent";
		private static double s_peakFilterThresholdValue = 0.0;
		/// <summary>
		/// An int with no range check, so zero or a negative count is stored as given.
		/// </summary>
		private static int s_peakFilterMaxPeakCount = 100;
		private static string s_peakSelectionCriterion = "GreatestResponse";
		/// <summary>
		/// With the default of 1.0, the window reaches 0.5 minutes on each side of the retention
		/// time.
		/// </summary>
		private static double s_retentionTimeWindow = 1.0;

		public static double Multiplier
		{
			get { return s_multiplier; }
			set { s_multiplier = value; }
		}

		public static bool QuantitateByHeight
		{
			get { return s_quantitateByHeight; }
			set { s_quantitateByHeight = value; }
		}

		public static string UnitOfConcentration
		{
			get { return s_unitOfConcentration; }
			set { s_unitOfConcentration = value; }
		}

		/// <summary>
		/// Integration parameters (XML) of an integrator that takes parameters.
		/// </summary>
		public static string IntegratorParameters
		{
			get { return s_integratorParameters; }
			set { s_integratorParameters = value; }
		}

		public static string PeakFilterThreshold
		{
			get { return s_peakFilterThreshold; }
			set { s_peakFilterThreshold = value; }
		}

		public static double PeakFilterThresholdValue
		{
			get { return s_peakFilterThresholdValue; }
			set { s_peakFilterThresholdValue = value; }
		}

		public static int PeakFilterMaxPeakCount
		{
			get { return s_peakFilterMaxPeakCount; }
			set { s_peakFilterMaxPeakCount = value; }
		}

		public static string PeakSelectionCriterion
		{
			get { return s_peakSelectionCriterion; }
			set { s_peakSelectionCriterion = value; }
		}

		/// <summary>
		/// Width in minutes of the retention time window, split evenly around the retention time.
		/// </summary>
		public static double RetentionTimeWindow
		{
			get { return s_retentionTimeWindow; }
			set { s_retentionTimeWindow = value; }
		}
	}
}

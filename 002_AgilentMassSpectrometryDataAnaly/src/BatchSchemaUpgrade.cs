using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Schema upgrade support functions
	/// </summary>
	public static class BatchSchemaUpgrade
	{
		/// <summary>
		/// Converts the batch data set schema to the specified schema version
		/// </summary>
		/// <param name="dataSet">Batch data set to be upgraded</param>
		/// <param name="fromVersion">Current schema version</param>
		/// <param name="toVersion">Desired schema version</param>
		public static void ConvertDataSet (
			QuantitationDataSet dataSet,
			int fromVersion,
			int toVersion)
		{
			if (IncompatibleSchemaVersion(fromVersion, toVersion))
			{
				throw new ApplicationCommandException(
					String.Format(
						CultureInfo.CurrentUICulture, 
						ExceptionMessages.IncompatibleSchemaVersions, 
						fromVersion, 
						toVersion));
			}
            // Each pass advances one version. Versions without a case need no data change and are
            // stepped over: from 0x10002 to 0x1000B, only the 0x10002, 0x10003, 0x10008 and
            // 0x1000A conversions run, in that order. When fromVersion is not lower than
            // toVersion, no step runs.
            while (fromVersion < toVersion)
            {
                switch (fromVersion)
                {
					case 0x10000:
						Convert_0x10000_0x10001(dataSet); // Add AccuracyLimitMultiplierLOQ
						break;
					case 0x10001:
						Convert_0x10001_0x10002(dataSet); // Add SignalType to TargetCompound
						break;
					case 0x10002:
                        Convert_0x10002_0x10003(dataSet); // Add SampleApproved to Batch
						break;
					case 0x10003:
						Convert_0x10003_0x10004(dataSet); // Add SmoothingGaussianWidth and Smoothing to TargetCompound
						break;
					case 0x10008:
						Convert_0x10008_0x10009(dataSet); // Drop SignalToNoiseRatio and add Noise to Peak and Qualifier
						break;
					case 0x1000A:
						Convert_0x1000A_0x1000B(dataSet); // Add IntegrationParametersModified to TargetCompound and TargetQualifier
						break;
				}

				fromVersion++;
			}

			// Setting the Schema Version of the new batch to the current version
            dataSet.ExtendedProperties["SchemaVersion"] = toVersion;
		}
		
		/// <summary>
		/// Determines if the batch format versions in the specified range are not supported.
		/// </summary>
		/// <param name="fromVersion">Current schema version</param>
		/// <param name="toVersion">Desired schema version</param>
		/// <returns>true if the schemas are not compatible, false otherwise</returns>
		public static bool IncompatibleSchemaVersion (
			int fromVersion,
			int toVersion)
		{
			bool retval = false;
            return retval;
		}


		#region Schema Upgrade Code
		/// <summary>
		/// Upgrades a data set from schema version 0x10000 to 0x10001
		/// </summary>
		/// <param name="dataSet">Dataset being upgraded</param>
		private static void Convert_0x10000_0x10001 (QuantitationDataSet dataSet)
		{
			// Add AccuracyLimitMultiplierLOQ
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
			// Every target compound gets 1.0, overwriting any existing value.
			foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
				targetCompoundRow.AccuracyLimitMultiplierLOQ = 1.0D;
		}

		private static void Convert_0x10001_0x10002 (QuantitationDataSet dataSet)
		{
			// Add SignalType to TargetCompound 
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
			foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
				targetCompoundRow.SignalType = "MS";
		}

		private static void Convert_0x10002_0x10003 (QuantitationDataSet dataSet)
		{
			// Add SampleApproved to Batch
			QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])dataSet.Batch.Select();
			foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
			{
				batchRow.SampleApproved = false;

				// Fix incorrect qualifier transitions by updating the qualifier transition
				string mzUnitsText = MZDeltaUnits.Daltons.ToString();
				// Units and SelectedMZ are assigned before UpdateQualifierTransition runs on each
				// qualifier. A null compound SelectedMZ leaves the qualifier's own value.
				foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in batchRow.GetTargetCompoundRows())
				{
					targetCompoundRow.MZExtractionWindowUnits = mzUnitsText;
					foreach (QuantitationDataSet.TargetQualifierRow targetQualifierRow in targetCompoundRow.GetTargetQualifierRows())
					{
						targetQualifierRow.MZExtractionWindowUnits = mzUnitsText;
						if (!targetCompoundRow.IsSelectedMZNull ())
							targetQualifierRow.SelectedMZ = targetCompoundRow.SelectedMZ;
						MethodDataSet.UpdateQualifierTransition(targetQualifierRow);
					}
				}
			}
		}

		private static void Convert_0x10003_0x10004 (QuantitationDataSet dataSet)
		{
			// Add SmoothingGaussianWidth and Smoothing to TargetCompound
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
			foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in targetCompoundRows)
			{
				// Default smoothing: Boxcar, function width 15, Gaussian width 5.0.
				targetCompoundRow.Smoothing = SmoothingType.Boxcar.ToString ();
				targetCompoundRow.SmoothingFunctionWidth = 15;
				targetCompoundRow.SmoothingGaussianWidth = 5.0D;
			}				
		}

		private static void Convert_0x10008_0x10009 (QuantitationDataSet dataSet)
		{
			// Drop SignalToNoiseRatio and add Noise
			QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])dataSet.Peak.Select();
			foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
			{
				// Noise = Height / SignalToNoiseRatio, so height 1200 with S/N 40 gives 30. Rows
				// with a null height or S/N keep Noise unset.
				if (!peakRow.IsSignalToNoiseRatioNull() && !peakRow.IsHeightNull())
				{
					// Converting 0x00008 -> 0x00009
					if (double.IsInfinity(peakRow.SignalToNoiseRatio))
						peakRow.Noise = 0;
					else
						peakRow.Noise = peakRow.Height / peakRow.SignalToNoiseRatio;
				}
			}

			// do above for qualifier peaks as well.
			QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = (QuantitationDataSet.PeakQualifierRow[])dataSet.PeakQualifier.Select();
			foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in peakQualifierRows)
			{
				if (!peakQualifierRow.IsSignalToNoiseRatioNull() && !peakQualifierRow.IsHeightNull())
				{
					// Converting 0x00008 -> 0x00009
					if (double.IsInfinity(peakQualifierRow.SignalToNoiseRatio))
						peakQualifierRow.Noise = 0;
					else
						peakQualifierRow.Noise = peakQualifierRow.Height / peakQualifierRow.SignalToNoiseRatio;
				}
			}
		}

		private static void Convert_0x1000A_0x1000B (QuantitationDataSet dataSet)
		{
			// Target Compound IntegrationParametersModified
			foreach (QuantitationDataSet.TargetCompoundRow targetCompoundRow in dataSet.TargetCompound.Rows)
			{
				// Cleared for every compound and all of its qualifiers.
				targetCompoundRow.IntegrationParametersModified = false;
				foreach (QuantitationDataSet.TargetQualifierRow targetQualifierRow in targetCompoundRow.GetTargetQualifierRows())
					targetQualifierRow.IntegrationParametersModified = false;

			}
		}
		#endregion
	}
}

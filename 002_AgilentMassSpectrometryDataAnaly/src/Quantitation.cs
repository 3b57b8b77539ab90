using System;
using System.Collections.Generic;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// The work of the analysis commands on the batch data set: integrates each target compound's
	/// and qualifier's chromatogram, chooses the primary peak in the retention time window, fills
	/// the calibration levels from the calibration samples' responses, fits the curves and computes
	/// the concentrations. The result tables change only inside Change, as the data set's own change.
	/// </summary>
	internal static class Quantitation
	{
		private const string CatBase = "AppCommand.Quantitation";
		private const string CatVerbose = "[VERBOSE] " + CatBase;

		internal static void Change(BatchDataSet ds, Action change)
		{
			ds.BeginChange();
			try
			{
				change();
			}
			finally
			{
				ds.EndChange();
			}
		}

		/// <summary>
		/// The batch's samples, or the one given (sampleId 0 or more).
		/// </summary>
		internal static QuantitationDataSet.BatchRow[] GetSamples(BatchDataSet ds, short batchId, short sampleId)
		{
			if (!ds.BatchFiles.Contains(batchId))
			{
				throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
			}
			if (sampleId < 0)
			{
				return (QuantitationDataSet.BatchRow[])ds.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId);
			}
			QuantitationDataSet.BatchRow sample = ds.Batch.FindByBatchIDSampleID(batchId, sampleId);
			if (null == sample)
			{
				throw new ApplicationCommandException(ExceptionMessages.SampleNotFound);
			}
			return new QuantitationDataSet.BatchRow[] { sample };
		}

		internal static IMSDataAccess OpenSample(BatchDataSet ds, QuantitationDataSet.BatchRow sample)
		{
			return MSDataAccess.OpenSampleData(ds, sample.BatchID, sample.SampleID, DataItemNavigator.GetFullSampleDataPath(ds, sample));
		}

		/// <summary>
		/// Integrates the compounds (all, or compoundId) of the sample; a manually integrated primary
		/// peak is kept when keepManual is set.
		/// </summary>
		internal static void Integrate(BatchDataSet ds, QuantitationDataSet.BatchRow sample, short compoundId, bool keepManual)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Integrate " + sample.SampleID, CatVerbose);
			IMSDataAccess da = OpenSample(ds, sample);
			foreach (QuantitationDataSet.TargetCompoundRow compound in sample.GetTargetCompoundRows())
			{
				if (compoundId < 0 || compound.CompoundID == compoundId)
				{
					QuantitationDataSet.PeakRow primary = ds.FindPrimaryPeak(compound);
					if (!keepManual || null == primary || primary.IsManuallyIntegratedNull() || !primary.ManuallyIntegrated)
					{
						IntegrateCompound(ds, da, compound);
					}
				}
			}
		}

		private static void IntegrateCompound(BatchDataSet ds, IMSDataAccess da, QuantitationDataSet.TargetCompoundRow compound)
		{
			foreach (QuantitationDataSet.PeakRow peak in compound.GetPeakRowsByFK_TargetCompound_Peak())
			{
				foreach (QuantitationDataSet.PeakQualifierRow qualifierPeak in peak.GetPeakQualifierRows())
				{
					ds.PeakQualifier.Rows.Remove(qualifierPeak);
				}
				ds.Peak.Rows.Remove(peak);
			}
			compound[SchemaConsts.TargetCompoundPrimaryHitPeakID] = DBNull.Value;

			// Only the peaks whose apex lies in the retention time window are kept.
			List<ChromPeak> peaks = IntegratorFactory.GetIntegrator(compound).FindPeaks(da.GetCompoundChromatogram(compound, false));
			if (!compound.IsRetentionTimeNull())
			{
				double rt = compound.RetentionTime;
				bool minutes = RTRecognitionWindowUnits.Minutes == Enums.ParseRTRecognitionWindowUnits(
					compound.IsRetentionTimeDeltaUnitsNull() ? null : compound.RetentionTimeDeltaUnits, RTRecognitionWindowUnits.Minutes);
				double left = compound.IsLeftRetentionTimeDeltaNull() ? 0 : compound.LeftRetentionTimeDelta * (minutes ? 1 : rt / 100);
				double right = compound.IsRightRetentionTimeDeltaNull() ? 0 : compound.RightRetentionTimeDelta * (minutes ? 1 : rt / 100);
				peaks.RemoveAll(peak => peak.CenterX < rt - left || peak.CenterX > rt + right);
			}

			ChromPeak best = null;
			bool closest = PeakSelectionCriterion.ClosestRT == Enums.ParsePeakSelectionCriterion(
				compound.IsPeakSelectionCriterionNull() ? null : compound.PeakSelectionCriterion);
			foreach (ChromPeak peak in peaks)
			{
				if (null == best
					|| (closest && Math.Abs(peak.CenterX - compound.RetentionTime) < Math.Abs(best.CenterX - compound.RetentionTime))
					|| (!closest && Response(compound, peak) > Response(compound, best)))
				{
					best = peak;
				}
			}

			short peakId = 0;
			foreach (ChromPeak peak in peaks)
			{
				QuantitationDataSet.PeakRow row = ds.Peak.NewPeakRow();
				row.BatchID = compound.BatchID;
				row.SampleID = compound.SampleID;
				row.CompoundID = compound.CompoundID;
				row.PeakID = ++peakId;
				SetPeak(row, peak, false);
				ds.Peak.AddPeakRow(row);
				if (peak == best)
				{
					compound.PrimaryHitPeakID = peakId;
					SetMassAccuracy(row, compound, da.GetCompoundSpectrum(compound, peak));
					foreach (QuantitationDataSet.TargetQualifierRow qualifier in compound.GetTargetQualifierRows())
					{
						IntegrateQualifier(ds, da, qualifier, row);
					}
				}
			}
		}

		/// <summary>
		/// Integrates the qualifier: its peak closest to the compound's primary peak, within that
		/// peak's start and end, with its response in percent of the compound's.
		/// </summary>
		internal static void IntegrateQualifier(BatchDataSet ds, IMSDataAccess da, QuantitationDataSet.TargetQualifierRow qualifier, QuantitationDataSet.PeakRow peak)
		{
			foreach (QuantitationDataSet.PeakQualifierRow old in qualifier.GetPeakQualifierRows())
			{
				ds.PeakQualifier.Rows.Remove(old);
			}
			ChromPeak best = null;
			foreach (ChromPeak candidate in IntegratorFactory.GetIntegrator(qualifier).FindPeaks(da.GetQualifierChromatogram(qualifier, false)))
			{
				if (candidate.CenterX >= peak.IntegrationStartTime && candidate.CenterX <= peak.IntegrationEndTime
					&& (null == best || Math.Abs(candidate.CenterX - peak.RetentionTime) < Math.Abs(best.CenterX - peak.RetentionTime)))
				{
					best = candidate;
				}
			}
			if (null != best)
			{
				ds.PeakQualifier.AddPeakQualifierRow(NewQualifierPeak(ds, qualifier, peak, best, false));
			}
		}

		internal static QuantitationDataSet.PeakQualifierRow NewQualifierPeak(QuantitationDataSet ds, QuantitationDataSet.TargetQualifierRow qualifier,
			QuantitationDataSet.PeakRow peak, ChromPeak result, bool manual)
		{
			QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();
			row.BatchID = peak.BatchID;
			row.SampleID = peak.SampleID;
			row.CompoundID = peak.CompoundID;
			row.PeakID = peak.PeakID;
			row.QualifierID = qualifier.QualifierID;
			row.RetentionTime = result.CenterX;
			row.IntegrationStartTime = result.StartX;
			row.IntegrationEndTime = result.EndX;
			row.BaselineStart = result.StartY;
			row.BaselineEnd = result.EndY;
			row.Area = result.Area;
			row.Height = result.Height;
			row.ManuallyIntegrated = manual;
			QuantitationDataSet.TargetCompoundRow compound = qualifier.TargetCompoundRowParent;
			double response = Response(compound, peak);
			if (0 != response)
			{
				row.QualifierResponseRatio = 100 * Response(compound, result) / response;
			}
			return row;
		}

		internal static void SetPeak(QuantitationDataSet.PeakRow row, ChromPeak peak, bool manual)
		{
			row.RetentionTime = peak.CenterX;
			row.IntegrationStartTime = peak.StartX;
			row.IntegrationEndTime = peak.EndX;
			row.BaselineStart = peak.StartY;
			row.BaselineEnd = peak.EndY;
			row.Area = peak.Area;
			row.Height = peak.Height;
			row.ManuallyIntegrated = manual;
		}

		/// <summary>
		/// The peak's mass accuracy (ppm): the most intense ion of its spectrum within the compound's
		/// m/z extraction window, against the compound's m/z.
		/// </summary>
		private static void SetMassAccuracy(QuantitationDataSet.PeakRow row, QuantitationDataSet.TargetCompoundRow compound, ISpectrum spectrum)
		{
			if (null == spectrum || compound.IsMZNull() || 0 >= compound.MZ)
				return;
			double left = compound.IsMZExtractionWindowFilterLeftNull() ? MethodSetupConfig.MzExtractionWindowLeft : compound.MZExtractionWindowFilterLeft;
			double right = compound.IsMZExtractionWindowFilterRightNull() ? MethodSetupConfig.MzExtractionWindowRight : compound.MZExtractionWindowFilterRight;
			string units = compound.IsMZExtractionWindowUnitsNull() ? MethodSetupConfig.MzExtractionWindowUnits : compound.MZExtractionWindowUnits;
			double scale = "ppm".Equals(units, StringComparison.OrdinalIgnoreCase) ? compound.MZ / 1e6
				: "percent".Equals(units, StringComparison.OrdinalIgnoreCase) ? compound.MZ / 100 : 1;
			int ion = -1;
			for (int i = 0; i < spectrum.Count; i++)
			{
				double mz = spectrum.XArray[i];
				if (mz >= compound.MZ - left * scale && mz <= compound.MZ + right * scale && 0 < spectrum.YArray[i]
					&& (-1 == ion || spectrum.YArray[i] > spectrum.YArray[ion]))
					ion = i;
			}
			if (-1 != ion)
				row.MassAccuracy = (spectrum.XArray[ion] - compound.MZ) / compound.MZ * 1e6;
		}

		private static double Response(QuantitationDataSet.TargetCompoundRow compound, ChromPeak peak)
		{
			return !compound.IsQuantitateByHeightNull() && compound.QuantitateByHeight ? peak.Height : peak.Area;
		}

		internal static double Response(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.PeakRow peak)
		{
			return !compound.IsQuantitateByHeightNull() && compound.QuantitateByHeight ? peak.Height : peak.Area;
		}

		/// <summary>
		/// The compound row holding the calibration of the compound's sample; null when the sample
		/// has no calibration reference.
		/// </summary>
		private static QuantitationDataSet.TargetCompoundRow Reference(BatchDataSet ds, QuantitationDataSet.TargetCompoundRow compound)
		{
			return compound.BatchRowParent.IsCalibrationReferenceSampleIDNull() ? null : ds.GetCalReferenceCompoundRow(compound);
		}

		/// <summary>
		/// Sets each calibration level's response from the calibration samples of that level (their
		/// mean; with average, also weighted with the response the level had) and its response factor
		/// (response per unit of concentration), then fits the curves.
		/// </summary>
		internal static void Calibrate(BatchDataSet ds, short batchId, short[] compoundIds, bool average)
		{
			Dictionary<QuantitationDataSet.CalibrationRow, List<double>> responses = new Dictionary<QuantitationDataSet.CalibrationRow, List<double>>();
			foreach (QuantitationDataSet.BatchRow sample in GetSamples(ds, batchId, -1))
			{
				if (sample.IsSampleTypeNull() || SampleType.Calibration.ToString() != sample.SampleType || sample.IsLevelNameNull())
				{
					continue;
				}
				foreach (QuantitationDataSet.TargetCompoundRow compound in sample.GetTargetCompoundRows())
				{
					QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(compound);
					QuantitationDataSet.TargetCompoundRow reference = Reference(ds, compound);
					QuantitationDataSet.CalibrationRow point = null == reference ? null : SetSamplePoint(ds, reference, sample, null == peak ? DBNull.Value : (object)Response(compound, peak));
					if (null == peak || null == point || !point.LevelEnable || (null != compoundIds && Array.IndexOf(compoundIds, compound.CompoundID) < 0))
					{
						continue;
					}
					foreach (QuantitationDataSet.CalibrationRow level in reference.GetCalibrationRows())
					{
						if (level.LevelName == sample.LevelName && CalibrationType.Sample.ToString() != level.CalibrationType)
						{
							if (!responses.ContainsKey(level))
							{
								responses[level] = new List<double>();
							}
							responses[level].Add(Response(compound, peak));
						}
					}
				}
			}
			foreach (KeyValuePair<QuantitationDataSet.CalibrationRow, List<double>> level in responses)
			{
				double sum = 0;
				level.Value.ForEach(response => sum += response);
				double counter = average && !level.Key.IsLevelResponseNull() && !level.Key.IsLevelAverageCounterNull() ? level.Key.LevelAverageCounter : 0;
				level.Key.LevelResponse = (counter * (0 == counter ? 0 : level.Key.LevelResponse) + sum) / (counter + level.Value.Count);
				level.Key.LevelAverageCounter = counter + level.Value.Count;
				level.Key["LevelResponseFactor"] = level.Key.IsLevelConcentrationNull() ? DBNull.Value : (object)(level.Key.LevelResponse / level.Key.LevelConcentration);
				double mean = sum / level.Value.Count, squares = 0;
				level.Value.ForEach(response => squares += (response - mean) * (response - mean));
				level.Key["LevelRSD"] = 1 < level.Value.Count && 0 != mean ? (object)(100 * Math.Sqrt(squares / (level.Value.Count - 1)) / mean) : DBNull.Value;
			}
			foreach (QuantitationDataSet.TargetCompoundRow compound in ds.TargetCompound.Select(SchemaConsts.TargetCompoundBatchID + "=" + batchId))
			{
				if (null == compoundIds || Array.IndexOf(compoundIds, compound.CompoundID) >= 0)
				{
					Fit(ds, compound);
				}
			}
		}

		/// <summary>
		/// The calibration sample's own point of the reference compound: a Sample calibration row that
		/// its data file names, added at the first calibration, with the level's concentration and the
		/// sample's response and response factor (DBNull without a peak). Null when the reference has no
		/// level of the sample's.
		/// </summary>
		private static QuantitationDataSet.CalibrationRow SetSamplePoint(BatchDataSet ds, QuantitationDataSet.TargetCompoundRow reference,
			QuantitationDataSet.BatchRow sample, object response)
		{
			string path = sample.IsDataFileNameNull() ? String.Empty : sample.DataFileName;
			QuantitationDataSet.CalibrationRow point = null, level = null;
			short levelId = 0;
			foreach (QuantitationDataSet.CalibrationRow row in reference.GetCalibrationRows())
			{
				levelId = Math.Max(levelId, row.LevelID);
				if (CalibrationType.Sample.ToString() != row.CalibrationType)
					level = row.LevelName == sample.LevelName ? row : level;
				else if (!row.IsCalibrationSTDPathNameNull() && path == row.CalibrationSTDPathName)
					point = row;
			}
			if (null == level)
			{
				return null;
			}
			if (null == point)
			{
				point = ds.Calibration.NewCalibrationRow();
				point.BatchID = reference.BatchID;
				point.SampleID = reference.SampleID;
				point.CompoundID = reference.CompoundID;
				point.LevelID = (short)(levelId + 1);
				point.CalibrationType = CalibrationType.Sample.ToString();
				point.CalibrationSTDPathName = path;
				point.LevelAverageCounter = 1;
				point.LevelEnable = true;
				ds.Calibration.AddCalibrationRow(point);
			}
			point.LevelName = sample.LevelName;
			point["LevelConcentration"] = level["LevelConcentration"];
			point["LevelResponse"] = response;
			point["LevelResponseFactor"] = point.IsLevelResponseNull() || point.IsLevelConcentrationNull() ? DBNull.Value : (object)(point.LevelResponse / point.LevelConcentration);
			return point;
		}

		/// <summary>
		/// Fits the compound's calibration curve and writes the fit to the compound row; null for an
		/// ISTD or a sample without calibration.
		/// </summary>
		private static CalibrationCurveFit Fit(BatchDataSet ds, QuantitationDataSet.TargetCompoundRow compound)
		{
			QuantitationDataSet.TargetCompoundRow reference = Reference(ds, compound);
			if ((!compound.IsISTDFlagNull() && compound.ISTDFlag) || null == reference || 0 == reference.GetCalibrationRows().Length)
			{
				return null;
			}
			CalibrationCurveFit fit = new CalibrationCurveFit(compound, false);
			fit.DoFit();
			compound.CurveFitStatus = fit.Status.ToString();
			if (fit.IsSolved)
			{
				compound.CurveFitR2 = fit.R2;
				compound.CurveFitFormula = fit.FitEquation;
			}
			return fit;
		}

		/// <summary>
		/// Computes the concentrations of the samples (all, or sampleId) and compounds (all, or
		/// compoundId) from their primary peaks: ISTD-relative where the compound has an ISTD.
		/// </summary>
		internal static void Quantitate(BatchDataSet ds, short batchId, short sampleId, short compoundId)
		{
			foreach (QuantitationDataSet.BatchRow sample in GetSamples(ds, batchId, sampleId))
			{
				foreach (QuantitationDataSet.TargetCompoundRow compound in sample.GetTargetCompoundRows())
				{
					if (compoundId < 0 || compound.CompoundID == compoundId)
					{
						QuantitateCompound(ds, sample, compound);
					}
				}
			}
		}

		private static void QuantitateCompound(BatchDataSet ds, QuantitationDataSet.BatchRow sample, QuantitationDataSet.TargetCompoundRow compound)
		{
			QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(compound);
			if (null == peak)
			{
				return;
			}
			double response = Response(compound, peak);
			peak.TargetResponse = response;
			peak["ResponseRatio"] = DBNull.Value;
			peak["CalculatedConcentration"] = DBNull.Value;
			peak["FinalConcentration"] = DBNull.Value;

			QuantitationDataSet.TargetCompoundRow istd = ds.FindRelatedISTDCompoundRow(compound);
			if (null != istd)
			{
				QuantitationDataSet.PeakRow istdPeak = ds.FindPrimaryPeak(istd);
				if (null == istdPeak || 0 == Response(istd, istdPeak))
				{
					return;
				}
				response /= Response(istd, istdPeak);
				peak["ResponseRatio"] = response;
			}
			CalibrationCurveFit fit = Fit(ds, compound);
			if (null == fit || !fit.IsSolved)
			{
				return;
			}
			// The curve gives the concentration of the response (relative to the ISTD's, with an ISTD).
			double concentration = fit.GetCurveFitXValue(response);
			peak.CalculatedConcentration = concentration;
			peak.FinalConcentration = concentration * (compound.IsMultiplierNull() ? 1 : compound.Multiplier) * (sample.IsDilutionNull() ? 1 : sample.Dilution);
		}
	}
}

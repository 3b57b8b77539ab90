using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Base of the commands that update a method compound from the batch results. An update takes
	/// the primary peak of the last calibration sample (in batch and sample order) in which the
	/// compound was found; an average takes the primary peaks of all of them. With no such peak the
	/// method stays as it is.
	/// </summary>
	public abstract class CmdUpdateFromResultsBase : CmdMethodChangeBase
	{
		private short compoundId;

		protected CmdUpdateFromResultsBase(AppCommandContext context, short compoundId)
			: base(context)
		{
			this.compoundId = compoundId;
		}

		public short CompoundId
		{
			get { return this.compoundId; }
		}

		/// <summary>
		/// The primary peaks of the compound in the batch samples that the filter selects.
		/// </summary>
		internal List<QuantitationDataSet.PeakRow> FindPeaks(string sampleFilter)
		{
			BatchDataSet batch = Context.BatchDataSet;
			List<QuantitationDataSet.PeakRow> peaks = new List<QuantitationDataSet.PeakRow>();
			foreach (QuantitationDataSet.BatchRow sample in batch.Batch.Select(sampleFilter, "BatchID, SampleID"))
			{
				QuantitationDataSet.PeakRow peak = batch.FindPrimaryPeak(
					batch.TargetCompound.FindByBatchIDSampleIDCompoundID(sample.BatchID, sample.SampleID, this.compoundId));
				if (null != peak)
				{
					peaks.Add(peak);
				}
			}
			return peaks;
		}

		internal List<QuantitationDataSet.PeakRow> FindCalibrationPeaks()
		{
			return FindPeaks("SampleType='" + SampleType.Calibration + "'");
		}

		/// <summary>
		/// The mean qualifier response ratio of the qualifier over the given peaks, or null.
		/// </summary>
		internal double? AverageQualifierRatio(IList<QuantitationDataSet.PeakRow> peaks, short qualifierId)
		{
			double sum = 0;
			int count = 0;
			foreach (QuantitationDataSet.PeakRow peak in peaks)
			{
				QuantitationDataSet.PeakQualifierRow qualifier = Context.BatchDataSet.PeakQualifier.FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(
					peak.BatchID, peak.SampleID, peak.CompoundID, qualifierId, peak.PeakID);
				if (null != qualifier && !qualifier.IsQualifierResponseRatioNull())
				{
					sum += qualifier.QualifierResponseRatio;
					count++;
				}
			}
			return 0 == count ? (double?)null : sum / count;
		}

		/// <summary>
		/// Sets each qualifier of the method compound that the filter accepts to its average ratio
		/// over the given peaks.
		/// </summary>
		internal void UpdateQualifierRatios(IList<QuantitationDataSet.PeakRow> peaks, Predicate<short> qualifierFilter)
		{
			foreach (QuantitationDataSet.TargetQualifierRow qualifier in FindMethodCompound(this.compoundId).GetTargetQualifierRows())
			{
				double? ratio = qualifierFilter(qualifier.QualifierID) ? AverageQualifierRatio(peaks, qualifier.QualifierID) : null;
				if (ratio.HasValue)
				{
					Context.MethodDataSet.UpdateQualifierRatio(this.compoundId, qualifier.QualifierID, ratio.Value);
				}
			}
		}

		public override object[] GetParameters()
		{
			return new object[] { this.compoundId };
		}
	}

	/// <summary>
	/// Sets a method compound's retention time to that of its peak in the last calibration sample.
	/// </summary>
	[CommandClass(CmdNameUpdateRetentionTime)]
	public sealed class CmdUpdateRetentionTime : CmdUpdateFromResultsBase
	{
		[CommandEntry]
		public CmdUpdateRetentionTime(AppCommandContext context, short compoundId)
			: base(context, compoundId)
		{
		}

		protected override object Change()
		{
			List<QuantitationDataSet.PeakRow> peaks = FindCalibrationPeaks();
			if (peaks.Count > 0)
			{
				Context.MethodDataSet.UpdateRetentionTime(CompoundId, peaks[peaks.Count - 1].RetentionTime);
			}
			return null;
		}
	}

	/// <summary>
	/// Sets a method compound's retention time to the mean of its peaks in the calibration samples.
	/// </summary>
	[CommandClass(CmdNameAverageRetentionTime)]
	public sealed class CmdAverageRetentionTime : CmdUpdateFromResultsBase
	{
		[CommandEntry]
		public CmdAverageRetentionTime(AppCommandContext context, short compoundId)
			: base(context, compoundId)
		{
		}

		protected override object Change()
		{
			List<QuantitationDataSet.PeakRow> peaks = FindCalibrationPeaks();
			if (peaks.Count > 0)
			{
				double sum = 0;
				foreach (QuantitationDataSet.PeakRow peak in peaks)
				{
					sum += peak.RetentionTime;
				}
				Context.MethodDataSet.UpdateRetentionTime(CompoundId, sum / peaks.Count);
			}
			return null;
		}
	}

	/// <summary>
	/// Shifts a method compound's retention time: the new time is rt + absoluteShift + rt * relativeShift.
	/// </summary>
	[CommandClass(CmdNameShiftRetentionTime)]
	public sealed class CmdShiftRetentionTime : CmdMethodChangeBase
	{
		private short compoundId;
		private float absoluteShift;
		private float relativeShift;

		[CommandEntry]
		public CmdShiftRetentionTime(AppCommandContext context, short compoundId, float absoluteShift, float relativeShift)
			: base(context)
		{
			this.compoundId = compoundId;
			this.absoluteShift = absoluteShift;
			this.relativeShift = relativeShift;
		}

		protected override object Change()
		{
			double rt = FindMethodCompound(this.compoundId).RetentionTime;
			Context.MethodDataSet.UpdateRetentionTime(this.compoundId, rt + this.absoluteShift + rt * this.relativeShift);
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.compoundId, this.absoluteShift, this.relativeShift };
		}
	}

	/// <summary>
	/// Sets the relative responses of a method compound's qualifiers to their ratios in the last
	/// calibration sample.
	/// </summary>
	[CommandClass(CmdNameUpdateQualifierRatio)]
	public sealed class CmdUpdateQualifierRatios : CmdUpdateFromResultsBase
	{
		[CommandEntry]
		public CmdUpdateQualifierRatios(AppCommandContext context, short compoundId)
			: base(context, compoundId)
		{
		}

		protected override object Change()
		{
			List<QuantitationDataSet.PeakRow> peaks = FindCalibrationPeaks();
			if (peaks.Count > 0)
			{
				UpdateQualifierRatios(peaks.GetRange(peaks.Count - 1, 1), delegate(short id) { return true; });
			}
			return null;
		}
	}

	/// <summary>
	/// Sets the relative response of a method compound's qualifier (-1: of each qualifier) to the
	/// mean of its ratios in the batch's samples (sample type Sample), and optionally in its
	/// calibration and QC samples.
	/// </summary>
	[CommandClass(CmdNameAverageQualifierRatio)]
	public sealed class CmdAverageQualifierRatios : CmdUpdateFromResultsBase
	{
		private short batchId;
		private short qualifierId;
		private bool includeCalibrations;
		private bool includeQCs;

		[CommandEntry]
		public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId, short qualifierId,
			bool includeCalibrations, bool includeQCs)
			: base(context, compoundId)
		{
			this.batchId = batchId;
			this.qualifierId = qualifierId;
			this.includeCalibrations = includeCalibrations;
			this.includeQCs = includeQCs;
		}

		protected override object Change()
		{
			string types = "SampleType='" + SampleType.Sample + "'";
			if (this.includeCalibrations)
			{
				types += " OR SampleType='" + SampleType.Calibration + "'";
			}
			if (this.includeQCs)
			{
				types += " OR SampleType='" + SampleType.QualityControl + "'";
			}
			List<QuantitationDataSet.PeakRow> peaks = FindPeaks("BatchID=" + this.batchId + " AND (" + types + ")");
			UpdateQualifierRatios(peaks, delegate(short id) { return -1 == this.qualifierId || id == this.qualifierId; });
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.batchId, CompoundId, this.qualifierId, this.includeCalibrations, this.includeQCs };
		}
	}

	/// <summary>
	/// Corrects a method compound's m/z by the mass accuracy (ppm) of its peak in the last
	/// calibration sample: the new m/z is mz * (1 + massAccuracy / 1e6).
	/// </summary>
	[CommandClass(CmdNameUpdateMassAssignment)]
	public sealed class CmdUpdateMassAssignment : CmdUpdateFromResultsBase
	{
		[CommandEntry]
		public CmdUpdateMassAssignment(AppCommandContext context, short compoundId)
			: base(context, compoundId)
		{
		}

		protected override object Change()
		{
			List<QuantitationDataSet.PeakRow> peaks = FindCalibrationPeaks();
			if (peaks.Count > 0 && !peaks[peaks.Count - 1].IsMassAccuracyNull())
			{
				double mz = FindMethodCompound(CompoundId).MZ;
				Context.MethodDataSet.UpdateMZ(CompoundId, mz * (1 + peaks[peaks.Count - 1].MassAccuracy / 1e6));
			}
			return null;
		}
	}
}

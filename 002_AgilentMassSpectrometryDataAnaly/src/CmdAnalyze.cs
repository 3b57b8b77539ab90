using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Base of the analysis commands on a batch (or one sample, or one compound of it): they change
	/// the results and cannot be undone.
	/// </summary>
	public abstract class CmdBatchAnalysisBase : AppCommandBase
	{
		protected readonly short batchId;
		protected readonly short sampleId;
		protected readonly short compoundId;
		private readonly object[] parameters;

		protected CmdBatchAnalysisBase(AppCommandContext context, short batchId, short sampleId, short compoundId, params object[] parameters)
			: base(context)
		{
			this.batchId = batchId;
			this.sampleId = sampleId;
			this.compoundId = compoundId;
			this.parameters = parameters;
		}

		public override CommandType Type
		{
			get { return CommandType.QuantDataModification; }
		}

		public override object[] GetParameters()
		{
			return parameters;
		}

		public override object Do()
		{
			BatchDataSet ds = Context.BatchDataSet;
			Quantitation.GetSamples(ds, batchId, sampleId);
			Context.PrepareForQuantitation(batchId);
			Quantitation.Change(ds, delegate { Analyze(ds); });
			ds.CommitChanges();
			return null;
		}

		protected abstract void Analyze(BatchDataSet ds);
	}

	/// <summary>
	/// Integrates every sample of the batch, calibrates from the calibration samples and quantitates;
	/// progress through the context's analysis events, one step a sample.
	/// </summary>
	[CommandClass(CmdNameAnalyze)]
	public sealed class CmdAnalyze : CmdBatchAnalysisBase
	{
		[CommandEntry]
		public CmdAnalyze(AppCommandContext context, short batchId)
			: base(context, batchId, -1, -1, batchId)
		{
		}

		protected override void Analyze(BatchDataSet ds)
		{
			QuantitationDataSet.BatchRow[] samples = Quantitation.GetSamples(ds, batchId, -1);
			Context.OnAnalysisStart(new AnalysisEventArgs(samples.Length, 0));
			for (int i = 0; i < samples.Length; i++)
			{
				Quantitation.Integrate(ds, samples[i], -1, true);
				Context.OnAnalysisStep(new AnalysisEventArgs(samples.Length, i + 1, samples[i].IsDataFileNameNull() ? null : samples[i].DataFileName));
			}
			Quantitation.Calibrate(ds, batchId, null, false);
			Quantitation.Quantitate(ds, batchId, -1, -1);
			Context.EndOfBatchQuantitation(batchId);
			Context.OnAnalysisEnd(new AnalysisEventArgs(samples.Length, samples.Length));
		}
	}

	/// <summary>
	/// Integrates the batch, one sample or one compound of a sample; manual integrations are kept.
	/// </summary>
	[CommandClass(CmdNameIntegrate)]
	public sealed class CmdIntegrate : CmdBatchAnalysisBase
	{
		public CmdIntegrate(AppCommandContext context, short batchId)
			: base(context, batchId, -1, -1, batchId)
		{
		}

		public CmdIntegrate(AppCommandContext context, short batchId, short sampleId)
			: base(context, batchId, sampleId, -1, batchId, sampleId)
		{
		}

		[CommandEntry]
		public CmdIntegrate(AppCommandContext context, short batchId, short sampleId, short compoundId)
			: base(context, batchId, sampleId, compoundId, batchId, sampleId, compoundId)
		{
		}

		protected override void Analyze(BatchDataSet ds)
		{
			foreach (QuantitationDataSet.BatchRow sample in Quantitation.GetSamples(ds, batchId, sampleId))
			{
				Quantitation.Integrate(ds, sample, compoundId, true);
			}
		}
	}

	/// <summary>
	/// Quantitates the batch (calibrating it first), one sample or one compound of a sample from
	/// the peaks integrated.
	/// </summary>
	[CommandClass(CmdNameQuantitate)]
	public sealed class CmdQuantitate : CmdBatchAnalysisBase
	{
		public CmdQuantitate(AppCommandContext context, short batchId)
			: base(context, batchId, -1, -1, batchId)
		{
		}

		public CmdQuantitate(AppCommandContext context, short batchId, short sampleId)
			: base(context, batchId, sampleId, -1, batchId, sampleId)
		{
		}

		[CommandEntry]
		public CmdQuantitate(AppCommandContext context, short batchId, short sampleId, short compoundId)
			: base(context, batchId, sampleId, compoundId, batchId, sampleId, compoundId)
		{
		}

		protected override void Analyze(BatchDataSet ds)
		{
			if (sampleId < 0)
			{
				Quantitation.Calibrate(ds, batchId, null, false);
			}
			Quantitation.Quantitate(ds, batchId, sampleId, compoundId);
		}
	}

	/// <summary>
	/// Sets the calibration levels of the compounds from the calibration samples' responses, replacing
	/// the levels' responses or averaging with them, and quantitates those compounds again.
	/// </summary>
	[CommandClass(CmdNameCalibrate)]
	public sealed class CmdCalibrate : CmdBatchAnalysisBase
	{
		private readonly short[] compoundIds;
		private readonly bool average;

		[CommandEntry]
		public CmdCalibrate(AppCommandContext context, short batchId, short[] compoundIds, bool average)
			: base(context, batchId, -1, -1, batchId, compoundIds, average)
		{
			this.compoundIds = compoundIds;
			this.average = average;
		}

		protected override void Analyze(BatchDataSet ds)
		{
			Quantitation.Calibrate(ds, batchId, compoundIds, average);
			foreach (short id in compoundIds ?? new short[] { -1 })
			{
				Quantitation.Quantitate(ds, batchId, -1, id);
			}
		}
	}

	/// <summary>
	/// Clears the calibration levels' responses and the curve fits of the compounds; their
	/// concentrations go with them.
	/// </summary>
	[CommandClass(CmdNameClearCalibration)]
	public sealed class CmdClearCalibration : CmdBatchAnalysisBase
	{
		private readonly short[] compoundIds;

		[CommandEntry]
		public CmdClearCalibration(AppCommandContext context, short batchId, short[] compoundIds)
			: base(context, batchId, -1, -1, batchId, compoundIds)
		{
			this.compoundIds = compoundIds;
		}

		protected override void Analyze(BatchDataSet ds)
		{
			ClearCalibration(ds, batchId, compoundIds);
		}

		internal static void ClearCalibration(BatchDataSet ds, short batchId, short[] compoundIds)
		{
			foreach (QuantitationDataSet.TargetCompoundRow compound in ds.TargetCompound.Select(SchemaConsts.TargetCompoundBatchID + "=" + batchId))
			{
				if (null == compoundIds || Array.IndexOf(compoundIds, compound.CompoundID) >= 0)
				{
					foreach (QuantitationDataSet.CalibrationRow level in compound.GetCalibrationRows())
					{
						level["LevelResponse"] = DBNull.Value;
						level["LevelResponseFactor"] = DBNull.Value;
						level["LevelRSD"] = DBNull.Value;
					}
					BatchDataSet.ClearResultsInCompoundRow(compound);
					Quantitation.Quantitate(ds, batchId, compound.SampleID, compound.CompoundID);
				}
			}
		}
	}

	/// <summary>
	/// Clears the batch's peaks and primary hits; with clearCalibration also the calibration levels'
	/// responses and the curve fits.
	/// </summary>
	[CommandClass(CmdNameClearResults)]
	public sealed class CmdClearResults : CmdBatchAnalysisBase
	{
		private readonly bool clearCalibration;

		[CommandEntry]
		public CmdClearResults(AppCommandContext context, short batchId, bool clearCalibration)
			: base(context, batchId, -1, -1, batchId, clearCalibration)
		{
			this.clearCalibration = clearCalibration;
		}

		public override object Do()
		{
			Context.BatchDataSet.ClearResults(batchId);
			if (clearCalibration)
			{
				Quantitation.Change(Context.BatchDataSet, delegate { CmdClearCalibration.ClearCalibration(Context.BatchDataSet, batchId, null); });
			}
			Context.SetBatchCleared(batchId);
			return null;
		}

		protected override void Analyze(BatchDataSet ds)
		{
		}
	}
}

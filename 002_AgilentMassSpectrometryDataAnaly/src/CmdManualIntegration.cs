using System;
using System.IO;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Base of the commands that change the peaks or the integration settings of one target compound
	/// (or one of its qualifiers) in one sample of the batch, then quantitate it again; or, while a
	/// method is edited, of the method's compound. Undo puts back the compound row with its
	/// calibration, qualifier and peak rows as Do found them.
	/// </summary>
	public abstract class CmdCompoundPeakBase : AppCommandBase
	{
		protected readonly short batchId;
		protected readonly short sampleId;
		protected readonly short compoundId;
		protected readonly short qualifierId;
		private readonly object[] parameters;
		private RowStore rowStore;

		protected CmdCompoundPeakBase(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId, params object[] parameters)
			: base(context)
		{
			this.batchId = batchId;
			this.sampleId = sampleId;
			this.compoundId = compoundId;
			this.qualifierId = qualifierId;
			this.parameters = parameters;
		}

		public override CommandType Type
		{
			get { return CommandType.ReversibleDatasetChangeCommand; }
		}

		public override bool Reversible
		{
			get { return true; }
		}

		public override object[] GetParameters()
		{
			return parameters;
		}

		/// <summary>
		/// The data set changed: the batch's, or the method's for the setup commands.
		/// </summary>
		internal virtual DataSetBase DataSet
		{
			get { return Context.BatchDataSet; }
		}

		public override object Do()
		{
			DataSetBase ds = DataSet;
			QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
			if (null == compound)
			{
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
			}
			QuantitationDataSet.TargetQualifierRow qualifier = null;
			if (qualifierId >= 0)
			{
				qualifier = ds.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
				if (null == qualifier)
				{
					throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
				}
			}
			rowStore = new RowStore(compound, true);
			BatchDataSet batch = ds as BatchDataSet;
			ds.BeginChange();
			try
			{
				Change(compound, qualifier);
				if (null != batch)
				{
					Quantitation.Quantitate(batch, batchId, sampleId, compoundId);
				}
			}
			finally
			{
				ds.EndChange();
			}
			Context.SetBatchDirty(batchId, true);
			return null;
		}

		public override object Undo()
		{
			DataSet.RemoveChildRows(new TargetCompoundRowId(batchId, sampleId, compoundId));
			DataSet.RestoreRow(rowStore);
			return null;
		}

		public override object Redo()
		{
			return Do();
		}

		/// <summary>
		/// The change; qualifier is null for a command on the compound.
		/// </summary>
		protected abstract void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier);

		/// <summary>
		/// The method data set being edited.
		/// </summary>
		protected DataSetBase MethodDataSet
		{
			get
			{
				if (null == Context.MethodDataSet)
				{
					throw new ApplicationCommandException(ExceptionMessages.MethodEditingNotStarted);
				}
				return Context.MethodDataSet;
			}
		}

		/// <summary>
		/// The data of the compound's sample: the batch's sample, or the method's.
		/// </summary>
		protected IMSDataAccess OpenSample(QuantitationDataSet.TargetCompoundRow compound)
		{
			QuantitationDataSet.BatchRow sample = compound.BatchRowParent;
			BatchDataSet batch = DataSet as BatchDataSet;
			return null != batch ? Quantitation.OpenSample(batch, sample)
				: MSDataAccess.OpenSampleData(DataSet, sample.BatchID, sample.SampleID, Path.Combine(sample.DataPathName, sample.DataFileName));
		}

		/// <summary>
		/// Integrates the compound's (or qualifier's) peak over the baseline the command's last four
		/// parameters draw, from (start time, response) to (end time, response); the compound's peak
		/// becomes the primary one, the qualifier's is for the primary peak. Both are marked manually
		/// integrated.
		/// </summary>
		protected void IntegrateManually(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			QuantitationDataSet ds = DataSet;
			int first = parameters.Length - 4;
			double startX = (double)parameters[first], startY = (double)parameters[first + 1];
			double endX = (double)parameters[first + 2], endY = (double)parameters[first + 3];
			IMSDataAccess da = OpenSample(compound);
			if (null == qualifier)
			{
				Quantitation.SetPeak(PrimaryPeak(ds, compound), ChromPeakDetector.Integrate(da.GetCompoundChromatogram(compound, false), startX, startY, endX, endY), true);
				return;
			}
			QuantitationDataSet.PeakRow peak = ExistingPrimaryPeak(ds, compound);
			foreach (QuantitationDataSet.PeakQualifierRow old in qualifier.GetPeakQualifierRows())
			{
				ds.PeakQualifier.Rows.Remove(old);
			}
			ds.PeakQualifier.AddPeakQualifierRow(Quantitation.NewQualifierPeak(ds, qualifier, peak,
				ChromPeakDetector.Integrate(da.GetQualifierChromatogram(qualifier, false), startX, startY, endX, endY), true));
		}

		/// <summary>
		/// The compound's primary peak, made when it has none.
		/// </summary>
		protected static QuantitationDataSet.PeakRow PrimaryPeak(QuantitationDataSet ds, QuantitationDataSet.TargetCompoundRow compound)
		{
			QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(compound);
			if (null == peak)
			{
				short peakId = 0;
				foreach (QuantitationDataSet.PeakRow other in compound.GetPeakRowsByFK_TargetCompound_Peak())
				{
					peakId = Math.Max(peakId, other.PeakID);
				}
				peak = ds.Peak.NewPeakRow();
				peak.BatchID = compound.BatchID;
				peak.SampleID = compound.SampleID;
				peak.CompoundID = compound.CompoundID;
				peak.PeakID = ++peakId;
				ds.Peak.AddPeakRow(peak);
				compound.PrimaryHitPeakID = peakId;
			}
			return peak;
		}

		protected static QuantitationDataSet.PeakRow ExistingPrimaryPeak(QuantitationDataSet ds, QuantitationDataSet.TargetCompoundRow compound)
		{
			QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(compound);
			if (null == peak)
			{
				throw new ApplicationCommandException(ExceptionMessages.RowNotFound);
			}
			return peak;
		}
	}

	/// <summary>
	/// Integrates the compound's peak over the baseline drawn from (startX, startY) to (endX, endY),
	/// times in minutes; it becomes the primary peak, marked manually integrated.
	/// </summary>
	[CommandClass(CmdNameManuallyIntegratePeak)]
	public sealed class CmdManuallyIntegratePeak : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdManuallyIntegratePeak(AppCommandContext context, short batchId, short sampleId, short compoundId,
			double startX, double startY, double endX, double endY)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId, startX, startY, endX, endY)
		{
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			IntegrateManually(compound, qualifier);
		}
	}

	/// <summary>
	/// Integrates the qualifier's peak over the baseline drawn from (startX, startY) to (endX, endY),
	/// for the compound's primary peak.
	/// </summary>
	[CommandClass(CmdNameManuallyIntegrateQualifierPeak)]
	public sealed class CmdManuallyIntegrateQualifierPeak : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdManuallyIntegrateQualifierPeak(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId,
			double startX, double startY, double endX, double endY)
			: base(context, batchId, sampleId, compoundId, qualifierId, batchId, sampleId, compoundId, qualifierId, startX, startY, endX, endY)
		{
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			IntegrateManually(compound, qualifier);
		}
	}

	/// <summary>
	/// While a method is edited, integrates the method compound's peak in the method's sample over
	/// the baseline drawn from (startX, startY) to (endX, endY).
	/// </summary>
	[CommandClass(CmdNameSetupManuallyIntegratePeak)]
	public sealed class CmdSetupManuallyIntegratePeak : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdSetupManuallyIntegratePeak(AppCommandContext context, short compoundId, double startX, double startY, double endX, double endY)
			: base(context, -1, -1, compoundId, -1, compoundId, startX, startY, endX, endY)
		{
		}

		internal override DataSetBase DataSet
		{
			get { return MethodDataSet; }
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			IntegrateManually(compound, qualifier);
		}
	}

	/// <summary>
	/// While a method is edited, integrates the method qualifier's peak in the method's sample over
	/// the baseline drawn from (startX, startY) to (endX, endY).
	/// </summary>
	[CommandClass(CmdNameSetupManuallyIntegrateQualifierPeak)]
	public sealed class CmdSetupManuallyIntegrateQualifierPeak : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdSetupManuallyIntegrateQualifierPeak(AppCommandContext context, short compoundId, short qualifierId,
			double startX, double startY, double endX, double endY)
			: base(context, -1, -1, compoundId, qualifierId, compoundId, qualifierId, startX, startY, endX, endY)
		{
		}

		internal override DataSetBase DataSet
		{
			get { return MethodDataSet; }
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			IntegrateManually(compound, qualifier);
		}
	}

	/// <summary>
	/// Integrates the compound (or the qualifier) again with its integrator, dropping the manual
	/// integration.
	/// </summary>
	[CommandClass(CmdNameClearManualIntegration)]
	public sealed class CmdClearManualIntegration : CmdCompoundPeakBase
	{
		public CmdClearManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId)
		{
		}

		[CommandEntry]
		public CmdClearManualIntegration(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
			: base(context, batchId, sampleId, compoundId, qualifierId, batchId, sampleId, compoundId, qualifierId)
		{
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			Reintegrate(ds, compound, qualifier);
		}

		internal static void Reintegrate(BatchDataSet ds, QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			if (null == qualifier)
			{
				Quantitation.Integrate(ds, compound.BatchRowParent, compound.CompoundID, false);
			}
			else if (null != ds.FindPrimaryPeak(compound))
			{
				Quantitation.IntegrateQualifier(ds, Quantitation.OpenSample(ds, compound.BatchRowParent), qualifier, ds.FindPrimaryPeak(compound));
			}
		}
	}

	/// <summary>
	/// Sets the compound's primary peak to zero area and height, marked manually integrated.
	/// </summary>
	[CommandClass(CmdNameZeroOutPeak)]
	public sealed class CmdZeroOutPeak : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdZeroOutPeak(AppCommandContext context, short batchId, short sampleId, short compoundId)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId)
		{
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			QuantitationDataSet.PeakRow peak = PrimaryPeak(ds, compound);
			peak.Area = 0;
			peak.Height = 0;
			peak.ManuallyIntegrated = true;
		}
	}

	/// <summary>
	/// Makes another of the compound's peaks the primary one; its qualifiers are integrated again
	/// for it.
	/// </summary>
	[CommandClass(CmdNameSelectPeak)]
	public sealed class CmdSelectPeak : CmdCompoundPeakBase
	{
		private readonly short peakId;

		[CommandEntry]
		public CmdSelectPeak(AppCommandContext context, short batchId, short sampleId, short compoundId, short peakId)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId, peakId)
		{
			this.peakId = peakId;
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			QuantitationDataSet.PeakRow peak = ds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(batchId, sampleId, compoundId, peakId);
			if (null == peak)
			{
				throw new ApplicationCommandException(ExceptionMessages.RowNotFound);
			}
			compound.PrimaryHitPeakID = peakId;
			IMSDataAccess da = Quantitation.OpenSample(ds, compound.BatchRowParent);
			foreach (QuantitationDataSet.TargetQualifierRow other in compound.GetTargetQualifierRows())
			{
				Quantitation.IntegrateQualifier(ds, da, other, peak);
			}
		}
	}
}

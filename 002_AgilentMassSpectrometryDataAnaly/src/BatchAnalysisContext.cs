using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis
{
	/// <summary>
	/// The batch in the program's workspace, whose compounds are deconvoluted on demand.
	/// </summary>
	public static class BatchAnalysisContext
	{
		private static Batch s_currentBatch;

		/// <summary>
		/// The batch in the workspace; null when none. The program sets it when it opens a batch.
		/// </summary>
		public static Batch CurrentBatch
		{
			get { return s_currentBatch; }
			set { s_currentBatch = value; }
		}

		/// <summary>
		/// The compound of the current batch; a RecoverableQuantitationException when the current
		/// batch does not hold it.
		/// </summary>
		public static Compound GetCompound(TargetCompoundRowId id)
		{
			Batch batch = s_currentBatch;
			if (null == batch || batch.BatchID != id.BatchId)
			{
				throw new RecoverableQuantitationException(ExceptionMessages.BatchNotFound);
			}
			QuantitationDataSet.TargetCompoundRow row = batch.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(id.BatchId, id.SampleId, id.CompoundId);
			if (null == row)
			{
				throw new RecoverableQuantitationException(ExceptionMessages.TargetCompoundNotFound);
			}
			return new Compound(batch, row);
		}
	}

	/// <summary>
	/// A batch open in a command context.
	/// </summary>
	public sealed class Batch
	{
		private readonly AppCommandContext m_context;
		private readonly short m_batchId;

		public Batch(AppCommandContext context, short batchId)
		{
			m_context = context;
			m_batchId = batchId;
		}

		public short BatchID
		{
			get { return m_batchId; }
		}

		internal AppCommandContext Context
		{
			get { return m_context; }
		}
	}

	/// <summary>
	/// A target compound of a sample of the batch.
	/// </summary>
	public sealed class Compound
	{
		private readonly MeasuredIon m_quantifier;

		internal Compound(Batch batch, QuantitationDataSet.TargetCompoundRow row)
		{
			m_quantifier = new MeasuredIon(batch, row);
		}

		public MeasuredIon Quantifier
		{
			get { return m_quantifier; }
		}
	}

	/// <summary>
	/// The quantifier ion of a compound in its sample, with the deconvoluted components around the
	/// compound's peak.
	/// </summary>
	public sealed class MeasuredIon
	{
		private readonly Batch m_batch;
		private readonly QuantitationDataSet.TargetCompoundRow m_row;
		private Component[] m_components = new Component[0];
		private Component m_target;

		internal MeasuredIon(Batch batch, QuantitationDataSet.TargetCompoundRow row)
		{
			m_batch = batch;
			m_row = row;
		}

		/// <summary>
		/// The components that FindSpectralComponents found.
		/// </summary>
		public Component[] SpectralComponents
		{
			get { return m_components; }
		}

		/// <summary>
		/// The component of the compound itself; null when none holds the ion at its retention time.
		/// </summary>
		public Component TargetComponent
		{
			get { return m_target; }
		}

		/// <summary>
		/// Deconvolutes the sample's TIC over the compound's retention-time window: a component at
		/// each apex of it (<see cref="Component.FromApex"/>). The target component is the one whose
		/// spectrum holds this ion and whose peak spans the compound's retention time (its primary
		/// peak's, else the method's), the nearest to it when two do.
		/// </summary>
		public void FindSpectralComponents()
		{
			BatchDataSet ds = m_batch.Context.BatchDataSet;
			IMSDataAccess dataAccess = Quantitation.OpenSample(ds, m_row.BatchRowParent);
			MinMaxRange window = ParamSetBuilder.GetRetentionTimeRange(m_row);
			IChromatogram tic = dataAccess.GetTIC(window.Start, window.End);
			List<Component> components = new List<Component>();
			foreach (int apex in CmdAppendMethodFromScanData.FindApexes(tic))
			{
				components.Add(Component.FromApex(dataAccess, tic, apex));
			}

			QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(m_row);
			double rt = null != peak && !peak.IsRetentionTimeNull() ? peak.RetentionTime
				: m_row.IsRetentionTimeNull() ? double.NaN : m_row.RetentionTime;
			m_target = null;
			foreach (Component component in components)
			{
				double[] x = component.PeakShape.XArray;
				if (!m_row.IsMZNull() && Component.FindIon(component.Spectrum, m_row.MZ) >= 0 && x[0] <= rt && rt <= x[x.Length - 1]
					&& (null == m_target || Math.Abs(component.RetentionTime - rt) < Math.Abs(m_target.RetentionTime - rt)))
				{
					m_target = component;
				}
			}
			m_components = components.ToArray();
		}
	}

	/// <summary>
	/// An error that leaves the analysis usable: the caller reports it and goes on.
	/// </summary>
	public class RecoverableQuantitationException : ApplicationException
	{
		public RecoverableQuantitationException(string message)
			: base(message)
		{
		}
	}
}

/*
 * Commands that change how one target compound, or one of its qualifiers, is integrated in one
 * sample, then integrate it again through CmdClearManualIntegration.Reintegrate. Each Change runs
 * inside CmdCompoundPeakBase.Do, which finds the rows, saves the compound row for Undo, brackets
 * the change with BeginChange and EndChange, and quantitates the compound afterwards. The setters
 * mark the row's IntegrationParametersModified flag; the restore commands copy values from the
 * batch's unmodified rows and clear the flag.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Sets the compound's integrator in one sample and integrates it again. Parameters written for
	/// another integrator are dropped.
	/// </summary>
	[CommandClass(CmdNameSetIntegrator)]
	public sealed class CmdSetIntegrator : CmdCompoundPeakBase
	{
		private readonly string integrator;

		[CommandEntry]
		public CmdSetIntegrator(AppCommandContext context, short batchId, short sampleId, short compoundId, string integrator)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId, integrator)
		{
			this.integrator = integrator;
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			// A parameter-free integrator gets an empty string rather than null. Otherwise
			// existing parameters survive only when they belong to the same integrator type,
			// checked against a bare element: for integrator "X" they are compared with "<X/>".
			if (Enums.IsParameterFreeIntegrator(integrator))
			{
				compound.IntegrationParameters = String.Empty;
			}
			else if (!compound.IsIntegrationParametersNull() && !GeneralIntegrator.AreParametersOfSameIntegratorType(compound.IntegrationParameters, "<" + integrator + "/>"))
			{
				compound.SetIntegrationParametersNull();
			}
			compound.Integrator = integrator;
			compound.IntegrationParametersModified = true;
			// With a null qualifier this calls Quantitation.Integrate with false, unlike
			// CmdIntegrate's true, so the compound's manual integration is not kept.
			CmdClearManualIntegration.Reintegrate(ds, compound, null);
		}
	}

	/// <summary>
	/// Sets the compound's integration parameters (XML) in one sample and integrates it again.
	/// </summary>
	[CommandClass(CmdNameSetIntegrationParameters)]
	public sealed class CmdSetIntegrationParameters : CmdCompoundPeakBase
	{
		private readonly string parameterXml;

		[CommandEntry]
		public CmdSetIntegrationParameters(AppCommandContext context, short batchId, short sampleId, short compoundId, string parameterXml)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId, parameterXml)
		{
			this.parameterXml = parameterXml;
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			compound.IntegrationParameters = parameterXml;
			compound.IntegrationParametersModified = true;
			CmdClearManualIntegration.Reintegrate(ds, compound, null);
		}
	}

	/// <summary>
	/// Sets a qualifier's own integration parameters (XML) in one sample and integrates it again.
	/// </summary>
	[CommandClass(CmdNameSetQualifierIntegrationParameters)]
	public sealed class CmdSetQualifierIntegrationParameters : CmdCompoundPeakBase
	{
		private readonly string parameterXml;

		[CommandEntry]
		public CmdSetQualifierIntegrationParameters(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId, string parameterXml)
			: base(context, batchId, sampleId, compoundId, qualifierId, batchId, sampleId, compoundId, qualifierId, parameterXml)
		{
			this.parameterXml = parameterXml;
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			qualifier.IntegrationParameters = parameterXml;
			qualifier.IntegrationParametersModified = true;
			// Reintegrate does nothing for a qualifier when the compound has no primary peak, so
			// the parameters are stored but no qualifier peak is made.
			CmdClearManualIntegration.Reintegrate(ds, compound, qualifier);
		}
	}

	/// <summary>
	/// Gives the compound back the integrator and parameters the batch's unmodified rows of that
	/// compound hold (those of the method), and integrates it again.
	/// </summary>
	[CommandClass(CmdNameRestoreIntegrationParameters)]
	public sealed class CmdRestoreIntegrationParameters : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdRestoreIntegrationParameters(AppCommandContext context, short batchId, short sampleId, short compoundId)
			: base(context, batchId, sampleId, compoundId, -1, batchId, sampleId, compoundId)
		{
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			// Only the first unmodified row is used. When there are none, the integrator and
			// parameters stay as they are, yet the flag is still cleared below.
			QuantitationDataSet.TargetCompoundRow[] unmodified = ds.FindCompoundRowsWithUnmodifiedIntegrationParameters(batchId, compoundId);
			if (unmodified.Length > 0)
			{
				compound.Integrator = unmodified[0].Integrator;
				// The indexer copies the raw value, so a DBNull carries over; the typed property
				// would throw on a null source.
				compound["IntegrationParameters"] = unmodified[0]["IntegrationParameters"];
			}
			compound.IntegrationParametersModified = false;
			CmdClearManualIntegration.Reintegrate(ds, compound, null);
		}
	}

	/// <summary>
	/// Gives the qualifier back the parameters of the batch's unmodified rows of that qualifier (none:
	/// its compound's), and integrates it again.
	/// </summary>
	[CommandClass(CmdNameRestoreQualifierIntegrationParameters)]
	public sealed class CmdRestoreQualifierIntegrationParameters : CmdCompoundPeakBase
	{
		[CommandEntry]
		public CmdRestoreQualifierIntegrationParameters(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
			: base(context, batchId, sampleId, compoundId, qualifierId, batchId, sampleId, compoundId, qualifierId)
		{
		}

		protected override void Change(QuantitationDataSet.TargetCompoundRow compound, QuantitationDataSet.TargetQualifierRow qualifier)
		{
			BatchDataSet ds = Context.BatchDataSet;
			QuantitationDataSet.TargetQualifierRow[] unmodified = ds.FindQualifierRowsWithUnmodifiedIntegrationParameters(batchId, compoundId, qualifierId);
			// With no unmodified row the qualifier gets DBNull, meaning it has no parameters of
			// its own.
			qualifier["IntegrationParameters"] = unmodified.Length > 0 ? unmodified[0]["IntegrationParameters"] : DBNull.Value;
			qualifier.IntegrationParametersModified = false;
			CmdClearManualIntegration.Reintegrate(ds, compound, qualifier);
		}
	}
}

/*
 * Defines the command-name strings used as CommandClass attribute arguments, and the base class
 * that binds each command to an AppCommandContext and gives it a compliance-log description.
 * Context is the history object held by CommandBase (m_history) cast with "as", so it is null if
 * that object is not an AppCommandContext. By default a command is not reversible and Undo throws
 * NotSupportedException; CmdAddRowBase, CmdRemoveRowBase and CmdCompositeBase override Reversible,
 * and the two row bases also override Undo. ActionString builds its text once through the virtual
 * GetActionString and caches it, so derived commands override GetActionString to produce a
 * localized description of what they did.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System.Diagnostics;
	using Compliance;

	/// <summary>
	/// Base class for all AppCommands. It maintains the reference to the data set it applies to.
	/// </summary>
	public abstract class AppCommandBase : CommandBase, IComplianceLightCommand
	{
		// NOTE: WHENEVER ADDING A NEW APPCOMMAND DEFINE IT HERE AS WELL AND USE IT IN APPCOMMANDCONTEXT.
		// DO ***NOT*** HARD CODE DEFINES, THIS IS BAD!!!
		public const string CmdNameNewBatchTable = "QuantNewBatchTable";
		public const string CmdNameOpenBatchTable = "QuantOpenBatchTable";
		public const string CmdNameSaveBatchTable = "QuantSaveBatchTable";
		public const string CmdNameSaveBatchTableAs = "QuantSaveBatchTableAs";
		public const string CmdNameCloseBatchTable = "QuantCloseBatchTable";
		public const string CmdNameClearResults = "QuantClearResults";
		public const string CmdNameAddSample = "QuantAddSample";
		public const string CmdNameSetSampleAttribute = "QuantSetSampleAttribute";
		public const string CmdNameRemoveSample = "QuantRemoveSample";
		public const string CmdNameRemoveSamples = "QuantRemoveSamples";
		public const string CmdNameImportSamplesFromWorklist = "QuantImportSamplesFromWorklist";
		public const string CmdNameSetCalibrationAttribute = "QuantSetCalibrationAttribute";
		public const string CmdNameSetTargetCompoundAttribute = "QuantSetTargetCompoundAttribute";
		public const string CmdNameSetTargetQualifierAttribute = "QuantSetTargetQualifierAttribute";
		public const string CmdNameStartMethodEditing = "QuantStartMethodEditing";
		public const string CmdNameEndMethodEditing = "QuantEndMethodEditing";
		public const string CmdNameImportMethodFromSample = "QuantImportMethodFromSample";
		public const string CmdNameImportMethodFromAcquisition = "QuantImportMethodFromAcquisition";
		public const string CmdNameAppendMethodFromAcquisition = "QuantAppendMethodFromAcquisition";
		public const string CmdNameImportMethodFromFile = "QuantImportMethodFromFile";
		public const string CmdNameOpenAndApplyMethodFromFile = "QuantOpenAndApplyMethodFromFile";
		public const string CmdNameImportMethodFromBatch = "QuantImportMethodFromBatch";
		public const string CmdNameCreateSerialDilutionLevels = "QuantCreateSerialDilutionLevels";
		public const string CmdNameCopyCalibrationLevels = "QuantCopyCalibrationLevels";
		public const string CmdNameApplyMethodToAllSamples = "QuantApplyMethodToAllSamples";
		public const string CmdNameSaveMethodAs = "QuantSaveMethodAs";
		public const string CmdNameMethodClear = "QuantMethodClear";
		public const string CmdNameCleanUpCalibrationTable = "QuantCleanUpCalibrationTable";
		public const string CmdNameUpdateRetentionTime = "QuantUpdateRetentionTime";
		public const string CmdNameAverageRetentionTime = "QuantAverageRetentionTime";
		public const string CmdNameShiftRetentionTime = "QuantShiftRetentionTime";
		public const string CmdNameUpdateQualifierRatio = "QuantUpdateQualifierRatio";
		public const string CmdNameAverageQualifierRatio = "QuantAverageQualifierRatio";
		public const string CmdNameUpdateMassAssignment = "QuantUpdateMassAssignment";
		public const string CmdNameCreateLevelsFromCalSamples = "QuantCreateLevelsFromCalSamples";
		public const string CmdNameCreateLevelsFromFile = "QuantCreateLevelsFromFile";
		public const string CmdNameCreateMethodFromScanData = "QuantCreateMethodFromScanData";
		public const string CmdNameAppendMethodFromScanData = "QuantAppendMethodFromScanData";
		public const string CmdNameAddMethodTargetCompound = "QuantAddMethodTargetCompound";
		public const string CmdNameRemoveMethodTargetCompound = "QuantRemoveMethodTargetCompound";
		public const string CmdNameSetMethodTargetCompoundAttribute = "QuantSetMethodTargetCompoundAttribute";
		public const string CmdNameSetMethodTargetCompoundAttributes = "QuantSetMethodTargetCompoundAttributes";
		public const string CmdNameAddMethodCalibration = "QuantAddMethodCalibration";
		public const string CmdNameRemoveMethodCalibration = "QuantRemoveMethodCalibration";
		public const string CmdNameSetMethodCalibrationAttribute = "QuantSetMethodCalibrationAttribute";
		public const string CmdNameAddMethodTargetQualifier = "QuantAddMethodTargetQualifier";
		public const string CmdNameRemoveMethodTargetQualifier = "QuantRemoveMethodTargetQualifier";
		public const string CmdNameSetMethodTargetQualifierAttribute = "QuantSetMethodTargetQualifierAttribute";
		public const string CmdNameSetMethodTargetQualifierAttributes = "QuantSetMethodTargetQualifierAttributes";
		public const string CmdNameAnalyze = "QuantAnalyze";
		public const string CmdNameCalibrate = "QuantCalibrate";
		public const string CmdNameQuantitate = "QuantQuantitate";
		public const string CmdNameIntegrate = "QuantIntegrate";
		public const string CmdNameClearCalibration = "QuantClearCalibration";
		public const string CmdNameManuallyIntegratePeak = "QuantManuallyIntegratePeak";
		public const string CmdNameManuallyIntegrateQualifierPeak = "QuantManuallyIntegrateQualifierPeak";
		public const string CmdNameSetupManuallyIntegratePeak = "QuantSetupManuallyIntegratePeak";
		public const string CmdNameSetupManuallyIntegrateQualifierPeak = "QuantSetupManuallyIntegrateQualifierPeak";
		public const string CmdNameClearManualIntegration = "QuantClearManualIntegration";
		public const string CmdNameZeroOutPeak = "QuantZeroOutPeak";
		public const string CmdNameSelectPeak = "QuantSelectPeak";
		/// <summary>
		/// These five values have no "Quant" prefix, unlike the names above; the string value is
		/// what goes into a CommandClass attribute, so renaming the constant is harmless but
		/// changing its value changes that argument.
		/// </summary>
		public const string CmdNameSetIntegrator = "SetIntegrator";
		public const string CmdNameSetIntegrationParameters = "SetIntegrationParameters";
		public const string CmdNameSetQualifierIntegrationParameters = "SetQualifierIntegrationParameters";
		public const string CmdNameRestoreIntegrationParameters = "RestoreIntegrationParameters";
		public const string CmdNameRestoreQualifierIntegrationParameters = "RestoreQualifierIntegrationParameters";
		public const string CmdNameSetBatchExtendedProperty = "QuantSetBatchExtendedProperty";
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="context"></param>
		protected AppCommandBase(AppCommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// destructor
		/// </summary>
		~AppCommandBase()
		{
		}

		/// <summary>
		/// Adds nothing to the base cleanup; CmdCompositeBase and CmdRemoveRowBase override this to
		/// dispose their own children or row snapshot first and then call down to here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Context
		/// </summary>
		public AppCommandContext Context { get { return m_history as AppCommandContext; } }

		/// <summary>
		/// Reversible
		/// </summary>
		public override bool Reversible{ get{ return false;} }

		/// <summary>
		/// Undo
		/// </summary>
		/// <returns></returns>
		public override object Undo()
		{
			// This agrees with Reversible returning false; any subclass that makes Reversible
			// return true must also override Undo, as CmdAddRowBase and CmdRemoveRowBase do, or an
			// undo will throw here.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Cache for ActionString; null means GetActionString has not yet produced a value, and a
		/// GetActionString that returns null is simply called again on the next read.
		/// </summary>
		private string m_actionString;

		#region Implementation of IComplianceLightCommand

		/// <summary>
		/// The compliance name is the runtime class name, for example "CmdAddSample", not the
		/// CmdName constant such as "QuantAddSample".
		/// </summary>
		string IComplianceLightCommand.Name
		{
			get { return GetType().Name; }
		}
		
		/// <summary>
		/// An override must not trigger anything. It is used to serialize commands
		/// (get the parameters from this command) to write them to Local Command History.
		/// </summary>
		/// <returns></returns>
		public string ActionString
		{
			get
			{
				// The text is computed on first read and then kept, so changes made to the command
				// afterwards, such as CmdAddRowBase.AddAttribute, do not alter an already read
				// ActionString.
				if (null == m_actionString)
				{
					m_actionString = GetActionString();
				}
				return m_actionString;
			}
		}

		/// <summary>
		/// Fallback for commands that do not override it: when ts.TraceWarning is true it writes a
		/// warning naming the class, and it returns the class name as the description.
		/// </summary>
		public virtual string GetActionString()
		{
			Trace.WriteLineIf(ts.TraceWarning, "GetActionString is not overridden for " + GetType().Name, "[WARNING]");
			return GetType().Name;
		}

		#endregion
	}
}

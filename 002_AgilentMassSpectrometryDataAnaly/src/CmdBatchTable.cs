/*
 * Wraps opening and closing a batch of the batch data set as command-model commands of type
 * ChangeState. Each command keeps its constructor arguments, passes them to the batch data set in
 * Do, and gives them back from GetParameters in the order of its CommandEntry constructor.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Opens a batch file of a batch data folder; returns the batch id.
	/// </summary>
	[CommandClass(CmdNameOpenBatchTable)]
	public sealed class CmdOpenBatchTable : AppCommandBase
	{
		private string dataPath;
		private string fileName;
		private bool readOnly;

		[CommandEntry]
		public CmdOpenBatchTable(AppCommandContext context, string dataPath, string fileName, bool readOnly)
			: base(context)
		{
			this.dataPath = dataPath;
			this.fileName = fileName;
			this.readOnly = readOnly;
		}

		public override CommandType Type
		{
			get { return CommandType.ChangeState; }
		}

		public override object Do()
		{
			// The batch id that OpenBatchTable returns becomes the command's result, and
			// CmdCloseBatchTable takes that id.
			return Context.BatchDataSet.OpenBatchTable(dataPath, fileName, readOnly);
		}

		public override object[] GetParameters()
		{
			return new object[] { dataPath, fileName, readOnly };
		}

	}

	/// <summary>
	/// Closes a batch.
	/// </summary>
	[CommandClass(CmdNameCloseBatchTable)]
	public sealed class CmdCloseBatchTable : AppCommandBase
	{
		private short batchId;

		[CommandEntry]
		public CmdCloseBatchTable(AppCommandContext context, short batchId)
			: base(context)
		{
			this.batchId = batchId;
		}

		public override CommandType Type
		{
			get { return CommandType.ChangeState; }
		}

		public override object Do()
		{
			Context.BatchDataSet.CloseBatchTable(batchId);
			// Closing produces no result, so Do returns null.
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { batchId };
		}

	}
}

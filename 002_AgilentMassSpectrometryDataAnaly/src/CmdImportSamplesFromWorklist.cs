using System;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Adds sample folders to a batch, each described by its sequence file or worklist, in order of
	/// acquisition; returns the number of samples added.
	/// </summary>
	[CommandClass(CmdNameImportSamplesFromWorklist)]
	public sealed class CmdImportSamplesFromWorklist : CmdDataSetChangeBase
	{
		private string[] samplePaths;
		private short batchId;

		[CommandEntry]
		public CmdImportSamplesFromWorklist(AppCommandContext context, string[] samplePaths, short batchId)
			: base(context)
		{
			this.samplePaths = samplePaths;
			this.batchId = batchId;
		}

		internal override DataSetBase DataSet
		{
			get { return Context.BatchDataSet; }
		}

		protected override object Change()
		{
			QuantitationDataSet.BatchRow[] rows = Context.BatchDataSet.ImportSamplesUsingWorklistData(this.samplePaths, this.batchId);
			Context.BatchDataSet.AddSamplesSortByAcqDate(rows);
			return rows.Length;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.samplePaths, this.batchId };
		}
	}
}

/*
 * Removes one sample row, keyed by batch id and sample id, from the batch data set, leaving
 * finding, snapshotting, restoring and redoing to CmdRemoveRowBase. It records the two ids as its
 * parameters and describes the sample by type, name and data file when the row can still be found.
 */
using System;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using Agilent.MassSpectrometry.CommandModel;

	/// <summary>
	/// RemoveSample
	/// </summary>
	[CommandClass(CmdNameRemoveSample)]
	public sealed class CmdRemoveSample : CmdRemoveRowBase
	{
		/// <summary>
		/// RemoveSample
		/// </summary>
		/// <param name="context"></param>
		/// <param name="batchId"></param>
		/// <param name="sampleId"></param>
		[CommandEntry]
		public CmdRemoveSample(AppCommandContext context, short batchId, short sampleId)
			: base(context, context.BatchDataSet, new SampleRowId(batchId, sampleId))
		{
		}

		#region Overriden Methods

		/// <summary>
		/// Only forwards to the base restore and passes its result (null) back.
		/// </summary>
		public override object Undo()
		{
			object o = base.Undo();
			return o;
		}
		
		/// <summary>
		/// Return command parameters
		/// </summary>
		/// <returns></returns>
		public override object[] GetParameters()
		{
			SampleRowId r = (SampleRowId)RowId;
			return new object[]
			{
				r.BatchId,
				r.SampleId
			};
		}

		public override string GetActionString()
		{
			string s = null;
			try
			{
				// If the sample row is no longer in the batch data set, the lookup or the cast
				// fails and the catch below supplies a generic text.
				QuantitationDataSet.BatchRow row = (QuantitationDataSet.BatchRow)RowId.FindRow(this.Context.BatchDataSet);
				string dataFileName = row.IsDataFileNameNull() ? String.Empty : row.DataFileName;
				string sampleName = row.IsSampleNameNull() ? String.Empty : row.SampleName;
				string sampleType = row.IsSampleTypeNull() ? String.Empty : row.SampleType;
				s = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveSample, sampleType, sampleName, dataFileName);
		}
			catch (System.Exception)
			{
				// Unlike the other fallbacks this text carries no ids, since the resource string
				// is used unformatted.
				s = ActionStrings.CmdRemoveSampleUnknown;
			}
			return s; 
		}

		#endregion
	}
}

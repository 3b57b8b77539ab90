/*
 * Adds one sample row to the batch data set for a given batch. Constructors without a sample id
 * pass -1, and Do then asks BatchDataSet.GetNewSampleId for that batch and stores the answer, so
 * the id is chosen on first execution rather than at construction. Redo, GetParameters and the
 * action string reuse the stored id, and Do and Redo both return it to the caller. Adding, setting
 * column values and removal on undo come from CmdAddRowBase.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using Agilent.MassSpectrometry.CommandModel;

	/// <summary>
	/// Command AddSample
	/// </summary>
	[CommandClass(CmdNameAddSample)]
	public sealed class CmdAddSample : CmdAddRowBase
	{
		private const string CatBase = CommandDefinitions.LogCategory + "AddSampleCmd";
		private const string CatVerbose = CategoryFilter.TraceVerbose + CatBase;

		// data unique to this command
		private short m_batchId;
		/// <summary>
		/// Negative until Do assigns a new id; after that it stays fixed for the life of the
		/// command.
		/// </summary>
		private short m_sampleId;

		/// <summary>
		/// Add Sample command.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="batchId"></param>
		public CmdAddSample(AppCommandContext context, short batchId)
			: this(context, batchId, -1)
		{ }

		/// <summary>
		/// Add Sample command.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="batchId"></param>
		/// <param name="attributes"></param>
		public CmdAddSample(AppCommandContext context, short batchId, NameValue[] attributes)
			: this(context, batchId, -1, attributes)
		{ }

		/// <summary>
		/// Add Sample command.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="batchId"></param>
		/// <param name="sampleId"></param>
		public CmdAddSample(AppCommandContext context, short batchId, short sampleId)
			: this(context, batchId, sampleId, null)
		{ }

		/// <summary>
		/// Add Sample command
		/// </summary>
		[CommandEntry]
		public CmdAddSample(AppCommandContext context, short batchId, short sampleId, NameValue[] attributes)
			: base(context, attributes)
		{
			m_batchId = batchId;
			m_sampleId = sampleId;
		}

		#region Overriden Methods
		
		internal override DataSetBase DataSet
		{
			get { return Context.BatchDataSet; }
		}


		public override RowIdBase RowId
		{
			// A new SampleRowId is built on every read, so after Do assigns m_sampleId both RowId
			// reads in CmdAddRowBase.Do and the later Undo see the assigned id.
			get { return new SampleRowId(m_batchId, m_sampleId); }
		}

		public override object Do()
		{
			// Any negative id, not only -1, triggers automatic numbering.
			if (m_sampleId < 0)
			{
				// get a new sample id
				m_sampleId = Context.BatchDataSet.GetNewSampleId(m_batchId);
			}

			// Must run after the id is assigned; otherwise the row would be added and looked up
			// with the negative id.
			base.Do();

			return m_sampleId;
		}

		/// <summary>
		/// Repeats the base Do steps but skips the id request, so a redone sample comes back with
		/// exactly the id it had on the first Do.
		/// </summary>
		public override object Redo()
		{
			DataSet.AddRow(RowId);
			DataSet.SetColumnValues(RowId, nameValues);
			return m_sampleId;
		}
		

		/// <summary>
		/// Return command parameters
		/// </summary>
		/// <returns></returns>
		public override object[] GetParameters()
		{
			return new object[]
			{
				m_batchId,
				m_sampleId,
				new NameValuesParameter(Attributes)
			};
		}

		public override string GetActionString()
		{
			string s = null;
			try
			{
				string dataFileName = string.Empty;
				string sampleName = string.Empty;
				string sampleType = string.Empty;
				QuantitationDataSet dataset = this.Context.BatchDataSet;
				string dataFileColumnName = dataset.Batch.DataFileNameColumn.ColumnName;
				string sampleNameColumnName = dataset.Batch.SampleNameColumn.ColumnName;
				string sampleTypeColumnName = dataset.Batch.SampleTypeColumn.ColumnName;
				// Picks data file name, sample name and sample type out of the attributes by
				// comparing with the batch table's column names; attributes that match none are
				// ignored, a later duplicate overwrites an earlier one, and a non-string value
				// becomes null through the "as" cast.
				foreach (NameValue nameValue in Attributes)
				{
					if (dataFileColumnName == nameValue.Name)
						dataFileName = nameValue.Value as string;
					else if (sampleNameColumnName == nameValue.Name)
						sampleName = nameValue.Value as string;
					else if (sampleTypeColumnName == nameValue.Name)
						sampleType = nameValue.Value as string;
				}

				s = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddSample, m_sampleId, sampleName, dataFileName, sampleType);
			}
			catch (System.Exception)
			{
				// Reached if building the detailed text throws; only the sample id is shown.
				s = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddSampleUnknown, m_sampleId);
			}
			
			return s;
		}
		
		
		#endregion
	}
}

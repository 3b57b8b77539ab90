/*
 * XML reader used by BatchFile.Load. While DataSet.ReadXml consumes it, it stamps the target batch
 * ID on every row added to the data set's tables and passes the root QuantitationDataSet element
 * to the batch attributes for parsing.
 */
using System.Data;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	internal class BatchReader : XmlTextReader
	{
		private DataSetBase dataset;
		private short       batchId;
		private BatchAttributes attributes;

		internal BatchReader (
			Stream        stream,
			DataSetBase   batchDataSet,
			short         batchIdToAssign,
			BatchAttributes batchAttributes)
			: base(stream)
		{
			dataset         = batchDataSet;
			batchId         = batchIdToAssign;
			attributes      = batchAttributes;
			foreach (DataTable table in dataset.Tables)
				table.RowChanged += new DataRowChangeEventHandler(RowChanged);
		}

		public override void Close ()
		{
			foreach (DataTable table in dataset.Tables)
				table.RowChanged -= new DataRowChangeEventHandler(RowChanged);
		}

		public override void MoveToAttribute(int i)
		{
			// Runs whenever the reader is positioned on the QuantitationDataSet element, before it
			// moves to the attribute.
			if ("QuantitationDataSet" == this.LocalName)
				attributes.ReadXml(this, dataset);
			base.MoveToAttribute(i);
		}

		internal DataSetBase DataSet
		{
			get { return dataset; }
		}

		private void RowChanged (object sender, DataRowChangeEventArgs e)
		{
			// Only added rows are stamped; Close detaches the handlers again.
			if (DataRowAction.Add == e.Action)
				e.Row[SchemaConsts.BatchBatchID] = batchId;
		}
	}
}

using System;
using System.IO;
using System.Xml;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Subclasses XmlTextReader so that DataSet.ReadXml drives this reader, which lets it stamp
    /// batch and sample ids on new rows and read the root's batch attributes.
    /// </summary>
    internal sealed class MethodReader : System.Xml.XmlTextReader
    {
        private MethodDataSet m_dataset;
        private short m_batchId;
        private short m_sampleId;

        internal MethodReader(System.IO.Stream stream, MethodDataSet dataset, short batchIdToAssign, short sampleIdToAssign)
            : base(stream)
        {
            m_dataset = dataset;
            m_batchId = batchIdToAssign;
            m_sampleId = sampleIdToAssign;
            //add an EventHandler, so that after the ReadXml, if a new row gets
            //added to any of the tables being populated in the dataset, assign
            //the appropriate values of the BatchID column to it.
            foreach (DataTable table in m_dataset.Tables)
                table.RowChanged += new DataRowChangeEventHandler(RowChanged);
        }

        /// <summary>
        /// Handlers are removed only when disposing; a reader that is never disposed leaves
        /// RowChanged attached to every table of the dataset.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Remove eventhandler added in the constructor
            if (disposing)
            {
                // Removing a new delegate instance works because delegate equality compares target
                // and method, so this matches the one added in the constructor.
                foreach (DataTable table in m_dataset.Tables)
                    table.RowChanged -= new DataRowChangeEventHandler(RowChanged);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every added row is overwritten with the assigned ids, whatever the XML carried, so all
        /// rows read land under one batch and sample.
        /// </summary>
        private void RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (DataRowAction.Add == e.Action)
            {
                // Assumes every table in the dataset has BatchID and SampleID columns; a table
                // without them throws here on Add.
                e.Row[SchemaConsts.BatchBatchID] = m_batchId;
                e.Row[SchemaConsts.BatchSampleID] = m_sampleId;
            }
        }

        /// <summary>
        /// Batch attributes are read before the base move so the reader is still positioned on the
        /// root element.
        /// </summary>
        public override void MoveToAttribute(int i)
        {
            //DataSet.ReadXml automatically calls MoveToAttribute(1)
            //if the dataset's namespace is not empty. This is a
            //hook-up point to read in the batch attributes once
            //QuantitationDataSet.ReadXml has been called.
            if ("QuantitationDataSet" == this.LocalName)
                m_dataset.BatchAttributes.ReadXml(this, m_dataset);

            base.MoveToAttribute(i);
        }
    }
}

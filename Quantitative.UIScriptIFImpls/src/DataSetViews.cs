/*
 * Wraps the live ADO.NET rows, tables and data sets of the command context in the script
 * interfaces, holding references rather than copies, so every read shows the current contents.
 * Each table accessor builds a fresh wrapper on each call, and so does each row indexer.
 * BatchDataSetItem calls its batch-id delegate on each access, so BatchState follows whichever
 * batch that delegate returns at the time.
 */
using System;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>A row of a data set table as scripts and tool handlers read it.</summary>
    public sealed class DataRowItem : IDataRow, IGridRow
    {
        /// <summary>
        /// The row itself, not a snapshot: the indexer and IsNull read its values at call time, so
        /// later edits to the row show through.
        /// </summary>
        private readonly DataRow m_row;

        public DataRowItem(DataRow row)
        {
            m_row = row;
        }

        public DataRow Row
        {
            get { return m_row; }
        }

        public bool IsNull(string column)
        {
            return m_row.IsNull(column);
        }

        /// <summary>
        /// Returns the stored value as ADO.NET gives it, so a null column comes back as
        /// DBNull.Value rather than null; an unknown column name throws.
        /// </summary>
        public object this[string column]
        {
            get { return m_row[column]; }
        }

        /// <summary>
        /// The band is the name of the row's table, so rows of the same table share a band.
        /// </summary>
        public string BandName
        {
            get { return m_row.Table.TableName; }
        }

        /// <summary>
        /// Wraps each row in a new item, keeping the order; an empty array gives an empty array,
        /// and a null array throws on Length.
        /// </summary>
        internal static IDataRow[] ToItems(DataRow[] rows)
        {
            IDataRow[] items = new IDataRow[rows.Length];
            for (int i = 0; i < rows.Length; i++)
                items[i] = new DataRowItem(rows[i]);
            return items;
        }
    }

    /// <summary>A table of a data set as scripts and tool handlers read it.</summary>
    public sealed class DataTableItem : IDataTable
    {
        private readonly DataTable m_table;

        public DataTableItem(DataTable table)
        {
            m_table = table;
        }

        public string Name
        {
            get { return m_table.TableName; }
        }

        public int Count
        {
            get { return m_table.Rows.Count; }
        }

        /// <summary>
        /// Names come in the table's column order.
        /// </summary>
        public string[] GetColumnNames()
        {
            string[] names = new string[m_table.Columns.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = m_table.Columns[i].ColumnName;
            return names;
        }

        /// <summary>
        /// A new wrapper on each call, so two reads of one index give distinct objects over the
        /// same row; an index out of range throws.
        /// </summary>
        public IDataRow this[int index]
        {
            get { return new DataRowItem(m_table.Rows[index]); }
        }

        public IDataRow[] Select(string filterExpression)
        {
            return DataRowItem.ToItems(m_table.Select(filterExpression));
        }

        /// <summary>
        /// The filter and sort use DataTable.Select syntax, so "SampleID DESC" sorts by descending
        /// sample id.
        /// </summary>
        public IDataRow[] Select(string filterExpression, string sort)
        {
            return DataRowItem.ToItems(m_table.Select(filterExpression, sort));
        }
    }

    /// <summary>The batch data set of the command context; BatchState is the state of the current batch.</summary>
    public sealed class BatchDataSetItem : IBatchDataSet
    {
        private readonly AppCommandContext m_context;
        /// <summary>
        /// Called on each BatchState read rather than stored, so the state tracks the batch current
        /// at that moment.
        /// </summary>
        private readonly Func<short> m_batchId;

        public BatchDataSetItem(AppCommandContext context, Func<short> batchId)
        {
            m_context = context;
            m_batchId = batchId;
        }

        /// <summary>
        /// Each property wraps the context's table as it is at the call, so a replaced data set is
        /// picked up on the next read.
        /// </summary>
        public IDataTable BatchTable { get { return new DataTableItem(m_context.BatchDataSet.Batch); } }
        public IDataTable TargetCompoundTable { get { return new DataTableItem(m_context.BatchDataSet.TargetCompound); } }
        public IDataTable CalibrationTable { get { return new DataTableItem(m_context.BatchDataSet.Calibration); } }
        public IDataTable TargetQualifierTable { get { return new DataTableItem(m_context.BatchDataSet.TargetQualifier); } }
        public IDataTable PeakTable { get { return new DataTableItem(m_context.BatchDataSet.Peak); } }
        public IDataTable PeakQualifierTable { get { return new DataTableItem(m_context.BatchDataSet.PeakQualifier); } }

        public string BatchState
        {
            get
            {
                short batchId = m_batchId();
                // Contains is checked first so that an id missing from BatchFiles yields null
                // instead of indexing an absent entry.
                BatchFile file = m_context.BatchDataSet.BatchFiles.Contains(batchId) ? m_context.BatchDataSet.BatchFiles[batchId] : null;
                return null == file ? null : file.BatchState.ToString();
            }
        }
    }

    /// <summary>The method data set of the command context.</summary>
    public sealed class MethodDataSetItem : IMethodDataSet
    {
        private readonly AppCommandContext m_context;

        public MethodDataSetItem(AppCommandContext context)
        {
            m_context = context;
        }

        public IDataTable TargetCompoundTable { get { return new DataTableItem(m_context.MethodDataSet.TargetCompound); } }
        public IDataTable TargetQualifierTable { get { return new DataTableItem(m_context.MethodDataSet.TargetQualifier); } }
        public IDataTable CalibrationTable { get { return new DataTableItem(m_context.MethodDataSet.Calibration); } }
    }
}

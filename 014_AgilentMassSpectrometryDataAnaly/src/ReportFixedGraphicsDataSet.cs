/*
 * Holds the editor's axis limits in two typed ADO.NET tables, Compound and Sample, each keyed by
 * its name column and carrying four nullable double limit columns added by one shared helper. The
 * constructor builds both tables. The tables' overrides make NewRow, Clone and Copy produce the
 * typed row and table classes. Callers create a row with NewCompoundRow or NewSampleRow, set its
 * name, add it, and later look it up by name with the Find methods.
 */
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    /// <summary>
    /// The document of the editor, saved as its XML: the axis limits (MinY, MaxY, MinX, MaxX) of
    /// the fixed graphics per compound, and per sample, where the sample named "" holds the
    /// defaults. A limit left empty is not fixed.
    /// </summary>
    public class ReportFixedGraphicsDataSet : DataSet
    {
        private CompoundDataTable m_tableCompound;
        private SampleDataTable m_tableSample;

        public ReportFixedGraphicsDataSet()
        {
            // The DataSetName becomes the root element name when the set is written to or read
            // from XML.
            this.DataSetName = "ReportFixedGraphicsDataSet";
            m_tableCompound = new CompoundDataTable();
            m_tableSample = new SampleDataTable();
            this.Tables.Add(m_tableCompound);
            this.Tables.Add(m_tableSample);
        }

        public CompoundDataTable Compound
        {
            get { return m_tableCompound; }
        }

        public SampleDataTable Sample
        {
            get { return m_tableSample; }
        }

        /// <summary>Adds the four limit columns, of type double, to a table.</summary>
        private static void AddLimitColumns(DataTable table)
        {
            // The columns keep the default AllowDBNull of true, so a new row has all four limits
            // as DBNull, which is how an unset limit is stored.
            foreach (string name in new string[] { "MinY", "MaxY", "MinX", "MaxX" })
                table.Columns.Add(new DataColumn(name, typeof(double), null, MappingType.Element));
        }

        #region Compound
        public class CompoundDataTable : DataTable
        {
            private DataColumn m_columnCompoundName;

            public CompoundDataTable()
                : base("Compound")
            {
                m_columnCompoundName = new DataColumn("CompoundName", typeof(string), null, MappingType.Element);
                // The name cannot be null but may be empty. The primary key below makes it unique,
                // so adding a second row with the same name throws a ConstraintException.
                m_columnCompoundName.AllowDBNull = false;
                this.Columns.Add(m_columnCompoundName);
                AddLimitColumns(this);
                this.PrimaryKey = new DataColumn[] { m_columnCompoundName };
            }

            public DataColumn CompoundNameColumn
            {
                get { return m_columnCompoundName; }
            }

            public CompoundRow NewCompoundRow()
            {
                // NewRow calls NewRowFromBuilder, which is overridden below, so this cast always
                // gets a CompoundRow.
                return (CompoundRow)this.NewRow();
            }

            public void AddCompoundRow(CompoundRow row)
            {
                this.Rows.Add(row);
            }

            public void RemoveCompoundRow(CompoundRow row)
            {
                // Deleted, not removed, so that the deletion is a change to save.
                row.Delete();
            }

            public CompoundRow FindByCompoundName(string compoundName)
            {
                // This returns null when no row has this name. The key has one column, so the
                // array holds just the name.
                return (CompoundRow)this.Rows.Find(new object[] { compoundName });
            }

            protected override DataTable CreateInstance()
            {
                // Clone and Copy call this, so a copied table stays a CompoundDataTable.
                return new CompoundDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CompoundRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(CompoundRow);
            }
        }

        public class CompoundRow : LimitsRow
        {
            internal CompoundRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string CompoundName
            {
                get { return (string)this["CompoundName"]; }
                set { this["CompoundName"] = value; }
            }
        }
        #endregion

        #region Sample
        public class SampleDataTable : DataTable
        {
            private DataColumn m_columnSampleName;

            public SampleDataTable()
                : base("Sample")
            {
                m_columnSampleName = new DataColumn("SampleName", typeof(string), null, MappingType.Element);
                m_columnSampleName.AllowDBNull = false;
                this.Columns.Add(m_columnSampleName);
                AddLimitColumns(this);
                // The sample named "" is the defaults row; its empty name is still a valid key
                // value.
                this.PrimaryKey = new DataColumn[] { m_columnSampleName };
            }

            public DataColumn SampleNameColumn
            {
                get { return m_columnSampleName; }
            }

            public SampleRow NewSampleRow()
            {
                return (SampleRow)this.NewRow();
            }

            public void AddSampleRow(SampleRow row)
            {
                this.Rows.Add(row);
            }

            public void RemoveSampleRow(SampleRow row)
            {
                // Rows.Remove takes the row out of the collection at once, so no Deleted row is
                // left in the table.
                this.Rows.Remove(row);
            }

            public SampleRow FindBySampleName(string sampleName)
            {
                // As with compounds, this returns null if the name is absent. FindBySampleName("")
                // returns the defaults row if it exists.
                return (SampleRow)this.Rows.Find(new object[] { sampleName });
            }

            protected override DataTable CreateInstance()
            {
                return new SampleDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SampleRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SampleRow);
            }
        }

        public class SampleRow : LimitsRow
        {
            internal SampleRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string SampleName
            {
                get { return (string)this["SampleName"]; }
                set { this["SampleName"] = value; }
            }
        }
        #endregion

        /// <summary>The four limits both tables have.</summary>
        public abstract class LimitsRow : DataRow
        {
            /// <summary>
            /// Both typed tables build their rows through this base, so code that only handles
            /// limits can work with either table's rows.
            /// </summary>
            protected LimitsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public double MinY
            {
                // The cast throws InvalidCastException when the limit is DBNull, so check
                // IsMinYNull first. The same applies to the other three limits.
                get { return (double)this["MinY"]; }
                set { this["MinY"] = value; }
            }

            public double MaxY
            {
                get { return (double)this["MaxY"]; }
                set { this["MaxY"] = value; }
            }

            public double MinX
            {
                get { return (double)this["MinX"]; }
                set { this["MinX"] = value; }
            }

            public double MaxX
            {
                get { return (double)this["MaxX"]; }
                set { this["MaxX"] = value; }
            }

            /// <summary>
            /// A true result means the limit is not fixed and the graphics keep their own range on
            /// that axis end.
            /// </summary>
            public bool IsMinYNull() { return this.IsNull("MinY"); }
            public bool IsMaxYNull() { return this.IsNull("MaxY"); }
            public bool IsMinXNull() { return this.IsNull("MinX"); }
            public bool IsMaxXNull() { return this.IsNull("MaxX"); }
        }
    }
}

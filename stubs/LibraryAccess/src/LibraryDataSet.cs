// Stand-in for the typed LibraryDataSet of the outside library access (Agilent.MassSpectrometry.DataAnalysis):
// tables Library, Compound and Spectrum with the columns the library editor uses.
using System;
using System.Data;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A mass spectral library held in memory: one Library row, its compounds and their spectra.
    /// </summary>
    [Serializable]
    public class LibraryDataSet : DataSet
    {
        private LibraryDataTable m_library;
        private CompoundDataTable m_compound;
        private SpectrumDataTable m_spectrum;

        public LibraryDataSet()
        {
            DataSetName = "LibraryDataSet";
            m_library = new LibraryDataTable();
            m_compound = new CompoundDataTable();
            m_spectrum = new SpectrumDataTable();
            Tables.Add(m_library);
            Tables.Add(m_compound);
            Tables.Add(m_spectrum);
            Relations.Add(new DataRelation("Library_Compound", m_library.LibraryIDColumn, m_compound.LibraryIDColumn));
            Relations.Add(new DataRelation("Compound_Spectrum",
                new DataColumn[] { m_compound.LibraryIDColumn, m_compound.CompoundIDColumn },
                new DataColumn[] { m_spectrum.LibraryIDColumn, m_spectrum.CompoundIDColumn }));
        }

        protected LibraryDataSet(SerializationInfo info, StreamingContext context)
            : this()
        {
            // The tables are rebuilt by the default constructor; only the rows travel, as XML.
            string xml = info.GetString("XmlData");
            using (System.IO.StringReader reader = new System.IO.StringReader(xml))
            {
                bool enforce = EnforceConstraints;
                EnforceConstraints = false;
                ReadXml(reader, XmlReadMode.IgnoreSchema);
                EnforceConstraints = info.GetBoolean("Enforce") && enforce;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            using (System.IO.StringWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture))
            {
                WriteXml(writer, XmlWriteMode.IgnoreSchema);
                info.AddValue("XmlData", writer.ToString());
                info.AddValue("Enforce", EnforceConstraints);
            }
        }

        public LibraryDataTable Library { get { return m_library; } }
        public CompoundDataTable Compound { get { return m_compound; } }
        public SpectrumDataTable Spectrum { get { return m_spectrum; } }

        internal static DataColumn AddColumn(DataTable table, string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            table.Columns.Add(column);
            return column;
        }

        #region Library

        public sealed class LibraryDataTable : DataTable
        {
            internal LibraryDataTable()
                : base("Library")
            {
                LibraryIDColumn = AddColumn(this, "LibraryID", typeof(int));
                LibraryIDColumn.AllowDBNull = false;
                CreationDateTimeColumn = AddColumn(this, "CreationDateTime", typeof(DateTime));
                PrimaryKey = new DataColumn[] { LibraryIDColumn };
            }

            public DataColumn LibraryIDColumn { get; private set; }
            public DataColumn CreationDateTimeColumn { get; private set; }
            public int Count { get { return Rows.Count; } }
            public LibraryRow this[int index] { get { return (LibraryRow)Rows[index]; } }
            public LibraryRow NewLibraryRow() { return (LibraryRow)NewRow(); }
            public void AddLibraryRow(LibraryRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LibraryRow(builder); }
            protected override Type GetRowType() { return typeof(LibraryRow); }
            protected override DataTable CreateInstance() { return new LibraryDataTable(); }
        }

        public sealed class LibraryRow : DataRow
        {
            internal LibraryRow(DataRowBuilder builder) : base(builder) { }
            private LibraryDataTable T { get { return (LibraryDataTable)Table; } }
            public int LibraryID { get { return (int)this[T.LibraryIDColumn]; } set { this[T.LibraryIDColumn] = value; } }
            /// <summary>
            /// A null CreationDateTime throws InvalidCastException from the unboxing cast, where a
            /// generated typed DataSet throws StrongTypingException.
            /// </summary>
            public DateTime CreationDateTime { get { return (DateTime)this[T.CreationDateTimeColumn]; } set { this[T.CreationDateTimeColumn] = value; } }
        }

        #endregion

        #region Compound

        public sealed class CompoundDataTable : DataTable
        {
            internal CompoundDataTable()
                : base("Compound")
            {
                LibraryIDColumn = AddColumn(this, "LibraryID", typeof(int));
                CompoundIDColumn = AddColumn(this, "CompoundID", typeof(int));
                LibraryIDColumn.AllowDBNull = false;
                CompoundIDColumn.AllowDBNull = false;
                CompoundNameColumn = AddColumn(this, "CompoundName", typeof(string));
                FormulaColumn = AddColumn(this, "Formula", typeof(string));
                CASNumberColumn = AddColumn(this, "CASNumber", typeof(string));
                MolecularWeightColumn = AddColumn(this, "MolecularWeight", typeof(double));
                MonoisotopicMassColumn = AddColumn(this, "MonoisotopicMass", typeof(double));
                RetentionIndexColumn = AddColumn(this, "RetentionIndex", typeof(double));
                BoilingPointColumn = AddColumn(this, "BoilingPoint", typeof(double));
                MeltingPointColumn = AddColumn(this, "MeltingPoint", typeof(double));
                AlternateNamesColumn = AddColumn(this, "AlternateNames", typeof(string));
                DescriptionColumn = AddColumn(this, "Description", typeof(string));
                UserDefinedColumn = AddColumn(this, "UserDefined", typeof(string));
                MolFileColumn = AddColumn(this, "MolFile", typeof(string));
                LastEditDateTimeColumn = AddColumn(this, "LastEditDateTime", typeof(DateTime));
                PrimaryKey = new DataColumn[] { LibraryIDColumn, CompoundIDColumn };
            }

            public DataColumn LibraryIDColumn { get; private set; }
            public DataColumn CompoundIDColumn { get; private set; }
            public DataColumn CompoundNameColumn { get; private set; }
            public DataColumn FormulaColumn { get; private set; }
            public DataColumn CASNumberColumn { get; private set; }
            public DataColumn MolecularWeightColumn { get; private set; }
            public DataColumn MonoisotopicMassColumn { get; private set; }
            public DataColumn RetentionIndexColumn { get; private set; }
            public DataColumn BoilingPointColumn { get; private set; }
            public DataColumn MeltingPointColumn { get; private set; }
            public DataColumn AlternateNamesColumn { get; private set; }
            public DataColumn DescriptionColumn { get; private set; }
            public DataColumn UserDefinedColumn { get; private set; }
            public DataColumn MolFileColumn { get; private set; }
            public DataColumn LastEditDateTimeColumn { get; private set; }

            public int Count { get { return Rows.Count; } }
            public CompoundRow this[int index] { get { return (CompoundRow)Rows[index]; } }
            public CompoundRow NewCompoundRow() { return (CompoundRow)NewRow(); }
            public void AddCompoundRow(CompoundRow row) { Rows.Add(row); }
            public void RemoveCompoundRow(CompoundRow row) { Rows.Remove(row); }
            public CompoundRow FindByLibraryIDCompoundID(int libraryID, int compoundID)
            {
                return (CompoundRow)Rows.Find(new object[] { libraryID, compoundID });
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CompoundRow(builder); }
            protected override Type GetRowType() { return typeof(CompoundRow); }
            protected override DataTable CreateInstance() { return new CompoundDataTable(); }
        }

        public sealed class CompoundRow : DataRow
        {
            internal CompoundRow(DataRowBuilder builder) : base(builder) { }
            private CompoundDataTable T { get { return (CompoundDataTable)Table; } }
            public int LibraryID { get { return (int)this[T.LibraryIDColumn]; } set { this[T.LibraryIDColumn] = value; } }
            public int CompoundID { get { return (int)this[T.CompoundIDColumn]; } set { this[T.CompoundIDColumn] = value; } }
            /// <summary>
            /// A null name makes this cast throw InvalidCastException in this stub. The row getters
            /// of a typed DataSet generated by the .NET tools throw StrongTypingException instead,
            /// which derives from DataException. Call IsCompoundNameNull before reading the name.
            /// </summary>
            public string CompoundName { get { return (string)this[T.CompoundNameColumn]; } set { this[T.CompoundNameColumn] = value; } }
            public bool IsCompoundNameNull() { return IsNull(T.CompoundNameColumn); }

            public SpectrumRow[] GetSpectrumRows()
            {
                DataRow[] rows = GetChildRows(Table.DataSet.Relations["Compound_Spectrum"]);
                SpectrumRow[] spectra = new SpectrumRow[rows.Length];
                Array.Copy(rows, spectra, rows.Length);
                return spectra;
            }
        }

        #endregion

        #region Spectrum

        public sealed class SpectrumDataTable : DataTable
        {
            internal SpectrumDataTable()
                : base("Spectrum")
            {
                LibraryIDColumn = AddColumn(this, "LibraryID", typeof(int));
                CompoundIDColumn = AddColumn(this, "CompoundID", typeof(int));
                SpectrumIDColumn = AddColumn(this, "SpectrumID", typeof(int));
                LibraryIDColumn.AllowDBNull = false;
                CompoundIDColumn.AllowDBNull = false;
                SpectrumIDColumn.AllowDBNull = false;
                MzValuesColumn = AddColumn(this, "MzValues", typeof(string));
                AbundanceValuesColumn = AddColumn(this, "AbundanceValues", typeof(string));
                NumberOfPeaksColumn = AddColumn(this, "NumberOfPeaks", typeof(int));
                BasePeakMZColumn = AddColumn(this, "BasePeakMZ", typeof(double));
                BasePeakAbundanceColumn = AddColumn(this, "BasePeakAbundance", typeof(double));
                LowestMzColumn = AddColumn(this, "LowestMz", typeof(double));
                HighestMzColumn = AddColumn(this, "HighestMz", typeof(double));
                MzSignatureColumn = AddColumn(this, "MzSignature", typeof(string));
                MzSignatureBinWidthColumn = AddColumn(this, "MzSignatureBinWidth", typeof(double));
                UPlusAValuesColumn = AddColumn(this, "UPlusAValues", typeof(string));
                AcqRetentionTimeColumn = AddColumn(this, "AcqRetentionTime", typeof(double));
                CollisionEnergyColumn = AddColumn(this, "CollisionEnergy", typeof(double));
                SelectedMZColumn = AddColumn(this, "SelectedMZ", typeof(double));
                InstrumentTypeColumn = AddColumn(this, "InstrumentType", typeof(string));
                IonizationEnergyColumn = AddColumn(this, "IonizationEnergy", typeof(double));
                IonizationTypeColumn = AddColumn(this, "IonizationType", typeof(string));
                IonPolarityColumn = AddColumn(this, "IonPolarity", typeof(string));
                ScanTypeColumn = AddColumn(this, "ScanType", typeof(string));
                SeparationTypeColumn = AddColumn(this, "SeparationType", typeof(string));
                OriginColumn = AddColumn(this, "Origin", typeof(string));
                OwnerColumn = AddColumn(this, "Owner", typeof(string));
                SampleIDColumn = AddColumn(this, "SampleID", typeof(string));
                DescriptionColumn = AddColumn(this, "Description", typeof(string));
                UserDefinedColumn = AddColumn(this, "UserDefined", typeof(string));
                LastEditDateTimeColumn = AddColumn(this, "LastEditDateTime", typeof(DateTime));
                PrimaryKey = new DataColumn[] { LibraryIDColumn, CompoundIDColumn, SpectrumIDColumn };
            }

            public DataColumn LibraryIDColumn { get; private set; }
            public DataColumn CompoundIDColumn { get; private set; }
            public DataColumn SpectrumIDColumn { get; private set; }
            public DataColumn MzValuesColumn { get; private set; }
            public DataColumn AbundanceValuesColumn { get; private set; }
            public DataColumn NumberOfPeaksColumn { get; private set; }
            public DataColumn BasePeakMZColumn { get; private set; }
            public DataColumn BasePeakAbundanceColumn { get; private set; }
            public DataColumn LowestMzColumn { get; private set; }
            public DataColumn HighestMzColumn { get; private set; }
            public DataColumn MzSignatureColumn { get; private set; }
            public DataColumn MzSignatureBinWidthColumn { get; private set; }
            public DataColumn UPlusAValuesColumn { get; private set; }
            public DataColumn AcqRetentionTimeColumn { get; private set; }
            public DataColumn CollisionEnergyColumn { get; private set; }
            public DataColumn SelectedMZColumn { get; private set; }
            public DataColumn InstrumentTypeColumn { get; private set; }
            public DataColumn IonizationEnergyColumn { get; private set; }
            public DataColumn IonizationTypeColumn { get; private set; }
            public DataColumn IonPolarityColumn { get; private set; }
            public DataColumn ScanTypeColumn { get; private set; }
            public DataColumn SeparationTypeColumn { get; private set; }
            public DataColumn OriginColumn { get; private set; }
            public DataColumn OwnerColumn { get; private set; }
            public DataColumn SampleIDColumn { get; private set; }
            public DataColumn DescriptionColumn { get; private set; }
            public DataColumn UserDefinedColumn { get; private set; }
            public DataColumn LastEditDateTimeColumn { get; private set; }

            public int Count { get { return Rows.Count; } }
            public SpectrumRow this[int index] { get { return (SpectrumRow)Rows[index]; } }
            public SpectrumRow NewSpectrumRow() { return (SpectrumRow)NewRow(); }
            public void AddSpectrumRow(SpectrumRow row) { Rows.Add(row); }
            public void RemoveSpectrumRow(SpectrumRow row) { Rows.Remove(row); }
            public SpectrumRow FindByLibraryIDCompoundIDSpectrumID(int libraryID, int compoundID, int spectrumID)
            {
                return (SpectrumRow)Rows.Find(new object[] { libraryID, compoundID, spectrumID });
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SpectrumRow(builder); }
            protected override Type GetRowType() { return typeof(SpectrumRow); }
            protected override DataTable CreateInstance() { return new SpectrumDataTable(); }
        }

        public sealed class SpectrumRow : DataRow
        {
            internal SpectrumRow(DataRowBuilder builder) : base(builder) { }
            private SpectrumDataTable T { get { return (SpectrumDataTable)Table; } }
            public int LibraryID { get { return (int)this[T.LibraryIDColumn]; } set { this[T.LibraryIDColumn] = value; } }
            public int CompoundID { get { return (int)this[T.CompoundIDColumn]; } set { this[T.CompoundIDColumn] = value; } }
            public int SpectrumID { get { return (int)this[T.SpectrumIDColumn]; } set { this[T.SpectrumIDColumn] = value; } }
            /// <summary>
            /// As with the compound name, a null value here throws InvalidCastException from the
            /// cast, where a generated typed DataSet throws StrongTypingException. The same holds
            /// for AbundanceValues below, so call IsMzValuesNull and IsAbundanceValuesNull first.
            /// </summary>
            public string MzValues { get { return (string)this[T.MzValuesColumn]; } set { this[T.MzValuesColumn] = value; } }
            public string AbundanceValues { get { return (string)this[T.AbundanceValuesColumn]; } set { this[T.AbundanceValuesColumn] = value; } }
            public bool IsMzValuesNull() { return IsNull(T.MzValuesColumn); }
            public bool IsAbundanceValuesNull() { return IsNull(T.AbundanceValuesColumn); }
            public void SetMzSignatureNull() { this[T.MzSignatureColumn] = DBNull.Value; }

            public CompoundRow CompoundRowParent
            {
                get { return (CompoundRow)GetParentRow(Table.DataSet.Relations["Compound_Spectrum"]); }
            }
        }

        #endregion
    }
}

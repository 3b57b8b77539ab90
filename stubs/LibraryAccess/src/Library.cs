// Stand-in for the library interface and library files of the outside library access
// (Agilent.MassSpectrometry.DataAnalysis). The files use plain layouts of our own:
//   Xml        - the LibraryDataSet written as plain XML (DataSet.WriteXml without schema);
//   Binary     - "MSLIBBIN" header, then per table its column names and rows (see LibraryFile.WriteBinary);
//   Cdslib     - a directory holding "Library.xml" in the XML layout (always read-only);
//   Compressed - the XML layout compressed with GZip (read-only, through MSLibrary).
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Storage formats of a mass spectral library.</summary>
    public enum MSLibraryFormat
    {
        Xml,
        Binary,
        Compressed,
        Cdslib,
        LZFormat,
    }

    /// <summary>Identifies a spectrum row by library, compound and spectrum id.</summary>
    public sealed class SpectrumRowId
    {
        public SpectrumRowId(int libraryId, int compoundId, int spectrumId)
        {
            LibraryId = libraryId;
            CompoundId = compoundId;
            SpectrumId = spectrumId;
        }

        public int LibraryId { get; private set; }
        public int CompoundId { get; private set; }
        public int SpectrumId { get; private set; }
    }

    /// <summary>An open mass spectral library.</summary>
    public interface ILibrary
    {
        LibraryDataSet DataSet { get; }
        string LibraryPath { get; }
        MSLibraryFormat StorageFormat { get; }
        bool IsReadOnly { get; }
        int NumberOfCompounds { get; }
        void CloseLibrary();
        void SaveLibrary();
        void SaveLibraryAs(string path, bool isXml);
        string GetSpectrumTitle(SpectrumRowId id);
    }

    /// <summary>
    /// A library file read into a <see cref="LibraryDataSet"/>; saving writes the whole data set back.
    /// </summary>
    public class LibraryFile : ILibrary
    {
        private const string BinaryMagic = "MSLIBBIN";
        private const string CdslibFileName = "Library.xml";

        private LibraryDataSet m_dataSet;
        private string m_path;
        private MSLibraryFormat m_format;
        private bool m_readOnly;

        internal LibraryFile(string path, MSLibraryFormat format, bool readOnly, LibraryDataSet dataSet)
        {
            m_path = path;
            m_format = format;
            m_readOnly = readOnly;
            m_dataSet = dataSet;
        }

        public LibraryDataSet DataSet { get { return m_dataSet; } }
        public string LibraryPath { get { return m_path; } }
        public MSLibraryFormat StorageFormat { get { return m_format; } }
        public bool IsReadOnly { get { return m_readOnly; } }
        public int NumberOfCompounds { get { return m_dataSet.Compound.Count; } }

        public void CloseLibrary()
        {
            if (null != m_dataSet)
            {
                m_dataSet.Dispose();
            }
        }

        public void SaveLibrary()
        {
            if (m_readOnly || MSLibraryFormat.Cdslib == m_format)
            {
                throw new UnauthorizedAccessException(string.Format(CultureInfo.CurrentCulture, "The library '{0}' is read-only.", m_path));
            }
            Write(m_dataSet, m_path, m_format);
        }

        public void SaveLibraryAs(string path, bool isXml)
        {
            MSLibraryFormat format = isXml ? MSLibraryFormat.Xml : MSLibraryFormat.Binary;
            Write(m_dataSet, path, format);
            m_path = path;
            m_format = format;
            m_readOnly = false;
        }

        public string GetSpectrumTitle(SpectrumRowId id)
        {
            LibraryDataSet.CompoundRow compound = m_dataSet.Compound.FindByLibraryIDCompoundID(id.LibraryId, id.CompoundId);
            if (null == compound)
            {
                return null;
            }
            return MakeTitle(compound.IsCompoundNameNull() ? null : compound.CompoundName,
                compound.IsNull(m_dataSet.Compound.CASNumberColumn) ? null : (string)compound[m_dataSet.Compound.CASNumberColumn]);
        }

        /// <summary>"Name (CAS)", the name alone without a CAS number.</summary>
        internal static string MakeTitle(string name, string cas)
        {
            StringBuilder sb = new StringBuilder(name ?? string.Empty);
            if (!string.IsNullOrEmpty(cas))
            {
                if (0 < sb.Length)
                {
                    sb.Append(" ");
                }
                sb.AppendFormat(CultureInfo.CurrentUICulture, "({0})", cas);
            }
            return sb.ToString();
        }

        #region reading and writing

        internal static LibraryDataSet Read(string path, MSLibraryFormat format)
        {
            LibraryDataSet ds = new LibraryDataSet();
            try
            {
                switch (format)
                {
                    case MSLibraryFormat.Binary:
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            ReadBinary(ds, fs);
                        }
                        break;
                    case MSLibraryFormat.Cdslib:
                        ds.ReadXml(Path.Combine(path, CdslibFileName), XmlReadMode.IgnoreSchema);
                        break;
                    case MSLibraryFormat.Compressed:
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (GZipStream gz = new GZipStream(fs, CompressionMode.Decompress))
                        {
                            ds.ReadXml(gz, XmlReadMode.IgnoreSchema);
                        }
                        break;
                    default:
                        ds.ReadXml(path, XmlReadMode.IgnoreSchema);
                        break;
                }
                ds.AcceptChanges();
                return ds;
            }
            catch (XmlException ex)
            {
                // A file that is not XML is not a library: reported as a file that cannot be read.
                ds.Dispose();
                throw new IOException("The file is not a mass spectral library: " + ex.Message, ex);
            }
            catch
            {
                ds.Dispose();
                throw;
            }
        }

        internal static void Write(LibraryDataSet ds, string path, MSLibraryFormat format)
        {
            switch (format)
            {
                case MSLibraryFormat.Xml:
                    ds.WriteXml(path, XmlWriteMode.IgnoreSchema);
                    break;
                case MSLibraryFormat.Binary:
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        WriteBinary(ds, fs);
                    }
                    break;
                case MSLibraryFormat.Compressed:
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
                    {
                        ds.WriteXml(gz, XmlWriteMode.IgnoreSchema);
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Libraries cannot be written in the {0} format.", format));
            }
            ds.AcceptChanges();
        }

        /// <summary>
        /// Binary layout: the magic string, then for the tables Library, Compound and Spectrum: the column count,
        /// the column names, the row count, and per row and column a null flag and the value (Int32, Double,
        /// String or DateTime ticks by the column's type).
        /// </summary>
        private static void WriteBinary(LibraryDataSet ds, Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
            writer.Write(BinaryMagic);
            foreach (DataTable table in new DataTable[] { ds.Library, ds.Compound, ds.Spectrum })
            {
                writer.Write(table.Columns.Count);
                foreach (DataColumn column in table.Columns)
                {
                    writer.Write(column.ColumnName);
                }
                writer.Write(table.Rows.Count);
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        object value = row[column];
                        writer.Write(value is DBNull);
                        if (value is DBNull) continue;
                        if (value is int) writer.Write((int)value);
                        else if (value is double) writer.Write((double)value);
                        else if (value is DateTime) writer.Write(((DateTime)value).Ticks);
                        else writer.Write(Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                }
            }
            writer.Flush();
        }

        private static void ReadBinary(LibraryDataSet ds, Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream, Encoding.UTF8);
            string magic;
            try
            {
                magic = reader.ReadString();
            }
            catch (EndOfStreamException)
            {
                magic = null;
            }
            if (BinaryMagic != magic)
            {
                throw new IOException("The file is not a binary mass spectral library.");
            }
            foreach (DataTable table in new DataTable[] { ds.Library, ds.Compound, ds.Spectrum })
            {
                int columnCount = reader.ReadInt32();
                DataColumn[] columns = new DataColumn[columnCount];
                for (int i = 0; i < columnCount; i++)
                {
                    columns[i] = table.Columns[reader.ReadString()];
                }
                int rowCount = reader.ReadInt32();
                for (int r = 0; r < rowCount; r++)
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (reader.ReadBoolean()) continue;
                        Type type = (null != columns[i]) ? columns[i].DataType : typeof(string);
                        object value;
                        if (typeof(int) == type) value = reader.ReadInt32();
                        else if (typeof(double) == type) value = reader.ReadDouble();
                        else if (typeof(DateTime) == type) value = new DateTime(reader.ReadInt64());
                        else value = reader.ReadString();
                        if (null != columns[i])
                        {
                            row[columns[i]] = value;
                        }
                    }
                    table.Rows.Add(row);
                }
            }
        }

        #endregion
    }
}

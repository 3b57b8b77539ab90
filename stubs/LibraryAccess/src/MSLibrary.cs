// Stand-in for the compressed (MSL) library of the outside library access (Agilent.MassSpectrometry.DataAnalysis):
// read-only entries over a library in the Compressed layout of Library.cs (GZip-compressed XML).
// Entry numbers are one-based and follow the order of the Compound table; each entry's spectrum is its first one.
using System;
using System.Globalization;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Header fields of one library entry.</summary>
    public sealed class LibEntryHeader
    {
        public string Name { get; set; }
        public int CASNumber { get; set; }
        public string Formula { get; set; }
        public double BoilPt { get; set; }
        public double MeltPt { get; set; }
        public double Weight { get; set; }
        public double RetIndex { get; set; }
    }

    /// <summary>A read-only compressed library.</summary>
    public sealed class MSLibrary : LibraryFile
    {
        internal MSLibrary(string path, LibraryDataSet dataSet)
            : base(path, MSLibraryFormat.Compressed, true, dataSet)
        {
        }

        public int NumberOfSpectra
        {
            get { return DataSet.Spectrum.Count; }
        }

        public int LibraryID
        {
            get { return (0 < DataSet.Library.Count) ? DataSet.Library[0].LibraryID : 0; }
        }

        /// <summary>"50000" becomes "50-00-0": the check digit, two digits before it, the rest in front.</summary>
        public static string FormatCASNumber(int cas)
        {
            if (0 >= cas)
            {
                return string.Empty;
            }
            string digits = cas.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0');
            int n = digits.Length;
            return digits.Substring(0, n - 3) + "-" + digits.Substring(n - 3, 2) + "-" + digits.Substring(n - 1);
        }

        private static int ParseCASNumber(string cas)
        {
            if (string.IsNullOrEmpty(cas))
            {
                return 0;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in cas)
            {
                if (char.IsDigit(c)) sb.Append(c);
            }
            int value;
            return int.TryParse(sb.ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static double ToDouble(object value)
        {
            return (value is double) ? (double)value : 0.0;
        }

        private LibraryDataSet.CompoundRow GetEntry(int entry)
        {
            return DataSet.Compound[entry - 1];
        }

        public LibEntryHeader GetLibEntryHeader(int entry)
        {
            LibraryDataSet.CompoundDataTable table = DataSet.Compound;
            LibraryDataSet.CompoundRow row = GetEntry(entry);
            LibEntryHeader header = new LibEntryHeader();
            header.Name = row.IsCompoundNameNull() ? string.Empty : row.CompoundName;
            header.CASNumber = ParseCASNumber(row[table.CASNumberColumn] as string);
            header.Formula = row[table.FormulaColumn] as string;
            header.BoilPt = ToDouble(row[table.BoilingPointColumn]);
            header.MeltPt = ToDouble(row[table.MeltingPointColumn]);
            header.Weight = ToDouble(row[table.MolecularWeightColumn]);
            header.RetIndex = ToDouble(row[table.RetentionIndexColumn]);
            return header;
        }

        public void GetFullSpectrumByEntry(int entry, ref double[] mz, ref double[] abundance)
        {
            LibraryDataSet.SpectrumRow[] spectra = GetEntry(entry).GetSpectrumRows();
            mz = null;
            abundance = null;
            if (0 < spectra.Length)
            {
                mz = spectra[0].IsMzValuesNull() ? null : SpectrumUtils.Base64ToDoubleArray(spectra[0].MzValues);
                abundance = spectra[0].IsAbundanceValuesNull() ? null : SpectrumUtils.Base64ToDoubleArray(spectra[0].AbundanceValues);
            }
        }

        /// <summary>
        /// The condensed spectrum of this layout is the full one; it carries no U+A values and no kV maximum.
        /// </summary>
        public void GetCondensedSpectrumByEntry(int entry, ref double[] mz, ref double[] abundance, ref double[] uPlusA,
            ref int headerIndex, ref int molecularIonIndex, ref int lowMass, ref int kvMax, ref int numberOfIons)
        {
            GetFullSpectrumByEntry(entry, ref mz, ref abundance);
            uPlusA = null;
            headerIndex = entry;
            kvMax = 0;
            numberOfIons = (null != mz) ? mz.Length : 0;
            molecularIonIndex = numberOfIons - 1;
            lowMass = (0 < numberOfIons) ? (int)Math.Floor(mz[0]) : 0;
        }
    }
}

// Stand-in for the JCAMP-DX reader of the outside library access (Agilent.MassSpectrometry.DataAnalysis).
// JCAMP-DX is an open format: labelled data records "##LABEL=value", blocks from ##TITLE to ##END, peaks
// in a "##PEAK TABLE=(XY..XY)" (or XYDATA/XYPOINTS in the same (XY..XY) form) as "x,y" pairs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Reads the mass spectra of a JCAMP-DX file into a <see cref="LibraryDataSet"/>: one compound with one
    /// spectrum per block that holds peaks.
    /// </summary>
    public sealed class LibraryDataSetJCAMPReader
    {
        private LibraryDataSet m_dataSet;
        private int m_libraryId;

        public LibraryDataSetJCAMPReader(LibraryDataSet dataSet, int libraryId)
        {
            if (null == dataSet)
            {
                throw new ArgumentNullException("dataSet");
            }
            m_dataSet = dataSet;
            m_libraryId = libraryId;
        }

        /// <summary>Reads all blocks of the stream.</summary>
        /// <exception cref="ArgumentException">The stream holds no JCAMP-DX block with peaks, or a peak is malformed.</exception>
        public void ReadJCAMP(Stream stream)
        {
            if (null == stream)
            {
                throw new ArgumentNullException("stream");
            }
            int added = 0;
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                Dictionary<string, string> labels = null;
                List<double> mz = null, ab = null;
                bool inPeaks = false;
                string label = null;
                StringBuilder value = null;
                string line;
                while (null != (line = reader.ReadLine()))
                {
                    int comment = line.IndexOf("$$", StringComparison.Ordinal);
                    if (0 <= comment) line = line.Substring(0, comment);
                    string trimmed = line.Trim();
                    if (trimmed.StartsWith("##", StringComparison.Ordinal))
                    {
                        if (null != label && null != labels) labels[label] = value.ToString().Trim();
                        int eq = trimmed.IndexOf('=');
                        label = NormalizeLabel(eq < 0 ? trimmed.Substring(2) : trimmed.Substring(2, eq - 2));
                        value = new StringBuilder(eq < 0 ? string.Empty : trimmed.Substring(eq + 1));
                        inPeaks = false;
                        if ("TITLE" == label)
                        {
                            labels = new Dictionary<string, string>();
                            mz = new List<double>();
                            ab = new List<double>();
                        }
                        else if ("END" == label)
                        {
                            if (null != labels && 0 < mz.Count)
                            {
                                AddSpectrum(labels, mz, ab);
                                added++;
                            }
                            labels = null;
                            label = null;
                        }
                        else if (null != labels && ("PEAKTABLE" == label || "XYDATA" == label || "XYPOINTS" == label))
                        {
                            if (value.ToString().Replace(" ", string.Empty).ToUpperInvariant() != "(XY..XY)")
                            {
                                throw new ArgumentException("Only (XY..XY) peak tables are read: " + value);
                            }
                            inPeaks = true;
                            label = null;
                        }
                    }
                    else if (inPeaks)
                    {
                        ReadPeaks(trimmed, labels, mz, ab);
                    }
                    else if (null != label && null != value)
                    {
                        value.Append(' ').Append(trimmed);
                    }
                }
            }
            if (0 == added)
            {
                throw new ArgumentException("The stream holds no JCAMP-DX spectrum.");
            }
        }

        private static string NormalizeLabel(string label)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in label)
            {
                if (c != ' ' && c != '-' && c != '/' && c != '_') sb.Append(char.ToUpperInvariant(c));
            }
            return sb.ToString();
        }

        private static double Factor(Dictionary<string, string> labels, string name)
        {
            string text;
            double f;
            if (labels.TryGetValue(name, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            {
                return f;
            }
            return 1.0;
        }

        private static void ReadPeaks(string line, Dictionary<string, string> labels, List<double> mz, List<double> ab)
        {
            double xf = Factor(labels, "XFACTOR"), yf = Factor(labels, "YFACTOR");
            string[] tokens = line.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> numbers = new List<string>();
            foreach (string token in tokens)
            {
                numbers.AddRange(token.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            if (0 != numbers.Count % 2)
            {
                throw new ArgumentException("A peak has no abundance: " + line);
            }
            for (int i = 0; i < numbers.Count; i += 2)
            {
                double x, y;
                if (!double.TryParse(numbers[i], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ||
                    !double.TryParse(numbers[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                {
                    throw new ArgumentException("A peak is not a number pair: " + line);
                }
                mz.Add(x * xf);
                ab.Add(y * yf);
            }
        }

        private static object Text(Dictionary<string, string> labels, params string[] names)
        {
            foreach (string name in names)
            {
                string text;
                if (labels.TryGetValue(name, out text) && 0 < text.Length) return text;
            }
            return DBNull.Value;
        }

        private static object Number(Dictionary<string, string> labels, params string[] names)
        {
            object text = Text(labels, names);
            double d;
            string s = text as string;
            if (null != s)
            {
                // Values such as "70 eV" keep only their leading number.
                int end = 0;
                while (end < s.Length && ("+-.eE".IndexOf(s[end]) >= 0 || char.IsDigit(s[end]))) end++;
                if (double.TryParse(s.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            }
            return DBNull.Value;
        }

        private void AddSpectrum(Dictionary<string, string> labels, List<double> mz, List<double> ab)
        {
            LibraryDataSet.CompoundDataTable compounds = m_dataSet.Compound;
            LibraryDataSet.SpectrumDataTable spectra = m_dataSet.Spectrum;
            int compoundId = 1;
            foreach (LibraryDataSet.CompoundRow row in compounds.Rows)
            {
                if (row.LibraryID == m_libraryId && row.CompoundID >= compoundId) compoundId = row.CompoundID + 1;
            }

            LibraryDataSet.CompoundRow compound = compounds.NewCompoundRow();
            compound.LibraryID = m_libraryId;
            compound.CompoundID = compoundId;
            compound[compounds.CompoundNameColumn] = Text(labels, "TITLE");
            object formula = Text(labels, "MOLFORM");
            compound[compounds.FormulaColumn] = (formula is string) ? ((string)formula).Replace(" ", string.Empty) : formula;
            compound[compounds.CASNumberColumn] = Text(labels, "CASREGISTRYNO", "CASRN");
            compound[compounds.MolecularWeightColumn] = Number(labels, "MW", "MOLWEIGHT");
            compound[compounds.AlternateNamesColumn] = Text(labels, "NAMES");
            compound[compounds.RetentionIndexColumn] = Number(labels, "RETENTIONINDEX", "$RETENTIONINDEX");
            compounds.AddCompoundRow(compound);

            double[] mzArray = mz.ToArray();
            double[] abArray = ab.ToArray();
            Array.Sort(mzArray, abArray);
            LibraryDataSet.SpectrumRow spectrum = spectra.NewSpectrumRow();
            spectrum.LibraryID = m_libraryId;
            spectrum.CompoundID = compoundId;
            spectrum.SpectrumID = 1;
            spectrum.MzValues = SpectrumUtils.DoubleArrayToBase64(mzArray);
            spectrum.AbundanceValues = SpectrumUtils.DoubleArrayToBase64(abArray);
            spectrum[spectra.OriginColumn] = Text(labels, "ORIGIN");
            spectrum[spectra.OwnerColumn] = Text(labels, "OWNER");
            spectrum[spectra.InstrumentTypeColumn] = Text(labels, "SPECTROMETERDATASYSTEM", "INSTRUMENTTYPE");
            spectrum[spectra.IonizationTypeColumn] = Text(labels, ".IONIZATIONMODE");
            spectrum[spectra.IonizationEnergyColumn] = Number(labels, ".IONIZATIONENERGY");
            spectrum[spectra.IonPolarityColumn] = Text(labels, ".POLARITY", ".IONPOLARITY");
            spectrum[spectra.ScanTypeColumn] = Text(labels, ".SCANTYPE");
            spectrum[spectra.AcqRetentionTimeColumn] = Number(labels, ".RETENTIONTIME", "RETENTIONTIME");
            spectrum[spectra.DescriptionColumn] = Text(labels, "DATATYPE");
            spectra.AddSpectrumRow(spectrum);
        }
    }
}

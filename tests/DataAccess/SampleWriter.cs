/*
 * Builds test fixtures: sample folders on disk holding MS scans and detector signals, and
 * quantitation data sets holding batch, compound and qualifier rows. A SampleWriter collects scans
 * through AddScan and signals through AddSignal in memory. Write then lays them all out under
 * name/AcqData, so every Add call must come before Write. Mrm and FullScan return writers already
 * filled over the 41 retention times from Times. DataSet, AddSample, AddCompound and AddQualifier
 * fill a BatchData, and At reads a chromatogram's response near a given time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess
{
    /// <summary>
    /// Writes sample folders (name.d) in the data access stand-in's plain layout (see the README):
    /// AcqData/Contents.xml, Devices.xml, MSScan.bin + MSPeak.bin (+ MSScan.xsd), signal files.
    /// </summary>
    internal sealed class SampleWriter
    {
        /// <summary>
        /// Each entry holds the retention time, scan type, selected m/z and the flat m/z/abundance
        /// array, in that order. Write casts the four slots back by position, so their order and
        /// types must match AddScan.
        /// </summary>
        private readonly List<object[]> m_scans = new List<object[]>();
        /// <summary>
        /// Device elements appended by AddSignal. Write places them after the fixed MS device in
        /// Devices.xml.
        /// </summary>
        private readonly StringBuilder m_devices = new StringBuilder();
        /// <summary>
        /// Maps a signal file name to its CSV text. The key depends only on the device and signal
        /// name, so adding the same pair twice replaces the CSV while its device element is
        /// appended a second time.
        /// </summary>
        private readonly Dictionary<string, string> m_signalFiles = new Dictionary<string, string>();

        /// <summary>
        /// Unnormalized Gaussian with height 1 at center. With sigma 0.1, a point 0.1 min away
        /// gives exp(-0.5) ≈ 0.607 and a point 0.2 min away gives exp(-2) ≈ 0.135.
        /// </summary>
        public static double Gauss(double x, double center, double sigma)
        {
            return Math.Exp(-0.5 * (x - center) * (x - center) / (sigma * sigma));
        }

        /// <summary>Retention times 1.00, 1.05, ... 3.00 min.</summary>
        public static IEnumerable<double> Times()
        {
            // Integer steps keep each time exact to the decimal rather than summing 0.05
            // repeatedly. i runs 0..40, giving 41 values; for example, i = 20 yields 200 / 100.0 =
            // 2.00.
            for (int i = 0; i <= 40; i++)
                yield return (100 + 5 * i) / 100.0;
        }

        /// <summary>
        /// mzAbundance alternates m/z and abundance values. Write stores pairs.Length / 2 points
        /// for the scan and writes each abundance as a float.
        /// </summary>
        public void AddScan(double rt, MSScanType type, double selectedMz, params double[] mzAbundance)
        {
            m_scans.Add(new object[] { rt, type, selectedMz, mzAbundance });
        }

        public void AddSignal(string device, DeviceType type, string signalName, IEnumerable<double> times, Func<double, double> value)
        {
            // For example, "FLD" + "1" + "A" gives FLD1A.csv. The "1" matches the OrdinalNumber
            // written in the device element.
            string file = device + "1" + signalName + ".csv";
            m_devices.AppendFormat("<Device Name=\"{0}\" OrdinalNumber=\"1\" Type=\"{1}\"><Signal Name=\"{2}\" File=\"{3}\" /></Device>",
                device, type, signalName, file);
            // The header line starts with '#'. Each row is formatted with the invariant culture so
            // decimal points stay dots whatever the current culture.
            StringBuilder csv = new StringBuilder("# time,value\n");
            foreach (double t in times)
                csv.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0},{1}", t, value(t)));
            m_signalFiles[file] = csv.ToString();
        }

        /// <summary>Writes folder/name and returns its path.</summary>
        public string Write(string folder, string name, int acqStatus = 2)
        {
            // The sample folder is folder/name. CreateDirectory also creates any missing parents
            // and does nothing if AcqData already exists.
            string sample = Path.Combine(folder, name);
            string acqData = Path.Combine(sample, "AcqData");
            Directory.CreateDirectory(acqData);
            // Only AcqStatus varies, defaulting to 2. The instrument, operator and chromatography
            // fields are fixed.
            File.WriteAllText(Path.Combine(acqData, "Contents.xml"),
                "<Contents><AcqStatus>" + acqStatus + "</AcqStatus><InstrumentName>QQQ1</InstrumentName>"
                + "<InstrumentType>QQQ</InstrumentType><OperatorName>tester</OperatorName>"
                + "<ChromatographyType>LC</ChromatographyType></Contents>");
            // The MS device always comes first, even when no scans were added, followed by the
            // signal devices in the order AddSignal was called.
            File.WriteAllText(Path.Combine(acqData, "Devices.xml"),
                "<Devices><Device Name=\"MS\" OrdinalNumber=\"1\" Type=\"QQQ\" />" + m_devices + "</Devices>");
            foreach (KeyValuePair<string, string> file in m_signalFiles)
                File.WriteAllText(Path.Combine(acqData, file.Key), file.Value);
            // Without scans, no MSScan.xsd, MSScan.bin or MSPeak.bin is written, so a signal-only
            // sample has no MS files.
            if (m_scans.Count > 0)
            {
                File.WriteAllText(Path.Combine(acqData, "MSScan.xsd"), "<schema />");
                // MSScan.bin holds an int scan count, then one 56-byte little-endian record per
                // scan. MSPeak.bin holds the points of all scans back to back, 12 bytes each: a
                // double m/z and a float abundance.
                using (BinaryWriter scans = new BinaryWriter(File.Create(Path.Combine(acqData, "MSScan.bin"))))
                using (BinaryWriter peaks = new BinaryWriter(File.Create(Path.Combine(acqData, "MSPeak.bin"))))
                {
                    scans.Write(m_scans.Count);
                    // Index, counted in points rather than bytes, of the current scan's first
                    // point in MSPeak.bin. In Mrm each scan has one point, so scan k starts at
                    // point k; in FullScan each has three, so scan k starts at 3k (byte 36k).
                    long point = 0;
                    foreach (object[] scan in m_scans)
                    {
                        double[] pairs = (double[])scan[3];
                        scans.Write((double)scan[0]);
                        scans.Write((int)(MSScanType)scan[1]);
                        // Every scan is written with positive polarity, the same polarity
                        // AddCompound gives compounds.
                        scans.Write((int)IonPolarity.Positive);
                        scans.Write((double)scan[2]);
                        // Collision energy, fragmentor voltage and time segment are the same for
                        // every scan.
                        scans.Write(20.0);      // collision energy
                        scans.Write(100.0);     // fragmentor voltage
                        scans.Write(1);         // time segment
                        // Point count, then the start index, let a reader find this scan's slice
                        // of MSPeak.bin.
                        scans.Write(pairs.Length / 2);
                        scans.Write(point);
                        for (int i = 0; i < pairs.Length; i += 2)
                        {
                            peaks.Write(pairs[i]);
                            peaks.Write((float)pairs[i + 1]);
                        }
                        point += pairs.Length / 2;
                    }
                }
            }
            // Returns the sample folder itself, not its AcqData subfolder.
            return sample;
        }

        /// <summary>
        /// MRM sample: each cycle holds 300 -> 150 (peak 1000 at 2.0 min), 300 -> 120 (peak 500 at
        /// 2.0 min) and 250 -> 100 (peak 800 at 1.5 min), each over a baseline of 10; and an FLD
        /// signal A (100 + 50 at 2.0 min).
        /// </summary>
        public static SampleWriter Mrm()
        {
            // 41 times × 3 transitions give 123 scans, in cycles of three sharing one retention
            // time. At t = 2.0 the 300 -> 150 abundance is 1000 + 10 = 1010; at t = 1.0 it is
            // about 10.
            SampleWriter writer = new SampleWriter();
            foreach (double t in Times())
            {
                writer.AddScan(t, MSScanType.MRM, 300.0, 150.0, 1000 * Gauss(t, 2.0, 0.1) + 10);
                writer.AddScan(t, MSScanType.MRM, 300.0, 120.0, 500 * Gauss(t, 2.0, 0.1) + 10);
                writer.AddScan(t, MSScanType.MRM, 250.0, 100.0, 800 * Gauss(t, 1.5, 0.1) + 10);
            }
            // The FLD signal uses the same 41 times and reaches 150 at 2.0 min.
            writer.AddSignal("FLD", DeviceType.FluorescenceDetector, "A", Times(), t => 100 + 50 * Gauss(t, 2.0, 0.1));
            return writer;
        }

        /// <summary>
        /// Full scan sample: m/z 150.0 (constant 50), 200.1 (peak 2000 at 2.0 min) and 201.1 (peak
        /// 1000 at 2.0 min), each peak over 5.
        /// </summary>
        public static SampleWriter FullScan()
        {
            SampleWriter writer = new SampleWriter();
            foreach (double t in Times())
            {
                // Selected m/z 0 marks no precursor. At t = 2.0 the three points read 50, 2005 and
                // 1005.
                writer.AddScan(t, MSScanType.Scan, 0.0,
                    150.0, 50, 200.1, 2000 * Gauss(t, 2.0, 0.1) + 5, 201.1, 1000 * Gauss(t, 2.0, 0.1) + 5);
            }
            return writer;
        }

        /// <summary>A batch data set with one sample row for the sample folder.</summary>
        public static QuantitationDataSet DataSet(string samplePath, string instrumentType, short batchId = 1, short sampleId = 1)
        {
            // BatchData rather than a bare QuantitationDataSet, so the rows' columns come with
            // number formats.
            QuantitationDataSet ds = new BatchData();
            AddSample(ds, samplePath, instrumentType, batchId, sampleId);
            return ds;
        }

        /// <summary>
        /// The sample path is split into folder and file name; for example, /tmp/x/S1.d gives
        /// DataPathName /tmp/x and DataFileName S1.d. A null instrumentType leaves that column
        /// unset.
        /// </summary>
        public static QuantitationDataSet.BatchRow AddSample(QuantitationDataSet ds, string samplePath, string instrumentType, short batchId, short sampleId)
        {
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = batchId;
            sample.SampleID = sampleId;
            sample.DataPathName = Path.GetDirectoryName(samplePath);
            sample.DataFileName = Path.GetFileName(samplePath);
            if (instrumentType != null)
                sample.InstrumentType = instrumentType;
            ds.Batch.AddBatchRow(sample);
            return sample;
        }

        /// <summary>A compound: precursor selectedMz, ion mz, at rt +/- 0.5 min, positive.</summary>
        public static QuantitationDataSet.TargetCompoundRow AddCompound(QuantitationDataSet ds, ScanType scanType,
            double selectedMz, double mz, double rt, short compoundId = 1, short batchId = 1, short sampleId = 1)
        {
            QuantitationDataSet.TargetCompoundRow row = ds.TargetCompound.NewTargetCompoundRow();
            row.BatchID = batchId;
            row.SampleID = sampleId;
            row.CompoundID = compoundId;
            // The name follows the id, so compound 1 is named C1.
            row.CompoundName = "C" + compoundId;
            row.ScanType = scanType.ToString();
            // A selectedMz of 0 or less leaves SelectedMZ unset, as for full-scan compounds.
            if (selectedMz > 0)
                row.SelectedMZ = selectedMz;
            row.MZ = mz;
            row.RetentionTime = rt;
            // The window is 0.5 min on each side, so rt 2.0 covers 1.5 to 2.5 min.
            row.LeftRetentionTimeDelta = 0.5;
            row.RightRetentionTimeDelta = 0.5;
            row.RetentionTimeDeltaUnits = RTRecognitionWindowUnits.Minutes.ToString();
            row.IonPolarity = IonPolarity.Positive.ToString();
            ds.TargetCompound.AddTargetCompoundRow(row);
            return row;
        }

        public static QuantitationDataSet.TargetQualifierRow AddQualifier(QuantitationDataSet ds,
            QuantitationDataSet.TargetCompoundRow compound, double mz)
        {
            // The qualifier takes its batch, sample and compound keys from the given compound row.
            // QualifierID is always 1.
            QuantitationDataSet.TargetQualifierRow q = ds.TargetQualifier.NewTargetQualifierRow();
            q.BatchID = compound.BatchID;
            q.SampleID = compound.SampleID;
            q.CompoundID = compound.CompoundID;
            q.QualifierID = 1;
            q.MZ = mz;
            ds.TargetQualifier.AddTargetQualifierRow(q);
            return q;
        }

        /// <summary>Response at the point nearest to rt.</summary>
        public static double At(IChromatogram chrom, double rt)
        {
            // Linear search for the nearest time. The strict comparison keeps the earlier point on
            // a tie; for example, times 1.95, 2.00, 2.05 and rt 2.01 pick 2.00.
            int best = 0;
            for (int i = 1; i < chrom.Count; i++)
                if (Math.Abs(chrom.XArray[i] - rt) < Math.Abs(chrom.XArray[best] - rt))
                    best = i;
            return chrom.YArray[best];
        }
    }

    /// <summary>A batch data set as the application has it: with number formats.</summary>
    internal sealed class BatchData : QuantitationDataSet, INumericFormat
    {
        /// <summary>
        /// The data set serves as its own number format.
        /// </summary>
        public override INumericFormat NumberFormat
        {
            get { return this; }
        }

        public string GetFormat(NumericColumnCategory category)
        {
            // Mass columns get "0.0" (e.g. 200.1); every other category gets "0.00" (e.g. 1.05).
            return category == NumericColumnCategory.Mass ? "0.0" : "0.00";
        }
    }
}

// Stand-in for the core data access of the outside library Agilent.MassSpectrometry.DataAnalysis: opens a sample
// folder (<name>.d) in the plain layout described in the README (AcqData/Devices.xml, AcqData/MSScan.bin,
// AcqData/MSPeak.bin, signal files) and extracts chromatograms and spectra from its scans.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Access to the data of one sample.</summary>
    public interface IDataAccess : IDisposable
    {
        bool OpenDataFile(string path);
        void CloseDataFile();
        string DataFileName { get; }
        IBDAFileInformation FileInformation { get; }
        IChromatogram[] ReadChromatogram(IPSetExtractChrom paramSet);
        ISpectrum[] ReadSpectrum(IPSetExtractSpectrum paramSet);
        RangeCollection GetTimeSegmentRanges();
    }

    /// <summary>Facts about the MS scans of a sample.</summary>
    public interface IMSScanFileInformation
    {
        /// <summary>Positive or Negative when all scans have it, Mixed when both occur.</summary>
        IonPolarity IonPolarity { get; }
        int ScanCount { get; }
        /// <summary>The kinds of the scans there are.</summary>
        MSScanType ScanTypes { get; }
        /// <summary>The MRM transitions acquired, each a range from its precursor (Start) to its product (End) m/z.</summary>
        IRange[] MRMTransitions { get; }
    }

    /// <summary>Facts about the data of a sample: devices, their signals, MS scans.</summary>
    public interface IBDAFileInformation
    {
        bool IsMSDataPresent();
        bool IsNonMSDataPresent();
        /// <summary>Devices: columns Name, DisplayName (name and ordinal number, e.g. FLD1), OrdinalNumber, Type.</summary>
        DataTable GetDeviceTable(StoredDataType storedDataType);
        /// <summary>Signals of a device given by its DisplayName: columns SignalName, FileName.</summary>
        DataTable GetSignalTable(string deviceDisplayName, StoredDataType storedDataType);
        IMSScanFileInformation MSScanFileInformation { get; }
    }

    /// <summary>One MS scan: its header and its m/z-abundance pairs.</summary>
    [Serializable]
    public class MSScanRecord
    {
        public double RetentionTime;
        public MSScanType ScanType;
        public IonPolarity IonPolarity;
        /// <summary>Selected m/z: the precursor of MRM and product ion scans, the fixed product of
        /// precursor ion scans, the neutral loss or gain of neutral loss/gain scans; 0 for MS scans.</summary>
        public double SelectedMZ;
        public double CollisionEnergy;
        public double FragmentorVoltage;
        public int TimeSegment;
        public double[] MZ;
        public float[] Abundance;

        public MSLevel MSLevel
        {
            get
            {
                return (ScanType == MSScanType.Scan || ScanType == MSScanType.SelectedIon || ScanType == MSScanType.SingleQuad)
                    ? MSLevel.MS : MSLevel.MSMS;
            }
        }

        public double TotalAbundance
        {
            get
            {
                double sum = 0.0;
                foreach (float a in Abundance)
                {
                    sum += a;
                }
                return sum;
            }
        }
    }

    /// <summary>
    /// Reads a sample folder in the plain layout and extracts from it. Derived readers may take the
    /// scans from another store (ReadScans).
    /// </summary>
    public class DataAccess : IDataAccess
    {
        public const string AcqDataFolder = "AcqData";
        public const string DevicesFile = "Devices.xml";
        public const string ScanFile = "MSScan.bin";
        public const string PeakFile = "MSPeak.bin";

        private string m_path;
        private FileInformationImpl m_fileInformation;
        private List<MSScanRecord> m_scans;

        public DataAccess()
        {
        }

        /// <summary>The scans of the open sample, in acquisition order.</summary>
        protected List<MSScanRecord> Scans
        {
            get { return m_scans; }
        }

        /// <summary>The AcqData folder of the open sample.</summary>
        protected string AcqDataPath
        {
            get { return Path.Combine(m_path, AcqDataFolder); }
        }

        public string DataFileName
        {
            get { return m_path; }
        }

        public IBDAFileInformation FileInformation
        {
            get { return m_fileInformation; }
        }

        /// <summary>
        /// Opens the sample folder; false when the scan store cannot be read (ReadScans gives null).
        /// Throws DirectoryNotFoundException when the folder has no AcqData folder.
        /// </summary>
        public virtual bool OpenDataFile(string path)
        {
            string acqData = Path.Combine(path, AcqDataFolder);
            if (!Directory.Exists(acqData))
            {
                throw new DirectoryNotFoundException("No sample data: " + acqData + " does not exist.");
            }
            List<MSScanRecord> scans = ReadScans(acqData);
            if (scans == null)
            {
                return false;
            }
            m_path = path;
            m_scans = scans;
            m_fileInformation = new FileInformationImpl(acqData, scans);
            return true;
        }

        public virtual void CloseDataFile()
        {
            m_scans = null;
            m_fileInformation = null;
        }

        public void Dispose()
        {
            CloseDataFile();
        }

        /// <summary>
        /// Reads the scans of AcqData/MSScan.bin and their points in AcqData/MSPeak.bin; an empty list
        /// when the sample has no MS data.
        /// </summary>
        protected virtual List<MSScanRecord> ReadScans(string acqDataPath)
        {
            List<MSScanRecord> scans = new List<MSScanRecord>();
            string scanFile = Path.Combine(acqDataPath, ScanFile);
            if (!File.Exists(scanFile))
            {
                return scans;
            }
            using (BinaryReader scanReader = new BinaryReader(File.OpenRead(scanFile)))
            using (BinaryReader peakReader = new BinaryReader(File.OpenRead(Path.Combine(acqDataPath, PeakFile))))
            {
                int count = scanReader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    MSScanRecord scan = new MSScanRecord();
                    scan.RetentionTime = scanReader.ReadDouble();
                    scan.ScanType = (MSScanType)scanReader.ReadInt32();
                    scan.IonPolarity = (IonPolarity)scanReader.ReadInt32();
                    scan.SelectedMZ = scanReader.ReadDouble();
                    scan.CollisionEnergy = scanReader.ReadDouble();
                    scan.FragmentorVoltage = scanReader.ReadDouble();
                    scan.TimeSegment = scanReader.ReadInt32();
                    int pointCount = scanReader.ReadInt32();
                    long pointIndex = scanReader.ReadInt64();
                    peakReader.BaseStream.Position = pointIndex * 12;
                    scan.MZ = new double[pointCount];
                    scan.Abundance = new float[pointCount];
                    for (int j = 0; j < pointCount; j++)
                    {
                        scan.MZ[j] = peakReader.ReadDouble();
                        scan.Abundance[j] = peakReader.ReadSingle();
                    }
                    scans.Add(scan);
                }
            }
            return scans;
        }

        public RangeCollection GetTimeSegmentRanges()
        {
            CheckOpen();
            SortedDictionary<int, MinMaxRange> segments = new SortedDictionary<int, MinMaxRange>();
            foreach (MSScanRecord scan in m_scans)
            {
                MinMaxRange range;
                if (segments.TryGetValue(scan.TimeSegment, out range))
                {
                    range = new MinMaxRange(Math.Min(range.Start, scan.RetentionTime), Math.Max(range.End, scan.RetentionTime));
                }
                else
                {
                    range = new MinMaxRange(scan.RetentionTime, scan.RetentionTime);
                }
                segments[scan.TimeSegment] = range;
            }
            RangeCollection ranges = new RangeCollection();
            ranges.DataUnit = DataUnit.Minutes;
            ranges.DataValueType = DataValueType.Float64;
            foreach (MinMaxRange range in segments.Values)
            {
                range.DataUnit = DataUnit.Minutes;
                range.DataValueType = DataValueType.Float64;
                ranges.Add(range);
            }
            return ranges;
        }

        /// <summary>
        /// One chromatogram: a device signal (ChromType.Signal), or the summed MS abundances of the
        /// scans passing the filters, in the included mass ranges (all for TotalIon or no ranges).
        /// </summary>
        public virtual IChromatogram[] ReadChromatogram(IPSetExtractChrom paramSet)
        {
            CheckOpen();
            if (paramSet.ChromatogramType == ChromType.Signal)
            {
                return new IChromatogram[] { ReadSignal(paramSet) };
            }
            if (paramSet.ChromatogramType == ChromType.ExtractedWavelength)
            {
                // The layout stores no UV spectra, so there is nothing to extract wavelengths from.
                return new IChromatogram[0];
            }
            bool total = paramSet.ChromatogramType == ChromType.TotalIon || paramSet.IncludeMassRanges.Count == 0;
            List<double> x = new List<double>();
            List<float> y = new List<float>();
            foreach (MSScanRecord scan in SortedScans())
            {
                if (!Accepts(scan, paramSet.ScanRange, paramSet.IonPolarityFilter, paramSet.MSLevelFilter,
                    paramSet.MSScanTypeFilter, paramSet.CollisionEnergy, paramSet.FragmentorVoltage, paramSet.MzOfInterestFilter))
                {
                    continue;
                }
                double response = 0.0;
                bool matched = total;
                if (total)
                {
                    response = scan.TotalAbundance;
                }
                else
                {
                    for (int i = 0; i < scan.MZ.Length; i++)
                    {
                        if (paramSet.IncludeMassRanges.Accepts(scan.MZ[i]))
                        {
                            response += scan.Abundance[i];
                            matched = true;
                        }
                    }
                }
                // Targeted scans (MRM, SIM) without the ion are other transitions, not a zero response.
                if (!matched && (scan.ScanType == MSScanType.MRM || scan.ScanType == MSScanType.SelectedIon))
                {
                    continue;
                }
                if (paramSet.DoCycleSum && x.Count > 0 && Math.Abs(x[x.Count - 1] - scan.RetentionTime) < 1e-9)
                {
                    y[y.Count - 1] += (float)response;
                }
                else
                {
                    x.Add(scan.RetentionTime);
                    y.Add((float)response);
                }
            }
            string title = MakeChromTitle(paramSet, total);
            Chromatogram chromatogram = new Chromatogram(x.ToArray(), y.ToArray(), title, paramSet.ChromatogramType);
            chromatogram.TimeSegments = GetTimeSegmentRanges();
            return new IChromatogram[] { chromatogram };
        }

        /// <summary>
        /// One spectrum for each retention time range of the request (the whole run when none; the
        /// nearest scans when the range is a single time): the points of the scans passing the
        /// filters, summed per m/z, or averaged when AverageSpectrum.
        /// </summary>
        public virtual ISpectrum[] ReadSpectrum(IPSetExtractSpectrum paramSet)
        {
            CheckOpen();
            if (paramSet.SpectrumType == SpecType.UVSpectrum)
            {
                // The layout stores no UV spectra.
                return new ISpectrum[0];
            }
            List<IRange> ranges = new List<IRange>(paramSet.ScanRange);
            if (ranges.Count == 0)
            {
                ranges.Add(new MinMaxRange());
            }
            List<ISpectrum> spectra = new List<ISpectrum>();
            foreach (IRange requestedRange in ranges)
            {
                IRange rtRange = requestedRange;
                if (!rtRange.IsEmpty && rtRange.Start == rtRange.End)
                {
                    // A spectrum at a time is that of the scans nearest to it.
                    double nearest = double.NaN;
                    foreach (MSScanRecord scan in m_scans)
                    {
                        if (Accepts(scan, null, paramSet.IonPolarityFilter, paramSet.MSLevelFilter, paramSet.MSScanTypeFilter,
                                paramSet.CollisionEnergy, paramSet.FragmentorVoltage, paramSet.MzOfInterestFilter)
                            && (double.IsNaN(nearest) || Math.Abs(scan.RetentionTime - rtRange.Start) < Math.Abs(nearest - rtRange.Start)))
                        {
                            nearest = scan.RetentionTime;
                        }
                    }
                    rtRange = new MinMaxRange(nearest, nearest);
                }
                SortedDictionary<double, double> points = new SortedDictionary<double, double>();
                int scanCount = 0;
                foreach (MSScanRecord scan in SortedScans())
                {
                    if (!Accepts(scan, rtRange, paramSet.IonPolarityFilter, paramSet.MSLevelFilter,
                        paramSet.MSScanTypeFilter, paramSet.CollisionEnergy, paramSet.FragmentorVoltage, paramSet.MzOfInterestFilter))
                    {
                        continue;
                    }
                    scanCount++;
                    for (int i = 0; i < scan.MZ.Length; i++)
                    {
                        if (paramSet.MassRange != null && !paramSet.MassRange.IsEmpty && !paramSet.MassRange.Contains(scan.MZ[i]))
                        {
                            continue;
                        }
                        double mz = Math.Round(scan.MZ[i], 4);
                        double sum;
                        points.TryGetValue(mz, out sum);
                        points[mz] = sum + scan.Abundance[i];
                    }
                }
                if (scanCount == 0)
                {
                    continue;
                }
                double[] x = new double[points.Count];
                float[] y = new float[points.Count];
                int n = 0;
                foreach (KeyValuePair<double, double> point in points)
                {
                    x[n] = point.Key;
                    y[n] = (float)(paramSet.AverageSpectrum ? point.Value / scanCount : point.Value);
                    n++;
                }
                string title = string.Format(CultureInfo.InvariantCulture, "{0} Scan ({1} min)",
                    PolaritySign(paramSet.IonPolarityFilter), rtRange.IsEmpty ? "all" : rtRange.ToString());
                spectra.Add(new Spectrum(x, y, title, paramSet.SpectrumType, rtRange));
            }
            return spectra.ToArray();
        }

        private IEnumerable<MSScanRecord> SortedScans()
        {
            // OrderBy is stable: the scans of one cycle keep their acquisition order.
            return m_scans.OrderBy(scan => scan.RetentionTime);
        }

        private static bool Accepts(MSScanRecord scan, IRange rtRange, IonPolarity polarity, MSLevel level,
            MSScanType scanTypes, IRange collisionEnergy, IRange fragmentorVoltage, RangeCollection mzOfInterest)
        {
            if (rtRange != null && !rtRange.IsEmpty && !rtRange.Contains(scan.RetentionTime))
            {
                return false;
            }
            if ((polarity == IonPolarity.Positive || polarity == IonPolarity.Negative) && scan.IonPolarity != polarity)
            {
                return false;
            }
            if (level != MSLevel.All && scan.MSLevel != level)
            {
                return false;
            }
            if (scanTypes != MSScanType.Unspecified && (scanTypes & scan.ScanType) == 0)
            {
                return false;
            }
            if (collisionEnergy != null && !collisionEnergy.IsEmpty && !collisionEnergy.Contains(scan.CollisionEnergy))
            {
                return false;
            }
            if (fragmentorVoltage != null && !fragmentorVoltage.IsEmpty && !fragmentorVoltage.Contains(scan.FragmentorVoltage))
            {
                return false;
            }
            // The m/z of interest selects the precursor (selected m/z) of MS/MS scans.
            if (scan.MSLevel == MSLevel.MSMS && mzOfInterest != null && !mzOfInterest.Accepts(scan.SelectedMZ))
            {
                return false;
            }
            return true;
        }

        private IChromatogram ReadSignal(IPSetExtractChrom paramSet)
        {
            string displayName = paramSet.DeviceName + paramSet.OrdinalNumber.ToString(CultureInfo.InvariantCulture);
            DataTable signals = m_fileInformation.GetSignalTable(displayName, StoredDataType.RawData);
            foreach (DataRow row in signals.Rows)
            {
                if ((string)row["SignalName"] == paramSet.SignalName)
                {
                    List<double> x = new List<double>();
                    List<float> y = new List<float>();
                    foreach (string line in File.ReadAllLines(Path.Combine(AcqDataPath, (string)row["FileName"])))
                    {
                        string text = line.Trim();
                        if (text.Length == 0 || text.StartsWith("#"))
                        {
                            continue;
                        }
                        string[] fields = text.Split(',');
                        double time = double.Parse(fields[0], CultureInfo.InvariantCulture);
                        if (paramSet.ScanRange == null || paramSet.ScanRange.IsEmpty || paramSet.ScanRange.Contains(time))
                        {
                            x.Add(time);
                            y.Add(float.Parse(fields[1], CultureInfo.InvariantCulture));
                        }
                    }
                    return new Chromatogram(x.ToArray(), y.ToArray(), displayName + " " + paramSet.SignalName, ChromType.Signal);
                }
            }
            throw new ArgumentException("The sample has no signal " + paramSet.SignalName + " of device " + displayName + ".");
        }

        private static string MakeChromTitle(IPSetExtractChrom paramSet, bool total)
        {
            StringBuilder title = new StringBuilder(PolaritySign(paramSet.IonPolarityFilter));
            if (total)
            {
                title.Append(" TIC");
            }
            else
            {
                title.Append(paramSet.MSScanTypeFilter == MSScanType.MRM ? " MRM" : " EIC");
                if (paramSet.MzOfInterestFilter.Count > 0)
                {
                    title.Append(" (").Append(paramSet.MzOfInterestFilter[0]).Append(" ->");
                }
                else
                {
                    title.Append(" (");
                }
                foreach (IRange range in paramSet.IncludeMassRanges)
                {
                    title.Append(' ').Append(range);
                }
                title.Append(')');
            }
            return title.ToString();
        }

        private static string PolaritySign(IonPolarity polarity)
        {
            return polarity == IonPolarity.Negative ? "-" : (polarity == IonPolarity.Positive ? "+" : "+/-");
        }

        private void CheckOpen()
        {
            if (m_scans == null)
            {
                throw new InvalidOperationException("No data file is open.");
            }
        }

        /// <summary>Devices and signals of AcqData/Devices.xml, and the facts of the scans.</summary>
        private class FileInformationImpl : IBDAFileInformation, IMSScanFileInformation
        {
            private DataTable m_devices;
            private Dictionary<string, DataTable> m_signals = new Dictionary<string, DataTable>();
            private IonPolarity m_polarity = IonPolarity.Unassigned;
            private int m_scanCount;
            private MSScanType m_scanTypes;
            private List<IRange> m_transitions = new List<IRange>();

            public FileInformationImpl(string acqDataPath, List<MSScanRecord> scans)
            {
                m_devices = new DataTable("Devices");
                m_devices.Columns.Add("Name", typeof(string));
                m_devices.Columns.Add("DisplayName", typeof(string));
                m_devices.Columns.Add("OrdinalNumber", typeof(int));
                m_devices.Columns.Add("Type", typeof(DeviceType));
                string devicesFile = Path.Combine(acqDataPath, DevicesFile);
                if (File.Exists(devicesFile))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(devicesFile);
                    foreach (XmlElement device in doc.SelectNodes("/Devices/Device"))
                    {
                        string name = device.GetAttribute("Name");
                        int ordinal = device.HasAttribute("OrdinalNumber")
                            ? int.Parse(device.GetAttribute("OrdinalNumber"), CultureInfo.InvariantCulture) : 1;
                        string displayName = name + ordinal.ToString(CultureInfo.InvariantCulture);
                        DeviceType type = (DeviceType)Enum.Parse(typeof(DeviceType), device.GetAttribute("Type"));
                        m_devices.Rows.Add(name, displayName, ordinal, type);
                        DataTable signals = new DataTable(displayName);
                        signals.Columns.Add("SignalName", typeof(string));
                        signals.Columns.Add("FileName", typeof(string));
                        foreach (XmlElement signal in device.SelectNodes("Signal"))
                        {
                            signals.Rows.Add(signal.GetAttribute("Name"), signal.GetAttribute("File"));
                        }
                        m_signals[displayName] = signals;
                    }
                }
                m_scanCount = scans.Count;
                foreach (MSScanRecord scan in scans)
                {
                    m_scanTypes |= scan.ScanType;
                    if (m_polarity == IonPolarity.Unassigned)
                    {
                        m_polarity = scan.IonPolarity;
                    }
                    else if (m_polarity != scan.IonPolarity)
                    {
                        m_polarity = IonPolarity.Mixed;
                    }
                    if (scan.ScanType == MSScanType.MRM)
                    {
                        foreach (double product in scan.MZ)
                        {
                            if (!m_transitions.Exists(t => t.Start == scan.SelectedMZ && t.End == product))
                            {
                                m_transitions.Add(new MinMaxRange(scan.SelectedMZ, product));
                            }
                        }
                    }
                }
            }

            public bool IsMSDataPresent()
            {
                return m_scanCount > 0;
            }

            public bool IsNonMSDataPresent()
            {
                foreach (DataTable signals in m_signals.Values)
                {
                    if (signals.Rows.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }

            public DataTable GetDeviceTable(StoredDataType storedDataType)
            {
                return m_devices.Copy();
            }

            public DataTable GetSignalTable(string deviceDisplayName, StoredDataType storedDataType)
            {
                DataTable signals;
                if (!m_signals.TryGetValue(deviceDisplayName, out signals))
                {
                    throw new ArgumentException("The sample has no device " + deviceDisplayName + ".");
                }
                return signals.Copy();
            }

            public IMSScanFileInformation MSScanFileInformation
            {
                get { return m_scanCount > 0 ? this : null; }
            }

            public IonPolarity IonPolarity
            {
                get { return m_polarity; }
            }

            public int ScanCount
            {
                get { return m_scanCount; }
            }

            public MSScanType ScanTypes
            {
                get { return m_scanTypes; }
            }

            public IRange[] MRMTransitions
            {
                get { return m_transitions.ToArray(); }
            }
        }
    }
}

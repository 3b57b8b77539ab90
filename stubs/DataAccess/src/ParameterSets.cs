// Stand-in for the extraction and smoothing parameter sets of the outside core data access library
// (Agilent.MassSpectrometry.DataAnalysis): what a chromatogram, spectrum or smoothing request asks for.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Chromatogram extraction request.</summary>
    public interface IPSetExtractChrom
    {
        ChromType ChromatogramType { get; set; }
        /// <summary>Retention time range (minutes).</summary>
        IRange ScanRange { get; set; }
        /// <summary>Selected (precursor) m/z ranges of MS/MS scans; empty: any.</summary>
        RangeCollection MzOfInterestFilter { get; set; }
        /// <summary>m/z ranges whose abundances are summed; empty: all.</summary>
        RangeCollection IncludeMassRanges { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        MSLevel MSLevelFilter { get; set; }
        MSScanType MSScanTypeFilter { get; set; }
        IRange CollisionEnergy { get; set; }
        IRange FragmentorVoltage { get; set; }
        DesiredMSStorageType DesiredMSStorage { get; set; }
        string DeviceName { get; set; }
        int OrdinalNumber { get; set; }
        string SignalName { get; set; }
        IRange SignalWavelength { get; set; }
        IRange ReferenceWavelength { get; set; }
        /// <summary>Sum the scans of one cycle (same retention time) into one point.</summary>
        bool DoCycleSum { get; set; }
        bool SingleChromatogram { get; set; }
        SingleMzExpansionMode SingleMzExpansionMode { get; set; }
        IBDAFileInformation FileInformation { get; set; }
        IPSetExtractChrom Clone();
    }

    /// <summary>Chromatogram extraction request; by default no filter is set.</summary>
    [Serializable]
    public class PSetExtractChrom : IPSetExtractChrom
    {
        private ChromType m_chromType = ChromType.Unspecified;
        private IRange m_scanRange = new MinMaxRange();
        private RangeCollection m_mzOfInterest = new RangeCollection();
        private RangeCollection m_includeMassRanges = new RangeCollection();
        private IonPolarity m_ionPolarity = IonPolarity.Mixed;
        private MSLevel m_msLevel = MSLevel.All;
        private MSScanType m_msScanType = MSScanType.All;
        private IRange m_collisionEnergy;
        private IRange m_fragmentorVoltage;
        private DesiredMSStorageType m_desiredStorage = DesiredMSStorageType.PeakElseProfile;
        private string m_deviceName;
        private int m_ordinalNumber = 1;
        private string m_signalName;
        private IRange m_signalWavelength;
        private IRange m_referenceWavelength;
        private bool m_doCycleSum;
        private bool m_singleChromatogram;
        private SingleMzExpansionMode m_expansionMode = SingleMzExpansionMode.Never;
        [NonSerialized]
        private IBDAFileInformation m_fileInformation;

        public ChromType ChromatogramType { get { return m_chromType; } set { m_chromType = value; } }
        public IRange ScanRange { get { return m_scanRange; } set { m_scanRange = value; } }
        public RangeCollection MzOfInterestFilter { get { return m_mzOfInterest; } set { m_mzOfInterest = value ?? new RangeCollection(); } }
        public RangeCollection IncludeMassRanges { get { return m_includeMassRanges; } set { m_includeMassRanges = value ?? new RangeCollection(); } }
        public IonPolarity IonPolarityFilter { get { return m_ionPolarity; } set { m_ionPolarity = value; } }
        public MSLevel MSLevelFilter { get { return m_msLevel; } set { m_msLevel = value; } }
        public MSScanType MSScanTypeFilter { get { return m_msScanType; } set { m_msScanType = value; } }
        public IRange CollisionEnergy { get { return m_collisionEnergy; } set { m_collisionEnergy = value; } }
        public IRange FragmentorVoltage { get { return m_fragmentorVoltage; } set { m_fragmentorVoltage = value; } }
        public DesiredMSStorageType DesiredMSStorage { get { return m_desiredStorage; } set { m_desiredStorage = value; } }
        public string DeviceName { get { return m_deviceName; } set { m_deviceName = value; } }
        public int OrdinalNumber { get { return m_ordinalNumber; } set { m_ordinalNumber = value; } }
        public string SignalName { get { return m_signalName; } set { m_signalName = value; } }
        public IRange SignalWavelength { get { return m_signalWavelength; } set { m_signalWavelength = value; } }
        public IRange ReferenceWavelength { get { return m_referenceWavelength; } set { m_referenceWavelength = value; } }
        public bool DoCycleSum { get { return m_doCycleSum; } set { m_doCycleSum = value; } }
        public bool SingleChromatogram { get { return m_singleChromatogram; } set { m_singleChromatogram = value; } }
        public SingleMzExpansionMode SingleMzExpansionMode { get { return m_expansionMode; } set { m_expansionMode = value; } }
        public IBDAFileInformation FileInformation { get { return m_fileInformation; } set { m_fileInformation = value; } }

        public virtual IPSetExtractChrom Clone()
        {
            PSetExtractChrom copy = (PSetExtractChrom)MemberwiseClone();
            copy.m_mzOfInterest = m_mzOfInterest.Clone();
            copy.m_includeMassRanges = m_includeMassRanges.Clone();
            return copy;
        }
    }

    /// <summary>Spectrum extraction request.</summary>
    public interface IPSetExtractSpectrum
    {
        DesiredMSStorageType DesiredMSStorage { get; set; }
        /// <summary>True: the mean of the scans of each retention time range; false: their sum.</summary>
        bool AverageSpectrum { get; set; }
        SpecType SpectrumType { get; set; }
        MSLevel MSLevelFilter { get; set; }
        MSScanType MSScanTypeFilter { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        /// <summary>Retention time ranges (minutes); one spectrum is made for each.</summary>
        RangeCollection ScanRange { get; set; }
        /// <summary>m/z range of the spectrum; empty: all.</summary>
        IRange MassRange { get; set; }
        RangeCollection MzOfInterestFilter { get; set; }
        IRange CollisionEnergy { get; set; }
        IRange FragmentorVoltage { get; set; }
        string UVDeviceName { get; set; }
        int OrdinalNumber { get; set; }
        IPSetExtractSpectrum Clone();
    }

    /// <summary>Spectrum extraction request; by default no filter is set and scans are averaged.</summary>
    [Serializable]
    public class PSetExtractSpectrum : IPSetExtractSpectrum
    {
        private DesiredMSStorageType m_desiredStorage = DesiredMSStorageType.PeakElseProfile;
        private bool m_average = true;
        private SpecType m_specType = SpecType.ProfileSpectrum;
        private MSLevel m_msLevel = MSLevel.All;
        private MSScanType m_msScanType = MSScanType.All;
        private IonPolarity m_ionPolarity = IonPolarity.Mixed;
        private RangeCollection m_scanRange = new RangeCollection();
        private IRange m_massRange = new MinMaxRange();
        private RangeCollection m_mzOfInterest = new RangeCollection();
        private IRange m_collisionEnergy;
        private IRange m_fragmentorVoltage;
        private string m_uvDeviceName;
        private int m_ordinalNumber = 1;

        public DesiredMSStorageType DesiredMSStorage { get { return m_desiredStorage; } set { m_desiredStorage = value; } }
        public bool AverageSpectrum { get { return m_average; } set { m_average = value; } }
        public SpecType SpectrumType { get { return m_specType; } set { m_specType = value; } }
        public MSLevel MSLevelFilter { get { return m_msLevel; } set { m_msLevel = value; } }
        public MSScanType MSScanTypeFilter { get { return m_msScanType; } set { m_msScanType = value; } }
        public IonPolarity IonPolarityFilter { get { return m_ionPolarity; } set { m_ionPolarity = value; } }
        public RangeCollection ScanRange { get { return m_scanRange; } set { m_scanRange = value ?? new RangeCollection(); } }
        public IRange MassRange { get { return m_massRange; } set { m_massRange = value; } }
        public RangeCollection MzOfInterestFilter { get { return m_mzOfInterest; } set { m_mzOfInterest = value ?? new RangeCollection(); } }
        public IRange CollisionEnergy { get { return m_collisionEnergy; } set { m_collisionEnergy = value; } }
        public IRange FragmentorVoltage { get { return m_fragmentorVoltage; } set { m_fragmentorVoltage = value; } }
        public string UVDeviceName { get { return m_uvDeviceName; } set { m_uvDeviceName = value; } }
        public int OrdinalNumber { get { return m_ordinalNumber; } set { m_ordinalNumber = value; } }

        public virtual IPSetExtractSpectrum Clone()
        {
            PSetExtractSpectrum copy = (PSetExtractSpectrum)MemberwiseClone();
            copy.m_scanRange = m_scanRange.Clone();
            copy.m_mzOfInterest = m_mzOfInterest.Clone();
            return copy;
        }
    }

    /// <summary>Smoothing request.</summary>
    public interface IPSetSmoothing
    {
        SmoothingFunctionType SmoothingFunction { get; set; }
        /// <summary>Width of the smoothing window, in points.</summary>
        int FunctionWidth { get; set; }
        /// <summary>Width (full width at half height, in points) of the Gaussian.</summary>
        double GaussianWidth { get; set; }
    }

    [Serializable]
    public class PSetSmoothing : IPSetSmoothing
    {
        private SmoothingFunctionType m_function = SmoothingFunctionType.Gaussian;
        private int m_functionWidth = 15;
        private double m_gaussianWidth = 5.0;

        public SmoothingFunctionType SmoothingFunction { get { return m_function; } set { m_function = value; } }
        public int FunctionWidth { get { return m_functionWidth; } set { m_functionWidth = value; } }
        public double GaussianWidth { get { return m_gaussianWidth; } set { m_gaussianWidth = value; } }
    }
}

// Stand-in for the enums of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis);
// members as the suite's code calls them.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Kinds of MS scan; a flag set, so that several kinds can be asked for at once.</summary>
    [Flags]
    public enum MSScanType
    {
        Unspecified = 0,
        Scan = 0x1,
        SelectedIon = 0x2,
        MRM = 0x4,
        NeutralLoss = 0x8,
        NeutralGain = 0x10,
        PrecursorIon = 0x20,
        ProductIon = 0x40,
        SingleQuad = 0x80,
        SIM = 0x100,
        MassSpectrum = Scan | ProductIon | PrecursorIon | NeutralLoss | NeutralGain | SingleQuad,
        All = 0x1ff,
    }

    /// <summary>How the ions of a spectrum were made.</summary>
    public enum IonizationMode
    {
        Unspecified,
        EI,
        CI,
        ESI,
        APCI,
        APPI,
        MALDI,
    }

    /// <summary>Ion polarity of a scan.</summary>
    public enum IonPolarity
    {
        Positive,
        Negative,
        Mixed,
        Unassigned,
    }

    /// <summary>MS level filter of an extraction.</summary>
    public enum MSLevel
    {
        All,
        MS,
        MSMS,
    }

    /// <summary>Smoothing functions of the smoothing maths.</summary>
    public enum SmoothingFunctionType
    {
        Gaussian,
        SG,
        SG5,
        Boxcar,
    }

    /// <summary>What a chromatogram extraction sums.</summary>
    public enum ChromType
    {
        Unspecified,
        /// <summary>Sum of all abundances of each scan (or cycle).</summary>
        TotalIon,
        /// <summary>Sum of the abundances inside the included mass ranges (all when none).</summary>
        TotalSpectrum,
        /// <summary>As TotalSpectrum; the m/z-of-interest filter selects the scans.</summary>
        MZofInterest,
        /// <summary>A non-MS device signal.</summary>
        Signal,
        /// <summary>UV absorbance over a wavelength range.</summary>
        ExtractedWavelength,
    }

    /// <summary>Kinds of spectrum.</summary>
    public enum SpecType
    {
        Unspecified,
        ProfileSpectrum,
        CentroidSpectrum,
        UVSpectrum,
    }

    /// <summary>Units of range and axis values.</summary>
    public enum DataUnit
    {
        Unspecified,
        Minute,
        Minutes = Minute,
        Min = Minute,
        Second,
        Seconds = Second,
        MassToChargeRatio,
        Wavelength,
    }

    /// <summary>Kinds of range and axis values.</summary>
    public enum DataValueType
    {
        Unspecified,
        Float64,
        Singularity,
        Range,
        XValues,
        RetentionTime,
    }

    /// <summary>Which MS storage an extraction reads.</summary>
    public enum DesiredMSStorageType
    {
        Unspecified,
        Peak,
        Profile,
        PeakElseProfile,
        ProfileElsePeak,
    }

    /// <summary>Kinds of acquisition device.</summary>
    public enum DeviceType
    {
        Unknown,
        Quadrupole,
        QQQ,
        TimeOfFlight,
        QTOF,
        IonTrap,
        DiodeArrayDetector,
        MultiWavelengthDetector,
        VariableWavelengthDetector,
        FluorescenceDetector,
        RefractiveIndexDetector,
        EvaporativeLightScatteringDetector,
        AnalogDigitalConverter,
        FlameIonizationDetector,
        ThermalConductivityDetector,
        ElectronCaptureDetector,
        GCDetector,
    }

    /// <summary>Stored data kinds of the device and signal tables.</summary>
    public enum StoredDataType
    {
        RawData,
        ProcessedData,
    }

    /// <summary>How a single m/z value is widened into a range during extraction.</summary>
    public enum SingleMzExpansionMode
    {
        Never,
        Always,
    }

    /// <summary>Chromatography of a sample.</summary>
    public enum ChromatographyType
    {
        Unknown,
        UNKNOWN = Unknown,
        GC,
        LC,
    }

    /// <summary>Separation technique of a method.</summary>
    public enum SeparationTechnique
    {
        Unknown,
        GC,
        LC,
    }
}

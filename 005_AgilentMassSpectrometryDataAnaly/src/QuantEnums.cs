using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // The suite's enumerations of method and batch values. The data set stores most of them as
    // text, so the member names below are the stored values; where callers used several names for
    // one value, the fullest of them is the member.

    /// <summary>
    /// Acquired scan type of a target compound (TargetCompound.ScanType).
    /// </summary>
    public enum ScanType
    {
        /// <summary>Full MS scan.</summary>
        Scan,
        MultipleReactionMonitoring,
        /// <summary>Selected ion monitoring.</summary>
        SelectedIon,
        ScanSIM,
        MS2Scan,
        ProductIonScan,
        ParentIonScan,
        NeutralLossScan,
        PositiveNeutralLoss,
        NegativeNeutralLoss,
        NeutralGainScan,
        SimultaneousRotatingScan,
        FragmentorScan,
        MultipleIons,
        RetentionMassList,
        Precursor,
        Fragment,
        IonChromatogram,
        /// <summary>Several or unknown scan types: no scan type filter.</summary>
        Mixed,
    }

    /// <summary>
    /// Chromatogram smoothing of a target compound (TargetCompound.Smoothing).
    /// </summary>
    public enum SmoothingType
    {
        None,
        Gaussian,
        SavitzkyGolayQuadraticCubic,
        SavitzkyGolayQuarticQuintic,
        Boxcar,
    }

    /// <summary>
    /// Units of an m/z extraction window (MZExtractionWindowUnits).
    /// </summary>
    public enum MZDeltaUnits
    {
        Daltons,
        ppm,
        percent,
    }

    /// <summary>
    /// Units of a retention time window: minutes, or percent of the retention time.
    /// </summary>
    public enum RTRecognitionWindowUnits
    {
        Minutes,
        percentOfRT,
    }

    public enum CurveFitType
    {
        None,
        Linear,
        Quadratic,
        Average,
        ConcentrationDependent,
    }

    public enum CurveFitOrigin
    {
        Floating,
        Specify,
        Imported,
        StandardAddition,
    }

    public enum CurveFitWeighting
    {
        None,
        OneOverX,
        OneOverXSquared,
        OneOverY,
        OneOverYSquared,
    }

    public enum CurveFitStatus
    {
        NotFitted,
        Success,
        TooFewPoints,
        Failed,
    }

    /// <summary>
    /// Kind of a calibration row (Calibration.CalibrationType).
    /// </summary>
    public enum CalibrationType
    {
        Calibration,
        Standard,
        QualitativeAnalysis,
        Relative_Response,
        StandardAddition,
        Sample,
        Unknown,
    }

    /// <summary>
    /// Sample type of a batch row (Batch.SampleType).
    /// </summary>
    public enum SampleType
    {
        Unknown,
        None,
        Sample,
        Blank,
        MatrixBlank,
        Calibration,
        QualityControl,
        ContinuingCalibration,
        CCIfOutOfControl,
        ISTDResponse,
        External,
        SystemSuitability,
    }

    public enum CompoundType
    {
        Target,
        ISTD,
    }

    public enum BatchState
    {
        Available,
        Dirty,
        Processed,
        Cleared,
        ClientResults,
    }

    public enum BracketingType
    {
        None,
        CalibrationSampleFollowingPrevious,
    }

    /// <summary>
    /// What of a method is fully specified (MethodDataSet.GetMethodState).
    /// </summary>
    [Flags]
    public enum MethodState
    {
        None = 0,
        CompoundsAreFullySpecified = 0x1,
        CompoundToISTDRelationsAreFullySpecified = 0x2,
        QualifiersAreFullySpecified = 0x4,
        CalibrationIsFullySpecified = 0x8,
    }

    /// <summary>
    /// Qualifier ratio uncertainty: absolute or relative to the ratio.
    /// </summary>
    public enum UncertaintyMode
    {
        Absolute,
        Relative,
    }

    public enum IntegratorType
    {
        Agile,
        Agile2,
        Genie,
        RTE,
    }

    public enum NoiseType
    {
        PeakToPeak,
        Rms,
    }

    public enum PeakSelectionCriterion
    {
        GreatestResponse,
        ClosestRT,
    }

    /// <summary>
    /// The kind of instrument whose data a program shows or reports: it selects the columns, captions
    /// and number formats (the programs' /Instrument switches take the member names).
    /// </summary>
    public enum InstrumentType
    {
        /// <summary>No instrument chosen.</summary>
        NotSpecified,
        Unknown,
        /// <summary>GC triple quadrupole.</summary>
        GcqQQQ,
        /// <summary>GC single quadrupole.</summary>
        Gc,
        GSMS,
        /// <summary>Not LC/MS: no chromatography-specific formats.</summary>
        NOLCMS,
    }
}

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
        /// <summary>The suite's general instrument type (the unknowns analysis window).</summary>
        MassHunter,
    }

    /// <summary>
    /// What a compound filter of the batch or method table lets through (time segment, compound
    /// group and ISTD filters).
    /// </summary>
    public enum CompoundFilterType
    {
        /// <summary>No filter: every row.</summary>
        None,
        All,
        AllCompound,
        /// <summary>Grouped by time segment, all segments.</summary>
        TimeSegment,
        /// <summary>The target compounds of one time segment.</summary>
        TimeSegmentTarget,
        /// <summary>The compounds of no compound group.</summary>
        CompoundGroupNone,
        /// <summary>The compounds of one group.</summary>
        SampleGroup,
    }

    /// <summary>
    /// The task view of the method table: which columns it shows.
    /// </summary>
    public enum MethodEditTaskMode
    {
        None,
        SetupMethod,
        Params,
        Acquisition,
        MRMCompound,
        RetentionTime,
        Concentration,
        ISTD,
        Qualifier,
        CalibrationCurve,
        CurveFit,
        Compound,
        CompoundLibrary,
        Compound2D,
        MassExtraction,
        IntegrationParameters,
        SignalToNoise,
        Smoothing,
        IsotopicDilutionRatio,
        MethodWideParameters,
        /// <summary>The columns of one outlier check (MethodTablePane.OutlierSetup); the callers name it three ways.</summary>
        Outlier,
        OutlierSetup = Outlier,
        OutlierManagement = Outlier,
    }

    /// <summary>
    /// The group of an outlier check: bits 16 to 23 of its <see cref="OutlierColumns"/> value.
    /// </summary>
    public enum OutlierCategories
    {
        None = 0,
        /// <summary>Checks of a compound's peak and result in any sample.</summary>
        Compound = 0x00010000,
        /// <summary>Checks of the calibration.</summary>
        Calibration = 0x00020000,
        /// <summary>Checks of QC, blank, matrix spike and surrogate samples.</summary>
        QualityControl = 0x00030000,
        /// <summary>Checks of continuing calibration samples.</summary>
        ContinuingCalibration = 0x00040000,
    }

    /// <summary>
    /// One outlier check, whose limit columns the method table shows in outlier view; its
    /// category is in bits 16 to 23.
    /// </summary>
    public enum OutlierColumns
    {
        None = 0,
        Compound = OutlierCategories.Compound + 1,
        ImpureTimeSegmentMRM,
        RetentionTime,
        RelativeRetentionTime,
        QualifierRatio,
        PeakSymmetry,
        PeakFullWidthHalfMaximum,
        PeakPurity,
        MinimumSignalToNoiseRatio,
        LimitOfDetection,
        LimitOfQuantitation,
        MethodDetectionLimit,
        MassAccuracy,
        ISTDResponse,
        ISTDResponsePercentDeviation,
        ResponseCheck,
        SampleAmount,
        SampleRSD,
        CustomCalculation,
        Accuracy = OutlierCategories.Calibration + 1,
        CalibrationCurveR2,
        AverageResponseFactor,
        ResponseFactor,
        RelativeResponseFactor,
        QC = OutlierCategories.QualityControl + 1,
        QC_RSD,
        MaximumBlankConcentration,
        MatrixSpike,
        MatrixSpikeDeviation,
        MatrixSpikePercentRecovery,
        MatrixSpikeGroupRecovery,
        Surrogate,
        SurrogatePercentRecovery,
        CCAverageResponseFactor = OutlierCategories.ContinuingCalibration + 1,
        ContinuingCalibrationResponseRatio,
        ContinuingCalibrationIstdResponseRatio,
        CCRelativeResponseFactor,
        ContinuingCalibrationRetentionTime,
    }

    /// <summary>The table that holds the flag and value columns of an outlier check.</summary>
    public enum OutlierTables
    {
        TargetCompound,
        Peak,
        PeakQualifier,
    }

    /// <summary>The limit a value of an outlier check lies beyond.</summary>
    public enum OutlierLimitType
    {
        None,
        Low,
        High,
    }

    /// <summary>Which outliers the batch table shows.</summary>
    public enum OutlierFilterType
    {
        None,
        High,
        Low,
        HighAndLow,
    }

    /// <summary>How an exported or printed plot fills the page: fitted to it, or at its zoom.</summary>
    public enum PrintPlotFitType
    {
        FitToPage,
        Zoom,
    }

    /// <summary>How the sample data pane scales its plots: each to its own maximum, or not.</summary>
    public enum NormalizeType
    {
        None,
        Element,
    }
}

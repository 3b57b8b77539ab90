#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : global::System.Data.DataSet {

        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow AddTargetCompoundRow(short BatchID, short SampleID, short CompoundID, double AccuracyLimitMultiplierLOQ, double AccuracyMaximumPercentDeviation, double AreaCorrectionFactor, double AreaCorrectionMZ, double AverageRelativeRetentionTime, double AverageResponseFactor, double BlankResponseOffset, string CASNumber, double CCISTDResponseRatioLimitHigh, double CCISTDResponseRatioLimitLow, double CCResponseRatioLimitHigh, double CCResponseRatioLimitLow, double CollisionEnergy, double CollisionEnergyDelta, string CompoundGroup, string CompoundName, string CompoundType, string ConcentrationUnits, string CurveFit, string CurveFitFormula, double CurveFitLimitHigh, double CurveFitLimitLow, double CurveFitMinimumR2, string CurveFitOrigin, double CurveFitR2, string CurveFitStatus, string CurveFitWeight, double DilutionHighestConcentration, string DilutionPattern, double ExpectedConcentration, double FragmentorVoltage, double FragmentorVoltageDelta, double FullWidthHalfMaximumLimitHigh, double FullWidthHalfMaximumLimitLow, string GraphicPeakChromatogram, string GraphicPeakQualifiers, string GraphicPeakSpectrum, string GraphicTargetCompoundCalibration, string IntegrationParameters, bool IntegrationParametersModified, string Integrator, string IonPolarity, string IonSource, short ISTDCompoundID, double ISTDConcentration, bool ISTDFlag, double ISTDResponseLimitHigh, double ISTDResponseLimitLow, double ISTDResponseMaximumPercentDeviation, double LeftRetentionTimeDelta, double LibraryMatchScore, double LibraryRetentionIndex, double LibraryRetentionTime, double LimitOfDetection, double LimitOfQuantitation, double MassAccuracyLimit, double MatrixAConcentrationLimitHigh, double MatrixAConcentrationLimitLow, double MatrixBConcentrationLimitHigh, double MatrixBConcentrationLimitLow, double MatrixSpikeConcentration, double MatrixSpikeMaximumPercentDeviation, double MatrixSpikePercentRecoveryMaximum, double MatrixSpikePercentRecoveryMinimum, double MaximumBlankConcentration, double MaximumCCResponseFactorDeviation, int MaximumNumberOfHits, double MaximumPercentResidual, double MethodDetectionLimit, double MinimumAverageResponseFactor, double MinimumCCRelativeResponseFactor, double MinimumPercentPurity, double MinimumSignalToNoiseRatio, double Multiplier, double MZ, double MZExtractionWindowFilterLeft, double MZExtractionWindowFilterRight, string MZExtractionWindowUnits, double MZScanRangeHigh, double MZScanRangeLow, double NeutralLossGain, string NoiseAlgorithmType, string NoiseRegions, double NoiseStandardDeviationMultiplier, string OutlierAverageResponseFactor, string OutlierCCAverageResponseFactor, string OutlierCCRelativeResponseFactor, string OutlierCustomCalculation, string OutlierMethodDetectionLimit, string OutlierMinimumCurveFitR2, string OutlierRelativeResponseFactor, string OutlierResponseCheckBelowLimit, string OutlierResponseFactor, string PeakFilterThreshold, double PeakFilterThresholdValue, string PeakSelectionCriterion, short PrimaryHitPeakID, double QCMaximumDeviation, double QCMaximumPercentRSD, int QualifierRatioMethod, bool QuantitateByHeight, string QuantitationMessage, string ReferenceMSPathName, double RelativeISTDMultiplier, double RelativeResponseFactorMaximumPercentDeviation, double RelativeRetentionTimeMaximumPercentDeviation, double ResponseCheckMinimum, double ResponseFactorMaximumPercentDeviation, double RetentionIndex, double RetentionTime, string RetentionTimeDeltaUnits, double RetentionTimeWindow, double RetentionTimeWindowCC, string RetentionTimeWindowUnits, double RightRetentionTimeDelta, double RxUnlabeledIsotopicDilution, double RyLabeledIsotopicDilution, double SampleAmountLimitHigh, double SampleAmountLimitLow, double SampleMaximumPercentRSD, string ScanType, double SelectedMZ, int SignalInstance, string SignalName, double SignalRetentionTimeOffset, string SignalType, string Smoothing, int SmoothingFunctionWidth, double SmoothingGaussianWidth, bool Sublist, double SurrogateConcentration, double SurrogateConcentrationLimitHigh, double SurrogateConcentrationLimitLow, double SurrogatePercentRecoveryMaximum, double SurrogatePercentRecoveryMinimum, double SymmetryLimitHigh, double SymmetryLimitLow, string TargetCompoundIDStatus, int ThresholdNumberOfPeaks, bool TimeReferenceFlag, int TimeSegment, string Transition, string UncertaintyRelativeOrAbsolute, string UserAnnotation, double UserCustomCalculation, double UserCustomCalculationLimitHigh, double UserCustomCalculationLimitLow, string UserDefined, double WavelengthExtractionRangeHigh, double WavelengthExtractionRangeLow, double WavelengthReferenceRangeHigh, double WavelengthReferenceRangeLow) {
                TargetCompoundRow rowTargetCompoundRow = ((TargetCompoundRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        AccuracyLimitMultiplierLOQ,
                        AccuracyMaximumPercentDeviation,
                        AreaCorrectionFactor,
                        AreaCorrectionMZ,
                        AverageRelativeRetentionTime,
                        AverageResponseFactor,
                        BlankResponseOffset,
                        CASNumber,
                        CCISTDResponseRatioLimitHigh,
                        CCISTDResponseRatioLimitLow,
                        CCResponseRatioLimitHigh,
                        CCResponseRatioLimitLow,
                        CollisionEnergy,
                        CollisionEnergyDelta,
                        CompoundGroup,
                        CompoundName,
                        CompoundType,
                        ConcentrationUnits,
                        CurveFit,
                        CurveFitFormula,
                        CurveFitLimitHigh,
                        CurveFitLimitLow,
                        CurveFitMinimumR2,
                        CurveFitOrigin,
                        CurveFitR2,
                        CurveFitStatus,
                        CurveFitWeight,
                        DilutionHighestConcentration,
                        DilutionPattern,
                        ExpectedConcentration,
                        FragmentorVoltage,
                        FragmentorVoltageDelta,
                        FullWidthHalfMaximumLimitHigh,
                        FullWidthHalfMaximumLimitLow,
                        GraphicPeakChromatogram,
                        GraphicPeakQualifiers,
                        GraphicPeakSpectrum,
                        GraphicTargetCompoundCalibration,
                        IntegrationParameters,
                        IntegrationParametersModified,
                        Integrator,
                        IonPolarity,
                        IonSource,
                        ISTDCompoundID,
                        ISTDConcentration,
                        ISTDFlag,
                        ISTDResponseLimitHigh,
                        ISTDResponseLimitLow,
                        ISTDResponseMaximumPercentDeviation,
                        LeftRetentionTimeDelta,
                        LibraryMatchScore,
                        LibraryRetentionIndex,
                        LibraryRetentionTime,
                        LimitOfDetection,
                        LimitOfQuantitation,
                        MassAccuracyLimit,
                        MatrixAConcentrationLimitHigh,
                        MatrixAConcentrationLimitLow,
                        MatrixBConcentrationLimitHigh,
                        MatrixBConcentrationLimitLow,
                        MatrixSpikeConcentration,
                        MatrixSpikeMaximumPercentDeviation,
                        MatrixSpikePercentRecoveryMaximum,
                        MatrixSpikePercentRecoveryMinimum,
                        MaximumBlankConcentration,
                        MaximumCCResponseFactorDeviation,
                        MaximumNumberOfHits,
                        MaximumPercentResidual,
                        MethodDetectionLimit,
                        MinimumAverageResponseFactor,
                        MinimumCCRelativeResponseFactor,
                        MinimumPercentPurity,
                        MinimumSignalToNoiseRatio,
                        Multiplier,
                        MZ,
                        MZExtractionWindowFilterLeft,
                        MZExtractionWindowFilterRight,
                        MZExtractionWindowUnits,
                        MZScanRangeHigh,
                        MZScanRangeLow,
                        NeutralLossGain,
                        NoiseAlgorithmType,
                        NoiseRegions,
                        NoiseStandardDeviationMultiplier,
                        OutlierAverageResponseFactor,
                        OutlierCCAverageResponseFactor,
                        OutlierCCRelativeResponseFactor,
                        OutlierCustomCalculation,
                        OutlierMethodDetectionLimit,
                        OutlierMinimumCurveFitR2,
                        OutlierRelativeResponseFactor,
                        OutlierResponseCheckBelowLimit,
                        OutlierResponseFactor,
                        PeakFilterThreshold,
                        PeakFilterThresholdValue,
                        PeakSelectionCriterion,
                        PrimaryHitPeakID,
                        QCMaximumDeviation,
                        QCMaximumPercentRSD,
                        QualifierRatioMethod,
                        QuantitateByHeight,
                        QuantitationMessage,
                        ReferenceMSPathName,
                        RelativeISTDMultiplier,
                        RelativeResponseFactorMaximumPercentDeviation,
                        RelativeRetentionTimeMaximumPercentDeviation,
                        ResponseCheckMinimum,
                        ResponseFactorMaximumPercentDeviation,
                        RetentionIndex,
                        RetentionTime,
                        RetentionTimeDeltaUnits,
                        RetentionTimeWindow,
                        RetentionTimeWindowCC,
                        RetentionTimeWindowUnits,
                        RightRetentionTimeDelta,
                        RxUnlabeledIsotopicDilution,
                        RyLabeledIsotopicDilution,
                        SampleAmountLimitHigh,
                        SampleAmountLimitLow,
                        SampleMaximumPercentRSD,
                        ScanType,
                        SelectedMZ,
                        SignalInstance,
                        SignalName,
                        SignalRetentionTimeOffset,
                        SignalType,
                        Smoothing,
                        SmoothingFunctionWidth,
                        SmoothingGaussianWidth,
                        Sublist,
                        SurrogateConcentration,
                        SurrogateConcentrationLimitHigh,
                        SurrogateConcentrationLimitLow,
                        SurrogatePercentRecoveryMaximum,
                        SurrogatePercentRecoveryMinimum,
                        SymmetryLimitHigh,
                        SymmetryLimitLow,
                        TargetCompoundIDStatus,
                        ThresholdNumberOfPeaks,
                        TimeReferenceFlag,
                        TimeSegment,
                        Transition,
                        UncertaintyRelativeOrAbsolute,
                        UserAnnotation,
                        UserCustomCalculation,
                        UserCustomCalculationLimitHigh,
                        UserCustomCalculationLimitLow,
                        UserDefined,
                        WavelengthExtractionRangeHigh,
                        WavelengthExtractionRangeLow,
                        WavelengthReferenceRangeHigh,
                        WavelengthReferenceRangeLow};
                rowTargetCompoundRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTargetCompoundRow);
                return rowTargetCompoundRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow FindByBatchIDSampleIDCompoundID(short BatchID, short SampleID, short CompoundID) {
                return ((TargetCompoundRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TargetCompoundDataTable cln = ((TargetCompoundDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new TargetCompoundDataTable();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnBatchID = base.Columns["BatchID"];
            this.columnSampleID = base.Columns["SampleID"];
            this.columnCompoundID = base.Columns["CompoundID"];
            this.columnAccuracyLimitMultiplierLOQ = base.Columns["AccuracyLimitMultiplierLOQ"];
            this.columnAccuracyMaximumPercentDeviation = base.Columns["AccuracyMaximumPercentDeviation"];
            this.columnAreaCorrectionFactor = base.Columns["AreaCorrectionFactor"];
            this.columnAreaCorrectionMZ = base.Columns["AreaCorrectionMZ"];
            this.columnAverageRelativeRetentionTime = base.Columns["AverageRelativeRetentionTime"];
            this.columnAverageResponseFactor = base.Columns["AverageResponseFactor"];
            this.columnBlankResponseOffset = base.Columns["BlankResponseOffset"];
            this.columnCASNumber = base.Columns["CASNumber"];
            this.columnCCISTDResponseRatioLimitHigh = base.Columns["CCISTDResponseRatioLimitHigh"];
            this.columnCCISTDResponseRatioLimitLow = base.Columns["CCISTDResponseRatioLimitLow"];
            this.columnCCResponseRatioLimitHigh = base.Columns["CCResponseRatioLimitHigh"];
            this.columnCCResponseRatioLimitLow = base.Columns["CCResponseRatioLimitLow"];
            this.columnCollisionEnergy = base.Columns["CollisionEnergy"];
            this.columnCollisionEnergyDelta = base.Columns["CollisionEnergyDelta"];
            this.columnCompoundGroup = base.Columns["CompoundGroup"];
            this.columnCompoundName = base.Columns["CompoundName"];
            this.columnCompoundType = base.Columns["CompoundType"];
            this.columnConcentrationUnits = base.Columns["ConcentrationUnits"];
            this.columnCurveFit = base.Columns["CurveFit"];
            this.columnCurveFitFormula = base.Columns["CurveFitFormula"];
            this.columnCurveFitLimitHigh = base.Columns["CurveFitLimitHigh"];
            this.columnCurveFitLimitLow = base.Columns["CurveFitLimitLow"];
            this.columnCurveFitMinimumR2 = base.Columns["CurveFitMinimumR2"];
            this.columnCurveFitOrigin = base.Columns["CurveFitOrigin"];
            this.columnCurveFitR2 = base.Columns["CurveFitR2"];
            this.columnCurveFitStatus = base.Columns["CurveFitStatus"];
            this.columnCurveFitWeight = base.Columns["CurveFitWeight"];
            this.columnDilutionHighestConcentration = base.Columns["DilutionHighestConcentration"];
            this.columnDilutionPattern = base.Columns["DilutionPattern"];
            this.columnExpectedConcentration = base.Columns["ExpectedConcentration"];
            this.columnFragmentorVoltage = base.Columns["FragmentorVoltage"];
            this.columnFragmentorVoltageDelta = base.Columns["FragmentorVoltageDelta"];
            this.columnFullWidthHalfMaximumLimitHigh = base.Columns["FullWidthHalfMaximumLimitHigh"];
            this.columnFullWidthHalfMaximumLimitLow = base.Columns["FullWidthHalfMaximumLimitLow"];
            this.columnGraphicPeakChromatogram = base.Columns["GraphicPeakChromatogram"];
            this.columnGraphicPeakQualifiers = base.Columns["GraphicPeakQualifiers"];
            this.columnGraphicPeakSpectrum = base.Columns["GraphicPeakSpectrum"];
            this.columnGraphicTargetCompoundCalibration = base.Columns["GraphicTargetCompoundCalibration"];
            this.columnIntegrationParameters = base.Columns["IntegrationParameters"];
            this.columnIntegrationParametersModified = base.Columns["IntegrationParametersModified"];
            this.columnIntegrator = base.Columns["Integrator"];
            this.columnIonPolarity = base.Columns["IonPolarity"];
            this.columnIonSource = base.Columns["IonSource"];
            this.columnISTDCompoundID = base.Columns["ISTDCompoundID"];
            this.columnISTDConcentration = base.Columns["ISTDConcentration"];
            this.columnISTDFlag = base.Columns["ISTDFlag"];
            this.columnISTDResponseLimitHigh = base.Columns["ISTDResponseLimitHigh"];
            this.columnISTDResponseLimitLow = base.Columns["ISTDResponseLimitLow"];
            this.columnISTDResponseMaximumPercentDeviation = base.Columns["ISTDResponseMaximumPercentDeviation"];
            this.columnLeftRetentionTimeDelta = base.Columns["LeftRetentionTimeDelta"];
            this.columnLibraryMatchScore = base.Columns["LibraryMatchScore"];
            this.columnLibraryRetentionIndex = base.Columns["LibraryRetentionIndex"];
            this.columnLibraryRetentionTime = base.Columns["LibraryRetentionTime"];
            this.columnLimitOfDetection = base.Columns["LimitOfDetection"];
            this.columnLimitOfQuantitation = base.Columns["LimitOfQuantitation"];
            this.columnMassAccuracyLimit = base.Columns["MassAccuracyLimit"];
            this.columnMatrixAConcentrationLimitHigh = base.Columns["MatrixAConcentrationLimitHigh"];
            this.columnMatrixAConcentrationLimitLow = base.Columns["MatrixAConcentrationLimitLow"];
            this.columnMatrixBConcentrationLimitHigh = base.Columns["MatrixBConcentrationLimitHigh"];
            this.columnMatrixBConcentrationLimitLow = base.Columns["MatrixBConcentrationLimitLow"];
            this.columnMatrixSpikeConcentration = base.Columns["MatrixSpikeConcentration"];
            this.columnMatrixSpikeMaximumPercentDeviation = base.Columns["MatrixSpikeMaximumPercentDeviation"];
            this.columnMatrixSpikePercentRecoveryMaximum = base.Columns["MatrixSpikePercentRecoveryMaximum"];
            this.columnMatrixSpikePercentRecoveryMinimum = base.Columns["MatrixSpikePercentRecoveryMinimum"];
            this.columnMaximumBlankConcentration = base.Columns["MaximumBlankConcentration"];
            this.columnMaximumCCResponseFactorDeviation = base.Columns["MaximumCCResponseFactorDeviation"];
            this.columnMaximumNumberOfHits = base.Columns["MaximumNumberOfHits"];
            this.columnMaximumPercentResidual = base.Columns["MaximumPercentResidual"];
            this.columnMethodDetectionLimit = base.Columns["MethodDetectionLimit"];
            this.columnMinimumAverageResponseFactor = base.Columns["MinimumAverageResponseFactor"];
            this.columnMinimumCCRelativeResponseFactor = base.Columns["MinimumCCRelativeResponseFactor"];
            this.columnMinimumPercentPurity = base.Columns["MinimumPercentPurity"];
            this.columnMinimumSignalToNoiseRatio = base.Columns["MinimumSignalToNoiseRatio"];
            this.columnMultiplier = base.Columns["Multiplier"];
            this.columnMZ = base.Columns["MZ"];
            this.columnMZExtractionWindowFilterLeft = base.Columns["MZExtractionWindowFilterLeft"];
            this.columnMZExtractionWindowFilterRight = base.Columns["MZExtractionWindowFilterRight"];
            this.columnMZExtractionWindowUnits = base.Columns["MZExtractionWindowUnits"];
            this.columnMZScanRangeHigh = base.Columns["MZScanRangeHigh"];
            this.columnMZScanRangeLow = base.Columns["MZScanRangeLow"];
            this.columnNeutralLossGain = base.Columns["NeutralLossGain"];
            this.columnNoiseAlgorithmType = base.Columns["NoiseAlgorithmType"];
            this.columnNoiseRegions = base.Columns["NoiseRegions"];
            this.columnNoiseStandardDeviationMultiplier = base.Columns["NoiseStandardDeviationMultiplier"];
            this.columnOutlierAverageResponseFactor = base.Columns["OutlierAverageResponseFactor"];
            this.columnOutlierCCAverageResponseFactor = base.Columns["OutlierCCAverageResponseFactor"];
            this.columnOutlierCCRelativeResponseFactor = base.Columns["OutlierCCRelativeResponseFactor"];
            this.columnOutlierCustomCalculation = base.Columns["OutlierCustomCalculation"];
            this.columnOutlierMethodDetectionLimit = base.Columns["OutlierMethodDetectionLimit"];
            this.columnOutlierMinimumCurveFitR2 = base.Columns["OutlierMinimumCurveFitR2"];
            this.columnOutlierRelativeResponseFactor = base.Columns["OutlierRelativeResponseFactor"];
            this.columnOutlierResponseCheckBelowLimit = base.Columns["OutlierResponseCheckBelowLimit"];
            this.columnOutlierResponseFactor = base.Columns["OutlierResponseFactor"];
            this.columnPeakFilterThreshold = base.Columns["PeakFilterThreshold"];
            this.columnPeakFilterThresholdValue = base.Columns["PeakFilterThresholdValue"];
            this.columnPeakSelectionCriterion = base.Columns["PeakSelectionCriterion"];
            this.columnPrimaryHitPeakID = base.Columns["PrimaryHitPeakID"];
            this.columnQCMaximumDeviation = base.Columns["QCMaximumDeviation"];
            this.columnQCMaximumPercentRSD = base.Columns["QCMaximumPercentRSD"];
            this.columnQualifierRatioMethod = base.Columns["QualifierRatioMethod"];
            this.columnQuantitateByHeight = base.Columns["QuantitateByHeight"];
            this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
            this.columnReferenceMSPathName = base.Columns["ReferenceMSPathName"];
            this.columnRelativeISTDMultiplier = base.Columns["RelativeISTDMultiplier"];
            this.columnRelativeResponseFactorMaximumPercentDeviation = base.Columns["RelativeResponseFactorMaximumPercentDeviation"];
            this.columnRelativeRetentionTimeMaximumPercentDeviation = base.Columns["RelativeRetentionTimeMaximumPercentDeviation"];
            this.columnResponseCheckMinimum = base.Columns["ResponseCheckMinimum"];
            this.columnResponseFactorMaximumPercentDeviation = base.Columns["ResponseFactorMaximumPercentDeviation"];
            this.columnRetentionIndex = base.Columns["RetentionIndex"];
            this.columnRetentionTime = base.Columns["RetentionTime"];
            this.columnRetentionTimeDeltaUnits = base.Columns["RetentionTimeDeltaUnits"];
            this.columnRetentionTimeWindow = base.Columns["RetentionTimeWindow"];
            this.columnRetentionTimeWindowCC = base.Columns["RetentionTimeWindowCC"];
            this.columnRetentionTimeWindowUnits = base.Columns["RetentionTimeWindowUnits"];
            this.columnRightRetentionTimeDelta = base.Columns["RightRetentionTimeDelta"];
            this.columnRxUnlabeledIsotopicDilution = base.Columns["RxUnlabeledIsotopicDilution"];
            this.columnRyLabeledIsotopicDilution = base.Columns["RyLabeledIsotopicDilution"];
            this.columnSampleAmountLimitHigh = base.Columns["SampleAmountLimitHigh"];
            this.columnSampleAmountLimitLow = base.Columns["SampleAmountLimitLow"];
            this.columnSampleMaximumPercentRSD = base.Columns["SampleMaximumPercentRSD"];
            this.columnScanType = base.Columns["ScanType"];
            this.columnSelectedMZ = base.Columns["SelectedMZ"];
            this.columnSignalInstance = base.Columns["SignalInstance"];
            this.columnSignalName = base.Columns["SignalName"];
            this.columnSignalRetentionTimeOffset = base.Columns["SignalRetentionTimeOffset"];
            this.columnSignalType = base.Columns["SignalType"];
            this.columnSmoothing = base.Columns["Smoothing"];
            this.columnSmoothingFunctionWidth = base.Columns["SmoothingFunctionWidth"];
            this.columnSmoothingGaussianWidth = base.Columns["SmoothingGaussianWidth"];
            this.columnSublist = base.Columns["Sublist"];
            this.columnSurrogateConcentration = base.Columns["SurrogateConcentration"];
            this.columnSurrogateConcentrationLimitHigh = base.Columns["SurrogateConcentrationLimitHigh"];
            this.columnSurrogateConcentrationLimitLow = base.Columns["SurrogateConcentrationLimitLow"];
            this.columnSurrogatePercentRecoveryMaximum = base.Columns["SurrogatePercentRecoveryMaximum"];
            this.columnSurrogatePercentRecoveryMinimum = base.Columns["SurrogatePercentRecoveryMinimum"];
            this.columnSymmetryLimitHigh = base.Columns["SymmetryLimitHigh"];
            this.columnSymmetryLimitLow = base.Columns["SymmetryLimitLow"];
            this.columnTargetCompoundIDStatus = base.Columns["TargetCompoundIDStatus"];
            this.columnThresholdNumberOfPeaks = base.Columns["ThresholdNumberOfPeaks"];
            this.columnTimeReferenceFlag = base.Columns["TimeReferenceFlag"];
            this.columnTimeSegment = base.Columns["TimeSegment"];
            this.columnTransition = base.Columns["Transition"];
            this.columnUncertaintyRelativeOrAbsolute = base.Columns["UncertaintyRelativeOrAbsolute"];
            this.columnUserAnnotation = base.Columns["UserAnnotation"];
            this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
            this.columnUserCustomCalculationLimitHigh = base.Columns["UserCustomCalculationLimitHigh"];
            this.columnUserCustomCalculationLimitLow = base.Columns["UserCustomCalculationLimitLow"];
            this.columnUserDefined = base.Columns["UserDefined"];
            this.columnWavelengthExtractionRangeHigh = base.Columns["WavelengthExtractionRangeHigh"];
            this.columnWavelengthExtractionRangeLow = base.Columns["WavelengthExtractionRangeLow"];
            this.columnWavelengthReferenceRangeHigh = base.Columns["WavelengthReferenceRangeHigh"];
            this.columnWavelengthReferenceRangeLow = base.Columns["WavelengthReferenceRangeLow"];
        }
    }
    }
}

#pragma warning restore 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;
            
            private bool m_columnEventsDisabled;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AccuracyLimitMultiplierLOQChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AccuracyLimitMultiplierLOQChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AccuracyMaximumPercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AccuracyMaximumPercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionMZChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionMZChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AverageRelativeRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AverageRelativeRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AverageResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AverageResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BlankResponseOffsetChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BlankResponseOffsetChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CASNumberChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CASNumberChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CCISTDResponseRatioLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CCResponseRatioLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundGroupChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundGroupChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundNameChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundTypeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundTypeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ConcentrationUnitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ConcentrationUnitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitFormulaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitFormulaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitMinimumR2Changing;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitMinimumR2Changed;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitOriginChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitOriginChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitR2Changing;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitR2Changed;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitStatusChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitStatusChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitWeightChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CurveFitWeightChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _DilutionHighestConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _DilutionHighestConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _DilutionPatternChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _DilutionPatternChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ExpectedConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ExpectedConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakChromatogramChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakChromatogramChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifiersChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifiersChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakSpectrumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakSpectrumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicTargetCompoundCalibrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _GraphicTargetCompoundCalibrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegratorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegratorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IonPolarityChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IonPolarityChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IonSourceChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IonSourceChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDCompoundIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDCompoundIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDFlagChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDFlagChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseMaximumPercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseMaximumPercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LeftRetentionTimeDeltaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LeftRetentionTimeDeltaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LibraryMatchScoreChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LibraryMatchScoreChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LibraryRetentionIndexChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LibraryRetentionIndexChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LibraryRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LibraryRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LimitOfDetectionChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LimitOfDetectionChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LimitOfQuantitationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LimitOfQuantitationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyLimitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyLimitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixAConcentrationLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixBConcentrationLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeMaximumPercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikeMaximumPercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMaximumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMaximumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMinimumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryMinimumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumBlankConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumBlankConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumCCResponseFactorDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumCCResponseFactorDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumNumberOfHitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumNumberOfHitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumPercentResidualChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MaximumPercentResidualChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MethodDetectionLimitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MethodDetectionLimitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumAverageResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumAverageResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumCCRelativeResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumCCRelativeResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumPercentPurityChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumPercentPurityChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumSignalToNoiseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MinimumSignalToNoiseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MultiplierChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MultiplierChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MZScanRangeLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _NeutralLossGainChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _NeutralLossGainChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseAlgorithmTypeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseAlgorithmTypeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseRegionsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseRegionsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseStandardDeviationMultiplierChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseStandardDeviationMultiplierChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierAverageResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCAverageResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCAverageResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCRelativeResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCRelativeResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCustomCalculationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCustomCalculationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMethodDetectionLimitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMethodDetectionLimitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitR2Changing;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMinimumCurveFitR2Changed;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseCheckBelowLimitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseCheckBelowLimitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakSelectionCriterionChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakSelectionCriterionChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PrimaryHitPeakIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PrimaryHitPeakIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QCMaximumDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QCMaximumDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QCMaximumPercentRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QCMaximumPercentRSDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QualifierRatioMethodChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QualifierRatioMethodChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QuantitateByHeightChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QuantitateByHeightChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ReferenceMSPathNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ReferenceMSPathNameChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeISTDMultiplierChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeISTDMultiplierChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseFactorMaximumPercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseFactorMaximumPercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeMaximumPercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeMaximumPercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ResponseCheckMinimumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ResponseCheckMinimumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ResponseFactorMaximumPercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ResponseFactorMaximumPercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionIndexChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionIndexChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDeltaUnitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDeltaUnitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowCCChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowCCChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowUnitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeWindowUnitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RightRetentionTimeDeltaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RightRetentionTimeDeltaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RxUnlabeledIsotopicDilutionChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RxUnlabeledIsotopicDilutionChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RyLabeledIsotopicDilutionChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RyLabeledIsotopicDilutionChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleAmountLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleMaximumPercentRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleMaximumPercentRSDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ScanTypeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ScanTypeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalInstanceChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalInstanceChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalNameChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalRetentionTimeOffsetChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalRetentionTimeOffsetChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalTypeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalTypeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SmoothingChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SmoothingChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SmoothingFunctionWidthChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SmoothingFunctionWidthChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SmoothingGaussianWidthChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SmoothingGaussianWidthChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SublistChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SublistChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogateConcentrationLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMaximumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMaximumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMinimumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryMinimumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _TargetCompoundIDStatusChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _TargetCompoundIDStatusChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _TimeReferenceFlagChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _TimeReferenceFlagChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _TimeSegmentChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _TimeSegmentChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _TransitionChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _TransitionChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UncertaintyRelativeOrAbsoluteChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UncertaintyRelativeOrAbsoluteChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserAnnotationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserAnnotationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationLimitLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthExtractionRangeLowChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeHighChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeHighChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeLowChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _WavelengthReferenceRangeLowChanged;
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnAccuracyLimitMultiplierLOQ;
            
            private global::System.Data.DataColumn columnAccuracyMaximumPercentDeviation;
            
            private global::System.Data.DataColumn columnAreaCorrectionFactor;
            
            private global::System.Data.DataColumn columnAreaCorrectionMZ;
            
            private global::System.Data.DataColumn columnAverageRelativeRetentionTime;
            
            private global::System.Data.DataColumn columnAverageResponseFactor;
            
            private global::System.Data.DataColumn columnBlankResponseOffset;
            
            private global::System.Data.DataColumn columnCASNumber;
            
            private global::System.Data.DataColumn columnCCISTDResponseRatioLimitHigh;
            
            private global::System.Data.DataColumn columnCCISTDResponseRatioLimitLow;
            
            private global::System.Data.DataColumn columnCCResponseRatioLimitHigh;
            
            private global::System.Data.DataColumn columnCCResponseRatioLimitLow;
            
            private global::System.Data.DataColumn columnCollisionEnergy;
            
            private global::System.Data.DataColumn columnCollisionEnergyDelta;
            
            private global::System.Data.DataColumn columnCompoundGroup;
            
            private global::System.Data.DataColumn columnCompoundName;
            
            private global::System.Data.DataColumn columnCompoundType;
            
            private global::System.Data.DataColumn columnConcentrationUnits;
            
            private global::System.Data.DataColumn columnCurveFit;
            
            private global::System.Data.DataColumn columnCurveFitFormula;
            
            private global::System.Data.DataColumn columnCurveFitLimitHigh;
            
            private global::System.Data.DataColumn columnCurveFitLimitLow;
            
            private global::System.Data.DataColumn columnCurveFitMinimumR2;
            
            private global::System.Data.DataColumn columnCurveFitOrigin;
            
            private global::System.Data.DataColumn columnCurveFitR2;
            
            private global::System.Data.DataColumn columnCurveFitStatus;
            
            private global::System.Data.DataColumn columnCurveFitWeight;
            
            private global::System.Data.DataColumn columnDilutionHighestConcentration;
            
            private global::System.Data.DataColumn columnDilutionPattern;
            
            private global::System.Data.DataColumn columnExpectedConcentration;
            
            private global::System.Data.DataColumn columnFragmentorVoltage;
            
            private global::System.Data.DataColumn columnFragmentorVoltageDelta;
            
            private global::System.Data.DataColumn columnFullWidthHalfMaximumLimitHigh;
            
            private global::System.Data.DataColumn columnFullWidthHalfMaximumLimitLow;
            
            private global::System.Data.DataColumn columnGraphicPeakChromatogram;
            
            private global::System.Data.DataColumn columnGraphicPeakQualifiers;
            
            private global::System.Data.DataColumn columnGraphicPeakSpectrum;
            
            private global::System.Data.DataColumn columnGraphicTargetCompoundCalibration;
            
            private global::System.Data.DataColumn columnIntegrationParameters;
            
            private global::System.Data.DataColumn columnIntegrationParametersModified;
            
            private global::System.Data.DataColumn columnIntegrator;
            
            private global::System.Data.DataColumn columnIonPolarity;
            
            private global::System.Data.DataColumn columnIonSource;
            
            private global::System.Data.DataColumn columnISTDCompoundID;
            
            private global::System.Data.DataColumn columnISTDConcentration;
            
            private global::System.Data.DataColumn columnISTDFlag;
            
            private global::System.Data.DataColumn columnISTDResponseLimitHigh;
            
            private global::System.Data.DataColumn columnISTDResponseLimitLow;
            
            private global::System.Data.DataColumn columnISTDResponseMaximumPercentDeviation;
            
            private global::System.Data.DataColumn columnLeftRetentionTimeDelta;
            
            private global::System.Data.DataColumn columnLibraryMatchScore;
            
            private global::System.Data.DataColumn columnLibraryRetentionIndex;
            
            private global::System.Data.DataColumn columnLibraryRetentionTime;
            
            private global::System.Data.DataColumn columnLimitOfDetection;
            
            private global::System.Data.DataColumn columnLimitOfQuantitation;
            
            private global::System.Data.DataColumn columnMassAccuracyLimit;
            
            private global::System.Data.DataColumn columnMatrixAConcentrationLimitHigh;
            
            private global::System.Data.DataColumn columnMatrixAConcentrationLimitLow;
            
            private global::System.Data.DataColumn columnMatrixBConcentrationLimitHigh;
            
            private global::System.Data.DataColumn columnMatrixBConcentrationLimitLow;
            
            private global::System.Data.DataColumn columnMatrixSpikeConcentration;
            
            private global::System.Data.DataColumn columnMatrixSpikeMaximumPercentDeviation;
            
            private global::System.Data.DataColumn columnMatrixSpikePercentRecoveryMaximum;
            
            private global::System.Data.DataColumn columnMatrixSpikePercentRecoveryMinimum;
            
            private global::System.Data.DataColumn columnMaximumBlankConcentration;
            
            private global::System.Data.DataColumn columnMaximumCCResponseFactorDeviation;
            
            private global::System.Data.DataColumn columnMaximumNumberOfHits;
            
            private global::System.Data.DataColumn columnMaximumPercentResidual;
            
            private global::System.Data.DataColumn columnMethodDetectionLimit;
            
            private global::System.Data.DataColumn columnMinimumAverageResponseFactor;
            
            private global::System.Data.DataColumn columnMinimumCCRelativeResponseFactor;
            
            private global::System.Data.DataColumn columnMinimumPercentPurity;
            
            private global::System.Data.DataColumn columnMinimumSignalToNoiseRatio;
            
            private global::System.Data.DataColumn columnMultiplier;
            
            private global::System.Data.DataColumn columnMZ;
            
            private global::System.Data.DataColumn columnMZExtractionWindowFilterLeft;
            
            private global::System.Data.DataColumn columnMZExtractionWindowFilterRight;
            
            private global::System.Data.DataColumn columnMZExtractionWindowUnits;
            
            private global::System.Data.DataColumn columnMZScanRangeHigh;
            
            private global::System.Data.DataColumn columnMZScanRangeLow;
            
            private global::System.Data.DataColumn columnNeutralLossGain;
            
            private global::System.Data.DataColumn columnNoiseAlgorithmType;
            
            private global::System.Data.DataColumn columnNoiseRegions;
            
            private global::System.Data.DataColumn columnNoiseStandardDeviationMultiplier;
            
            private global::System.Data.DataColumn columnOutlierAverageResponseFactor;
            
            private global::System.Data.DataColumn columnOutlierCCAverageResponseFactor;
            
            private global::System.Data.DataColumn columnOutlierCCRelativeResponseFactor;
            
            private global::System.Data.DataColumn columnOutlierCustomCalculation;
            
            private global::System.Data.DataColumn columnOutlierMethodDetectionLimit;
            
            private global::System.Data.DataColumn columnOutlierMinimumCurveFitR2;
            
            private global::System.Data.DataColumn columnOutlierRelativeResponseFactor;
            
            private global::System.Data.DataColumn columnOutlierResponseCheckBelowLimit;
            
            private global::System.Data.DataColumn columnOutlierResponseFactor;
            
            private global::System.Data.DataColumn columnPeakFilterThreshold;
            
            private global::System.Data.DataColumn columnPeakFilterThresholdValue;
            
            private global::System.Data.DataColumn columnPeakSelectionCriterion;
            
            private global::System.Data.DataColumn columnPrimaryHitPeakID;
            
            private global::System.Data.DataColumn columnQCMaximumDeviation;
            
            private global::System.Data.DataColumn columnQCMaximumPercentRSD;
            
            private global::System.Data.DataColumn columnQualifierRatioMethod;
            
            private global::System.Data.DataColumn columnQuantitateByHeight;
            
            private global::System.Data.DataColumn columnQuantitationMessage;
            
            private global::System.Data.DataColumn columnReferenceMSPathName;
            
            private global::System.Data.DataColumn columnRelativeISTDMultiplier;
            
            private global::System.Data.DataColumn columnRelativeResponseFactorMaximumPercentDeviation;
            
            private global::System.Data.DataColumn columnRelativeRetentionTimeMaximumPercentDeviation;
            
            private global::System.Data.DataColumn columnResponseCheckMinimum;
            
            private global::System.Data.DataColumn columnResponseFactorMaximumPercentDeviation;
            
            private global::System.Data.DataColumn columnRetentionIndex;
            
            private global::System.Data.DataColumn columnRetentionTime;
            
            private global::System.Data.DataColumn columnRetentionTimeDeltaUnits;
            
            private global::System.Data.DataColumn columnRetentionTimeWindow;
            
            private global::System.Data.DataColumn columnRetentionTimeWindowCC;
            
            private global::System.Data.DataColumn columnRetentionTimeWindowUnits;
            
            private global::System.Data.DataColumn columnRightRetentionTimeDelta;
            
            private global::System.Data.DataColumn columnRxUnlabeledIsotopicDilution;
            
            private global::System.Data.DataColumn columnRyLabeledIsotopicDilution;
            
            private global::System.Data.DataColumn columnSampleAmountLimitHigh;
            
            private global::System.Data.DataColumn columnSampleAmountLimitLow;
            
            private global::System.Data.DataColumn columnSampleMaximumPercentRSD;
            
            private global::System.Data.DataColumn columnScanType;
            
            private global::System.Data.DataColumn columnSelectedMZ;
            
            private global::System.Data.DataColumn columnSignalInstance;
            
            private global::System.Data.DataColumn columnSignalName;
            
            private global::System.Data.DataColumn columnSignalRetentionTimeOffset;
            
            private global::System.Data.DataColumn columnSignalType;
            
            private global::System.Data.DataColumn columnSmoothing;
            
            private global::System.Data.DataColumn columnSmoothingFunctionWidth;
            
            private global::System.Data.DataColumn columnSmoothingGaussianWidth;
            
            private global::System.Data.DataColumn columnSublist;
            
            private global::System.Data.DataColumn columnSurrogateConcentration;
            
            private global::System.Data.DataColumn columnSurrogateConcentrationLimitHigh;
            
            private global::System.Data.DataColumn columnSurrogateConcentrationLimitLow;
            
            private global::System.Data.DataColumn columnSurrogatePercentRecoveryMaximum;
            
            private global::System.Data.DataColumn columnSurrogatePercentRecoveryMinimum;
            
            private global::System.Data.DataColumn columnSymmetryLimitHigh;
            
            private global::System.Data.DataColumn columnSymmetryLimitLow;
            
            private global::System.Data.DataColumn columnTargetCompoundIDStatus;
            
            private global::System.Data.DataColumn columnThresholdNumberOfPeaks;
            
            private global::System.Data.DataColumn columnTimeReferenceFlag;
            
            private global::System.Data.DataColumn columnTimeSegment;
            
            private global::System.Data.DataColumn columnTransition;
            
            private global::System.Data.DataColumn columnUncertaintyRelativeOrAbsolute;
            
            private global::System.Data.DataColumn columnUserAnnotation;
            
            private global::System.Data.DataColumn columnUserCustomCalculation;
            
            private global::System.Data.DataColumn columnUserCustomCalculationLimitHigh;
            
            private global::System.Data.DataColumn columnUserCustomCalculationLimitLow;
            
            private global::System.Data.DataColumn columnUserDefined;
            
            private global::System.Data.DataColumn columnWavelengthExtractionRangeHigh;
            
            private global::System.Data.DataColumn columnWavelengthExtractionRangeLow;
            
            private global::System.Data.DataColumn columnWavelengthReferenceRangeHigh;
            
            private global::System.Data.DataColumn columnWavelengthReferenceRangeLow;
            
            private TargetCompoundRowChangeEventHandler rowChangingHandler;
            
            private TargetCompoundRowChangeEventHandler rowChangedHandler;
            
            private TargetCompoundRowChangeEventHandler rowDeletingHandler;
            
            private TargetCompoundRowChangeEventHandler rowDeletedHandler;
        }
    }
}

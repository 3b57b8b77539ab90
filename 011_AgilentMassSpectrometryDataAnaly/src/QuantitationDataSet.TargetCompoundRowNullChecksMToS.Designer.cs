namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet {
        public partial class TargetCompoundRow : global::System.Data.DataRow
        {            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikeMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikeMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumBlankConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MaximumBlankConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumBlankConcentrationNull() {
                this[this.tableTargetCompound.MaximumBlankConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumCCResponseFactorDeviationNull() {
                return this.IsNull(this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumCCResponseFactorDeviationNull() {
                this[this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumNumberOfHitsNull() {
                return this.IsNull(this.tableTargetCompound.MaximumNumberOfHitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumNumberOfHitsNull() {
                this[this.tableTargetCompound.MaximumNumberOfHitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumPercentResidualNull() {
                return this.IsNull(this.tableTargetCompound.MaximumPercentResidualColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumPercentResidualNull() {
                this[this.tableTargetCompound.MaximumPercentResidualColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMethodDetectionLimitNull() {
                return this.IsNull(this.tableTargetCompound.MethodDetectionLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMethodDetectionLimitNull() {
                this[this.tableTargetCompound.MethodDetectionLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.MinimumAverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumAverageResponseFactorNull() {
                this[this.tableTargetCompound.MinimumAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumCCRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumCCRelativeResponseFactorNull() {
                this[this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumPercentPurityNull() {
                return this.IsNull(this.tableTargetCompound.MinimumPercentPurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumPercentPurityNull() {
                this[this.tableTargetCompound.MinimumPercentPurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumSignalToNoiseRatioNull() {
                return this.IsNull(this.tableTargetCompound.MinimumSignalToNoiseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumSignalToNoiseRatioNull() {
                this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.MultiplierColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMultiplierNull() {
                this[this.tableTargetCompound.MultiplierColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableTargetCompound.MZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableTargetCompound.MZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterLeftNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowFilterLeftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterLeftNull() {
                this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterRightNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowFilterRightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterRightNull() {
                this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowUnitsNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowUnitsNull() {
                this[this.tableTargetCompound.MZExtractionWindowUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZScanRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.MZScanRangeHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZScanRangeHighNull() {
                this[this.tableTargetCompound.MZScanRangeHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZScanRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.MZScanRangeLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZScanRangeLowNull() {
                this[this.tableTargetCompound.MZScanRangeLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNeutralLossGainNull() {
                return this.IsNull(this.tableTargetCompound.NeutralLossGainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNeutralLossGainNull() {
                this[this.tableTargetCompound.NeutralLossGainColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseAlgorithmTypeNull() {
                return this.IsNull(this.tableTargetCompound.NoiseAlgorithmTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseAlgorithmTypeNull() {
                this[this.tableTargetCompound.NoiseAlgorithmTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseRegionsNull() {
                return this.IsNull(this.tableTargetCompound.NoiseRegionsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseRegionsNull() {
                this[this.tableTargetCompound.NoiseRegionsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseStandardDeviationMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseStandardDeviationMultiplierNull() {
                this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierAverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierAverageResponseFactorNull() {
                this[this.tableTargetCompound.OutlierAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCCAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCCAverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCCAverageResponseFactorNull() {
                this[this.tableTargetCompound.OutlierCCAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCCRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCCRelativeResponseFactorNull() {
                this[this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCustomCalculationNull() {
                return this.IsNull(this.tableTargetCompound.OutlierCustomCalculationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCustomCalculationNull() {
                this[this.tableTargetCompound.OutlierCustomCalculationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMethodDetectionLimitNull() {
                return this.IsNull(this.tableTargetCompound.OutlierMethodDetectionLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMethodDetectionLimitNull() {
                this[this.tableTargetCompound.OutlierMethodDetectionLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMinimumCurveFitR2Null() {
                return this.IsNull(this.tableTargetCompound.OutlierMinimumCurveFitR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMinimumCurveFitR2Null() {
                this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierRelativeResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierRelativeResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierRelativeResponseFactorNull() {
                this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierResponseCheckBelowLimitNull() {
                return this.IsNull(this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierResponseCheckBelowLimitNull() {
                this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.OutlierResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierResponseFactorNull() {
                this[this.tableTargetCompound.OutlierResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdNull() {
                return this.IsNull(this.tableTargetCompound.PeakFilterThresholdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdNull() {
                this[this.tableTargetCompound.PeakFilterThresholdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakFilterThresholdValueNull() {
                return this.IsNull(this.tableTargetCompound.PeakFilterThresholdValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakFilterThresholdValueNull() {
                this[this.tableTargetCompound.PeakFilterThresholdValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPeakSelectionCriterionNull() {
                return this.IsNull(this.tableTargetCompound.PeakSelectionCriterionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPeakSelectionCriterionNull() {
                this[this.tableTargetCompound.PeakSelectionCriterionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryHitPeakIDNull() {
                return this.IsNull(this.tableTargetCompound.PrimaryHitPeakIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryHitPeakIDNull() {
                this[this.tableTargetCompound.PrimaryHitPeakIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMaximumDeviationNull() {
                return this.IsNull(this.tableTargetCompound.QCMaximumDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMaximumDeviationNull() {
                this[this.tableTargetCompound.QCMaximumDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQCMaximumPercentRSDNull() {
                return this.IsNull(this.tableTargetCompound.QCMaximumPercentRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQCMaximumPercentRSDNull() {
                this[this.tableTargetCompound.QCMaximumPercentRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierRatioMethodNull() {
                return this.IsNull(this.tableTargetCompound.QualifierRatioMethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierRatioMethodNull() {
                this[this.tableTargetCompound.QualifierRatioMethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitateByHeightNull() {
                return this.IsNull(this.tableTargetCompound.QuantitateByHeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitateByHeightNull() {
                this[this.tableTargetCompound.QuantitateByHeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableTargetCompound.QuantitationMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitationMessageNull() {
                this[this.tableTargetCompound.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferenceMSPathNameNull() {
                return this.IsNull(this.tableTargetCompound.ReferenceMSPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferenceMSPathNameNull() {
                this[this.tableTargetCompound.ReferenceMSPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeISTDMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.RelativeISTDMultiplierColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeISTDMultiplierNull() {
                this[this.tableTargetCompound.RelativeISTDMultiplierColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeResponseFactorMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeResponseFactorMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeRetentionTimeMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeRetentionTimeMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseCheckMinimumNull() {
                return this.IsNull(this.tableTargetCompound.ResponseCheckMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseCheckMinimumNull() {
                this[this.tableTargetCompound.ResponseCheckMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseFactorMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseFactorMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionIndexNull() {
                return this.IsNull(this.tableTargetCompound.RetentionIndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionIndexNull() {
                this[this.tableTargetCompound.RetentionIndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeNull() {
                this[this.tableTargetCompound.RetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeDeltaUnitsNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeDeltaUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeDeltaUnitsNull() {
                this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeWindowNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeWindowNull() {
                this[this.tableTargetCompound.RetentionTimeWindowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeWindowCCNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowCCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeWindowCCNull() {
                this[this.tableTargetCompound.RetentionTimeWindowCCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeWindowUnitsNull() {
                return this.IsNull(this.tableTargetCompound.RetentionTimeWindowUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeWindowUnitsNull() {
                this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRightRetentionTimeDeltaNull() {
                return this.IsNull(this.tableTargetCompound.RightRetentionTimeDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRightRetentionTimeDeltaNull() {
                this[this.tableTargetCompound.RightRetentionTimeDeltaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRxUnlabeledIsotopicDilutionNull() {
                return this.IsNull(this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRxUnlabeledIsotopicDilutionNull() {
                this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRyLabeledIsotopicDilutionNull() {
                return this.IsNull(this.tableTargetCompound.RyLabeledIsotopicDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRyLabeledIsotopicDilutionNull() {
                this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleAmountLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SampleAmountLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleAmountLimitHighNull() {
                this[this.tableTargetCompound.SampleAmountLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleAmountLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SampleAmountLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleAmountLimitLowNull() {
                this[this.tableTargetCompound.SampleAmountLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleMaximumPercentRSDNull() {
                return this.IsNull(this.tableTargetCompound.SampleMaximumPercentRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleMaximumPercentRSDNull() {
                this[this.tableTargetCompound.SampleMaximumPercentRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScanTypeNull() {
                return this.IsNull(this.tableTargetCompound.ScanTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScanTypeNull() {
                this[this.tableTargetCompound.ScanTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedMZNull() {
                return this.IsNull(this.tableTargetCompound.SelectedMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedMZNull() {
                this[this.tableTargetCompound.SelectedMZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalInstanceNull() {
                return this.IsNull(this.tableTargetCompound.SignalInstanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalInstanceNull() {
                this[this.tableTargetCompound.SignalInstanceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalNameNull() {
                return this.IsNull(this.tableTargetCompound.SignalNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalNameNull() {
                this[this.tableTargetCompound.SignalNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalRetentionTimeOffsetNull() {
                return this.IsNull(this.tableTargetCompound.SignalRetentionTimeOffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalRetentionTimeOffsetNull() {
                this[this.tableTargetCompound.SignalRetentionTimeOffsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalTypeNull() {
                return this.IsNull(this.tableTargetCompound.SignalTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalTypeNull() {
                this[this.tableTargetCompound.SignalTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmoothingNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmoothingNull() {
                this[this.tableTargetCompound.SmoothingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmoothingFunctionWidthNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingFunctionWidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmoothingFunctionWidthNull() {
                this[this.tableTargetCompound.SmoothingFunctionWidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmoothingGaussianWidthNull() {
                return this.IsNull(this.tableTargetCompound.SmoothingGaussianWidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSmoothingGaussianWidthNull() {
                this[this.tableTargetCompound.SmoothingGaussianWidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSublistNull() {
                return this.IsNull(this.tableTargetCompound.SublistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSublistNull() {
                this[this.tableTargetCompound.SublistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogateConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogateConcentrationNull() {
                this[this.tableTargetCompound.SurrogateConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogateConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogateConcentrationLimitHighNull() {
                this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogateConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SurrogateConcentrationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogateConcentrationLimitLowNull() {
                this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogatePercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogatePercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogatePercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogatePercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSymmetryLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.SymmetryLimitHighColumn);
            }
        }
    }
}

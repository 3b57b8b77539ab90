namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PeakRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalculatedConcentrationNull() {
                return this.IsNull(this.tablePeak.CalculatedConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalculatedConcentrationNull() {
                this[this.tablePeak.CalculatedConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEstimatedConcentrationNull() {
                return this.IsNull(this.tablePeak.EstimatedConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEstimatedConcentrationNull() {
                this[this.tablePeak.EstimatedConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFinalConcentrationNull() {
                return this.IsNull(this.tablePeak.FinalConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFinalConcentrationNull() {
                this[this.tablePeak.FinalConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeak.FullWidthHalfMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullWidthHalfMaximumNull() {
                this[this.tablePeak.FullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupNumberNull() {
                return this.IsNull(this.tablePeak.GroupNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupNumberNull() {
                this[this.tablePeak.GroupNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tablePeak.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightNull() {
                this[this.tablePeak.HeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationEndTimeNull() {
                return this.IsNull(this.tablePeak.IntegrationEndTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationEndTimeNull() {
                this[this.tablePeak.IntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationMetricQualityFlagsNull() {
                return this.IsNull(this.tablePeak.IntegrationMetricQualityFlagsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationMetricQualityFlagsNull() {
                this[this.tablePeak.IntegrationMetricQualityFlagsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeak.IntegrationQualityMetricColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationQualityMetricNull() {
                this[this.tablePeak.IntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationStartTimeNull() {
                return this.IsNull(this.tablePeak.IntegrationStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationStartTimeNull() {
                this[this.tablePeak.IntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDConcentrationRatioNull() {
                return this.IsNull(this.tablePeak.ISTDConcentrationRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDConcentrationRatioNull() {
                this[this.tablePeak.ISTDConcentrationRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponsePercentDeviationNull() {
                return this.IsNull(this.tablePeak.ISTDResponsePercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponsePercentDeviationNull() {
                this[this.tablePeak.ISTDResponsePercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseRatioNull() {
                return this.IsNull(this.tablePeak.ISTDResponseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseRatioNull() {
                this[this.tablePeak.ISTDResponseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManuallyIntegratedNull() {
                return this.IsNull(this.tablePeak.ManuallyIntegratedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetManuallyIntegratedNull() {
                this[this.tablePeak.ManuallyIntegratedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMassAccuracyNull() {
                return this.IsNull(this.tablePeak.MassAccuracyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMassAccuracyNull() {
                this[this.tablePeak.MassAccuracyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentDeviationNull() {
                return this.IsNull(this.tablePeak.MatrixSpikePercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentDeviationNull() {
                this[this.tablePeak.MatrixSpikePercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.MatrixSpikePercentRecoveryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentRecoveryNull() {
                this[this.tablePeak.MatrixSpikePercentRecoveryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseNull() {
                return this.IsNull(this.tablePeak.NoiseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseNull() {
                this[this.tablePeak.NoiseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierAccuracyNull() {
                return this.IsNull(this.tablePeak.OutlierAccuracyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierAccuracyNull() {
                this[this.tablePeak.OutlierAccuracyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBelowLimitOfDetectionNull() {
                return this.IsNull(this.tablePeak.OutlierBelowLimitOfDetectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBelowLimitOfDetectionNull() {
                this[this.tablePeak.OutlierBelowLimitOfDetectionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBelowLimitOfQuantitationNull() {
                return this.IsNull(this.tablePeak.OutlierBelowLimitOfQuantitationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBelowLimitOfQuantitationNull() {
                this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBlankConcentrationOutsideLimitNull() {
                return this.IsNull(this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBlankConcentrationOutsideLimitNull() {
                this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCCISTDResponseRatioNull() {
                return this.IsNull(this.tablePeak.OutlierCCISTDResponseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCCISTDResponseRatioNull() {
                this[this.tablePeak.OutlierCCISTDResponseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCCResponseRatioNull() {
                return this.IsNull(this.tablePeak.OutlierCCResponseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCCResponseRatioNull() {
                this[this.tablePeak.OutlierCCResponseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCCRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierCCRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCCRetentionTimeNull() {
                this[this.tablePeak.OutlierCCRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeak.OutlierFullWidthHalfMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierFullWidthHalfMaximumNull() {
                this[this.tablePeak.OutlierFullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeak.OutlierIntegrationQualityMetricColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierIntegrationQualityMetricNull() {
                this[this.tablePeak.OutlierIntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierISTDResponseNull() {
                return this.IsNull(this.tablePeak.OutlierISTDResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierISTDResponseNull() {
                this[this.tablePeak.OutlierISTDResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierISTDResponsePercentDeviationNull() {
                return this.IsNull(this.tablePeak.OutlierISTDResponsePercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierISTDResponsePercentDeviationNull() {
                this[this.tablePeak.OutlierISTDResponsePercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMassAccuracyNull() {
                return this.IsNull(this.tablePeak.OutlierMassAccuracyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMassAccuracyNull() {
                this[this.tablePeak.OutlierMassAccuracyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikeGroupRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeGroupRecoveryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikeGroupRecoveryNull() {
                this[this.tablePeak.OutlierMatrixSpikeGroupRecoveryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikeOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikeOutOfLimitsNull() {
                this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikeOutsidePercentDeviationNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikeOutsidePercentDeviationNull() {
                this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikePercentRecoveryNull() {
                this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierOutOfCalibrationRangeNull() {
                return this.IsNull(this.tablePeak.OutlierOutOfCalibrationRangeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierOutOfCalibrationRangeNull() {
                this[this.tablePeak.OutlierOutOfCalibrationRangeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierPurityNull() {
                return this.IsNull(this.tablePeak.OutlierPurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierPurityNull() {
                this[this.tablePeak.OutlierPurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierQCOutOfLimitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCOutOfLimitsNull() {
                this[this.tablePeak.OutlierQCOutOfLimitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCOutsideRSDNull() {
                return this.IsNull(this.tablePeak.OutlierQCOutsideRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCOutsideRSDNull() {
                this[this.tablePeak.OutlierQCOutsideRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierRelativeRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierRelativeRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierRelativeRetentionTimeNull() {
                this[this.tablePeak.OutlierRelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierRetentionTimeNull() {
                this[this.tablePeak.OutlierRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSampleAmountOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierSampleAmountOutOfLimitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSampleAmountOutOfLimitsNull() {
                this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSampleOutsideRSDNull() {
                return this.IsNull(this.tablePeak.OutlierSampleOutsideRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSampleOutsideRSDNull() {
                this[this.tablePeak.OutlierSampleOutsideRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSignalToNoiseRatioBelowLimitNull() {
                return this.IsNull(this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSignalToNoiseRatioBelowLimitNull() {
                this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSurrogateOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierSurrogateOutOfLimitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSurrogateOutOfLimitsNull() {
                this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSurrogatePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierSurrogatePercentRecoveryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSurrogatePercentRecoveryNull() {
                this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSymmetryNull() {
                return this.IsNull(this.tablePeak.OutlierSymmetryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSymmetryNull() {
                this[this.tablePeak.OutlierSymmetryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPurityNull() {
                return this.IsNull(this.tablePeak.PurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPurityNull() {
                this[this.tablePeak.PurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQValueComputedNull() {
                return this.IsNull(this.tablePeak.QValueComputedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQValueComputedNull() {
                this[this.tablePeak.QValueComputedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQValueSortNull() {
                return this.IsNull(this.tablePeak.QValueSortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQValueSortNull() {
                this[this.tablePeak.QValueSortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeRetentionTimeNull() {
                return this.IsNull(this.tablePeak.RelativeRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeRetentionTimeNull() {
                this[this.tablePeak.RelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseRatioNull() {
                return this.IsNull(this.tablePeak.ResponseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseRatioNull() {
                this[this.tablePeak.ResponseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tablePeak.RetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeNull() {
                this[this.tablePeak.RetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeDifferenceNull() {
                return this.IsNull(this.tablePeak.RetentionTimeDifferenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeDifferenceNull() {
                this[this.tablePeak.RetentionTimeDifferenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeDifferenceKeyNull() {
                return this.IsNull(this.tablePeak.RetentionTimeDifferenceKeyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeDifferenceKeyNull() {
                this[this.tablePeak.RetentionTimeDifferenceKeyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleRSDNull() {
                return this.IsNull(this.tablePeak.SampleRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleRSDNull() {
                this[this.tablePeak.SampleRSDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedGroupRetentionTimeNull() {
                return this.IsNull(this.tablePeak.SelectedGroupRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedGroupRetentionTimeNull() {
                this[this.tablePeak.SelectedGroupRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedTargetRetentionTimeNull() {
                return this.IsNull(this.tablePeak.SelectedTargetRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedTargetRetentionTimeNull() {
                this[this.tablePeak.SelectedTargetRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeak.SignalToNoiseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalToNoiseRatioNull() {
                this[this.tablePeak.SignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogatePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.SurrogatePercentRecoveryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogatePercentRecoveryNull() {
                this[this.tablePeak.SurrogatePercentRecoveryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSymmetryNull() {
                return this.IsNull(this.tablePeak.SymmetryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSymmetryNull() {
                this[this.tablePeak.SymmetryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetResponseNull() {
                return this.IsNull(this.tablePeak.TargetResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetResponseNull() {
                this[this.tablePeak.TargetResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tablePeak.UserCustomCalculationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserCustomCalculationNull() {
                this[this.tablePeak.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tablePeak.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tablePeak.WidthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                if ((this.Table.ChildRelations["FK_Peak_PeakQualifier"] == null)) {
                    return new PeakQualifierRow[0];
                }
                else {
                    return ((PeakQualifierRow[])(base.GetChildRows(this.Table.ChildRelations["FK_Peak_PeakQualifier"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PeakQualifierRow : global::System.Data.DataRow {
            
            private PeakQualifierDataTable tablePeakQualifier;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePeakQualifier = ((PeakQualifierDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tablePeakQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tablePeakQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tablePeakQualifier.CompoundIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PeakID {
                get {
                    return ((short)(this[this.tablePeakQualifier.PeakIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.PeakIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QualifierID {
                get {
                    return ((short)(this[this.tablePeakQualifier.QualifierIDColumn]));
                }
                set {
                    this[this.tablePeakQualifier.QualifierIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineEnd {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStandardDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineStandardDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'PeakQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineStandardDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStart {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FullWidthHalfMaximum {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.FullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximum\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.FullWidthHalfMaximumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.HeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationEndTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationEndTimeColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

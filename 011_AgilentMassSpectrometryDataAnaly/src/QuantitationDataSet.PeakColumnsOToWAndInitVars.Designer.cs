#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBlankConcentrationOutsideLimitColumn {
                get {
                    return this.columnOutlierBlankConcentrationOutsideLimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierCCISTDResponseRatioColumn {
                get {
                    return this.columnOutlierCCISTDResponseRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierCCResponseRatioColumn {
                get {
                    return this.columnOutlierCCResponseRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierCCRetentionTimeColumn {
                get {
                    return this.columnOutlierCCRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierFullWidthHalfMaximumColumn {
                get {
                    return this.columnOutlierFullWidthHalfMaximum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierIntegrationQualityMetricColumn {
                get {
                    return this.columnOutlierIntegrationQualityMetric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierISTDResponseColumn {
                get {
                    return this.columnOutlierISTDResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierISTDResponsePercentDeviationColumn {
                get {
                    return this.columnOutlierISTDResponsePercentDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMassAccuracyColumn {
                get {
                    return this.columnOutlierMassAccuracy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikeGroupRecoveryColumn {
                get {
                    return this.columnOutlierMatrixSpikeGroupRecovery;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikeOutOfLimitsColumn {
                get {
                    return this.columnOutlierMatrixSpikeOutOfLimits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikeOutsidePercentDeviationColumn {
                get {
                    return this.columnOutlierMatrixSpikeOutsidePercentDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierMatrixSpikePercentRecoveryColumn {
                get {
                    return this.columnOutlierMatrixSpikePercentRecovery;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierOutOfCalibrationRangeColumn {
                get {
                    return this.columnOutlierOutOfCalibrationRange;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierPurityColumn {
                get {
                    return this.columnOutlierPurity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCOutOfLimitsColumn {
                get {
                    return this.columnOutlierQCOutOfLimits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierQCOutsideRSDColumn {
                get {
                    return this.columnOutlierQCOutsideRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierRelativeRetentionTimeColumn {
                get {
                    return this.columnOutlierRelativeRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierRetentionTimeColumn {
                get {
                    return this.columnOutlierRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSampleAmountOutOfLimitsColumn {
                get {
                    return this.columnOutlierSampleAmountOutOfLimits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSampleOutsideRSDColumn {
                get {
                    return this.columnOutlierSampleOutsideRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSignalToNoiseRatioBelowLimitColumn {
                get {
                    return this.columnOutlierSignalToNoiseRatioBelowLimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSurrogateOutOfLimitsColumn {
                get {
                    return this.columnOutlierSurrogateOutOfLimits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSurrogatePercentRecoveryColumn {
                get {
                    return this.columnOutlierSurrogatePercentRecovery;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierSymmetryColumn {
                get {
                    return this.columnOutlierSymmetry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PurityColumn {
                get {
                    return this.columnPurity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QValueComputedColumn {
                get {
                    return this.columnQValueComputed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QValueSortColumn {
                get {
                    return this.columnQValueSort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeRetentionTimeColumn {
                get {
                    return this.columnRelativeRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ResponseRatioColumn {
                get {
                    return this.columnResponseRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeDifferenceColumn {
                get {
                    return this.columnRetentionTimeDifference;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RetentionTimeDifferenceKeyColumn {
                get {
                    return this.columnRetentionTimeDifferenceKey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleRSDColumn {
                get {
                    return this.columnSampleRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedGroupRetentionTimeColumn {
                get {
                    return this.columnSelectedGroupRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedTargetRetentionTimeColumn {
                get {
                    return this.columnSelectedTargetRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SignalToNoiseRatioColumn {
                get {
                    return this.columnSignalToNoiseRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SurrogatePercentRecoveryColumn {
                get {
                    return this.columnSurrogatePercentRecovery;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SymmetryColumn {
                get {
                    return this.columnSymmetry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetResponseColumn {
                get {
                    return this.columnTargetResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserCustomCalculationColumn {
                get {
                    return this.columnUserCustomCalculation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow this[int index] {
                get {
                    return ((PeakRow)(this.Rows[index]));
                }
            }
            
            public event PeakRowChangeEventHandler PeakRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.peakRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.peakRowChanging -= value;
                }
            }
            
            public event PeakRowChangeEventHandler PeakRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.peakRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.peakRowChanged -= value;
                }
            }
            
            public event PeakRowChangeEventHandler PeakRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.peakRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.peakRowDeleting -= value;
                }
            }
            
            public event PeakRowChangeEventHandler PeakRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.peakRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.peakRowDeleted -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPeakRow(PeakRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow AddPeakRow(short BatchID, short SampleID, short CompoundID, short PeakID, double Accuracy, double Area, double AreaCorrectionResponse, string BaselineDraw, double BaselineEnd, double BaselineStandardDeviation, double BaselineStart, double CalculatedConcentration, string EstimatedConcentration, double FinalConcentration, double FullWidthHalfMaximum, int GroupNumber, double Height, double IntegrationEndTime, string IntegrationMetricQualityFlags, string IntegrationQualityMetric, double IntegrationStartTime, double ISTDConcentrationRatio, double ISTDResponsePercentDeviation, double ISTDResponseRatio, bool ManuallyIntegrated, double MassAccuracy, double MatrixSpikePercentDeviation, double MatrixSpikePercentRecovery, double Noise, string OutlierAccuracy, string OutlierBelowLimitOfDetection, string OutlierBelowLimitOfQuantitation, string OutlierBlankConcentrationOutsideLimit, string OutlierCCISTDResponseRatio, string OutlierCCResponseRatio, string OutlierCCRetentionTime, string OutlierFullWidthHalfMaximum, string OutlierIntegrationQualityMetric, string OutlierISTDResponse, string OutlierISTDResponsePercentDeviation, string OutlierMassAccuracy, string OutlierMatrixSpikeGroupRecovery, string OutlierMatrixSpikeOutOfLimits, string OutlierMatrixSpikeOutsidePercentDeviation, string OutlierMatrixSpikePercentRecovery, string OutlierOutOfCalibrationRange, string OutlierPurity, string OutlierQCOutOfLimits, string OutlierQCOutsideRSD, string OutlierRelativeRetentionTime, string OutlierRetentionTime, string OutlierSampleAmountOutOfLimits, string OutlierSampleOutsideRSD, string OutlierSignalToNoiseRatioBelowLimit, string OutlierSurrogateOutOfLimits, string OutlierSurrogatePercentRecovery, string OutlierSymmetry, double Purity, int QValueComputed, int QValueSort, double RelativeRetentionTime, double ResponseRatio, double RetentionTime, double RetentionTimeDifference, int RetentionTimeDifferenceKey, double SampleRSD, double SelectedGroupRetentionTime, double SelectedTargetRetentionTime, double SignalToNoiseRatio, double SurrogatePercentRecovery, double Symmetry, double TargetResponse, double UserCustomCalculation, double Width) {
                PeakRow rowPeakRow = ((PeakRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        PeakID,
                        Accuracy,
                        Area,
                        AreaCorrectionResponse,
                        BaselineDraw,
                        BaselineEnd,
                        BaselineStandardDeviation,
                        BaselineStart,
                        CalculatedConcentration,
                        EstimatedConcentration,
                        FinalConcentration,
                        FullWidthHalfMaximum,
                        GroupNumber,
                        Height,
                        IntegrationEndTime,
                        IntegrationMetricQualityFlags,
                        IntegrationQualityMetric,
                        IntegrationStartTime,
                        ISTDConcentrationRatio,
                        ISTDResponsePercentDeviation,
                        ISTDResponseRatio,
                        ManuallyIntegrated,
                        MassAccuracy,
                        MatrixSpikePercentDeviation,
                        MatrixSpikePercentRecovery,
                        Noise,
                        OutlierAccuracy,
                        OutlierBelowLimitOfDetection,
                        OutlierBelowLimitOfQuantitation,
                        OutlierBlankConcentrationOutsideLimit,
                        OutlierCCISTDResponseRatio,
                        OutlierCCResponseRatio,
                        OutlierCCRetentionTime,
                        OutlierFullWidthHalfMaximum,
                        OutlierIntegrationQualityMetric,
                        OutlierISTDResponse,
                        OutlierISTDResponsePercentDeviation,
                        OutlierMassAccuracy,
                        OutlierMatrixSpikeGroupRecovery,
                        OutlierMatrixSpikeOutOfLimits,
                        OutlierMatrixSpikeOutsidePercentDeviation,
                        OutlierMatrixSpikePercentRecovery,
                        OutlierOutOfCalibrationRange,
                        OutlierPurity,
                        OutlierQCOutOfLimits,
                        OutlierQCOutsideRSD,
                        OutlierRelativeRetentionTime,
                        OutlierRetentionTime,
                        OutlierSampleAmountOutOfLimits,
                        OutlierSampleOutsideRSD,
                        OutlierSignalToNoiseRatioBelowLimit,
                        OutlierSurrogateOutOfLimits,
                        OutlierSurrogatePercentRecovery,
                        OutlierSymmetry,
                        Purity,
                        QValueComputed,
                        QValueSort,
                        RelativeRetentionTime,
                        ResponseRatio,
                        RetentionTime,
                        RetentionTimeDifference,
                        RetentionTimeDifferenceKey,
                        SampleRSD,
                        SelectedGroupRetentionTime,
                        SelectedTargetRetentionTime,
                        SignalToNoiseRatio,
                        SurrogatePercentRecovery,
                        Symmetry,
                        TargetResponse,
                        UserCustomCalculation,
                        Width};
                rowPeakRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPeakRow);
                return rowPeakRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow FindByBatchIDSampleIDCompoundIDPeakID(short BatchID, short SampleID, short CompoundID, short PeakID) {
                return ((PeakRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            PeakID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PeakDataTable cln = ((PeakDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PeakDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnAccuracy = base.Columns["Accuracy"];
                this.columnArea = base.Columns["Area"];
                this.columnAreaCorrectionResponse = base.Columns["AreaCorrectionResponse"];
                this.columnBaselineDraw = base.Columns["BaselineDraw"];
                this.columnBaselineEnd = base.Columns["BaselineEnd"];
                this.columnBaselineStandardDeviation = base.Columns["BaselineStandardDeviation"];
                this.columnBaselineStart = base.Columns["BaselineStart"];
                this.columnCalculatedConcentration = base.Columns["CalculatedConcentration"];
                this.columnEstimatedConcentration = base.Columns["EstimatedConcentration"];
                this.columnFinalConcentration = base.Columns["FinalConcentration"];
                this.columnFullWidthHalfMaximum = base.Columns["FullWidthHalfMaximum"];
                this.columnGroupNumber = base.Columns["GroupNumber"];
                this.columnHeight = base.Columns["Height"];
                this.columnIntegrationEndTime = base.Columns["IntegrationEndTime"];
                this.columnIntegrationMetricQualityFlags = base.Columns["IntegrationMetricQualityFlags"];
                this.columnIntegrationQualityMetric = base.Columns["IntegrationQualityMetric"];
                this.columnIntegrationStartTime = base.Columns["IntegrationStartTime"];
                this.columnISTDConcentrationRatio = base.Columns["ISTDConcentrationRatio"];
                this.columnISTDResponsePercentDeviation = base.Columns["ISTDResponsePercentDeviation"];
                this.columnISTDResponseRatio = base.Columns["ISTDResponseRatio"];
                this.columnManuallyIntegrated = base.Columns["ManuallyIntegrated"];
                this.columnMassAccuracy = base.Columns["MassAccuracy"];
                this.columnMatrixSpikePercentDeviation = base.Columns["MatrixSpikePercentDeviation"];
                this.columnMatrixSpikePercentRecovery = base.Columns["MatrixSpikePercentRecovery"];
                this.columnNoise = base.Columns["Noise"];
                this.columnOutlierAccuracy = base.Columns["OutlierAccuracy"];
                this.columnOutlierBelowLimitOfDetection = base.Columns["OutlierBelowLimitOfDetection"];
                this.columnOutlierBelowLimitOfQuantitation = base.Columns["OutlierBelowLimitOfQuantitation"];
                this.columnOutlierBlankConcentrationOutsideLimit = base.Columns["OutlierBlankConcentrationOutsideLimit"];
                this.columnOutlierCCISTDResponseRatio = base.Columns["OutlierCCISTDResponseRatio"];
                this.columnOutlierCCResponseRatio = base.Columns["OutlierCCResponseRatio"];
                this.columnOutlierCCRetentionTime = base.Columns["OutlierCCRetentionTime"];
                this.columnOutlierFullWidthHalfMaximum = base.Columns["OutlierFullWidthHalfMaximum"];
                this.columnOutlierIntegrationQualityMetric = base.Columns["OutlierIntegrationQualityMetric"];
                this.columnOutlierISTDResponse = base.Columns["OutlierISTDResponse"];
                this.columnOutlierISTDResponsePercentDeviation = base.Columns["OutlierISTDResponsePercentDeviation"];
                this.columnOutlierMassAccuracy = base.Columns["OutlierMassAccuracy"];
                this.columnOutlierMatrixSpikeGroupRecovery = base.Columns["OutlierMatrixSpikeGroupRecovery"];
                this.columnOutlierMatrixSpikeOutOfLimits = base.Columns["OutlierMatrixSpikeOutOfLimits"];
                this.columnOutlierMatrixSpikeOutsidePercentDeviation = base.Columns["OutlierMatrixSpikeOutsidePercentDeviation"];
                this.columnOutlierMatrixSpikePercentRecovery = base.Columns["OutlierMatrixSpikePercentRecovery"];
                this.columnOutlierOutOfCalibrationRange = base.Columns["OutlierOutOfCalibrationRange"];
                this.columnOutlierPurity = base.Columns["OutlierPurity"];
                this.columnOutlierQCOutOfLimits = base.Columns["OutlierQCOutOfLimits"];
                this.columnOutlierQCOutsideRSD = base.Columns["OutlierQCOutsideRSD"];
                this.columnOutlierRelativeRetentionTime = base.Columns["OutlierRelativeRetentionTime"];
                this.columnOutlierRetentionTime = base.Columns["OutlierRetentionTime"];
                this.columnOutlierSampleAmountOutOfLimits = base.Columns["OutlierSampleAmountOutOfLimits"];
                this.columnOutlierSampleOutsideRSD = base.Columns["OutlierSampleOutsideRSD"];
                this.columnOutlierSignalToNoiseRatioBelowLimit = base.Columns["OutlierSignalToNoiseRatioBelowLimit"];
                this.columnOutlierSurrogateOutOfLimits = base.Columns["OutlierSurrogateOutOfLimits"];
                this.columnOutlierSurrogatePercentRecovery = base.Columns["OutlierSurrogatePercentRecovery"];
                this.columnOutlierSymmetry = base.Columns["OutlierSymmetry"];
                this.columnPurity = base.Columns["Purity"];
                this.columnQValueComputed = base.Columns["QValueComputed"];
                this.columnQValueSort = base.Columns["QValueSort"];
                this.columnRelativeRetentionTime = base.Columns["RelativeRetentionTime"];
                this.columnResponseRatio = base.Columns["ResponseRatio"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnRetentionTimeDifference = base.Columns["RetentionTimeDifference"];
                this.columnRetentionTimeDifferenceKey = base.Columns["RetentionTimeDifferenceKey"];
                this.columnSampleRSD = base.Columns["SampleRSD"];
                this.columnSelectedGroupRetentionTime = base.Columns["SelectedGroupRetentionTime"];
                this.columnSelectedTargetRetentionTime = base.Columns["SelectedTargetRetentionTime"];
                this.columnSignalToNoiseRatio = base.Columns["SignalToNoiseRatio"];
                this.columnSurrogatePercentRecovery = base.Columns["SurrogatePercentRecovery"];
                this.columnSymmetry = base.Columns["Symmetry"];
                this.columnTargetResponse = base.Columns["TargetResponse"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
                this.columnWidth = base.Columns["Width"];
            }
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
                
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
				
        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;
                        
            private bool m_columnEventsDisabled = false;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AccuracyChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AccuracyChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionResponseChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaCorrectionResponseChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineDrawChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineDrawChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineEndChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineEndChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStartChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStartChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CalculatedConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CalculatedConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _EstimatedConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _EstimatedConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FinalConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FinalConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _GroupNumberChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _GroupNumberChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _HeightChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _HeightChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDConcentrationRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponsePercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponsePercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDResponseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MassAccuracyChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierAccuracyChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierAccuracyChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfDetectionChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfDetectionChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfQuantitationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfQuantitationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierBlankConcentrationOutsideLimitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierBlankConcentrationOutsideLimitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCISTDResponseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCISTDResponseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCResponseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCResponseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierCCRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierFullWidthHalfMaximumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierFullWidthHalfMaximumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierIntegrationQualityMetricChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierIntegrationQualityMetricChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponseChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponseChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponsePercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierISTDResponsePercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMassAccuracyChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMassAccuracyChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeGroupRecoveryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeGroupRecoveryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutOfLimitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutOfLimitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutsidePercentDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutsidePercentDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikePercentRecoveryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikePercentRecoveryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierOutOfCalibrationRangeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierOutOfCalibrationRangeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierPurityChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierPurityChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutOfLimitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutOfLimitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutsideRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQCOutsideRSDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierRelativeRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleAmountOutOfLimitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleAmountOutOfLimitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleOutsideRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSampleOutsideRSDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSignalToNoiseRatioBelowLimitChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSignalToNoiseRatioBelowLimitChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogateOutOfLimitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogateOutOfLimitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogatePercentRecoveryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSurrogatePercentRecoveryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSymmetryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierSymmetryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PurityChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PurityChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QValueComputedChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QValueComputedChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QValueSortChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QValueSortChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ResponseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ResponseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceKeyChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceKeyChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleRSDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SelectedGroupRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SelectedGroupRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SelectedTargetRetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SelectedTargetRetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _TargetResponseChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _TargetResponseChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _WidthChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _WidthChanged;
                        
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnPeakID;
            
            private global::System.Data.DataColumn columnAccuracy;
            
            private global::System.Data.DataColumn columnArea;
            
            private global::System.Data.DataColumn columnAreaCorrectionResponse;
            
            private global::System.Data.DataColumn columnBaselineDraw;
            
            private global::System.Data.DataColumn columnBaselineEnd;
            
            private global::System.Data.DataColumn columnBaselineStandardDeviation;
            
            private global::System.Data.DataColumn columnBaselineStart;
            
            private global::System.Data.DataColumn columnCalculatedConcentration;
            
            private global::System.Data.DataColumn columnEstimatedConcentration;
            
            private global::System.Data.DataColumn columnFinalConcentration;
            
            private global::System.Data.DataColumn columnFullWidthHalfMaximum;
            
            private global::System.Data.DataColumn columnGroupNumber;
            
            private global::System.Data.DataColumn columnHeight;
            
            private global::System.Data.DataColumn columnIntegrationEndTime;
            
            private global::System.Data.DataColumn columnIntegrationMetricQualityFlags;
            
            private global::System.Data.DataColumn columnIntegrationQualityMetric;
            
            private global::System.Data.DataColumn columnIntegrationStartTime;
            
            private global::System.Data.DataColumn columnISTDConcentrationRatio;
            
            private global::System.Data.DataColumn columnISTDResponsePercentDeviation;
            
            private global::System.Data.DataColumn columnISTDResponseRatio;
            
            private global::System.Data.DataColumn columnManuallyIntegrated;
            
            private global::System.Data.DataColumn columnMassAccuracy;
            
            private global::System.Data.DataColumn columnMatrixSpikePercentDeviation;
            
            private global::System.Data.DataColumn columnMatrixSpikePercentRecovery;
            
            private global::System.Data.DataColumn columnNoise;
            
            private global::System.Data.DataColumn columnOutlierAccuracy;
            
            private global::System.Data.DataColumn columnOutlierBelowLimitOfDetection;
            
            private global::System.Data.DataColumn columnOutlierBelowLimitOfQuantitation;
            
            private global::System.Data.DataColumn columnOutlierBlankConcentrationOutsideLimit;
            
            private global::System.Data.DataColumn columnOutlierCCISTDResponseRatio;
            
            private global::System.Data.DataColumn columnOutlierCCResponseRatio;
            
            private global::System.Data.DataColumn columnOutlierCCRetentionTime;
            
            private global::System.Data.DataColumn columnOutlierFullWidthHalfMaximum;
            
            private global::System.Data.DataColumn columnOutlierIntegrationQualityMetric;
            
            private global::System.Data.DataColumn columnOutlierISTDResponse;
            
            private global::System.Data.DataColumn columnOutlierISTDResponsePercentDeviation;
            
            private global::System.Data.DataColumn columnOutlierMassAccuracy;
            
            private global::System.Data.DataColumn columnOutlierMatrixSpikeGroupRecovery;
            
            private global::System.Data.DataColumn columnOutlierMatrixSpikeOutOfLimits;
            
            private global::System.Data.DataColumn columnOutlierMatrixSpikeOutsidePercentDeviation;
            
            private global::System.Data.DataColumn columnOutlierMatrixSpikePercentRecovery;
            
            private global::System.Data.DataColumn columnOutlierOutOfCalibrationRange;
            
            private global::System.Data.DataColumn columnOutlierPurity;
            
            private global::System.Data.DataColumn columnOutlierQCOutOfLimits;
            
            private global::System.Data.DataColumn columnOutlierQCOutsideRSD;
            
            private global::System.Data.DataColumn columnOutlierRelativeRetentionTime;
            
            private global::System.Data.DataColumn columnOutlierRetentionTime;
            
            private global::System.Data.DataColumn columnOutlierSampleAmountOutOfLimits;
            
            private global::System.Data.DataColumn columnOutlierSampleOutsideRSD;
            
            private global::System.Data.DataColumn columnOutlierSignalToNoiseRatioBelowLimit;
            
            private global::System.Data.DataColumn columnOutlierSurrogateOutOfLimits;
            
            private global::System.Data.DataColumn columnOutlierSurrogatePercentRecovery;
            
            private global::System.Data.DataColumn columnOutlierSymmetry;
            
            private global::System.Data.DataColumn columnPurity;
            
            private global::System.Data.DataColumn columnQValueComputed;
            
            private global::System.Data.DataColumn columnQValueSort;
            
            private global::System.Data.DataColumn columnRelativeRetentionTime;
            
            private global::System.Data.DataColumn columnResponseRatio;
            
            private global::System.Data.DataColumn columnRetentionTime;
            
            private global::System.Data.DataColumn columnRetentionTimeDifference;
            
            private global::System.Data.DataColumn columnRetentionTimeDifferenceKey;
            
            private global::System.Data.DataColumn columnSampleRSD;
            
            private global::System.Data.DataColumn columnSelectedGroupRetentionTime;
            
            private global::System.Data.DataColumn columnSelectedTargetRetentionTime;
            
            private global::System.Data.DataColumn columnSignalToNoiseRatio;
            
            private global::System.Data.DataColumn columnSurrogatePercentRecovery;
            
            private global::System.Data.DataColumn columnSymmetry;
            
            private global::System.Data.DataColumn columnTargetResponse;
            
            private global::System.Data.DataColumn columnUserCustomCalculation;
            
            private global::System.Data.DataColumn columnWidth;
            
            private PeakRowChangeEventHandler peakRowChanging;
            
            private PeakRowChangeEventHandler peakRowChanged;
            
            private PeakRowChangeEventHandler peakRowDeleting;
            
            private PeakRowChangeEventHandler peakRowDeleted;
            
            public bool ColumnEventsDisabled {
                get {
                    return m_columnEventsDisabled;
                }
                set {
                    m_columnEventsDisabled = value;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BatchID' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BatchID' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged -= value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'SampleID' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging -= value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'SampleID' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged -= value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'CompoundID' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging += value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
                remove {
                    this._CompoundIDChanging -= value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'CompoundID' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged += value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
                remove {
                    this._CompoundIDChanged -= value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'PeakID' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler PeakIDChanging {
                add {
                    this._PeakIDChanging += value;
                    _changingDelegateTable["PeakID"] = _PeakIDChanging;
                }
                remove {
                    this._PeakIDChanging -= value;
                    _changingDelegateTable["PeakID"] = _PeakIDChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'PeakID' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler PeakIDChanged {
                add {
                    this._PeakIDChanged += value;
                    _changedDelegateTable["PeakID"] = _PeakIDChanged;
                }
                remove {
                    this._PeakIDChanged -= value;
                    _changedDelegateTable["PeakID"] = _PeakIDChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'Accuracy' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler AccuracyChanging {
                add {
                    this._AccuracyChanging += value;
                    _changingDelegateTable["Accuracy"] = _AccuracyChanging;
                }
                remove {
                    this._AccuracyChanging -= value;
                    _changingDelegateTable["Accuracy"] = _AccuracyChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'Accuracy' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler AccuracyChanged {
                add {
                    this._AccuracyChanged += value;
                    _changedDelegateTable["Accuracy"] = _AccuracyChanged;
                }
                remove {
                    this._AccuracyChanged -= value;
                    _changedDelegateTable["Accuracy"] = _AccuracyChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'Area' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler AreaChanging {
                add {
                    this._AreaChanging += value;
                    _changingDelegateTable["Area"] = _AreaChanging;
                }
                remove {
                    this._AreaChanging -= value;
                    _changingDelegateTable["Area"] = _AreaChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'Area' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler AreaChanged {
                add {
                    this._AreaChanged += value;
                    _changedDelegateTable["Area"] = _AreaChanged;
                }
                remove {
                    this._AreaChanged -= value;
                    _changedDelegateTable["Area"] = _AreaChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'AreaCorrectionResponse' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionResponseChanging {
                add {
                    this._AreaCorrectionResponseChanging += value;
                    _changingDelegateTable["AreaCorrectionResponse"] = _AreaCorrectionResponseChanging;
                }
                remove {
                    this._AreaCorrectionResponseChanging -= value;
                    _changingDelegateTable["AreaCorrectionResponse"] = _AreaCorrectionResponseChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'AreaCorrectionResponse' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionResponseChanged {
                add {
                    this._AreaCorrectionResponseChanged += value;
                    _changedDelegateTable["AreaCorrectionResponse"] = _AreaCorrectionResponseChanged;
                }
                remove {
                    this._AreaCorrectionResponseChanged -= value;
                    _changedDelegateTable["AreaCorrectionResponse"] = _AreaCorrectionResponseChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineDraw' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineDrawChanging {
                add {
                    this._BaselineDrawChanging += value;
                    _changingDelegateTable["BaselineDraw"] = _BaselineDrawChanging;
                }
                remove {
                    this._BaselineDrawChanging -= value;
                    _changingDelegateTable["BaselineDraw"] = _BaselineDrawChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineDraw' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineDrawChanged {
                add {
                    this._BaselineDrawChanged += value;
                    _changedDelegateTable["BaselineDraw"] = _BaselineDrawChanged;
                }
                remove {
                    this._BaselineDrawChanged -= value;
                    _changedDelegateTable["BaselineDraw"] = _BaselineDrawChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineEnd' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanging {
                add {
                    this._BaselineEndChanging += value;
                    _changingDelegateTable["BaselineEnd"] = _BaselineEndChanging;
                }
                remove {
                    this._BaselineEndChanging -= value;
                    _changingDelegateTable["BaselineEnd"] = _BaselineEndChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineEnd' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanged {
                add {
                    this._BaselineEndChanged += value;
                    _changedDelegateTable["BaselineEnd"] = _BaselineEndChanged;
                }
                remove {
                    this._BaselineEndChanged -= value;
                    _changedDelegateTable["BaselineEnd"] = _BaselineEndChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineStandardDeviation' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanging {
                add {
                    this._BaselineStandardDeviationChanging += value;
                    _changingDelegateTable["BaselineStandardDeviation"] = _BaselineStandardDeviationChanging;
                }
                remove {
                    this._BaselineStandardDeviationChanging -= value;
                    _changingDelegateTable["BaselineStandardDeviation"] = _BaselineStandardDeviationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineStandardDeviation' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanged {
                add {
                    this._BaselineStandardDeviationChanged += value;
                    _changedDelegateTable["BaselineStandardDeviation"] = _BaselineStandardDeviationChanged;
                }
                remove {
                    this._BaselineStandardDeviationChanged -= value;
                    _changedDelegateTable["BaselineStandardDeviation"] = _BaselineStandardDeviationChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineStart' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanging {
                add {
                    this._BaselineStartChanging += value;
                    _changingDelegateTable["BaselineStart"] = _BaselineStartChanging;
                }
                remove {
                    this._BaselineStartChanging -= value;
                    _changingDelegateTable["BaselineStart"] = _BaselineStartChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'BaselineStart' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanged {
                add {
                    this._BaselineStartChanged += value;
                    _changedDelegateTable["BaselineStart"] = _BaselineStartChanged;
                }
                remove {
                    this._BaselineStartChanged -= value;
                    _changedDelegateTable["BaselineStart"] = _BaselineStartChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'CalculatedConcentration' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler CalculatedConcentrationChanging {
                add {
                    this._CalculatedConcentrationChanging += value;
                    _changingDelegateTable["CalculatedConcentration"] = _CalculatedConcentrationChanging;
                }
                remove {
                    this._CalculatedConcentrationChanging -= value;
                    _changingDelegateTable["CalculatedConcentration"] = _CalculatedConcentrationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'CalculatedConcentration' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler CalculatedConcentrationChanged {
                add {
                    this._CalculatedConcentrationChanged += value;
                    _changedDelegateTable["CalculatedConcentration"] = _CalculatedConcentrationChanged;
                }
                remove {
                    this._CalculatedConcentrationChanged -= value;
                    _changedDelegateTable["CalculatedConcentration"] = _CalculatedConcentrationChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'EstimatedConcentration' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler EstimatedConcentrationChanging {
                add {
                    this._EstimatedConcentrationChanging += value;
                    _changingDelegateTable["EstimatedConcentration"] = _EstimatedConcentrationChanging;
                }
                remove {
                    this._EstimatedConcentrationChanging -= value;
                    _changingDelegateTable["EstimatedConcentration"] = _EstimatedConcentrationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'EstimatedConcentration' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler EstimatedConcentrationChanged {
                add {
                    this._EstimatedConcentrationChanged += value;
                    _changedDelegateTable["EstimatedConcentration"] = _EstimatedConcentrationChanged;
                }
                remove {
                    this._EstimatedConcentrationChanged -= value;
                    _changedDelegateTable["EstimatedConcentration"] = _EstimatedConcentrationChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'FinalConcentration' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler FinalConcentrationChanging {
                add {
                    this._FinalConcentrationChanging += value;
                    _changingDelegateTable["FinalConcentration"] = _FinalConcentrationChanging;
                }
                remove {
                    this._FinalConcentrationChanging -= value;
                    _changingDelegateTable["FinalConcentration"] = _FinalConcentrationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'FinalConcentration' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler FinalConcentrationChanged {
                add {
                    this._FinalConcentrationChanged += value;
                    _changedDelegateTable["FinalConcentration"] = _FinalConcentrationChanged;
                }
                remove {
                    this._FinalConcentrationChanged -= value;
                    _changedDelegateTable["FinalConcentration"] = _FinalConcentrationChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'FullWidthHalfMaximum' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanging {
                add {
                    this._FullWidthHalfMaximumChanging += value;
                    _changingDelegateTable["FullWidthHalfMaximum"] = _FullWidthHalfMaximumChanging;
                }
                remove {
                    this._FullWidthHalfMaximumChanging -= value;
                    _changingDelegateTable["FullWidthHalfMaximum"] = _FullWidthHalfMaximumChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'FullWidthHalfMaximum' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanged {
                add {
                    this._FullWidthHalfMaximumChanged += value;
                    _changedDelegateTable["FullWidthHalfMaximum"] = _FullWidthHalfMaximumChanged;
                }
                remove {
                    this._FullWidthHalfMaximumChanged -= value;
                    _changedDelegateTable["FullWidthHalfMaximum"] = _FullWidthHalfMaximumChanged;
                    
                }
            }
            
            /// <summary>
            ///Occurs when the column 'GroupNumber' is changing.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler GroupNumberChanging {
                add {
                    this._GroupNumberChanging += value;
                    _changingDelegateTable["GroupNumber"] = _GroupNumberChanging;
                }
                remove {
                    this._GroupNumberChanging -= value;
                    _changingDelegateTable["GroupNumber"] = _GroupNumberChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the column 'GroupNumber' has been changed.
            ///</summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event global::System.Data.DataColumnChangeEventHandler GroupNumberChanged {
                add {
                    this._GroupNumberChanged += value;
                    _changedDelegateTable["GroupNumber"] = _GroupNumberChanged;
                }
                remove {
                    this._GroupNumberChanged -= value;
                    _changedDelegateTable["GroupNumber"] = _GroupNumberChanged;
                    
                }
            }
        }
    }
}

#pragma warning restore 1591

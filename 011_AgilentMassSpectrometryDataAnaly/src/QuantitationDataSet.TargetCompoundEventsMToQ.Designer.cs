#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {

            public event System.Data.DataColumnChangeEventHandler MaximumPercentResidualChanging {
                add {
                    this._MaximumPercentResidualChanging += value;
                    _changingDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanging;
                }
                remove {
                    this._MaximumPercentResidualChanging -= value;
                    _changingDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MaximumPercentResidualChanged {
                add {
                    this._MaximumPercentResidualChanged += value;
                    _changedDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanged;
                }
                remove {
                    this._MaximumPercentResidualChanged -= value;
                    _changedDelegateTable["MaximumPercentResidual"] = _MaximumPercentResidualChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MethodDetectionLimitChanging {
                add {
                    this._MethodDetectionLimitChanging += value;
                    _changingDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanging;
                }
                remove {
                    this._MethodDetectionLimitChanging -= value;
                    _changingDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MethodDetectionLimitChanged {
                add {
                    this._MethodDetectionLimitChanged += value;
                    _changedDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanged;
                }
                remove {
                    this._MethodDetectionLimitChanged -= value;
                    _changedDelegateTable["MethodDetectionLimit"] = _MethodDetectionLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MinimumAverageResponseFactorChanging {
                add {
                    this._MinimumAverageResponseFactorChanging += value;
                    _changingDelegateTable["MinimumAverageResponseFactor"] = _MinimumAverageResponseFactorChanging;
                }
                remove {
                    this._MinimumAverageResponseFactorChanging -= value;
                    _changingDelegateTable["MinimumAverageResponseFactor"] = _MinimumAverageResponseFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumAverageResponseFactorChanged {
                add {
                    this._MinimumAverageResponseFactorChanged += value;
                    _changedDelegateTable["MinimumAverageResponseFactor"] = _MinimumAverageResponseFactorChanged;
                }
                remove {
                    this._MinimumAverageResponseFactorChanged -= value;
                    _changedDelegateTable["MinimumAverageResponseFactor"] = _MinimumAverageResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumCCRelativeResponseFactorChanging {
                add {
                    this._MinimumCCRelativeResponseFactorChanging += value;
                    _changingDelegateTable["MinimumCCRelativeResponseFactor"] = _MinimumCCRelativeResponseFactorChanging;
                }
                remove {
                    this._MinimumCCRelativeResponseFactorChanging -= value;
                    _changingDelegateTable["MinimumCCRelativeResponseFactor"] = _MinimumCCRelativeResponseFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumCCRelativeResponseFactorChanged {
                add {
                    this._MinimumCCRelativeResponseFactorChanged += value;
                    _changedDelegateTable["MinimumCCRelativeResponseFactor"] = _MinimumCCRelativeResponseFactorChanged;
                }
                remove {
                    this._MinimumCCRelativeResponseFactorChanged -= value;
                    _changedDelegateTable["MinimumCCRelativeResponseFactor"] = _MinimumCCRelativeResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumPercentPurityChanging {
                add {
                    this._MinimumPercentPurityChanging += value;
                    _changingDelegateTable["MinimumPercentPurity"] = _MinimumPercentPurityChanging;
                }
                remove {
                    this._MinimumPercentPurityChanging -= value;
                    _changingDelegateTable["MinimumPercentPurity"] = _MinimumPercentPurityChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MinimumPercentPurityChanged {
                add {
                    this._MinimumPercentPurityChanged += value;
                    _changedDelegateTable["MinimumPercentPurity"] = _MinimumPercentPurityChanged;
                }
                remove {
                    this._MinimumPercentPurityChanged -= value;
                    _changedDelegateTable["MinimumPercentPurity"] = _MinimumPercentPurityChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MinimumSignalToNoiseRatioChanging {
                add {
                    this._MinimumSignalToNoiseRatioChanging += value;
                    _changingDelegateTable["MinimumSignalToNoiseRatio"] = _MinimumSignalToNoiseRatioChanging;
                }
                remove {
                    this._MinimumSignalToNoiseRatioChanging -= value;
                    _changingDelegateTable["MinimumSignalToNoiseRatio"] = _MinimumSignalToNoiseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MinimumSignalToNoiseRatioChanged {
                add {
                    this._MinimumSignalToNoiseRatioChanged += value;
                    _changedDelegateTable["MinimumSignalToNoiseRatio"] = _MinimumSignalToNoiseRatioChanged;
                }
                remove {
                    this._MinimumSignalToNoiseRatioChanged -= value;
                    _changedDelegateTable["MinimumSignalToNoiseRatio"] = _MinimumSignalToNoiseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MultiplierChanging {
                add {
                    this._MultiplierChanging += value;
                    _changingDelegateTable["Multiplier"] = _MultiplierChanging;
                }
                remove {
                    this._MultiplierChanging -= value;
                    _changingDelegateTable["Multiplier"] = _MultiplierChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MultiplierChanged {
                add {
                    this._MultiplierChanged += value;
                    _changedDelegateTable["Multiplier"] = _MultiplierChanged;
                }
                remove {
                    this._MultiplierChanged -= value;
                    _changedDelegateTable["Multiplier"] = _MultiplierChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    this._MZChanging += value;
                    _changingDelegateTable["MZ"] = _MZChanging;
                }
                remove {
                    this._MZChanging -= value;
                    _changingDelegateTable["MZ"] = _MZChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged += value;
                    _changedDelegateTable["MZ"] = _MZChanged;
                }
                remove {
                    this._MZChanged -= value;
                    _changedDelegateTable["MZ"] = _MZChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanging {
                add {
                    this._MZExtractionWindowFilterLeftChanging += value;
                    _changingDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanging;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanging -= value;
                    _changingDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanged {
                add {
                    this._MZExtractionWindowFilterLeftChanged += value;
                    _changedDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanged;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanged -= value;
                    _changedDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanging {
                add {
                    this._MZExtractionWindowFilterRightChanging += value;
                    _changingDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanging;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanging -= value;
                    _changingDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanged {
                add {
                    this._MZExtractionWindowFilterRightChanged += value;
                    _changedDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanged;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanged -= value;
                    _changedDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanging {
                add {
                    this._MZExtractionWindowUnitsChanging += value;
                    _changingDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanging;
                }
                remove {
                    this._MZExtractionWindowUnitsChanging -= value;
                    _changingDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanged {
                add {
                    this._MZExtractionWindowUnitsChanged += value;
                    _changedDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanged;
                }
                remove {
                    this._MZExtractionWindowUnitsChanged -= value;
                    _changedDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler MZScanRangeHighChanging {
                add {
                    this._MZScanRangeHighChanging += value;
                    _changingDelegateTable["MZScanRangeHigh"] = _MZScanRangeHighChanging;
                }
                remove {
                    this._MZScanRangeHighChanging -= value;
                    _changingDelegateTable["MZScanRangeHigh"] = _MZScanRangeHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZScanRangeHighChanged {
                add {
                    this._MZScanRangeHighChanged += value;
                    _changedDelegateTable["MZScanRangeHigh"] = _MZScanRangeHighChanged;
                }
                remove {
                    this._MZScanRangeHighChanged -= value;
                    _changedDelegateTable["MZScanRangeHigh"] = _MZScanRangeHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZScanRangeLowChanging {
                add {
                    this._MZScanRangeLowChanging += value;
                    _changingDelegateTable["MZScanRangeLow"] = _MZScanRangeLowChanging;
                }
                remove {
                    this._MZScanRangeLowChanging -= value;
                    _changingDelegateTable["MZScanRangeLow"] = _MZScanRangeLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZScanRangeLowChanged {
                add {
                    this._MZScanRangeLowChanged += value;
                    _changedDelegateTable["MZScanRangeLow"] = _MZScanRangeLowChanged;
                }
                remove {
                    this._MZScanRangeLowChanged -= value;
                    _changedDelegateTable["MZScanRangeLow"] = _MZScanRangeLowChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NeutralLossGainChanging {
                add {
                    this._NeutralLossGainChanging += value;
                    _changingDelegateTable["NeutralLossGain"] = _NeutralLossGainChanging;
                }
                remove {
                    this._NeutralLossGainChanging -= value;
                    _changingDelegateTable["NeutralLossGain"] = _NeutralLossGainChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NeutralLossGainChanged {
                add {
                    this._NeutralLossGainChanged += value;
                    _changedDelegateTable["NeutralLossGain"] = _NeutralLossGainChanged;
                }
                remove {
                    this._NeutralLossGainChanged -= value;
                    _changedDelegateTable["NeutralLossGain"] = _NeutralLossGainChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseAlgorithmTypeChanging {
                add {
                    this._NoiseAlgorithmTypeChanging += value;
                    _changingDelegateTable["NoiseAlgorithmType"] = _NoiseAlgorithmTypeChanging;
                }
                remove {
                    this._NoiseAlgorithmTypeChanging -= value;
                    _changingDelegateTable["NoiseAlgorithmType"] = _NoiseAlgorithmTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseAlgorithmTypeChanged {
                add {
                    this._NoiseAlgorithmTypeChanged += value;
                    _changedDelegateTable["NoiseAlgorithmType"] = _NoiseAlgorithmTypeChanged;
                }
                remove {
                    this._NoiseAlgorithmTypeChanged -= value;
                    _changedDelegateTable["NoiseAlgorithmType"] = _NoiseAlgorithmTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseRegionsChanging {
                add {
                    this._NoiseRegionsChanging += value;
                    _changingDelegateTable["NoiseRegions"] = _NoiseRegionsChanging;
                }
                remove {
                    this._NoiseRegionsChanging -= value;
                    _changingDelegateTable["NoiseRegions"] = _NoiseRegionsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseRegionsChanged {
                add {
                    this._NoiseRegionsChanged += value;
                    _changedDelegateTable["NoiseRegions"] = _NoiseRegionsChanged;
                }
                remove {
                    this._NoiseRegionsChanged -= value;
                    _changedDelegateTable["NoiseRegions"] = _NoiseRegionsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseStandardDeviationMultiplierChanging {
                add {
                    this._NoiseStandardDeviationMultiplierChanging += value;
                    _changingDelegateTable["NoiseStandardDeviationMultiplier"] = _NoiseStandardDeviationMultiplierChanging;
                }
                remove {
                    this._NoiseStandardDeviationMultiplierChanging -= value;
                    _changingDelegateTable["NoiseStandardDeviationMultiplier"] = _NoiseStandardDeviationMultiplierChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler NoiseStandardDeviationMultiplierChanged {
                add {
                    this._NoiseStandardDeviationMultiplierChanged += value;
                    _changedDelegateTable["NoiseStandardDeviationMultiplier"] = _NoiseStandardDeviationMultiplierChanged;
                }
                remove {
                    this._NoiseStandardDeviationMultiplierChanged -= value;
                    _changedDelegateTable["NoiseStandardDeviationMultiplier"] = _NoiseStandardDeviationMultiplierChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierAverageResponseFactorChanging {
                add {
                    this._OutlierAverageResponseFactorChanging += value;
                    _changingDelegateTable["OutlierAverageResponseFactor"] = _OutlierAverageResponseFactorChanging;
                }
                remove {
                    this._OutlierAverageResponseFactorChanging -= value;
                    _changingDelegateTable["OutlierAverageResponseFactor"] = _OutlierAverageResponseFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierAverageResponseFactorChanged {
                add {
                    this._OutlierAverageResponseFactorChanged += value;
                    _changedDelegateTable["OutlierAverageResponseFactor"] = _OutlierAverageResponseFactorChanged;
                }
                remove {
                    this._OutlierAverageResponseFactorChanged -= value;
                    _changedDelegateTable["OutlierAverageResponseFactor"] = _OutlierAverageResponseFactorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCAverageResponseFactorChanging {
                add {
                    this._OutlierCCAverageResponseFactorChanging += value;
                    _changingDelegateTable["OutlierCCAverageResponseFactor"] = _OutlierCCAverageResponseFactorChanging;
                }
                remove {
                    this._OutlierCCAverageResponseFactorChanging -= value;
                    _changingDelegateTable["OutlierCCAverageResponseFactor"] = _OutlierCCAverageResponseFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCAverageResponseFactorChanged {
                add {
                    this._OutlierCCAverageResponseFactorChanged += value;
                    _changedDelegateTable["OutlierCCAverageResponseFactor"] = _OutlierCCAverageResponseFactorChanged;
                }
                remove {
                    this._OutlierCCAverageResponseFactorChanged -= value;
                    _changedDelegateTable["OutlierCCAverageResponseFactor"] = _OutlierCCAverageResponseFactorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCRelativeResponseFactorChanging {
                add {
                    this._OutlierCCRelativeResponseFactorChanging += value;
                    _changingDelegateTable["OutlierCCRelativeResponseFactor"] = _OutlierCCRelativeResponseFactorChanging;
                }
                remove {
                    this._OutlierCCRelativeResponseFactorChanging -= value;
                    _changingDelegateTable["OutlierCCRelativeResponseFactor"] = _OutlierCCRelativeResponseFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCRelativeResponseFactorChanged {
                add {
                    this._OutlierCCRelativeResponseFactorChanged += value;
                    _changedDelegateTable["OutlierCCRelativeResponseFactor"] = _OutlierCCRelativeResponseFactorChanged;
                }
                remove {
                    this._OutlierCCRelativeResponseFactorChanged -= value;
                    _changedDelegateTable["OutlierCCRelativeResponseFactor"] = _OutlierCCRelativeResponseFactorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCustomCalculationChanging {
                add {
                    this._OutlierCustomCalculationChanging += value;
                    _changingDelegateTable["OutlierCustomCalculation"] = _OutlierCustomCalculationChanging;
                }
                remove {
                    this._OutlierCustomCalculationChanging -= value;
                    _changingDelegateTable["OutlierCustomCalculation"] = _OutlierCustomCalculationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCustomCalculationChanged {
                add {
                    this._OutlierCustomCalculationChanged += value;
                    _changedDelegateTable["OutlierCustomCalculation"] = _OutlierCustomCalculationChanged;
                }
                remove {
                    this._OutlierCustomCalculationChanged -= value;
                    _changedDelegateTable["OutlierCustomCalculation"] = _OutlierCustomCalculationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierMethodDetectionLimitChanging {
                add {
                    this._OutlierMethodDetectionLimitChanging += value;
                    _changingDelegateTable["OutlierMethodDetectionLimit"] = _OutlierMethodDetectionLimitChanging;
                }
                remove {
                    this._OutlierMethodDetectionLimitChanging -= value;
                    _changingDelegateTable["OutlierMethodDetectionLimit"] = _OutlierMethodDetectionLimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierMethodDetectionLimitChanged {
                add {
                    this._OutlierMethodDetectionLimitChanged += value;
                    _changedDelegateTable["OutlierMethodDetectionLimit"] = _OutlierMethodDetectionLimitChanged;
                }
                remove {
                    this._OutlierMethodDetectionLimitChanged -= value;
                    _changedDelegateTable["OutlierMethodDetectionLimit"] = _OutlierMethodDetectionLimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierMinimumCurveFitR2Changing {
                add {
                    this._OutlierMinimumCurveFitR2Changing += value;
                    _changingDelegateTable["OutlierMinimumCurveFitR2"] = _OutlierMinimumCurveFitR2Changing;
                }
                remove {
                    this._OutlierMinimumCurveFitR2Changing -= value;
                    _changingDelegateTable["OutlierMinimumCurveFitR2"] = _OutlierMinimumCurveFitR2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierMinimumCurveFitR2Changed {
                add {
                    this._OutlierMinimumCurveFitR2Changed += value;
                    _changedDelegateTable["OutlierMinimumCurveFitR2"] = _OutlierMinimumCurveFitR2Changed;
                }
                remove {
                    this._OutlierMinimumCurveFitR2Changed -= value;
                    _changedDelegateTable["OutlierMinimumCurveFitR2"] = _OutlierMinimumCurveFitR2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeResponseFactorChanging {
                add {
                    this._OutlierRelativeResponseFactorChanging += value;
                    _changingDelegateTable["OutlierRelativeResponseFactor"] = _OutlierRelativeResponseFactorChanging;
                }
                remove {
                    this._OutlierRelativeResponseFactorChanging -= value;
                    _changingDelegateTable["OutlierRelativeResponseFactor"] = _OutlierRelativeResponseFactorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeResponseFactorChanged {
                add {
                    this._OutlierRelativeResponseFactorChanged += value;
                    _changedDelegateTable["OutlierRelativeResponseFactor"] = _OutlierRelativeResponseFactorChanged;
                }
                remove {
                    this._OutlierRelativeResponseFactorChanged -= value;
                    _changedDelegateTable["OutlierRelativeResponseFactor"] = _OutlierRelativeResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseCheckBelowLimitChanging {
                add {
                    this._OutlierResponseCheckBelowLimitChanging += value;
                    _changingDelegateTable["OutlierResponseCheckBelowLimit"] = _OutlierResponseCheckBelowLimitChanging;
                }
                remove {
                    this._OutlierResponseCheckBelowLimitChanging -= value;
                    _changingDelegateTable["OutlierResponseCheckBelowLimit"] = _OutlierResponseCheckBelowLimitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseCheckBelowLimitChanged {
                add {
                    this._OutlierResponseCheckBelowLimitChanged += value;
                    _changedDelegateTable["OutlierResponseCheckBelowLimit"] = _OutlierResponseCheckBelowLimitChanged;
                }
                remove {
                    this._OutlierResponseCheckBelowLimitChanged -= value;
                    _changedDelegateTable["OutlierResponseCheckBelowLimit"] = _OutlierResponseCheckBelowLimitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseFactorChanging {
                add {
                    this._OutlierResponseFactorChanging += value;
                    _changingDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanging;
                }
                remove {
                    this._OutlierResponseFactorChanging -= value;
                    _changingDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler OutlierResponseFactorChanged {
                add {
                    this._OutlierResponseFactorChanged += value;
                    _changedDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanged;
                }
                remove {
                    this._OutlierResponseFactorChanged -= value;
                    _changedDelegateTable["OutlierResponseFactor"] = _OutlierResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanging {
                add {
                    this._PeakFilterThresholdChanging += value;
                    _changingDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanging;
                }
                remove {
                    this._PeakFilterThresholdChanging -= value;
                    _changingDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanged {
                add {
                    this._PeakFilterThresholdChanged += value;
                    _changedDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanged;
                }
                remove {
                    this._PeakFilterThresholdChanged -= value;
                    _changedDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanging {
                add {
                    this._PeakFilterThresholdValueChanging += value;
                    _changingDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanging;
                }
                remove {
                    this._PeakFilterThresholdValueChanging -= value;
                    _changingDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanged {
                add {
                    this._PeakFilterThresholdValueChanged += value;
                    _changedDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanged;
                }
                remove {
                    this._PeakFilterThresholdValueChanged -= value;
                    _changedDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakSelectionCriterionChanging {
                add {
                    this._PeakSelectionCriterionChanging += value;
                    _changingDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanging;
                }
                remove {
                    this._PeakSelectionCriterionChanging -= value;
                    _changingDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakSelectionCriterionChanged {
                add {
                    this._PeakSelectionCriterionChanged += value;
                    _changedDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanged;
                }
                remove {
                    this._PeakSelectionCriterionChanged -= value;
                    _changedDelegateTable["PeakSelectionCriterion"] = _PeakSelectionCriterionChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PrimaryHitPeakIDChanging {
                add {
                    this._PrimaryHitPeakIDChanging += value;
                    _changingDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanging;
                }
                remove {
                    this._PrimaryHitPeakIDChanging -= value;
                    _changingDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PrimaryHitPeakIDChanged {
                add {
                    this._PrimaryHitPeakIDChanged += value;
                    _changedDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanged;
                }
                remove {
                    this._PrimaryHitPeakIDChanged -= value;
                    _changedDelegateTable["PrimaryHitPeakID"] = _PrimaryHitPeakIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMaximumDeviationChanging {
                add {
                    this._QCMaximumDeviationChanging += value;
                    _changingDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanging;
                }
                remove {
                    this._QCMaximumDeviationChanging -= value;
                    _changingDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMaximumDeviationChanged {
                add {
                    this._QCMaximumDeviationChanged += value;
                    _changedDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanged;
                }
                remove {
                    this._QCMaximumDeviationChanged -= value;
                    _changedDelegateTable["QCMaximumDeviation"] = _QCMaximumDeviationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMaximumPercentRSDChanging {
                add {
                    this._QCMaximumPercentRSDChanging += value;
                    _changingDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanging;
                }
                remove {
                    this._QCMaximumPercentRSDChanging -= value;
                    _changingDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QCMaximumPercentRSDChanged {
                add {
                    this._QCMaximumPercentRSDChanged += value;
                    _changedDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanged;
                }
                remove {
                    this._QCMaximumPercentRSDChanged -= value;
                    _changedDelegateTable["QCMaximumPercentRSD"] = _QCMaximumPercentRSDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRatioMethodChanging {
                add {
                    this._QualifierRatioMethodChanging += value;
                    _changingDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanging;
                }
                remove {
                    this._QualifierRatioMethodChanging -= value;
                    _changingDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRatioMethodChanged {
                add {
                    this._QualifierRatioMethodChanged += value;
                    _changedDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanged;
                }
                remove {
                    this._QualifierRatioMethodChanged -= value;
                    _changedDelegateTable["QualifierRatioMethod"] = _QualifierRatioMethodChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QuantitateByHeightChanging {
                add {
                    this._QuantitateByHeightChanging += value;
                    _changingDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanging;
                }
                remove {
                    this._QuantitateByHeightChanging -= value;
                    _changingDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitateByHeightChanged {
                add {
                    this._QuantitateByHeightChanged += value;
                    _changedDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanged;
                }
                remove {
                    this._QuantitateByHeightChanged -= value;
                    _changedDelegateTable["QuantitateByHeight"] = _QuantitateByHeightChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591

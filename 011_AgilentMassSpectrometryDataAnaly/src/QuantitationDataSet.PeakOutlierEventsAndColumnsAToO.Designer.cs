namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutsideRSDChanging {
                add {
                    this._OutlierQCOutsideRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierQCOutsideRSDChanging, value)));
                    this._changingDelegateTable["OutlierQCOutsideRSD"]=this._OutlierQCOutsideRSDChanging;
                }
                remove {
                    this._OutlierQCOutsideRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierQCOutsideRSDChanging, value)));
                    this._changingDelegateTable["OutlierQCOutsideRSD"]=this._OutlierQCOutsideRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCOutsideRSDChanged {
                add {
                    this._OutlierQCOutsideRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierQCOutsideRSDChanged, value)));
                    this._changedDelegateTable["OutlierQCOutsideRSD"]=this._OutlierQCOutsideRSDChanged;
                }
                remove {
                    this._OutlierQCOutsideRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierQCOutsideRSDChanged, value)));
                    this._changedDelegateTable["OutlierQCOutsideRSD"]=this._OutlierQCOutsideRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeRetentionTimeChanging {
                add {
                    this._OutlierRelativeRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRelativeRetentionTimeChanging, value)));
                    this._changingDelegateTable["OutlierRelativeRetentionTime"]=this._OutlierRelativeRetentionTimeChanging;
                }
                remove {
                    this._OutlierRelativeRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRelativeRetentionTimeChanging, value)));
                    this._changingDelegateTable["OutlierRelativeRetentionTime"]=this._OutlierRelativeRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRelativeRetentionTimeChanged {
                add {
                    this._OutlierRelativeRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRelativeRetentionTimeChanged, value)));
                    this._changedDelegateTable["OutlierRelativeRetentionTime"]=this._OutlierRelativeRetentionTimeChanged;
                }
                remove {
                    this._OutlierRelativeRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRelativeRetentionTimeChanged, value)));
                    this._changedDelegateTable["OutlierRelativeRetentionTime"]=this._OutlierRelativeRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRetentionTimeChanging {
                add {
                    this._OutlierRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRetentionTimeChanging, value)));
                    this._changingDelegateTable["OutlierRetentionTime"]=this._OutlierRetentionTimeChanging;
                }
                remove {
                    this._OutlierRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRetentionTimeChanging, value)));
                    this._changingDelegateTable["OutlierRetentionTime"]=this._OutlierRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierRetentionTimeChanged {
                add {
                    this._OutlierRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierRetentionTimeChanged, value)));
                    this._changedDelegateTable["OutlierRetentionTime"]=this._OutlierRetentionTimeChanged;
                }
                remove {
                    this._OutlierRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierRetentionTimeChanged, value)));
                    this._changedDelegateTable["OutlierRetentionTime"]=this._OutlierRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleAmountOutOfLimitsChanging {
                add {
                    this._OutlierSampleAmountOutOfLimitsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSampleAmountOutOfLimitsChanging, value)));
                    this._changingDelegateTable["OutlierSampleAmountOutOfLimits"]=this._OutlierSampleAmountOutOfLimitsChanging;
                }
                remove {
                    this._OutlierSampleAmountOutOfLimitsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSampleAmountOutOfLimitsChanging, value)));
                    this._changingDelegateTable["OutlierSampleAmountOutOfLimits"]=this._OutlierSampleAmountOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleAmountOutOfLimitsChanged {
                add {
                    this._OutlierSampleAmountOutOfLimitsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSampleAmountOutOfLimitsChanged, value)));
                    this._changedDelegateTable["OutlierSampleAmountOutOfLimits"]=this._OutlierSampleAmountOutOfLimitsChanged;
                }
                remove {
                    this._OutlierSampleAmountOutOfLimitsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSampleAmountOutOfLimitsChanged, value)));
                    this._changedDelegateTable["OutlierSampleAmountOutOfLimits"]=this._OutlierSampleAmountOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleOutsideRSDChanging {
                add {
                    this._OutlierSampleOutsideRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSampleOutsideRSDChanging, value)));
                    this._changingDelegateTable["OutlierSampleOutsideRSD"]=this._OutlierSampleOutsideRSDChanging;
                }
                remove {
                    this._OutlierSampleOutsideRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSampleOutsideRSDChanging, value)));
                    this._changingDelegateTable["OutlierSampleOutsideRSD"]=this._OutlierSampleOutsideRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSampleOutsideRSDChanged {
                add {
                    this._OutlierSampleOutsideRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSampleOutsideRSDChanged, value)));
                    this._changedDelegateTable["OutlierSampleOutsideRSD"]=this._OutlierSampleOutsideRSDChanged;
                }
                remove {
                    this._OutlierSampleOutsideRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSampleOutsideRSDChanged, value)));
                    this._changedDelegateTable["OutlierSampleOutsideRSD"]=this._OutlierSampleOutsideRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSignalToNoiseRatioBelowLimitChanging {
                add {
                    this._OutlierSignalToNoiseRatioBelowLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSignalToNoiseRatioBelowLimitChanging, value)));
                    this._changingDelegateTable["OutlierSignalToNoiseRatioBelowLimit"]=this._OutlierSignalToNoiseRatioBelowLimitChanging;
                }
                remove {
                    this._OutlierSignalToNoiseRatioBelowLimitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSignalToNoiseRatioBelowLimitChanging, value)));
                    this._changingDelegateTable["OutlierSignalToNoiseRatioBelowLimit"]=this._OutlierSignalToNoiseRatioBelowLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSignalToNoiseRatioBelowLimitChanged {
                add {
                    this._OutlierSignalToNoiseRatioBelowLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSignalToNoiseRatioBelowLimitChanged, value)));
                    this._changedDelegateTable["OutlierSignalToNoiseRatioBelowLimit"]=this._OutlierSignalToNoiseRatioBelowLimitChanged;
                }
                remove {
                    this._OutlierSignalToNoiseRatioBelowLimitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSignalToNoiseRatioBelowLimitChanged, value)));
                    this._changedDelegateTable["OutlierSignalToNoiseRatioBelowLimit"]=this._OutlierSignalToNoiseRatioBelowLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogateOutOfLimitsChanging {
                add {
                    this._OutlierSurrogateOutOfLimitsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSurrogateOutOfLimitsChanging, value)));
                    this._changingDelegateTable["OutlierSurrogateOutOfLimits"]=this._OutlierSurrogateOutOfLimitsChanging;
                }
                remove {
                    this._OutlierSurrogateOutOfLimitsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSurrogateOutOfLimitsChanging, value)));
                    this._changingDelegateTable["OutlierSurrogateOutOfLimits"]=this._OutlierSurrogateOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogateOutOfLimitsChanged {
                add {
                    this._OutlierSurrogateOutOfLimitsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSurrogateOutOfLimitsChanged, value)));
                    this._changedDelegateTable["OutlierSurrogateOutOfLimits"]=this._OutlierSurrogateOutOfLimitsChanged;
                }
                remove {
                    this._OutlierSurrogateOutOfLimitsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSurrogateOutOfLimitsChanged, value)));
                    this._changedDelegateTable["OutlierSurrogateOutOfLimits"]=this._OutlierSurrogateOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogatePercentRecoveryChanging {
                add {
                    this._OutlierSurrogatePercentRecoveryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSurrogatePercentRecoveryChanging, value)));
                    this._changingDelegateTable["OutlierSurrogatePercentRecovery"]=this._OutlierSurrogatePercentRecoveryChanging;
                }
                remove {
                    this._OutlierSurrogatePercentRecoveryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSurrogatePercentRecoveryChanging, value)));
                    this._changingDelegateTable["OutlierSurrogatePercentRecovery"]=this._OutlierSurrogatePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSurrogatePercentRecoveryChanged {
                add {
                    this._OutlierSurrogatePercentRecoveryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSurrogatePercentRecoveryChanged, value)));
                    this._changedDelegateTable["OutlierSurrogatePercentRecovery"]=this._OutlierSurrogatePercentRecoveryChanged;
                }
                remove {
                    this._OutlierSurrogatePercentRecoveryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSurrogatePercentRecoveryChanged, value)));
                    this._changedDelegateTable["OutlierSurrogatePercentRecovery"]=this._OutlierSurrogatePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSymmetryChanging {
                add {
                    this._OutlierSymmetryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSymmetryChanging, value)));
                    this._changingDelegateTable["OutlierSymmetry"]=this._OutlierSymmetryChanging;
                }
                remove {
                    this._OutlierSymmetryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSymmetryChanging, value)));
                    this._changingDelegateTable["OutlierSymmetry"]=this._OutlierSymmetryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierSymmetryChanged {
                add {
                    this._OutlierSymmetryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierSymmetryChanged, value)));
                    this._changedDelegateTable["OutlierSymmetry"]=this._OutlierSymmetryChanged;
                }
                remove {
                    this._OutlierSymmetryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierSymmetryChanged, value)));
                    this._changedDelegateTable["OutlierSymmetry"]=this._OutlierSymmetryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PurityChanging {
                add {
                    this._PurityChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._PurityChanging, value)));
                    this._changingDelegateTable["Purity"]=this._PurityChanging;
                }
                remove {
                    this._PurityChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._PurityChanging, value)));
                    this._changingDelegateTable["Purity"]=this._PurityChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PurityChanged {
                add {
                    this._PurityChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._PurityChanged, value)));
                    this._changedDelegateTable["Purity"]=this._PurityChanged;
                }
                remove {
                    this._PurityChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._PurityChanged, value)));
                    this._changedDelegateTable["Purity"]=this._PurityChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueComputedChanging {
                add {
                    this._QValueComputedChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._QValueComputedChanging, value)));
                    this._changingDelegateTable["QValueComputed"]=this._QValueComputedChanging;
                }
                remove {
                    this._QValueComputedChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._QValueComputedChanging, value)));
                    this._changingDelegateTable["QValueComputed"]=this._QValueComputedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueComputedChanged {
                add {
                    this._QValueComputedChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._QValueComputedChanged, value)));
                    this._changedDelegateTable["QValueComputed"]=this._QValueComputedChanged;
                }
                remove {
                    this._QValueComputedChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._QValueComputedChanged, value)));
                    this._changedDelegateTable["QValueComputed"]=this._QValueComputedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueSortChanging {
                add {
                    this._QValueSortChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._QValueSortChanging, value)));
                    this._changingDelegateTable["QValueSort"]=this._QValueSortChanging;
                }
                remove {
                    this._QValueSortChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._QValueSortChanging, value)));
                    this._changingDelegateTable["QValueSort"]=this._QValueSortChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QValueSortChanged {
                add {
                    this._QValueSortChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._QValueSortChanged, value)));
                    this._changedDelegateTable["QValueSort"]=this._QValueSortChanged;
                }
                remove {
                    this._QValueSortChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._QValueSortChanged, value)));
                    this._changedDelegateTable["QValueSort"]=this._QValueSortChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeChanging {
                add {
                    this._RelativeRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RelativeRetentionTimeChanging, value)));
                    this._changingDelegateTable["RelativeRetentionTime"]=this._RelativeRetentionTimeChanging;
                }
                remove {
                    this._RelativeRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RelativeRetentionTimeChanging, value)));
                    this._changingDelegateTable["RelativeRetentionTime"]=this._RelativeRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeChanged {
                add {
                    this._RelativeRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RelativeRetentionTimeChanged, value)));
                    this._changedDelegateTable["RelativeRetentionTime"]=this._RelativeRetentionTimeChanged;
                }
                remove {
                    this._RelativeRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RelativeRetentionTimeChanged, value)));
                    this._changedDelegateTable["RelativeRetentionTime"]=this._RelativeRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseRatioChanging {
                add {
                    this._ResponseRatioChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ResponseRatioChanging, value)));
                    this._changingDelegateTable["ResponseRatio"]=this._ResponseRatioChanging;
                }
                remove {
                    this._ResponseRatioChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ResponseRatioChanging, value)));
                    this._changingDelegateTable["ResponseRatio"]=this._ResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ResponseRatioChanged {
                add {
                    this._ResponseRatioChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ResponseRatioChanged, value)));
                    this._changedDelegateTable["ResponseRatio"]=this._ResponseRatioChanged;
                }
                remove {
                    this._ResponseRatioChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ResponseRatioChanged, value)));
                    this._changedDelegateTable["ResponseRatio"]=this._ResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanging {
                add {
                    this._RetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RetentionTimeChanging, value)));
                    this._changingDelegateTable["RetentionTime"]=this._RetentionTimeChanging;
                }
                remove {
                    this._RetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RetentionTimeChanging, value)));
                    this._changingDelegateTable["RetentionTime"]=this._RetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanged {
                add {
                    this._RetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RetentionTimeChanged, value)));
                    this._changedDelegateTable["RetentionTime"]=this._RetentionTimeChanged;
                }
                remove {
                    this._RetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RetentionTimeChanged, value)));
                    this._changedDelegateTable["RetentionTime"]=this._RetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceChanging {
                add {
                    this._RetentionTimeDifferenceChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RetentionTimeDifferenceChanging, value)));
                    this._changingDelegateTable["RetentionTimeDifference"]=this._RetentionTimeDifferenceChanging;
                }
                remove {
                    this._RetentionTimeDifferenceChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RetentionTimeDifferenceChanging, value)));
                    this._changingDelegateTable["RetentionTimeDifference"]=this._RetentionTimeDifferenceChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceChanged {
                add {
                    this._RetentionTimeDifferenceChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RetentionTimeDifferenceChanged, value)));
                    this._changedDelegateTable["RetentionTimeDifference"]=this._RetentionTimeDifferenceChanged;
                }
                remove {
                    this._RetentionTimeDifferenceChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RetentionTimeDifferenceChanged, value)));
                    this._changedDelegateTable["RetentionTimeDifference"]=this._RetentionTimeDifferenceChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceKeyChanging {
                add {
                    this._RetentionTimeDifferenceKeyChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RetentionTimeDifferenceKeyChanging, value)));
                    this._changingDelegateTable["RetentionTimeDifferenceKey"]=this._RetentionTimeDifferenceKeyChanging;
                }
                remove {
                    this._RetentionTimeDifferenceKeyChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RetentionTimeDifferenceKeyChanging, value)));
                    this._changingDelegateTable["RetentionTimeDifferenceKey"]=this._RetentionTimeDifferenceKeyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDifferenceKeyChanged {
                add {
                    this._RetentionTimeDifferenceKeyChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._RetentionTimeDifferenceKeyChanged, value)));
                    this._changedDelegateTable["RetentionTimeDifferenceKey"]=this._RetentionTimeDifferenceKeyChanged;
                }
                remove {
                    this._RetentionTimeDifferenceKeyChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._RetentionTimeDifferenceKeyChanged, value)));
                    this._changedDelegateTable["RetentionTimeDifferenceKey"]=this._RetentionTimeDifferenceKeyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleRSDChanging {
                add {
                    this._SampleRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SampleRSDChanging, value)));
                    this._changingDelegateTable["SampleRSD"]=this._SampleRSDChanging;
                }
                remove {
                    this._SampleRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SampleRSDChanging, value)));
                    this._changingDelegateTable["SampleRSD"]=this._SampleRSDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleRSDChanged {
                add {
                    this._SampleRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SampleRSDChanged, value)));
                    this._changedDelegateTable["SampleRSD"]=this._SampleRSDChanged;
                }
                remove {
                    this._SampleRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SampleRSDChanged, value)));
                    this._changedDelegateTable["SampleRSD"]=this._SampleRSDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedGroupRetentionTimeChanging {
                add {
                    this._SelectedGroupRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SelectedGroupRetentionTimeChanging, value)));
                    this._changingDelegateTable["SelectedGroupRetentionTime"]=this._SelectedGroupRetentionTimeChanging;
                }
                remove {
                    this._SelectedGroupRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SelectedGroupRetentionTimeChanging, value)));
                    this._changingDelegateTable["SelectedGroupRetentionTime"]=this._SelectedGroupRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedGroupRetentionTimeChanged {
                add {
                    this._SelectedGroupRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SelectedGroupRetentionTimeChanged, value)));
                    this._changedDelegateTable["SelectedGroupRetentionTime"]=this._SelectedGroupRetentionTimeChanged;
                }
                remove {
                    this._SelectedGroupRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SelectedGroupRetentionTimeChanged, value)));
                    this._changedDelegateTable["SelectedGroupRetentionTime"]=this._SelectedGroupRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedTargetRetentionTimeChanging {
                add {
                    this._SelectedTargetRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SelectedTargetRetentionTimeChanging, value)));
                    this._changingDelegateTable["SelectedTargetRetentionTime"]=this._SelectedTargetRetentionTimeChanging;
                }
                remove {
                    this._SelectedTargetRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SelectedTargetRetentionTimeChanging, value)));
                    this._changingDelegateTable["SelectedTargetRetentionTime"]=this._SelectedTargetRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedTargetRetentionTimeChanged {
                add {
                    this._SelectedTargetRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SelectedTargetRetentionTimeChanged, value)));
                    this._changedDelegateTable["SelectedTargetRetentionTime"]=this._SelectedTargetRetentionTimeChanged;
                }
                remove {
                    this._SelectedTargetRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SelectedTargetRetentionTimeChanged, value)));
                    this._changedDelegateTable["SelectedTargetRetentionTime"]=this._SelectedTargetRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanging {
                add {
                    this._SignalToNoiseRatioChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SignalToNoiseRatioChanging, value)));
                    this._changingDelegateTable["SignalToNoiseRatio"]=this._SignalToNoiseRatioChanging;
                }
                remove {
                    this._SignalToNoiseRatioChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SignalToNoiseRatioChanging, value)));
                    this._changingDelegateTable["SignalToNoiseRatio"]=this._SignalToNoiseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanged {
                add {
                    this._SignalToNoiseRatioChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SignalToNoiseRatioChanged, value)));
                    this._changedDelegateTable["SignalToNoiseRatio"]=this._SignalToNoiseRatioChanged;
                }
                remove {
                    this._SignalToNoiseRatioChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SignalToNoiseRatioChanged, value)));
                    this._changedDelegateTable["SignalToNoiseRatio"]=this._SignalToNoiseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryChanging {
                add {
                    this._SurrogatePercentRecoveryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SurrogatePercentRecoveryChanging, value)));
                    this._changingDelegateTable["SurrogatePercentRecovery"]=this._SurrogatePercentRecoveryChanging;
                }
                remove {
                    this._SurrogatePercentRecoveryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SurrogatePercentRecoveryChanging, value)));
                    this._changingDelegateTable["SurrogatePercentRecovery"]=this._SurrogatePercentRecoveryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryChanged {
                add {
                    this._SurrogatePercentRecoveryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SurrogatePercentRecoveryChanged, value)));
                    this._changedDelegateTable["SurrogatePercentRecovery"]=this._SurrogatePercentRecoveryChanged;
                }
                remove {
                    this._SurrogatePercentRecoveryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SurrogatePercentRecoveryChanged, value)));
                    this._changedDelegateTable["SurrogatePercentRecovery"]=this._SurrogatePercentRecoveryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanging {
                add {
                    this._SymmetryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SymmetryChanging, value)));
                    this._changingDelegateTable["Symmetry"]=this._SymmetryChanging;
                }
                remove {
                    this._SymmetryChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SymmetryChanging, value)));
                    this._changingDelegateTable["Symmetry"]=this._SymmetryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanged {
                add {
                    this._SymmetryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SymmetryChanged, value)));
                    this._changedDelegateTable["Symmetry"]=this._SymmetryChanged;
                }
                remove {
                    this._SymmetryChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SymmetryChanged, value)));
                    this._changedDelegateTable["Symmetry"]=this._SymmetryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetResponseChanging {
                add {
                    this._TargetResponseChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TargetResponseChanging, value)));
                    this._changingDelegateTable["TargetResponse"]=this._TargetResponseChanging;
                }
                remove {
                    this._TargetResponseChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TargetResponseChanging, value)));
                    this._changingDelegateTable["TargetResponse"]=this._TargetResponseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TargetResponseChanged {
                add {
                    this._TargetResponseChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._TargetResponseChanged, value)));
                    this._changedDelegateTable["TargetResponse"]=this._TargetResponseChanged;
                }
                remove {
                    this._TargetResponseChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._TargetResponseChanged, value)));
                    this._changedDelegateTable["TargetResponse"]=this._TargetResponseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanging {
                add {
                    this._UserCustomCalculationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationChanging, value)));
                    this._changingDelegateTable["UserCustomCalculation"]=this._UserCustomCalculationChanging;
                }
                remove {
                    this._UserCustomCalculationChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationChanging, value)));
                    this._changingDelegateTable["UserCustomCalculation"]=this._UserCustomCalculationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanged {
                add {
                    this._UserCustomCalculationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._UserCustomCalculationChanged, value)));
                    this._changedDelegateTable["UserCustomCalculation"]=this._UserCustomCalculationChanged;
                }
                remove {
                    this._UserCustomCalculationChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._UserCustomCalculationChanged, value)));
                    this._changedDelegateTable["UserCustomCalculation"]=this._UserCustomCalculationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler WidthChanging {
                add {
                    this._WidthChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WidthChanging, value)));
                    this._changingDelegateTable["Width"]=this._WidthChanging;
                }
                remove {
                    this._WidthChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WidthChanging, value)));
                    this._changingDelegateTable["Width"]=this._WidthChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler WidthChanged {
                add {
                    this._WidthChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._WidthChanged, value)));
                    this._changedDelegateTable["Width"]=this._WidthChanged;
                }
                remove {
                    this._WidthChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._WidthChanged, value)));
                    this._changedDelegateTable["Width"]=this._WidthChanged;
                }
            }
            
            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            }
            
            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if (ColumnEventsDisabled)
                    return;
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler z = (global::System.Data.DataColumnChangeEventHandler)(this._changingDelegateTable[e.Column.ColumnName]);
                    if ((z != null)) {
                        z(this, e);
                    }
                }
            }
            
            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if (ColumnEventsDisabled)
                    return;
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler z = (global::System.Data.DataColumnChangeEventHandler)(this._changedDelegateTable[e.Column.ColumnName]);
                    if ((z != null)) {
                        z(this, e);
                    }
                }
            }
            
            ///<summary>
            ///Initializes a new instance of PeakDataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakDataTable() {
                this.TableName = "Peak";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            ///<summary>
            ///Initializes a new instance of PeakDataTable class with the given table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            ///<summary>
            ///Initializes a new instance of PeakDataTable class with serialized data.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PeakDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
                this.InitVars();
            }
            
            ///<summary>
            ///Gets the BatchID column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }
            
            ///<summary>
            ///Gets the SampleID column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }
            
            ///<summary>
            ///Gets the CompoundID column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }
            
            ///<summary>
            ///Gets the PeakID column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }
            
            ///<summary>
            ///Gets the Accuracy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccuracyColumn {
                get {
                    return this.columnAccuracy;
                }
            }
            
            ///<summary>
            ///Gets the Area column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }
            
            ///<summary>
            ///Gets the AreaCorrectionResponse column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaCorrectionResponseColumn {
                get {
                    return this.columnAreaCorrectionResponse;
                }
            }
            
            ///<summary>
            ///Gets the BaselineDraw column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineDrawColumn {
                get {
                    return this.columnBaselineDraw;
                }
            }
            
            ///<summary>
            ///Gets the BaselineEnd column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineEndColumn {
                get {
                    return this.columnBaselineEnd;
                }
            }
            
            ///<summary>
            ///Gets the BaselineStandardDeviation column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineStandardDeviationColumn {
                get {
                    return this.columnBaselineStandardDeviation;
                }
            }
            
            ///<summary>
            ///Gets the BaselineStart column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BaselineStartColumn {
                get {
                    return this.columnBaselineStart;
                }
            }
            
            ///<summary>
            ///Gets the CalculatedConcentration column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalculatedConcentrationColumn {
                get {
                    return this.columnCalculatedConcentration;
                }
            }
            
            ///<summary>
            ///Gets the EstimatedConcentration column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EstimatedConcentrationColumn {
                get {
                    return this.columnEstimatedConcentration;
                }
            }
            
            ///<summary>
            ///Gets the FinalConcentration column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FinalConcentrationColumn {
                get {
                    return this.columnFinalConcentration;
                }
            }
            
            ///<summary>
            ///Gets the FullWidthHalfMaximum column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullWidthHalfMaximumColumn {
                get {
                    return this.columnFullWidthHalfMaximum;
                }
            }
            
            ///<summary>
            ///Gets the GroupNumber column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupNumberColumn {
                get {
                    return this.columnGroupNumber;
                }
            }
            
            ///<summary>
            ///Gets the Height column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }
            
            ///<summary>
            ///Gets the IntegrationEndTime column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationEndTimeColumn {
                get {
                    return this.columnIntegrationEndTime;
                }
            }
            
            ///<summary>
            ///Gets the IntegrationMetricQualityFlags column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationMetricQualityFlagsColumn {
                get {
                    return this.columnIntegrationMetricQualityFlags;
                }
            }
            
            ///<summary>
            ///Gets the IntegrationQualityMetric column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationQualityMetricColumn {
                get {
                    return this.columnIntegrationQualityMetric;
                }
            }
            
            ///<summary>
            ///Gets the IntegrationStartTime column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationStartTimeColumn {
                get {
                    return this.columnIntegrationStartTime;
                }
            }
            
            ///<summary>
            ///Gets the ISTDConcentrationRatio column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDConcentrationRatioColumn {
                get {
                    return this.columnISTDConcentrationRatio;
                }
            }
            
            ///<summary>
            ///Gets the ISTDResponsePercentDeviation column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponsePercentDeviationColumn {
                get {
                    return this.columnISTDResponsePercentDeviation;
                }
            }
            
            ///<summary>
            ///Gets the ISTDResponseRatio column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseRatioColumn {
                get {
                    return this.columnISTDResponseRatio;
                }
            }
            
            ///<summary>
            ///Gets the ManuallyIntegrated column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ManuallyIntegratedColumn {
                get {
                    return this.columnManuallyIntegrated;
                }
            }
            
            ///<summary>
            ///Gets the MassAccuracy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MassAccuracyColumn {
                get {
                    return this.columnMassAccuracy;
                }
            }
            
            ///<summary>
            ///Gets the MatrixSpikePercentDeviation column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentDeviationColumn {
                get {
                    return this.columnMatrixSpikePercentDeviation;
                }
            }
            
            ///<summary>
            ///Gets the MatrixSpikePercentRecovery column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryColumn {
                get {
                    return this.columnMatrixSpikePercentRecovery;
                }
            }
            
            ///<summary>
            ///Gets the Noise column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NoiseColumn {
                get {
                    return this.columnNoise;
                }
            }
            
            ///<summary>
            ///Gets the OutlierAccuracy column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierAccuracyColumn {
                get {
                    return this.columnOutlierAccuracy;
                }
            }
            
            ///<summary>
            ///Gets the OutlierBelowLimitOfDetection column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBelowLimitOfDetectionColumn {
                get {
                    return this.columnOutlierBelowLimitOfDetection;
                }
            }
            
            ///<summary>
            ///Gets the OutlierBelowLimitOfQuantitation column.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlierBelowLimitOfQuantitationColumn {
                get {
                    return this.columnOutlierBelowLimitOfQuantitation;
                }
            }
        }
    }
}

#pragma warning restore 1591

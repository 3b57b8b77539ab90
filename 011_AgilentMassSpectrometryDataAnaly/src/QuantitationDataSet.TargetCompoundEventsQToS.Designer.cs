namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanging {
                add {
                    _QuantitationMessageChanging += value;
                    _changingDelegateTable["QuantitationMessage"] = _QuantitationMessageChanging;
                }
                remove {
                    _QuantitationMessageChanging -= value;
                    _changingDelegateTable["QuantitationMessage"] = _QuantitationMessageChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanged {
                add {
                    _QuantitationMessageChanged += value;
                    _changedDelegateTable["QuantitationMessage"] = _QuantitationMessageChanged;
                }
                remove {
                    _QuantitationMessageChanged -= value;
                    _changedDelegateTable["QuantitationMessage"] = _QuantitationMessageChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ReferenceMSPathNameChanging {
                add {
                    _ReferenceMSPathNameChanging += value;
                    _changingDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanging;
                }
                remove {
                    _ReferenceMSPathNameChanging -= value;
                    _changingDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ReferenceMSPathNameChanged {
                add {
                    _ReferenceMSPathNameChanged += value;
                    _changedDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanged;
                }
                remove {
                    _ReferenceMSPathNameChanged -= value;
                    _changedDelegateTable["ReferenceMSPathName"] = _ReferenceMSPathNameChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RelativeISTDMultiplierChanging {
                add {
                    _RelativeISTDMultiplierChanging += value;
                    _changingDelegateTable["RelativeISTDMultiplier"] = _RelativeISTDMultiplierChanging;
                }
                remove {
                    _RelativeISTDMultiplierChanging -= value;
                    _changingDelegateTable["RelativeISTDMultiplier"] = _RelativeISTDMultiplierChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RelativeISTDMultiplierChanged {
                add {
                    _RelativeISTDMultiplierChanged += value;
                    _changedDelegateTable["RelativeISTDMultiplier"] = _RelativeISTDMultiplierChanged;
                }
                remove {
                    _RelativeISTDMultiplierChanged -= value;
                    _changedDelegateTable["RelativeISTDMultiplier"] = _RelativeISTDMultiplierChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseFactorMaximumPercentDeviationChanging {
                add {
                    _RelativeResponseFactorMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanging;
                }
                remove {
                    _RelativeResponseFactorMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseFactorMaximumPercentDeviationChanged {
                add {
                    _RelativeResponseFactorMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanged;
                }
                remove {
                    _RelativeResponseFactorMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["RelativeResponseFactorMaximumPercentDeviation"] = _RelativeResponseFactorMaximumPercentDeviationChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeMaximumPercentDeviationChanging {
                add {
                    _RelativeRetentionTimeMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanging;
                }
                remove {
                    _RelativeRetentionTimeMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RelativeRetentionTimeMaximumPercentDeviationChanged {
                add {
                    _RelativeRetentionTimeMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanged;
                }
                remove {
                    _RelativeRetentionTimeMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["RelativeRetentionTimeMaximumPercentDeviation"] = _RelativeRetentionTimeMaximumPercentDeviationChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ResponseCheckMinimumChanging {
                add {
                    _ResponseCheckMinimumChanging += value;
                    _changingDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanging;
                }
                remove {
                    _ResponseCheckMinimumChanging -= value;
                    _changingDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ResponseCheckMinimumChanged {
                add {
                    _ResponseCheckMinimumChanged += value;
                    _changedDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanged;
                }
                remove {
                    _ResponseCheckMinimumChanged -= value;
                    _changedDelegateTable["ResponseCheckMinimum"] = _ResponseCheckMinimumChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ResponseFactorMaximumPercentDeviationChanging {
                add {
                    _ResponseFactorMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanging;
                }
                remove {
                    _ResponseFactorMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ResponseFactorMaximumPercentDeviationChanged {
                add {
                    _ResponseFactorMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanged;
                }
                remove {
                    _ResponseFactorMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["ResponseFactorMaximumPercentDeviation"] = _ResponseFactorMaximumPercentDeviationChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionIndexChanging {
                add {
                    _RetentionIndexChanging += value;
                    _changingDelegateTable["RetentionIndex"] = _RetentionIndexChanging;
                }
                remove {
                    _RetentionIndexChanging -= value;
                    _changingDelegateTable["RetentionIndex"] = _RetentionIndexChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionIndexChanged {
                add {
                    _RetentionIndexChanged += value;
                    _changedDelegateTable["RetentionIndex"] = _RetentionIndexChanged;
                }
                remove {
                    _RetentionIndexChanged -= value;
                    _changedDelegateTable["RetentionIndex"] = _RetentionIndexChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanging {
                add {
                    _RetentionTimeChanging += value;
                    _changingDelegateTable["RetentionTime"] = _RetentionTimeChanging;
                }
                remove {
                    _RetentionTimeChanging -= value;
                    _changingDelegateTable["RetentionTime"] = _RetentionTimeChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanged {
                add {
                    _RetentionTimeChanged += value;
                    _changedDelegateTable["RetentionTime"] = _RetentionTimeChanged;
                }
                remove {
                    _RetentionTimeChanged -= value;
                    _changedDelegateTable["RetentionTime"] = _RetentionTimeChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDeltaUnitsChanging {
                add {
                    _RetentionTimeDeltaUnitsChanging += value;
                    _changingDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanging;
                }
                remove {
                    _RetentionTimeDeltaUnitsChanging -= value;
                    _changingDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeDeltaUnitsChanged {
                add {
                    _RetentionTimeDeltaUnitsChanged += value;
                    _changedDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanged;
                }
                remove {
                    _RetentionTimeDeltaUnitsChanged -= value;
                    _changedDelegateTable["RetentionTimeDeltaUnits"] = _RetentionTimeDeltaUnitsChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowChanging {
                add {
                    _RetentionTimeWindowChanging += value;
                    _changingDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanging;
                }
                remove {
                    _RetentionTimeWindowChanging -= value;
                    _changingDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowChanged {
                add {
                    _RetentionTimeWindowChanged += value;
                    _changedDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanged;
                }
                remove {
                    _RetentionTimeWindowChanged -= value;
                    _changedDelegateTable["RetentionTimeWindow"] = _RetentionTimeWindowChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowCCChanging {
                add {
                    _RetentionTimeWindowCCChanging += value;
                    _changingDelegateTable["RetentionTimeWindowCC"] = _RetentionTimeWindowCCChanging;
                }
                remove {
                    _RetentionTimeWindowCCChanging -= value;
                    _changingDelegateTable["RetentionTimeWindowCC"] = _RetentionTimeWindowCCChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowCCChanged {
                add {
                    _RetentionTimeWindowCCChanged += value;
                    _changedDelegateTable["RetentionTimeWindowCC"] = _RetentionTimeWindowCCChanged;
                }
                remove {
                    _RetentionTimeWindowCCChanged -= value;
                    _changedDelegateTable["RetentionTimeWindowCC"] = _RetentionTimeWindowCCChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowUnitsChanging {
                add {
                    _RetentionTimeWindowUnitsChanging += value;
                    _changingDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanging;
                }
                remove {
                    _RetentionTimeWindowUnitsChanging -= value;
                    _changingDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeWindowUnitsChanged {
                add {
                    _RetentionTimeWindowUnitsChanged += value;
                    _changedDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanged;
                }
                remove {
                    _RetentionTimeWindowUnitsChanged -= value;
                    _changedDelegateTable["RetentionTimeWindowUnits"] = _RetentionTimeWindowUnitsChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RightRetentionTimeDeltaChanging {
                add {
                    _RightRetentionTimeDeltaChanging += value;
                    _changingDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanging;
                }
                remove {
                    _RightRetentionTimeDeltaChanging -= value;
                    _changingDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RightRetentionTimeDeltaChanged {
                add {
                    _RightRetentionTimeDeltaChanged += value;
                    _changedDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanged;
                }
                remove {
                    _RightRetentionTimeDeltaChanged -= value;
                    _changedDelegateTable["RightRetentionTimeDelta"] = _RightRetentionTimeDeltaChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RxUnlabeledIsotopicDilutionChanging {
                add {
                    _RxUnlabeledIsotopicDilutionChanging += value;
                    _changingDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanging;
                }
                remove {
                    _RxUnlabeledIsotopicDilutionChanging -= value;
                    _changingDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RxUnlabeledIsotopicDilutionChanged {
                add {
                    _RxUnlabeledIsotopicDilutionChanged += value;
                    _changedDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanged;
                }
                remove {
                    _RxUnlabeledIsotopicDilutionChanged -= value;
                    _changedDelegateTable["RxUnlabeledIsotopicDilution"] = _RxUnlabeledIsotopicDilutionChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RyLabeledIsotopicDilutionChanging {
                add {
                    _RyLabeledIsotopicDilutionChanging += value;
                    _changingDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanging;
                }
                remove {
                    _RyLabeledIsotopicDilutionChanging -= value;
                    _changingDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RyLabeledIsotopicDilutionChanged {
                add {
                    _RyLabeledIsotopicDilutionChanged += value;
                    _changedDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanged;
                }
                remove {
                    _RyLabeledIsotopicDilutionChanged -= value;
                    _changedDelegateTable["RyLabeledIsotopicDilution"] = _RyLabeledIsotopicDilutionChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitHighChanging {
                add {
                    _SampleAmountLimitHighChanging += value;
                    _changingDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanging;
                }
                remove {
                    _SampleAmountLimitHighChanging -= value;
                    _changingDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitHighChanged {
                add {
                    _SampleAmountLimitHighChanged += value;
                    _changedDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanged;
                }
                remove {
                    _SampleAmountLimitHighChanged -= value;
                    _changedDelegateTable["SampleAmountLimitHigh"] = _SampleAmountLimitHighChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitLowChanging {
                add {
                    _SampleAmountLimitLowChanging += value;
                    _changingDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanging;
                }
                remove {
                    _SampleAmountLimitLowChanging -= value;
                    _changingDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountLimitLowChanged {
                add {
                    _SampleAmountLimitLowChanged += value;
                    _changedDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanged;
                }
                remove {
                    _SampleAmountLimitLowChanged -= value;
                    _changedDelegateTable["SampleAmountLimitLow"] = _SampleAmountLimitLowChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleMaximumPercentRSDChanging {
                add {
                    _SampleMaximumPercentRSDChanging += value;
                    _changingDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanging;
                }
                remove {
                    _SampleMaximumPercentRSDChanging -= value;
                    _changingDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleMaximumPercentRSDChanged {
                add {
                    _SampleMaximumPercentRSDChanged += value;
                    _changedDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanged;
                }
                remove {
                    _SampleMaximumPercentRSDChanged -= value;
                    _changedDelegateTable["SampleMaximumPercentRSD"] = _SampleMaximumPercentRSDChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanging {
                add {
                    _ScanTypeChanging += value;
                    _changingDelegateTable["ScanType"] = _ScanTypeChanging;
                }
                remove {
                    _ScanTypeChanging -= value;
                    _changingDelegateTable["ScanType"] = _ScanTypeChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler ScanTypeChanged {
                add {
                    _ScanTypeChanged += value;
                    _changedDelegateTable["ScanType"] = _ScanTypeChanged;
                }
                remove {
                    _ScanTypeChanged -= value;
                    _changedDelegateTable["ScanType"] = _ScanTypeChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanging {
                add {
                    _SelectedMZChanging += value;
                    _changingDelegateTable["SelectedMZ"] = _SelectedMZChanging;
                }
                remove {
                    _SelectedMZChanging -= value;
                    _changingDelegateTable["SelectedMZ"] = _SelectedMZChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanged {
                add {
                    _SelectedMZChanged += value;
                    _changedDelegateTable["SelectedMZ"] = _SelectedMZChanged;
                }
                remove {
                    _SelectedMZChanged -= value;
                    _changedDelegateTable["SelectedMZ"] = _SelectedMZChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalInstanceChanging {
                add {
                    _SignalInstanceChanging += value;
                    _changingDelegateTable["SignalInstance"] = _SignalInstanceChanging;
                }
                remove {
                    _SignalInstanceChanging -= value;
                    _changingDelegateTable["SignalInstance"] = _SignalInstanceChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalInstanceChanged {
                add {
                    _SignalInstanceChanged += value;
                    _changedDelegateTable["SignalInstance"] = _SignalInstanceChanged;
                }
                remove {
                    _SignalInstanceChanged -= value;
                    _changedDelegateTable["SignalInstance"] = _SignalInstanceChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalNameChanging {
                add {
                    _SignalNameChanging += value;
                    _changingDelegateTable["SignalName"] = _SignalNameChanging;
                }
                remove {
                    _SignalNameChanging -= value;
                    _changingDelegateTable["SignalName"] = _SignalNameChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalNameChanged {
                add {
                    _SignalNameChanged += value;
                    _changedDelegateTable["SignalName"] = _SignalNameChanged;
                }
                remove {
                    _SignalNameChanged -= value;
                    _changedDelegateTable["SignalName"] = _SignalNameChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalRetentionTimeOffsetChanging {
                add {
                    _SignalRetentionTimeOffsetChanging += value;
                    _changingDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanging;
                }
                remove {
                    _SignalRetentionTimeOffsetChanging -= value;
                    _changingDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalRetentionTimeOffsetChanged {
                add {
                    _SignalRetentionTimeOffsetChanged += value;
                    _changedDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanged;
                }
                remove {
                    _SignalRetentionTimeOffsetChanged -= value;
                    _changedDelegateTable["SignalRetentionTimeOffset"] = _SignalRetentionTimeOffsetChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalTypeChanging {
                add {
                    _SignalTypeChanging += value;
                    _changingDelegateTable["SignalType"] = _SignalTypeChanging;
                }
                remove {
                    _SignalTypeChanging -= value;
                    _changingDelegateTable["SignalType"] = _SignalTypeChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SignalTypeChanged {
                add {
                    _SignalTypeChanged += value;
                    _changedDelegateTable["SignalType"] = _SignalTypeChanged;
                }
                remove {
                    _SignalTypeChanged -= value;
                    _changedDelegateTable["SignalType"] = _SignalTypeChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SmoothingChanging {
                add {
                    _SmoothingChanging += value;
                    _changingDelegateTable["Smoothing"] = _SmoothingChanging;
                }
                remove {
                    _SmoothingChanging -= value;
                    _changingDelegateTable["Smoothing"] = _SmoothingChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SmoothingChanged {
                add {
                    _SmoothingChanged += value;
                    _changedDelegateTable["Smoothing"] = _SmoothingChanged;
                }
                remove {
                    _SmoothingChanged -= value;
                    _changedDelegateTable["Smoothing"] = _SmoothingChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SmoothingFunctionWidthChanging {
                add {
                    _SmoothingFunctionWidthChanging += value;
                    _changingDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanging;
                }
                remove {
                    _SmoothingFunctionWidthChanging -= value;
                    _changingDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SmoothingFunctionWidthChanged {
                add {
                    _SmoothingFunctionWidthChanged += value;
                    _changedDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanged;
                }
                remove {
                    _SmoothingFunctionWidthChanged -= value;
                    _changedDelegateTable["SmoothingFunctionWidth"] = _SmoothingFunctionWidthChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SmoothingGaussianWidthChanging {
                add {
                    _SmoothingGaussianWidthChanging += value;
                    _changingDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanging;
                }
                remove {
                    _SmoothingGaussianWidthChanging -= value;
                    _changingDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SmoothingGaussianWidthChanged {
                add {
                    _SmoothingGaussianWidthChanged += value;
                    _changedDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanged;
                }
                remove {
                    _SmoothingGaussianWidthChanged -= value;
                    _changedDelegateTable["SmoothingGaussianWidth"] = _SmoothingGaussianWidthChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SublistChanging {
                add {
                    _SublistChanging += value;
                    _changingDelegateTable["Sublist"] = _SublistChanging;
                }
                remove {
                    _SublistChanging -= value;
                    _changingDelegateTable["Sublist"] = _SublistChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SublistChanged {
                add {
                    _SublistChanged += value;
                    _changedDelegateTable["Sublist"] = _SublistChanged;
                }
                remove {
                    _SublistChanged -= value;
                    _changedDelegateTable["Sublist"] = _SublistChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationChanging {
                add {
                    _SurrogateConcentrationChanging += value;
                    _changingDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanging;
                }
                remove {
                    _SurrogateConcentrationChanging -= value;
                    _changingDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationChanged {
                add {
                    _SurrogateConcentrationChanged += value;
                    _changedDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanged;
                }
                remove {
                    _SurrogateConcentrationChanged -= value;
                    _changedDelegateTable["SurrogateConcentration"] = _SurrogateConcentrationChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitHighChanging {
                add {
                    _SurrogateConcentrationLimitHighChanging += value;
                    _changingDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanging;
                }
                remove {
                    _SurrogateConcentrationLimitHighChanging -= value;
                    _changingDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitHighChanged {
                add {
                    _SurrogateConcentrationLimitHighChanged += value;
                    _changedDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanged;
                }
                remove {
                    _SurrogateConcentrationLimitHighChanged -= value;
                    _changedDelegateTable["SurrogateConcentrationLimitHigh"] = _SurrogateConcentrationLimitHighChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitLowChanging {
                add {
                    _SurrogateConcentrationLimitLowChanging += value;
                    _changingDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanging;
                }
                remove {
                    _SurrogateConcentrationLimitLowChanging -= value;
                    _changingDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogateConcentrationLimitLowChanged {
                add {
                    _SurrogateConcentrationLimitLowChanged += value;
                    _changedDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanged;
                }
                remove {
                    _SurrogateConcentrationLimitLowChanged -= value;
                    _changedDelegateTable["SurrogateConcentrationLimitLow"] = _SurrogateConcentrationLimitLowChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMaximumChanging {
                add {
                    _SurrogatePercentRecoveryMaximumChanging += value;
                    _changingDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanging;
                }
                remove {
                    _SurrogatePercentRecoveryMaximumChanging -= value;
                    _changingDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMaximumChanged {
                add {
                    _SurrogatePercentRecoveryMaximumChanged += value;
                    _changedDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanged;
                }
                remove {
                    _SurrogatePercentRecoveryMaximumChanged -= value;
                    _changedDelegateTable["SurrogatePercentRecoveryMaximum"] = _SurrogatePercentRecoveryMaximumChanged;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value is changing.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMinimumChanging {
                add {
                    _SurrogatePercentRecoveryMinimumChanging += value;
                    _changingDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanging;
                }
                remove {
                    _SurrogatePercentRecoveryMinimumChanging -= value;
                    _changingDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanging;
                }
            }
            
            /// <summary>
            ///Occurs when the specified column value has been changed.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SurrogatePercentRecoveryMinimumChanged {
                add {
                    _SurrogatePercentRecoveryMinimumChanged += value;
                    _changedDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanged;
                }
                remove {
                    _SurrogatePercentRecoveryMinimumChanged -= value;
                    _changedDelegateTable["SurrogatePercentRecoveryMinimum"] = _SurrogatePercentRecoveryMinimumChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591

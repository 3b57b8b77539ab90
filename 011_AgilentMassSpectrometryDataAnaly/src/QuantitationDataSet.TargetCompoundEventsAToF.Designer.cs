#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : global::System.Data.DataSet {

        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            public bool ColumnEventsDisabled { get => m_columnEventsDisabled; set => m_columnEventsDisabled = value; }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    _BatchIDChanging += value;
                    _changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    _BatchIDChanging -= value;
                    _changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    _BatchIDChanged += value;
                    _changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    _BatchIDChanged -= value;
                    _changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    _SampleIDChanging += value;
                    _changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    _SampleIDChanging -= value;
                    _changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    _SampleIDChanged += value;
                    _changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    _SampleIDChanged -= value;
                    _changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    _CompoundIDChanging += value;
                    _changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove {
                    _CompoundIDChanging -= value;
                    _changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    _CompoundIDChanged += value;
                    _changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove {
                    _CompoundIDChanged -= value;
                    _changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyLimitMultiplierLOQChanging {
                add {
                    _AccuracyLimitMultiplierLOQChanging += value;
                    _changingDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanging;
                }
                remove {
                    _AccuracyLimitMultiplierLOQChanging -= value;
                    _changingDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyLimitMultiplierLOQChanged {
                add {
                    _AccuracyLimitMultiplierLOQChanged += value;
                    _changedDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanged;
                }
                remove {
                    _AccuracyLimitMultiplierLOQChanged -= value;
                    _changedDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyMaximumPercentDeviationChanging {
                add {
                    _AccuracyMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanging;
                }
                remove {
                    _AccuracyMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyMaximumPercentDeviationChanged {
                add {
                    _AccuracyMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanged;
                }
                remove {
                    _AccuracyMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionFactorChanging {
                add {
                    _AreaCorrectionFactorChanging += value;
                    _changingDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanging;
                }
                remove {
                    _AreaCorrectionFactorChanging -= value;
                    _changingDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionFactorChanged {
                add {
                    _AreaCorrectionFactorChanged += value;
                    _changedDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanged;
                }
                remove {
                    _AreaCorrectionFactorChanged -= value;
                    _changedDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionMZChanging {
                add {
                    _AreaCorrectionMZChanging += value;
                    _changingDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanging;
                }
                remove {
                    _AreaCorrectionMZChanging -= value;
                    _changingDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionMZChanged {
                add {
                    _AreaCorrectionMZChanged += value;
                    _changedDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanged;
                }
                remove {
                    _AreaCorrectionMZChanged -= value;
                    _changedDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageRelativeRetentionTimeChanging {
                add {
                    _AverageRelativeRetentionTimeChanging += value;
                    _changingDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanging;
                }
                remove {
                    _AverageRelativeRetentionTimeChanging -= value;
                    _changingDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageRelativeRetentionTimeChanged {
                add {
                    _AverageRelativeRetentionTimeChanged += value;
                    _changedDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanged;
                }
                remove {
                    _AverageRelativeRetentionTimeChanged -= value;
                    _changedDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageResponseFactorChanging {
                add {
                    _AverageResponseFactorChanging += value;
                    _changingDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanging;
                }
                remove {
                    _AverageResponseFactorChanging -= value;
                    _changingDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageResponseFactorChanged {
                add {
                    _AverageResponseFactorChanged += value;
                    _changedDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanged;
                }
                remove {
                    _AverageResponseFactorChanged -= value;
                    _changedDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BlankResponseOffsetChanging {
                add {
                    _BlankResponseOffsetChanging += value;
                    _changingDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanging;
                }
                remove {
                    _BlankResponseOffsetChanging -= value;
                    _changingDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BlankResponseOffsetChanged {
                add {
                    _BlankResponseOffsetChanged += value;
                    _changedDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanged;
                }
                remove {
                    _BlankResponseOffsetChanged -= value;
                    _changedDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CASNumberChanging {
                add {
                    _CASNumberChanging += value;
                    _changingDelegateTable["CASNumber"] = this._CASNumberChanging;
                }
                remove {
                    _CASNumberChanging -= value;
                    _changingDelegateTable["CASNumber"] = this._CASNumberChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CASNumberChanged {
                add {
                    _CASNumberChanged += value;
                    _changedDelegateTable["CASNumber"] = this._CASNumberChanged;
                }
                remove {
                    _CASNumberChanged -= value;
                    _changedDelegateTable["CASNumber"] = this._CASNumberChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCISTDResponseRatioLimitHighChanging {
                add {
                    _CCISTDResponseRatioLimitHighChanging += value;
                    _changingDelegateTable["CCISTDResponseRatioLimitHigh"] = this._CCISTDResponseRatioLimitHighChanging;
                }
                remove {
                    _CCISTDResponseRatioLimitHighChanging -= value;
                    _changingDelegateTable["CCISTDResponseRatioLimitHigh"] = this._CCISTDResponseRatioLimitHighChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCISTDResponseRatioLimitHighChanged {
                add {
                    _CCISTDResponseRatioLimitHighChanged += value;
                    _changedDelegateTable["CCISTDResponseRatioLimitHigh"] = this._CCISTDResponseRatioLimitHighChanged;
                }
                remove {
                    _CCISTDResponseRatioLimitHighChanged -= value;
                    _changedDelegateTable["CCISTDResponseRatioLimitHigh"] = this._CCISTDResponseRatioLimitHighChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCISTDResponseRatioLimitLowChanging {
                add {
                    _CCISTDResponseRatioLimitLowChanging += value;
                    _changingDelegateTable["CCISTDResponseRatioLimitLow"] = this._CCISTDResponseRatioLimitLowChanging;
                }
                remove {
                    _CCISTDResponseRatioLimitLowChanging -= value;
                    _changingDelegateTable["CCISTDResponseRatioLimitLow"] = this._CCISTDResponseRatioLimitLowChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCISTDResponseRatioLimitLowChanged {
                add {
                    _CCISTDResponseRatioLimitLowChanged += value;
                    _changedDelegateTable["CCISTDResponseRatioLimitLow"] = this._CCISTDResponseRatioLimitLowChanged;
                }
                remove {
                    _CCISTDResponseRatioLimitLowChanged -= value;
                    _changedDelegateTable["CCISTDResponseRatioLimitLow"] = this._CCISTDResponseRatioLimitLowChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCResponseRatioLimitHighChanging {
                add {
                    _CCResponseRatioLimitHighChanging += value;
                    _changingDelegateTable["CCResponseRatioLimitHigh"] = this._CCResponseRatioLimitHighChanging;
                }
                remove {
                    _CCResponseRatioLimitHighChanging -= value;
                    _changingDelegateTable["CCResponseRatioLimitHigh"] = this._CCResponseRatioLimitHighChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCResponseRatioLimitHighChanged {
                add {
                    _CCResponseRatioLimitHighChanged += value;
                    _changedDelegateTable["CCResponseRatioLimitHigh"] = this._CCResponseRatioLimitHighChanged;
                }
                remove {
                    _CCResponseRatioLimitHighChanged -= value;
                    _changedDelegateTable["CCResponseRatioLimitHigh"] = this._CCResponseRatioLimitHighChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCResponseRatioLimitLowChanging {
                add {
                    _CCResponseRatioLimitLowChanging += value;
                    _changingDelegateTable["CCResponseRatioLimitLow"] = this._CCResponseRatioLimitLowChanging;
                }
                remove {
                    _CCResponseRatioLimitLowChanging -= value;
                    _changingDelegateTable["CCResponseRatioLimitLow"] = this._CCResponseRatioLimitLowChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CCResponseRatioLimitLowChanged {
                add {
                    _CCResponseRatioLimitLowChanged += value;
                    _changedDelegateTable["CCResponseRatioLimitLow"] = this._CCResponseRatioLimitLowChanged;
                }
                remove {
                    _CCResponseRatioLimitLowChanged -= value;
                    _changedDelegateTable["CCResponseRatioLimitLow"] = this._CCResponseRatioLimitLowChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanging {
                add {
                    _CollisionEnergyChanging += value;
                    _changingDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanging;
                }
                remove {
                    _CollisionEnergyChanging -= value;
                    _changingDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanged {
                add {
                    _CollisionEnergyChanged += value;
                    _changedDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanged;
                }
                remove {
                    _CollisionEnergyChanged -= value;
                    _changedDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyDeltaChanging {
                add {
                    _CollisionEnergyDeltaChanging += value;
                    _changingDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanging;
                }
                remove {
                    _CollisionEnergyDeltaChanging -= value;
                    _changingDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyDeltaChanged {
                add {
                    _CollisionEnergyDeltaChanged += value;
                    _changedDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanged;
                }
                remove {
                    _CollisionEnergyDeltaChanged -= value;
                    _changedDelegateTable["CollisionEnergyDelta"] = this._CollisionEnergyDeltaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundGroupChanging {
                add {
                    _CompoundGroupChanging += value;
                    _changingDelegateTable["CompoundGroup"] = this._CompoundGroupChanging;
                }
                remove {
                    _CompoundGroupChanging -= value;
                    _changingDelegateTable["CompoundGroup"] = this._CompoundGroupChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundGroupChanged {
                add {
                    _CompoundGroupChanged += value;
                    _changedDelegateTable["CompoundGroup"] = this._CompoundGroupChanged;
                }
                remove {
                    _CompoundGroupChanged -= value;
                    _changedDelegateTable["CompoundGroup"] = this._CompoundGroupChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundNameChanging {
                add {
                    _CompoundNameChanging += value;
                    _changingDelegateTable["CompoundName"] = this._CompoundNameChanging;
                }
                remove {
                    _CompoundNameChanging -= value;
                    _changingDelegateTable["CompoundName"] = this._CompoundNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundNameChanged {
                add {
                    _CompoundNameChanged += value;
                    _changedDelegateTable["CompoundName"] = this._CompoundNameChanged;
                }
                remove {
                    _CompoundNameChanged -= value;
                    _changedDelegateTable["CompoundName"] = this._CompoundNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundTypeChanging {
                add {
                    _CompoundTypeChanging += value;
                    _changingDelegateTable["CompoundType"] = this._CompoundTypeChanging;
                }
                remove {
                    _CompoundTypeChanging -= value;
                    _changingDelegateTable["CompoundType"] = this._CompoundTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundTypeChanged {
                add {
                    _CompoundTypeChanged += value;
                    _changedDelegateTable["CompoundType"] = this._CompoundTypeChanged;
                }
                remove {
                    _CompoundTypeChanged -= value;
                    _changedDelegateTable["CompoundType"] = this._CompoundTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ConcentrationUnitsChanging {
                add {
                    _ConcentrationUnitsChanging += value;
                    _changingDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanging;
                }
                remove {
                    _ConcentrationUnitsChanging -= value;
                    _changingDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ConcentrationUnitsChanged {
                add {
                    _ConcentrationUnitsChanged += value;
                    _changedDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanged;
                }
                remove {
                    _ConcentrationUnitsChanged -= value;
                    _changedDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitChanging {
                add {
                    _CurveFitChanging += value;
                    _changingDelegateTable["CurveFit"] = this._CurveFitChanging;
                }
                remove {
                    _CurveFitChanging -= value;
                    _changingDelegateTable["CurveFit"] = this._CurveFitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitChanged {
                add {
                    _CurveFitChanged += value;
                    _changedDelegateTable["CurveFit"] = this._CurveFitChanged;
                }
                remove {
                    _CurveFitChanged -= value;
                    _changedDelegateTable["CurveFit"] = this._CurveFitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitFormulaChanging {
                add {
                    _CurveFitFormulaChanging += value;
                    _changingDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanging;
                }
                remove {
                    _CurveFitFormulaChanging -= value;
                    _changingDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitFormulaChanged {
                add {
                    _CurveFitFormulaChanged += value;
                    _changedDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanged;
                }
                remove {
                    _CurveFitFormulaChanged -= value;
                    _changedDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitHighChanging {
                add {
                    _CurveFitLimitHighChanging += value;
                    _changingDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanging;
                }
                remove {
                    _CurveFitLimitHighChanging -= value;
                    _changingDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitHighChanged {
                add {
                    _CurveFitLimitHighChanged += value;
                    _changedDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanged;
                }
                remove {
                    _CurveFitLimitHighChanged -= value;
                    _changedDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitLowChanging {
                add {
                    _CurveFitLimitLowChanging += value;
                    _changingDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanging;
                }
                remove {
                    _CurveFitLimitLowChanging -= value;
                    _changingDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitLowChanged {
                add {
                    _CurveFitLimitLowChanged += value;
                    _changedDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanged;
                }
                remove {
                    _CurveFitLimitLowChanged -= value;
                    _changedDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitMinimumR2Changing {
                add {
                    _CurveFitMinimumR2Changing += value;
                    _changingDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changing;
                }
                remove {
                    _CurveFitMinimumR2Changing -= value;
                    _changingDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitMinimumR2Changed {
                add {
                    _CurveFitMinimumR2Changed += value;
                    _changedDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changed;
                }
                remove {
                    _CurveFitMinimumR2Changed -= value;
                    _changedDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitOriginChanging {
                add {
                    _CurveFitOriginChanging += value;
                    _changingDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanging;
                }
                remove {
                    _CurveFitOriginChanging -= value;
                    _changingDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitOriginChanged {
                add {
                    _CurveFitOriginChanged += value;
                    _changedDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanged;
                }
                remove {
                    _CurveFitOriginChanged -= value;
                    _changedDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitR2Changing {
                add {
                    _CurveFitR2Changing += value;
                    _changingDelegateTable["CurveFitR2"] = this._CurveFitR2Changing;
                }
                remove {
                    _CurveFitR2Changing -= value;
                    _changingDelegateTable["CurveFitR2"] = this._CurveFitR2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitR2Changed {
                add {
                    _CurveFitR2Changed += value;
                    _changedDelegateTable["CurveFitR2"] = this._CurveFitR2Changed;
                }
                remove {
                    _CurveFitR2Changed -= value;
                    _changedDelegateTable["CurveFitR2"] = this._CurveFitR2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitStatusChanging {
                add {
                    _CurveFitStatusChanging += value;
                    _changingDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanging;
                }
                remove {
                    _CurveFitStatusChanging -= value;
                    _changingDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitStatusChanged {
                add {
                    _CurveFitStatusChanged += value;
                    _changedDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanged;
                }
                remove {
                    _CurveFitStatusChanged -= value;
                    _changedDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitWeightChanging {
                add {
                    _CurveFitWeightChanging += value;
                    _changingDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanging;
                }
                remove {
                    _CurveFitWeightChanging -= value;
                    _changingDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitWeightChanged {
                add {
                    _CurveFitWeightChanged += value;
                    _changedDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanged;
                }
                remove {
                    _CurveFitWeightChanged -= value;
                    _changedDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionHighestConcentrationChanging {
                add {
                    _DilutionHighestConcentrationChanging += value;
                    _changingDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanging;
                }
                remove {
                    _DilutionHighestConcentrationChanging -= value;
                    _changingDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionHighestConcentrationChanged {
                add {
                    _DilutionHighestConcentrationChanged += value;
                    _changedDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanged;
                }
                remove {
                    _DilutionHighestConcentrationChanged -= value;
                    _changedDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionPatternChanging {
                add {
                    _DilutionPatternChanging += value;
                    _changingDelegateTable["DilutionPattern"] = this._DilutionPatternChanging;
                }
                remove {
                    _DilutionPatternChanging -= value;
                    _changingDelegateTable["DilutionPattern"] = this._DilutionPatternChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionPatternChanged {
                add {
                    _DilutionPatternChanged += value;
                    _changedDelegateTable["DilutionPattern"] = this._DilutionPatternChanged;
                }
                remove {
                    _DilutionPatternChanged -= value;
                    _changedDelegateTable["DilutionPattern"] = this._DilutionPatternChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ExpectedConcentrationChanging {
                add {
                    _ExpectedConcentrationChanging += value;
                    _changingDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanging;
                }
                remove {
                    _ExpectedConcentrationChanging -= value;
                    _changingDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ExpectedConcentrationChanged {
                add {
                    _ExpectedConcentrationChanged += value;
                    _changedDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanged;
                }
                remove {
                    _ExpectedConcentrationChanged -= value;
                    _changedDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanging {
                add {
                    _FragmentorVoltageChanging += value;
                    _changingDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanging;
                }
                remove {
                    _FragmentorVoltageChanging -= value;
                    _changingDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanged {
                add {
                    _FragmentorVoltageChanged += value;
                    _changedDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanged;
                }
                remove {
                    _FragmentorVoltageChanged -= value;
                    _changedDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageDeltaChanging {
                add {
                    _FragmentorVoltageDeltaChanging += value;
                    _changingDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanging;
                }
                remove {
                    _FragmentorVoltageDeltaChanging -= value;
                    _changingDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageDeltaChanged {
                add {
                    _FragmentorVoltageDeltaChanged += value;
                    _changedDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanged;
                }
                remove {
                    _FragmentorVoltageDeltaChanged -= value;
                    _changedDelegateTable["FragmentorVoltageDelta"] = this._FragmentorVoltageDeltaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumLimitHighChanging {
                add {
                    _FullWidthHalfMaximumLimitHighChanging += value;
                    _changingDelegateTable["FullWidthHalfMaximumLimitHigh"] = this._FullWidthHalfMaximumLimitHighChanging;
                }
                remove {
                    _FullWidthHalfMaximumLimitHighChanging -= value;
                    _changingDelegateTable["FullWidthHalfMaximumLimitHigh"] = this._FullWidthHalfMaximumLimitHighChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumLimitHighChanged {
                add {
                    _FullWidthHalfMaximumLimitHighChanged += value;
                    _changedDelegateTable["FullWidthHalfMaximumLimitHigh"] = this._FullWidthHalfMaximumLimitHighChanged;
                }
                remove {
                    _FullWidthHalfMaximumLimitHighChanged -= value;
                    _changedDelegateTable["FullWidthHalfMaximumLimitHigh"] = this._FullWidthHalfMaximumLimitHighChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591

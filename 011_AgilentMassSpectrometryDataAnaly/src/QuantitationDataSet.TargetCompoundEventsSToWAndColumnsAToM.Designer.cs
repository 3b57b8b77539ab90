namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitHighChanging {
                add {
                    this._SymmetryLimitHighChanging += value;
                    this._changingDelegateTable["SymmetryLimitHigh"] = this._SymmetryLimitHighChanging;
                }
                remove {
                    this._SymmetryLimitHighChanging -= value;
                    this._changingDelegateTable["SymmetryLimitHigh"] = this._SymmetryLimitHighChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitHighChanged {
                add {
                    this._SymmetryLimitHighChanged += value;
                    this._changedDelegateTable["SymmetryLimitHigh"] = this._SymmetryLimitHighChanged;
                }
                remove {
                    this._SymmetryLimitHighChanged -= value;
                    this._changedDelegateTable["SymmetryLimitHigh"] = this._SymmetryLimitHighChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitLowChanging {
                add {
                    this._SymmetryLimitLowChanging += value;
                    this._changingDelegateTable["SymmetryLimitLow"] = this._SymmetryLimitLowChanging;
                }
                remove {
                    this._SymmetryLimitLowChanging -= value;
                    this._changingDelegateTable["SymmetryLimitLow"] = this._SymmetryLimitLowChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler SymmetryLimitLowChanged {
                add {
                    this._SymmetryLimitLowChanged += value;
                    this._changedDelegateTable["SymmetryLimitLow"] = this._SymmetryLimitLowChanged;
                }
                remove {
                    this._SymmetryLimitLowChanged -= value;
                    this._changedDelegateTable["SymmetryLimitLow"] = this._SymmetryLimitLowChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TargetCompoundIDStatusChanging {
                add {
                    this._TargetCompoundIDStatusChanging += value;
                    this._changingDelegateTable["TargetCompoundIDStatus"] = this._TargetCompoundIDStatusChanging;
                }
                remove {
                    this._TargetCompoundIDStatusChanging -= value;
                    this._changingDelegateTable["TargetCompoundIDStatus"] = this._TargetCompoundIDStatusChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TargetCompoundIDStatusChanged {
                add {
                    this._TargetCompoundIDStatusChanged += value;
                    this._changedDelegateTable["TargetCompoundIDStatus"] = this._TargetCompoundIDStatusChanged;
                }
                remove {
                    this._TargetCompoundIDStatusChanged -= value;
                    this._changedDelegateTable["TargetCompoundIDStatus"] = this._TargetCompoundIDStatusChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanging {
                add {
                    this._ThresholdNumberOfPeaksChanging += value;
                    this._changingDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanging;
                }
                remove {
                    this._ThresholdNumberOfPeaksChanging -= value;
                    this._changingDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanged {
                add {
                    this._ThresholdNumberOfPeaksChanged += value;
                    this._changedDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanged;
                }
                remove {
                    this._ThresholdNumberOfPeaksChanged -= value;
                    this._changedDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TimeReferenceFlagChanging {
                add {
                    this._TimeReferenceFlagChanging += value;
                    this._changingDelegateTable["TimeReferenceFlag"] = this._TimeReferenceFlagChanging;
                }
                remove {
                    this._TimeReferenceFlagChanging -= value;
                    this._changingDelegateTable["TimeReferenceFlag"] = this._TimeReferenceFlagChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TimeReferenceFlagChanged {
                add {
                    this._TimeReferenceFlagChanged += value;
                    this._changedDelegateTable["TimeReferenceFlag"] = this._TimeReferenceFlagChanged;
                }
                remove {
                    this._TimeReferenceFlagChanged -= value;
                    this._changedDelegateTable["TimeReferenceFlag"] = this._TimeReferenceFlagChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TimeSegmentChanging {
                add {
                    this._TimeSegmentChanging += value;
                    this._changingDelegateTable["TimeSegment"] = this._TimeSegmentChanging;
                }
                remove {
                    this._TimeSegmentChanging -= value;
                    this._changingDelegateTable["TimeSegment"] = this._TimeSegmentChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TimeSegmentChanged {
                add {
                    this._TimeSegmentChanged += value;
                    this._changedDelegateTable["TimeSegment"] = this._TimeSegmentChanged;
                }
                remove {
                    this._TimeSegmentChanged -= value;
                    this._changedDelegateTable["TimeSegment"] = this._TimeSegmentChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TransitionChanging {
                add {
                    this._TransitionChanging += value;
                    this._changingDelegateTable["Transition"] = this._TransitionChanging;
                }
                remove {
                    this._TransitionChanging -= value;
                    this._changingDelegateTable["Transition"] = this._TransitionChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler TransitionChanged {
                add {
                    this._TransitionChanged += value;
                    this._changedDelegateTable["Transition"] = this._TransitionChanged;
                }
                remove {
                    this._TransitionChanged -= value;
                    this._changedDelegateTable["Transition"] = this._TransitionChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UncertaintyRelativeOrAbsoluteChanging {
                add {
                    this._UncertaintyRelativeOrAbsoluteChanging += value;
                    this._changingDelegateTable["UncertaintyRelativeOrAbsolute"] = this._UncertaintyRelativeOrAbsoluteChanging;
                }
                remove {
                    this._UncertaintyRelativeOrAbsoluteChanging -= value;
                    this._changingDelegateTable["UncertaintyRelativeOrAbsolute"] = this._UncertaintyRelativeOrAbsoluteChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UncertaintyRelativeOrAbsoluteChanged {
                add {
                    this._UncertaintyRelativeOrAbsoluteChanged += value;
                    this._changedDelegateTable["UncertaintyRelativeOrAbsolute"] = this._UncertaintyRelativeOrAbsoluteChanged;
                }
                remove {
                    this._UncertaintyRelativeOrAbsoluteChanged -= value;
                    this._changedDelegateTable["UncertaintyRelativeOrAbsolute"] = this._UncertaintyRelativeOrAbsoluteChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserAnnotationChanging {
                add {
                    this._UserAnnotationChanging += value;
                    this._changingDelegateTable["UserAnnotation"] = this._UserAnnotationChanging;
                }
                remove {
                    this._UserAnnotationChanging -= value;
                    this._changingDelegateTable["UserAnnotation"] = this._UserAnnotationChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserAnnotationChanged {
                add {
                    this._UserAnnotationChanged += value;
                    this._changedDelegateTable["UserAnnotation"] = this._UserAnnotationChanged;
                }
                remove {
                    this._UserAnnotationChanged -= value;
                    this._changedDelegateTable["UserAnnotation"] = this._UserAnnotationChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanging {
                add {
                    this._UserCustomCalculationChanging += value;
                    this._changingDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanging;
                }
                remove {
                    this._UserCustomCalculationChanging -= value;
                    this._changingDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationChanged {
                add {
                    this._UserCustomCalculationChanged += value;
                    this._changedDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanged;
                }
                remove {
                    this._UserCustomCalculationChanged -= value;
                    this._changedDelegateTable["UserCustomCalculation"] = this._UserCustomCalculationChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitHighChanging {
                add {
                    this._UserCustomCalculationLimitHighChanging += value;
                    this._changingDelegateTable["UserCustomCalculationLimitHigh"] = this._UserCustomCalculationLimitHighChanging;
                }
                remove {
                    this._UserCustomCalculationLimitHighChanging -= value;
                    this._changingDelegateTable["UserCustomCalculationLimitHigh"] = this._UserCustomCalculationLimitHighChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitHighChanged {
                add {
                    this._UserCustomCalculationLimitHighChanged += value;
                    this._changedDelegateTable["UserCustomCalculationLimitHigh"] = this._UserCustomCalculationLimitHighChanged;
                }
                remove {
                    this._UserCustomCalculationLimitHighChanged -= value;
                    this._changedDelegateTable["UserCustomCalculationLimitHigh"] = this._UserCustomCalculationLimitHighChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitLowChanging {
                add {
                    this._UserCustomCalculationLimitLowChanging += value;
                    this._changingDelegateTable["UserCustomCalculationLimitLow"] = this._UserCustomCalculationLimitLowChanging;
                }
                remove {
                    this._UserCustomCalculationLimitLowChanging -= value;
                    this._changingDelegateTable["UserCustomCalculationLimitLow"] = this._UserCustomCalculationLimitLowChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserCustomCalculationLimitLowChanged {
                add {
                    this._UserCustomCalculationLimitLowChanged += value;
                    this._changedDelegateTable["UserCustomCalculationLimitLow"] = this._UserCustomCalculationLimitLowChanged;
                }
                remove {
                    this._UserCustomCalculationLimitLowChanged -= value;
                    this._changedDelegateTable["UserCustomCalculationLimitLow"] = this._UserCustomCalculationLimitLowChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanging {
                add {
                    this._UserDefinedChanging += value;
                    this._changingDelegateTable["UserDefined"] = this._UserDefinedChanging;
                }
                remove {
                    this._UserDefinedChanging -= value;
                    this._changingDelegateTable["UserDefined"] = this._UserDefinedChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanged {
                add {
                    this._UserDefinedChanged += value;
                    this._changedDelegateTable["UserDefined"] = this._UserDefinedChanged;
                }
                remove {
                    this._UserDefinedChanged -= value;
                    this._changedDelegateTable["UserDefined"] = this._UserDefinedChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeHighChanging {
                add {
                    this._WavelengthExtractionRangeHighChanging += value;
                    this._changingDelegateTable["WavelengthExtractionRangeHigh"] = this._WavelengthExtractionRangeHighChanging;
                }
                remove {
                    this._WavelengthExtractionRangeHighChanging -= value;
                    this._changingDelegateTable["WavelengthExtractionRangeHigh"] = this._WavelengthExtractionRangeHighChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeHighChanged {
                add {
                    this._WavelengthExtractionRangeHighChanged += value;
                    this._changedDelegateTable["WavelengthExtractionRangeHigh"] = this._WavelengthExtractionRangeHighChanged;
                }
                remove {
                    this._WavelengthExtractionRangeHighChanged -= value;
                    this._changedDelegateTable["WavelengthExtractionRangeHigh"] = this._WavelengthExtractionRangeHighChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeLowChanging {
                add {
                    this._WavelengthExtractionRangeLowChanging += value;
                    this._changingDelegateTable["WavelengthExtractionRangeLow"] = this._WavelengthExtractionRangeLowChanging;
                }
                remove {
                    this._WavelengthExtractionRangeLowChanging -= value;
                    this._changingDelegateTable["WavelengthExtractionRangeLow"] = this._WavelengthExtractionRangeLowChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthExtractionRangeLowChanged {
                add {
                    this._WavelengthExtractionRangeLowChanged += value;
                    this._changedDelegateTable["WavelengthExtractionRangeLow"] = this._WavelengthExtractionRangeLowChanged;
                }
                remove {
                    this._WavelengthExtractionRangeLowChanged -= value;
                    this._changedDelegateTable["WavelengthExtractionRangeLow"] = this._WavelengthExtractionRangeLowChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeHighChanging {
                add {
                    this._WavelengthReferenceRangeHighChanging += value;
                    this._changingDelegateTable["WavelengthReferenceRangeHigh"] = this._WavelengthReferenceRangeHighChanging;
                }
                remove {
                    this._WavelengthReferenceRangeHighChanging -= value;
                    this._changingDelegateTable["WavelengthReferenceRangeHigh"] = this._WavelengthReferenceRangeHighChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeHighChanged {
                add {
                    this._WavelengthReferenceRangeHighChanged += value;
                    this._changedDelegateTable["WavelengthReferenceRangeHigh"] = this._WavelengthReferenceRangeHighChanged;
                }
                remove {
                    this._WavelengthReferenceRangeHighChanged -= value;
                    this._changedDelegateTable["WavelengthReferenceRangeHigh"] = this._WavelengthReferenceRangeHighChanged;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeLowChanging {
                add {
                    this._WavelengthReferenceRangeLowChanging += value;
                    this._changingDelegateTable["WavelengthReferenceRangeLow"] = this._WavelengthReferenceRangeLowChanging;
                }
                remove {
                    this._WavelengthReferenceRangeLowChanging -= value;
                    this._changingDelegateTable["WavelengthReferenceRangeLow"] = this._WavelengthReferenceRangeLowChanging;
                }
            }
            public event global::System.Data.DataColumnChangeEventHandler WavelengthReferenceRangeLowChanged {
                add {
                    this._WavelengthReferenceRangeLowChanged += value;
                    this._changedDelegateTable["WavelengthReferenceRangeLow"] = this._WavelengthReferenceRangeLowChanged;
                }
                remove {
                    this._WavelengthReferenceRangeLowChanged -= value;
                    this._changedDelegateTable["WavelengthReferenceRangeLow"] = this._WavelengthReferenceRangeLowChanged;
                }
            }

            private void BeginInit() {
				base.BeginInit();
				this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
				this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
            }

            /// <summary>
            ///Raises the ColumnChanging event.
            ///</summary>
            protected override void OnColumnChanging(System.Data.DataColumnChangeEventArgs e) {
				base.OnColumnChanging(e);
				if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
				if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
					System.Data.DataColumnChangeEventHandler handler = this._changingDelegateTable[e.Column.ColumnName];
					if ((handler != null)) {
						handler(this, e);
					}
				}
			}
            
            /// <summary>
            ///Raises the ColumnChanged event.
            ///</summary>
            protected override void OnColumnChanged(System.Data.DataColumnChangeEventArgs e) {
				base.OnColumnChanged(e);
				if ((this.ColumnEventsDisabled == true)) {
                    return;
                }
				if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
					System.Data.DataColumnChangeEventHandler handler = this._changedDelegateTable[e.Column.ColumnName];
					if ((handler != null)) {
						handler(this, e);
					}
				}
			}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundDataTable() {
				this.TableName = "TargetCompound";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetCompoundDataTable(global::System.Data.DataTable table) {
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

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected TargetCompoundDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
				this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
				this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
				this.InitVars();
			}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccuracyLimitMultiplierLOQColumn {
                get {
                    return this.columnAccuracyLimitMultiplierLOQ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccuracyMaximumPercentDeviationColumn {
                get {
                    return this.columnAccuracyMaximumPercentDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaCorrectionFactorColumn {
                get {
                    return this.columnAreaCorrectionFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaCorrectionMZColumn {
                get {
                    return this.columnAreaCorrectionMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageRelativeRetentionTimeColumn {
                get {
                    return this.columnAverageRelativeRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AverageResponseFactorColumn {
                get {
                    return this.columnAverageResponseFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BlankResponseOffsetColumn {
                get {
                    return this.columnBlankResponseOffset;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CASNumberColumn {
                get {
                    return this.columnCASNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCISTDResponseRatioLimitHighColumn {
                get {
                    return this.columnCCISTDResponseRatioLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCISTDResponseRatioLimitLowColumn {
                get {
                    return this.columnCCISTDResponseRatioLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCResponseRatioLimitHighColumn {
                get {
                    return this.columnCCResponseRatioLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CCResponseRatioLimitLowColumn {
                get {
                    return this.columnCCResponseRatioLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CollisionEnergyColumn {
                get {
                    return this.columnCollisionEnergy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CollisionEnergyDeltaColumn {
                get {
                    return this.columnCollisionEnergyDelta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundGroupColumn {
                get {
                    return this.columnCompoundGroup;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundNameColumn {
                get {
                    return this.columnCompoundName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundTypeColumn {
                get {
                    return this.columnCompoundType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConcentrationUnitsColumn {
                get {
                    return this.columnConcentrationUnits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitColumn {
                get {
                    return this.columnCurveFit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitFormulaColumn {
                get {
                    return this.columnCurveFitFormula;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitLimitHighColumn {
                get {
                    return this.columnCurveFitLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitLimitLowColumn {
                get {
                    return this.columnCurveFitLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitMinimumR2Column {
                get {
                    return this.columnCurveFitMinimumR2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitOriginColumn {
                get {
                    return this.columnCurveFitOrigin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitR2Column {
                get {
                    return this.columnCurveFitR2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitStatusColumn {
                get {
                    return this.columnCurveFitStatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurveFitWeightColumn {
                get {
                    return this.columnCurveFitWeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DilutionHighestConcentrationColumn {
                get {
                    return this.columnDilutionHighestConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DilutionPatternColumn {
                get {
                    return this.columnDilutionPattern;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpectedConcentrationColumn {
                get {
                    return this.columnExpectedConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FragmentorVoltageColumn {
                get {
                    return this.columnFragmentorVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FragmentorVoltageDeltaColumn {
                get {
                    return this.columnFragmentorVoltageDelta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullWidthHalfMaximumLimitHighColumn {
                get {
                    return this.columnFullWidthHalfMaximumLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullWidthHalfMaximumLimitLowColumn {
                get {
                    return this.columnFullWidthHalfMaximumLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakChromatogramColumn {
                get {
                    return this.columnGraphicPeakChromatogram;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakQualifiersColumn {
                get {
                    return this.columnGraphicPeakQualifiers;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakSpectrumColumn {
                get {
                    return this.columnGraphicPeakSpectrum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicTargetCompoundCalibrationColumn {
                get {
                    return this.columnGraphicTargetCompoundCalibration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationParametersColumn {
                get {
                    return this.columnIntegrationParameters;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationParametersModifiedColumn {
                get {
                    return this.columnIntegrationParametersModified;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegratorColumn {
                get {
                    return this.columnIntegrator;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IonPolarityColumn {
                get {
                    return this.columnIonPolarity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IonSourceColumn {
                get {
                    return this.columnIonSource;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDCompoundIDColumn {
                get {
                    return this.columnISTDCompoundID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDConcentrationColumn {
                get {
                    return this.columnISTDConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDFlagColumn {
                get {
                    return this.columnISTDFlag;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseLimitHighColumn {
                get {
                    return this.columnISTDResponseLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseLimitLowColumn {
                get {
                    return this.columnISTDResponseLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ISTDResponseMaximumPercentDeviationColumn {
                get {
                    return this.columnISTDResponseMaximumPercentDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LeftRetentionTimeDeltaColumn {
                get {
                    return this.columnLeftRetentionTimeDelta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LibraryMatchScoreColumn {
                get {
                    return this.columnLibraryMatchScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LibraryRetentionIndexColumn {
                get {
                    return this.columnLibraryRetentionIndex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LibraryRetentionTimeColumn {
                get {
                    return this.columnLibraryRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LimitOfDetectionColumn {
                get {
                    return this.columnLimitOfDetection;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LimitOfQuantitationColumn {
                get {
                    return this.columnLimitOfQuantitation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MassAccuracyLimitColumn {
                get {
                    return this.columnMassAccuracyLimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixAConcentrationLimitHighColumn {
                get {
                    return this.columnMatrixAConcentrationLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixAConcentrationLimitLowColumn {
                get {
                    return this.columnMatrixAConcentrationLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixBConcentrationLimitHighColumn {
                get {
                    return this.columnMatrixBConcentrationLimitHigh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixBConcentrationLimitLowColumn {
                get {
                    return this.columnMatrixBConcentrationLimitLow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikeConcentrationColumn {
                get {
                    return this.columnMatrixSpikeConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikeMaximumPercentDeviationColumn {
                get {
                    return this.columnMatrixSpikeMaximumPercentDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryMaximumColumn {
                get {
                    return this.columnMatrixSpikePercentRecoveryMaximum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MatrixSpikePercentRecoveryMinimumColumn {
                get {
                    return this.columnMatrixSpikePercentRecoveryMinimum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumBlankConcentrationColumn {
                get {
                    return this.columnMaximumBlankConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumCCResponseFactorDeviationColumn {
                get {
                    return this.columnMaximumCCResponseFactorDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumNumberOfHitsColumn {
                get {
                    return this.columnMaximumNumberOfHits;
                }
            }
        }
    }
}
#pragma warning restore 1591

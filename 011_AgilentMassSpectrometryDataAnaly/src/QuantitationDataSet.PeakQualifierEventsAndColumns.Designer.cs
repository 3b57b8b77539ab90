namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PeakQualifierDataTable : global::System.Data.TypedTableBase<PeakQualifierRow> {
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowChanging;
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowChanged;
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowDeleting;
            
            public event PeakQualifierRowChangeEventHandler PeakQualifierRowDeleted;

            public event global::System.Data.DataColumnChangeEventHandler PeakIDChanging {
                add {
                    this._PeakIDChanging += value;
                    this._changingDelegateTable["PeakID"] = this._PeakIDChanging;
                }
                remove {
                    this._PeakIDChanging -= value;
                    this._changingDelegateTable["PeakID"] = this._PeakIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakIDChanged {
                add {
                    this._PeakIDChanged += value;
                    this._changedDelegateTable["PeakID"] = this._PeakIDChanged;
                }
                remove {
                    this._PeakIDChanged -= value;
                    this._changedDelegateTable["PeakID"] = this._PeakIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanging {
                add {
                    this._QualifierIDChanging += value;
                    this._changingDelegateTable["QualifierID"] = this._QualifierIDChanging;
                }
                remove {
                    this._QualifierIDChanging -= value;
                    this._changingDelegateTable["QualifierID"] = this._QualifierIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanged {
                add {
                    this._QualifierIDChanged += value;
                    this._changedDelegateTable["QualifierID"] = this._QualifierIDChanged;
                }
                remove {
                    this._QualifierIDChanged -= value;
                    this._changedDelegateTable["QualifierID"] = this._QualifierIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler AreaChanging {
                add {
                    this._AreaChanging += value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
                remove {
                    this._AreaChanging -= value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler AreaChanged {
                add {
                    this._AreaChanged += value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
                remove {
                    this._AreaChanged -= value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanging {
                add {
                    this._BaselineEndChanging += value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
                remove {
                    this._BaselineEndChanging -= value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BaselineEndChanged {
                add {
                    this._BaselineEndChanged += value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
                remove {
                    this._BaselineEndChanged -= value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanging {
                add {
                    this._BaselineStandardDeviationChanging += value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
                remove {
                    this._BaselineStandardDeviationChanging -= value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanged {
                add {
                    this._BaselineStandardDeviationChanged += value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
                remove {
                    this._BaselineStandardDeviationChanged -= value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanging {
                add {
                    this._BaselineStartChanging += value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
                remove {
                    this._BaselineStartChanging -= value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BaselineStartChanged {
                add {
                    this._BaselineStartChanged += value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
                remove {
                    this._BaselineStartChanged -= value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanging {
                add {
                    this._FullWidthHalfMaximumChanging += value;
                    this._changingDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanging;
                }
                remove {
                    this._FullWidthHalfMaximumChanging -= value;
                    this._changingDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumChanged {
                add {
                    this._FullWidthHalfMaximumChanged += value;
                    this._changedDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanged;
                }
                remove {
                    this._FullWidthHalfMaximumChanged -= value;
                    this._changedDelegateTable["FullWidthHalfMaximum"] = this._FullWidthHalfMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler HeightChanging {
                add {
                    this._HeightChanging += value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
                remove {
                    this._HeightChanging -= value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler HeightChanged {
                add {
                    this._HeightChanged += value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
                remove {
                    this._HeightChanged -= value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanging {
                add {
                    this._IntegrationEndTimeChanging += value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
                remove {
                    this._IntegrationEndTimeChanging -= value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanged {
                add {
                    this._IntegrationEndTimeChanged += value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
                remove {
                    this._IntegrationEndTimeChanged -= value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanging {
                add {
                    this._IntegrationMetricQualityFlagsChanging += value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
                remove {
                    this._IntegrationMetricQualityFlagsChanging -= value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanged {
                add {
                    this._IntegrationMetricQualityFlagsChanged += value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
                remove {
                    this._IntegrationMetricQualityFlagsChanged -= value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanging {
                add {
                    this._IntegrationQualityMetricChanging += value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
                remove {
                    this._IntegrationQualityMetricChanging -= value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanged {
                add {
                    this._IntegrationQualityMetricChanged += value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
                remove {
                    this._IntegrationQualityMetricChanged -= value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanging {
                add {
                    this._IntegrationStartTimeChanging += value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
                remove {
                    this._IntegrationStartTimeChanging -= value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanged {
                add {
                    this._IntegrationStartTimeChanged += value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
                remove {
                    this._IntegrationStartTimeChanged -= value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanging {
                add {
                    this._ManuallyIntegratedChanging += value;
                    this._changingDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanging;
                }
                remove {
                    this._ManuallyIntegratedChanging -= value;
                    this._changingDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ManuallyIntegratedChanged {
                add {
                    this._ManuallyIntegratedChanged += value;
                    this._changedDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanged;
                }
                remove {
                    this._ManuallyIntegratedChanged -= value;
                    this._changedDelegateTable["ManuallyIntegrated"] = this._ManuallyIntegratedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseChanging {
                add {
                    this._NoiseChanging += value;
                    this._changingDelegateTable["Noise"] = this._NoiseChanging;
                }
                remove {
                    this._NoiseChanging -= value;
                    this._changingDelegateTable["Noise"] = this._NoiseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler NoiseChanged {
                add {
                    this._NoiseChanged += value;
                    this._changedDelegateTable["Noise"] = this._NoiseChanged;
                }
                remove {
                    this._NoiseChanged -= value;
                    this._changedDelegateTable["Noise"] = this._NoiseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierFullWidthHalfMaximumChanging {
                add {
                    this._OutlierQualifierFullWidthHalfMaximumChanging += value;
                    this._changingDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanging;
                }
                remove {
                    this._OutlierQualifierFullWidthHalfMaximumChanging -= value;
                    this._changingDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierFullWidthHalfMaximumChanged {
                add {
                    this._OutlierQualifierFullWidthHalfMaximumChanged += value;
                    this._changedDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanged;
                }
                remove {
                    this._OutlierQualifierFullWidthHalfMaximumChanged -= value;
                    this._changedDelegateTable["OutlierQualifierFullWidthHalfMaximum"] = this._OutlierQualifierFullWidthHalfMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierIntegrationQualityMetricChanging {
                add {
                    this._OutlierQualifierIntegrationQualityMetricChanging += value;
                    this._changingDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanging;
                }
                remove {
                    this._OutlierQualifierIntegrationQualityMetricChanging -= value;
                    this._changingDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierIntegrationQualityMetricChanged {
                add {
                    this._OutlierQualifierIntegrationQualityMetricChanged += value;
                    this._changedDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanged;
                }
                remove {
                    this._OutlierQualifierIntegrationQualityMetricChanged -= value;
                    this._changedDelegateTable["OutlierQualifierIntegrationQualityMetric"] = this._OutlierQualifierIntegrationQualityMetricChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierOutOfLimitsChanging {
                add {
                    this._OutlierQualifierOutOfLimitsChanging += value;
                    this._changingDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanging;
                }
                remove {
                    this._OutlierQualifierOutOfLimitsChanging -= value;
                    this._changingDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierOutOfLimitsChanged {
                add {
                    this._OutlierQualifierOutOfLimitsChanged += value;
                    this._changedDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanged;
                }
                remove {
                    this._OutlierQualifierOutOfLimitsChanged -= value;
                    this._changedDelegateTable["OutlierQualifierOutOfLimits"] = this._OutlierQualifierOutOfLimitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierSymmetryChanging {
                add {
                    this._OutlierQualifierSymmetryChanging += value;
                    this._changingDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanging;
                }
                remove {
                    this._OutlierQualifierSymmetryChanging -= value;
                    this._changingDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierQualifierSymmetryChanged {
                add {
                    this._OutlierQualifierSymmetryChanged += value;
                    this._changedDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanged;
                }
                remove {
                    this._OutlierQualifierSymmetryChanged -= value;
                    this._changedDelegateTable["OutlierQualifierSymmetry"] = this._OutlierQualifierSymmetryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierResponseRatioChanging {
                add {
                    this._QualifierResponseRatioChanging += value;
                    this._changingDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanging;
                }
                remove {
                    this._QualifierResponseRatioChanging -= value;
                    this._changingDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierResponseRatioChanged {
                add {
                    this._QualifierResponseRatioChanged += value;
                    this._changedDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanged;
                }
                remove {
                    this._QualifierResponseRatioChanged -= value;
                    this._changedDelegateTable["QualifierResponseRatio"] = this._QualifierResponseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanging {
                add {
                    this._RetentionTimeChanging += value;
                    this._changingDelegateTable["RetentionTime"] = this._RetentionTimeChanging;
                }
                remove {
                    this._RetentionTimeChanging -= value;
                    this._changingDelegateTable["RetentionTime"] = this._RetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RetentionTimeChanged {
                add {
                    this._RetentionTimeChanged += value;
                    this._changedDelegateTable["RetentionTime"] = this._RetentionTimeChanged;
                }
                remove {
                    this._RetentionTimeChanged -= value;
                    this._changedDelegateTable["RetentionTime"] = this._RetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanging {
                add {
                    this._SignalToNoiseRatioChanging += value;
                    this._changingDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanging;
                }
                remove {
                    this._SignalToNoiseRatioChanging -= value;
                    this._changingDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SignalToNoiseRatioChanged {
                add {
                    this._SignalToNoiseRatioChanged += value;
                    this._changedDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanged;
                }
                remove {
                    this._SignalToNoiseRatioChanged -= value;
                    this._changedDelegateTable["SignalToNoiseRatio"] = this._SignalToNoiseRatioChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanging {
                add {
                    this._SymmetryChanging += value;
                    this._changingDelegateTable["Symmetry"] = this._SymmetryChanging;
                }
                remove {
                    this._SymmetryChanging -= value;
                    this._changingDelegateTable["Symmetry"] = this._SymmetryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SymmetryChanged {
                add {
                    this._SymmetryChanged += value;
                    this._changedDelegateTable["Symmetry"] = this._SymmetryChanged;
                }
                remove {
                    this._SymmetryChanged -= value;
                    this._changedDelegateTable["Symmetry"] = this._SymmetryChanged;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public PeakQualifierDataTable() {
                this.TableName = "PeakQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            internal PeakQualifierDataTable(global::System.Data.DataTable table) {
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
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            protected PeakQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this._changingDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn PeakIDColumn {
                get {
                    return this.columnPeakID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn BaselineEndColumn {
                get {
                    return this.columnBaselineEnd;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn BaselineStandardDeviationColumn {
                get {
                    return this.columnBaselineStandardDeviation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn BaselineStartColumn {
                get {
                    return this.columnBaselineStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn FullWidthHalfMaximumColumn {
                get {
                    return this.columnFullWidthHalfMaximum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn IntegrationEndTimeColumn {
                get {
                    return this.columnIntegrationEndTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn IntegrationMetricQualityFlagsColumn {
                get {
                    return this.columnIntegrationMetricQualityFlags;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn IntegrationQualityMetricColumn {
                get {
                    return this.columnIntegrationQualityMetric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn IntegrationStartTimeColumn {
                get {
                    return this.columnIntegrationStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn ManuallyIntegratedColumn {
                get {
                    return this.columnManuallyIntegrated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn NoiseColumn {
                get {
                    return this.columnNoise;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierFullWidthHalfMaximumColumn {
                get {
                    return this.columnOutlierQualifierFullWidthHalfMaximum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierIntegrationQualityMetricColumn {
                get {
                    return this.columnOutlierQualifierIntegrationQualityMetric;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierOutOfLimitsColumn {
                get {
                    return this.columnOutlierQualifierOutOfLimits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn OutlierQualifierSymmetryColumn {
                get {
                    return this.columnOutlierQualifierSymmetry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn QualifierResponseRatioColumn {
                get {
                    return this.columnQualifierResponseRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn RetentionTimeColumn {
                get {
                    return this.columnRetentionTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn SignalToNoiseRatioColumn {
                get {
                    return this.columnSignalToNoiseRatio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn SymmetryColumn {
                get {
                    return this.columnSymmetry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public global::System.Data.DataColumn UserCustomCalculationColumn {
                get {
                    return this.columnUserCustomCalculation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public PeakQualifierRow this[int index] {
                get {
                    return ((PeakQualifierRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public void AddPeakQualifierRow(PeakQualifierRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public PeakQualifierRow AddPeakQualifierRow(short BatchID, short SampleID, short CompoundID, short PeakID, short QualifierID, double Area, double BaselineEnd, double BaselineStandardDeviation, double BaselineStart, double FullWidthHalfMaximum, double Height, double IntegrationEndTime, string IntegrationMetricQualityFlags, string IntegrationQualityMetric, double IntegrationStartTime, bool ManuallyIntegrated, double Noise, string OutlierQualifierFullWidthHalfMaximum, string OutlierQualifierIntegrationQualityMetric, string OutlierQualifierOutOfLimits, string OutlierQualifierSymmetry, double QualifierResponseRatio, double RetentionTime, double SignalToNoiseRatio, double Symmetry, double UserCustomCalculation) {
                PeakQualifierRow rowPeakQualifierRow = ((PeakQualifierRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        PeakID,
                        QualifierID,
                        Area,
                        BaselineEnd,
                        BaselineStandardDeviation,
                        BaselineStart,
                        FullWidthHalfMaximum,
                        Height,
                        IntegrationEndTime,
                        IntegrationMetricQualityFlags,
                        IntegrationQualityMetric,
                        IntegrationStartTime,
                        ManuallyIntegrated,
                        Noise,
                        OutlierQualifierFullWidthHalfMaximum,
                        OutlierQualifierIntegrationQualityMetric,
                        OutlierQualifierOutOfLimits,
                        OutlierQualifierSymmetry,
                        QualifierResponseRatio,
                        RetentionTime,
                        SignalToNoiseRatio,
                        Symmetry,
                        UserCustomCalculation};
                rowPeakQualifierRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPeakQualifierRow);
                return rowPeakQualifierRow;
            }
            
            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if ((this.ColumnEventsDisabled)) {
                    return;
                }
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler d = this._changingDelegateTable[e.Column.ColumnName];
                    if (d != null) {
                        d(this, e);
                    }
                }
            }
            
            protected override void OnColumnChanged(global::System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if ((this.ColumnEventsDisabled)) {
                    return;
                }
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    global::System.Data.DataColumnChangeEventHandler d = this._changedDelegateTable[e.Column.ColumnName];
                    if (d != null) {
                        d(this, e);
                    }
                }
            }
        }
    }
}

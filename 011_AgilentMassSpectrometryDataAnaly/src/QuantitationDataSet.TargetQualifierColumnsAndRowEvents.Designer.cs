namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class TargetQualifierDataTable : global::System.Data.TypedTableBase<TargetQualifierRow> {
            
            public event TargetQualifierRowChangeEventHandler TargetQualifierRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangingHandler -= value;
                }
            }
            
            public event TargetQualifierRowChangeEventHandler TargetQualifierRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangedHandler -= value;
                }
            }
            
            public event TargetQualifierRowChangeEventHandler TargetQualifierRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletingHandler -= value;
                }
            }
            
            public event TargetQualifierRowChangeEventHandler TargetQualifierRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletedHandler -= value;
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

            public event global::System.Data.DataColumnChangeEventHandler UncertaintyChanging {
                add {
                    this._UncertaintyChanging += value;
                    this._changingDelegateTable["Uncertainty"] = this._UncertaintyChanging;
                }
                remove {
                    this._UncertaintyChanging -= value;
                    this._changingDelegateTable["Uncertainty"] = this._UncertaintyChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler UncertaintyChanged {
                add {
                    this._UncertaintyChanged += value;
                    this._changedDelegateTable["Uncertainty"] = this._UncertaintyChanged;
                }
                remove {
                    this._UncertaintyChanged -= value;
                    this._changedDelegateTable["Uncertainty"] = this._UncertaintyChanged;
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

            private void BeginInit() {
                base.BeginInit();
                this._changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
                this._changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if (this.ColumnEventsDisabled) {
                    return;
                }
                if (this._changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    System.Data.DataColumnChangeEventHandler handler = this._changingDelegateTable[e.Column.ColumnName];
                    if (handler != null) {
                        handler(this, e);
                    }
                }
            }

            protected override void OnColumnChanged(System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if (this.ColumnEventsDisabled) {
                    return;
                }
                if (this._changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    System.Data.DataColumnChangeEventHandler handler = this._changedDelegateTable[e.Column.ColumnName];
                    if (handler != null) {
                        handler(this, e);
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierDataTable() {
                this.TableName = "TargetQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetQualifierDataTable(global::System.Data.DataTable table) {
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
            protected TargetQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaSumColumn {
                get {
                    return this.columnAreaSum;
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
            public global::System.Data.DataColumn GraphicPeakQualifierChromatogramColumn {
                get {
                    return this.columnGraphicPeakQualifierChromatogram;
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
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowFilterLeftColumn {
                get {
                    return this.columnMZExtractionWindowFilterLeft;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowFilterRightColumn {
                get {
                    return this.columnMZExtractionWindowFilterRight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowUnitsColumn {
                get {
                    return this.columnMZExtractionWindowUnits;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakFilterThresholdColumn {
                get {
                    return this.columnPeakFilterThreshold;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakFilterThresholdValueColumn {
                get {
                    return this.columnPeakFilterThresholdValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierRangeMaximumColumn {
                get {
                    return this.columnQualifierRangeMaximum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierRangeMinimumColumn {
                get {
                    return this.columnQualifierRangeMinimum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuantitationMessageColumn {
                get {
                    return this.columnQuantitationMessage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeResponseColumn {
                get {
                    return this.columnRelativeResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedMZColumn {
                get {
                    return this.columnSelectedMZ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ThresholdNumberOfPeaksColumn {
                get {
                    return this.columnThresholdNumberOfPeaks;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TransitionColumn {
                get {
                    return this.columnTransition;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UncertaintyColumn {
                get {
                    return this.columnUncertainty;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserDefinedColumn {
                get {
                    return this.columnUserDefined;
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
            public TargetQualifierRow this[int index] {
                get {
                    return ((TargetQualifierRow)(this.Rows[index]));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTargetQualifierRow(TargetQualifierRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow AddTargetQualifierRow(short BatchID, short SampleID, short CompoundID, short QualifierID, bool AreaSum, double CollisionEnergy, double CollisionEnergyDelta, double FragmentorVoltage, double FragmentorVoltageDelta, string GraphicPeakQualifierChromatogram, string IntegrationParameters, bool IntegrationParametersModified, double MZ, double MZExtractionWindowFilterLeft, double MZExtractionWindowFilterRight, string MZExtractionWindowUnits, string PeakFilterThreshold, double PeakFilterThresholdValue, double QualifierRangeMaximum, double QualifierRangeMinimum, string QuantitationMessage, double RelativeResponse, double SelectedMZ, int ThresholdNumberOfPeaks, string Transition, double Uncertainty, string UserDefined) {
                TargetQualifierRow rowTargetQualifierRow = ((TargetQualifierRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        QualifierID,
                        AreaSum,
                        CollisionEnergy,
                        CollisionEnergyDelta,
                        FragmentorVoltage,
                        FragmentorVoltageDelta,
                        GraphicPeakQualifierChromatogram,
                        IntegrationParameters,
                        IntegrationParametersModified,
                        MZ,
                        MZExtractionWindowFilterLeft,
                        MZExtractionWindowFilterRight,
                        MZExtractionWindowUnits,
                        PeakFilterThreshold,
                        PeakFilterThresholdValue,
                        QualifierRangeMaximum,
                        QualifierRangeMinimum,
                        QuantitationMessage,
                        RelativeResponse,
                        SelectedMZ,
                        ThresholdNumberOfPeaks,
                        Transition,
                        Uncertainty,
                        UserDefined};
                rowTargetQualifierRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTargetQualifierRow);
                return rowTargetQualifierRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow FindByBatchIDSampleIDCompoundIDQualifierID(short BatchID, short SampleID, short CompoundID, short QualifierID) {
                return ((TargetQualifierRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            QualifierID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TargetQualifierDataTable cln = ((TargetQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TargetQualifierDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnAreaSum = base.Columns["AreaSum"];
                this.columnCollisionEnergy = base.Columns["CollisionEnergy"];
                this.columnCollisionEnergyDelta = base.Columns["CollisionEnergyDelta"];
                this.columnFragmentorVoltage = base.Columns["FragmentorVoltage"];
                this.columnFragmentorVoltageDelta = base.Columns["FragmentorVoltageDelta"];
                this.columnGraphicPeakQualifierChromatogram = base.Columns["GraphicPeakQualifierChromatogram"];
                this.columnIntegrationParameters = base.Columns["IntegrationParameters"];
                this.columnIntegrationParametersModified = base.Columns["IntegrationParametersModified"];
                this.columnMZ = base.Columns["MZ"];
                this.columnMZExtractionWindowFilterLeft = base.Columns["MZExtractionWindowFilterLeft"];
                this.columnMZExtractionWindowFilterRight = base.Columns["MZExtractionWindowFilterRight"];
                this.columnMZExtractionWindowUnits = base.Columns["MZExtractionWindowUnits"];
                this.columnPeakFilterThreshold = base.Columns["PeakFilterThreshold"];
                this.columnPeakFilterThresholdValue = base.Columns["PeakFilterThresholdValue"];
                this.columnQualifierRangeMaximum = base.Columns["QualifierRangeMaximum"];
                this.columnQualifierRangeMinimum = base.Columns["QualifierRangeMinimum"];
                this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
                this.columnRelativeResponse = base.Columns["RelativeResponse"];
                this.columnSelectedMZ = base.Columns["SelectedMZ"];
                this.columnThresholdNumberOfPeaks = base.Columns["ThresholdNumberOfPeaks"];
                this.columnTransition = base.Columns["Transition"];
                this.columnUncertainty = base.Columns["Uncertainty"];
                this.columnUserDefined = base.Columns["UserDefined"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                this.columnAreaSum = new global::System.Data.DataColumn("AreaSum", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaSum);
                this.columnCollisionEnergy = new global::System.Data.DataColumn("CollisionEnergy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergy);
                this.columnCollisionEnergyDelta = new global::System.Data.DataColumn("CollisionEnergyDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergyDelta);
                this.columnFragmentorVoltage = new global::System.Data.DataColumn("FragmentorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltage);
                this.columnFragmentorVoltageDelta = new global::System.Data.DataColumn("FragmentorVoltageDelta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltageDelta);
                this.columnGraphicPeakQualifierChromatogram = new global::System.Data.DataColumn("GraphicPeakQualifierChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakQualifierChromatogram);
                this.columnIntegrationParameters = new global::System.Data.DataColumn("IntegrationParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParameters);
                this.columnIntegrationParametersModified = new global::System.Data.DataColumn("IntegrationParametersModified", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParametersModified);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnMZExtractionWindowFilterLeft = new global::System.Data.DataColumn("MZExtractionWindowFilterLeft", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterLeft);
                this.columnMZExtractionWindowFilterRight = new global::System.Data.DataColumn("MZExtractionWindowFilterRight", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterRight);
                this.columnMZExtractionWindowUnits = new global::System.Data.DataColumn("MZExtractionWindowUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowUnits);
                this.columnPeakFilterThreshold = new global::System.Data.DataColumn("PeakFilterThreshold", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThreshold);
                this.columnPeakFilterThresholdValue = new global::System.Data.DataColumn("PeakFilterThresholdValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThresholdValue);
                this.columnQualifierRangeMaximum = new global::System.Data.DataColumn("QualifierRangeMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRangeMaximum);
                this.columnQualifierRangeMinimum = new global::System.Data.DataColumn("QualifierRangeMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRangeMinimum);
                this.columnQuantitationMessage = new global::System.Data.DataColumn("QuantitationMessage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantitationMessage);
                this.columnRelativeResponse = new global::System.Data.DataColumn("RelativeResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeResponse);
                this.columnSelectedMZ = new global::System.Data.DataColumn("SelectedMZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedMZ);
                this.columnThresholdNumberOfPeaks = new global::System.Data.DataColumn("ThresholdNumberOfPeaks", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnThresholdNumberOfPeaks);
                this.columnTransition = new global::System.Data.DataColumn("Transition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransition);
                this.columnUncertainty = new global::System.Data.DataColumn("Uncertainty", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUncertainty);
                this.columnUserDefined = new global::System.Data.DataColumn("UserDefined", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TargetQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnQualifierID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
                this.columnAreaSum.DefaultValue = ((bool)(false));
                this.columnIntegrationParametersModified.DefaultValue = ((bool)(false));
                this.columnMZ.Caption = "m/z";
                this.columnMZExtractionWindowFilterLeft.DefaultValue = ((double)(0.3));
                this.columnMZExtractionWindowFilterRight.DefaultValue = ((double)(0.7));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow NewTargetQualifierRow() {
                return ((TargetQualifierRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TargetQualifierRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TargetQualifierRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTargetQualifierRow(TargetQualifierRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "TargetQualifierDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}

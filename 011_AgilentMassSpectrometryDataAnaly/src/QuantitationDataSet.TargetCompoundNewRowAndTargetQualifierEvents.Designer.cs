namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow NewTargetCompoundRow() {
                return ((TargetCompoundRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TargetCompoundRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TargetCompoundRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTargetCompoundRow(TargetCompoundRow row) {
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
                attribute2.FixedValue = "TargetCompoundDataTable";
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

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TargetQualifierDataTable : global::System.Data.TypedTableBase<TargetQualifierRow> {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            public bool ColumnEventsDisabled
            {
                get
                {
                    return m_columnEventsDisabled;
                }
                set
                {
                    this.m_columnEventsDisabled = value;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    _BatchIDChanging += value;
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
                remove {
                    _BatchIDChanging -= value;
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    _BatchIDChanged += value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }
                remove {
                    _BatchIDChanged -= value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    _SampleIDChanging += value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
                remove {
                    _SampleIDChanging -= value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    _SampleIDChanged += value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
                remove {
                    _SampleIDChanged -= value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    _CompoundIDChanging += value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
                remove {
                    _CompoundIDChanging -= value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    _CompoundIDChanged += value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
                remove {
                    _CompoundIDChanged -= value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanging;

            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanging {
                add {
                    _QualifierIDChanging += value;
                    _changingDelegateTable["QualifierID"] = _QualifierIDChanging;
                }
                remove {
                    _QualifierIDChanging -= value;
                    _changingDelegateTable["QualifierID"] = _QualifierIDChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanged;

            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanged {
                add {
                    _QualifierIDChanged += value;
                    _changedDelegateTable["QualifierID"] = _QualifierIDChanged;
                }
                remove {
                    _QualifierIDChanged -= value;
                    _changedDelegateTable["QualifierID"] = _QualifierIDChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _AreaSumChanging;

            public event global::System.Data.DataColumnChangeEventHandler AreaSumChanging {
                add {
                    _AreaSumChanging += value;
                    _changingDelegateTable["AreaSum"] = _AreaSumChanging;
                }
                remove {
                    _AreaSumChanging -= value;
                    _changingDelegateTable["AreaSum"] = _AreaSumChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _AreaSumChanged;

            public event global::System.Data.DataColumnChangeEventHandler AreaSumChanged {
                add {
                    _AreaSumChanged += value;
                    _changedDelegateTable["AreaSum"] = _AreaSumChanged;
                }
                remove {
                    _AreaSumChanged -= value;
                    _changedDelegateTable["AreaSum"] = _AreaSumChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanging;

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanging {
                add {
                    _CollisionEnergyChanging += value;
                    _changingDelegateTable["CollisionEnergy"] = _CollisionEnergyChanging;
                }
                remove {
                    _CollisionEnergyChanging -= value;
                    _changingDelegateTable["CollisionEnergy"] = _CollisionEnergyChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanged;

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanged {
                add {
                    _CollisionEnergyChanged += value;
                    _changedDelegateTable["CollisionEnergy"] = _CollisionEnergyChanged;
                }
                remove {
                    _CollisionEnergyChanged -= value;
                    _changedDelegateTable["CollisionEnergy"] = _CollisionEnergyChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanging;

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyDeltaChanging {
                add {
                    _CollisionEnergyDeltaChanging += value;
                    _changingDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanging;
                }
                remove {
                    _CollisionEnergyDeltaChanging -= value;
                    _changingDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyDeltaChanged;

            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyDeltaChanged {
                add {
                    _CollisionEnergyDeltaChanged += value;
                    _changedDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanged;
                }
                remove {
                    _CollisionEnergyDeltaChanged -= value;
                    _changedDelegateTable["CollisionEnergyDelta"] = _CollisionEnergyDeltaChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanging;

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanging {
                add {
                    _FragmentorVoltageChanging += value;
                    _changingDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanging;
                }
                remove {
                    _FragmentorVoltageChanging -= value;
                    _changingDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanged;

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanged {
                add {
                    _FragmentorVoltageChanged += value;
                    _changedDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanged;
                }
                remove {
                    _FragmentorVoltageChanged -= value;
                    _changedDelegateTable["FragmentorVoltage"] = _FragmentorVoltageChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanging;

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageDeltaChanging {
                add {
                    _FragmentorVoltageDeltaChanging += value;
                    _changingDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanging;
                }
                remove {
                    _FragmentorVoltageDeltaChanging -= value;
                    _changingDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageDeltaChanged;

            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageDeltaChanged {
                add {
                    _FragmentorVoltageDeltaChanged += value;
                    _changedDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanged;
                }
                remove {
                    _FragmentorVoltageDeltaChanged -= value;
                    _changedDelegateTable["FragmentorVoltageDelta"] = _FragmentorVoltageDeltaChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifierChromatogramChanging;

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifierChromatogramChanging {
                add {
                    _GraphicPeakQualifierChromatogramChanging += value;
                    _changingDelegateTable["GraphicPeakQualifierChromatogram"] = _GraphicPeakQualifierChromatogramChanging;
                }
                remove {
                    _GraphicPeakQualifierChromatogramChanging -= value;
                    _changingDelegateTable["GraphicPeakQualifierChromatogram"] = _GraphicPeakQualifierChromatogramChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifierChromatogramChanged;

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifierChromatogramChanged {
                add {
                    _GraphicPeakQualifierChromatogramChanged += value;
                    _changedDelegateTable["GraphicPeakQualifierChromatogram"] = _GraphicPeakQualifierChromatogramChanged;
                }
                remove {
                    _GraphicPeakQualifierChromatogramChanged -= value;
                    _changedDelegateTable["GraphicPeakQualifierChromatogram"] = _GraphicPeakQualifierChromatogramChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanging;

            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanging {
                add {
                    _IntegrationParametersChanging += value;
                    _changingDelegateTable["IntegrationParameters"] = _IntegrationParametersChanging;
                }
                remove {
                    _IntegrationParametersChanging -= value;
                    _changingDelegateTable["IntegrationParameters"] = _IntegrationParametersChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanged;

            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanged {
                add {
                    _IntegrationParametersChanged += value;
                    _changedDelegateTable["IntegrationParameters"] = _IntegrationParametersChanged;
                }
                remove {
                    _IntegrationParametersChanged -= value;
                    _changedDelegateTable["IntegrationParameters"] = _IntegrationParametersChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZChanging;

            public event global::System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    _MZChanging += value;
                    _changingDelegateTable["MZ"] = _MZChanging;
                }
                remove {
                    _MZChanging -= value;
                    _changingDelegateTable["MZ"] = _MZChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZChanged;

            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    _MZChanged += value;
                    _changedDelegateTable["MZ"] = _MZChanged;
                }
                remove {
                    _MZChanged -= value;
                    _changedDelegateTable["MZ"] = _MZChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanging;

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanging {
                add {
                    _MZExtractionWindowFilterLeftChanging += value;
                    _changingDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanging;
                }
                remove {
                    _MZExtractionWindowFilterLeftChanging -= value;
                    _changingDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanged;

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanged {
                add {
                    _MZExtractionWindowFilterLeftChanged += value;
                    _changedDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanged;
                }
                remove {
                    _MZExtractionWindowFilterLeftChanged -= value;
                    _changedDelegateTable["MZExtractionWindowFilterLeft"] = _MZExtractionWindowFilterLeftChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanging;

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanging {
                add {
                    _MZExtractionWindowFilterRightChanging += value;
                    _changingDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanging;
                }
                remove {
                    _MZExtractionWindowFilterRightChanging -= value;
                    _changingDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanged;

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanged {
                add {
                    _MZExtractionWindowFilterRightChanged += value;
                    _changedDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanged;
                }
                remove {
                    _MZExtractionWindowFilterRightChanged -= value;
                    _changedDelegateTable["MZExtractionWindowFilterRight"] = _MZExtractionWindowFilterRightChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanging;

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanging {
                add {
                    _MZExtractionWindowUnitsChanging += value;
                    _changingDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanging;
                }
                remove {
                    _MZExtractionWindowUnitsChanging -= value;
                    _changingDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanged;

            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanged {
                add {
                    _MZExtractionWindowUnitsChanged += value;
                    _changedDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanged;
                }
                remove {
                    _MZExtractionWindowUnitsChanged -= value;
                    _changedDelegateTable["MZExtractionWindowUnits"] = _MZExtractionWindowUnitsChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanging;

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanging {
                add {
                    _PeakFilterThresholdChanging += value;
                    _changingDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanging;
                }
                remove {
                    _PeakFilterThresholdChanging -= value;
                    _changingDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanged;

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanged {
                add {
                    _PeakFilterThresholdChanged += value;
                    _changedDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanged;
                }
                remove {
                    _PeakFilterThresholdChanged -= value;
                    _changedDelegateTable["PeakFilterThreshold"] = _PeakFilterThresholdChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanging;

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanging {
                add {
                    _PeakFilterThresholdValueChanging += value;
                    _changingDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanging;
                }
                remove {
                    _PeakFilterThresholdValueChanging -= value;
                    _changingDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanged;

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanged {
                add {
                    _PeakFilterThresholdValueChanged += value;
                    _changedDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanged;
                }
                remove {
                    _PeakFilterThresholdValueChanged -= value;
                    _changedDelegateTable["PeakFilterThresholdValue"] = _PeakFilterThresholdValueChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMaximumChanging;

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMaximumChanging {
                add {
                    _QualifierRangeMaximumChanging += value;
                    _changingDelegateTable["QualifierRangeMaximum"] = _QualifierRangeMaximumChanging;
                }
                remove {
                    _QualifierRangeMaximumChanging -= value;
                    _changingDelegateTable["QualifierRangeMaximum"] = _QualifierRangeMaximumChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMaximumChanged;

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMaximumChanged {
                add {
                    _QualifierRangeMaximumChanged += value;
                    _changedDelegateTable["QualifierRangeMaximum"] = _QualifierRangeMaximumChanged;
                }
                remove {
                    _QualifierRangeMaximumChanged -= value;
                    _changedDelegateTable["QualifierRangeMaximum"] = _QualifierRangeMaximumChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMinimumChanging;

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMinimumChanging {
                add {
                    _QualifierRangeMinimumChanging += value;
                    _changingDelegateTable["QualifierRangeMinimum"] = _QualifierRangeMinimumChanging;
                }
                remove {
                    _QualifierRangeMinimumChanging -= value;
                    _changingDelegateTable["QualifierRangeMinimum"] = _QualifierRangeMinimumChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMinimumChanged;

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMinimumChanged {
                add {
                    _QualifierRangeMinimumChanged += value;
                    _changedDelegateTable["QualifierRangeMinimum"] = _QualifierRangeMinimumChanged;
                }
                remove {
                    _QualifierRangeMinimumChanged -= value;
                    _changedDelegateTable["QualifierRangeMinimum"] = _QualifierRangeMinimumChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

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

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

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

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseChanging;

            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseChanging {
                add {
                    _RelativeResponseChanging += value;
                    _changingDelegateTable["RelativeResponse"] = _RelativeResponseChanging;
                }
                remove {
                    _RelativeResponseChanging -= value;
                    _changingDelegateTable["RelativeResponse"] = _RelativeResponseChanging;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseChanged;

            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseChanged {
                add {
                    _RelativeResponseChanged += value;
                    _changedDelegateTable["RelativeResponse"] = _RelativeResponseChanged;
                }
                remove {
                    _RelativeResponseChanged -= value;
                    _changedDelegateTable["RelativeResponse"] = _RelativeResponseChanged;
                }
            }

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanging;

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

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanged;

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

            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanging;

            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanged;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanging;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanged;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyChanging;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;

            private global::System.Data.DataColumn columnQualifierID;

            private global::System.Data.DataColumn columnAreaSum;

            private global::System.Data.DataColumn columnCollisionEnergy;

            private global::System.Data.DataColumn columnCollisionEnergyDelta;

            private global::System.Data.DataColumn columnFragmentorVoltage;

            private global::System.Data.DataColumn columnFragmentorVoltageDelta;

            private global::System.Data.DataColumn columnGraphicPeakQualifierChromatogram;

            private global::System.Data.DataColumn columnIntegrationParameters;

            private global::System.Data.DataColumn columnIntegrationParametersModified;

            private global::System.Data.DataColumn columnMZ;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterLeft;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterRight;

            private global::System.Data.DataColumn columnMZExtractionWindowUnits;

            private global::System.Data.DataColumn columnPeakFilterThreshold;

            private global::System.Data.DataColumn columnPeakFilterThresholdValue;

            private global::System.Data.DataColumn columnQualifierRangeMaximum;

            private global::System.Data.DataColumn columnQualifierRangeMinimum;

            private global::System.Data.DataColumn columnQuantitationMessage;

            private global::System.Data.DataColumn columnRelativeResponse;

            private global::System.Data.DataColumn columnSelectedMZ;

            private global::System.Data.DataColumn columnThresholdNumberOfPeaks;

            private global::System.Data.DataColumn columnTransition;

            private global::System.Data.DataColumn columnUncertainty;

            private global::System.Data.DataColumn columnUserDefined;

            private TargetQualifierRowChangeEventHandler rowChangingHandler;

            private TargetQualifierRowChangeEventHandler rowChangedHandler;

            private TargetQualifierRowChangeEventHandler rowDeletingHandler;

            private TargetQualifierRowChangeEventHandler rowDeletedHandler;
        }
    }
}

#pragma warning restore 1591

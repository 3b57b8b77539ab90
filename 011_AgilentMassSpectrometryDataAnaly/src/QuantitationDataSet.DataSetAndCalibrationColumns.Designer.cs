namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        private BatchDataTable tableBatch;
        
        private TargetCompoundDataTable tableTargetCompound;
        
        private TargetQualifierDataTable tableTargetQualifier;
        
        private PeakDataTable tablePeak;
        
        private PeakQualifierDataTable tablePeakQualifier;
        
        private CalibrationDataTable tableCalibration;
        
        private global::System.Data.DataRelation relationFK_Batch_TargetCompound;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_TargetQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_Peak;
        
        private global::System.Data.DataRelation relationFK_Peak_PeakQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetQualifier_PeakQualifier;
        
        private global::System.Data.DataRelation relationFK_TargetCompound_Calibration;
        
        private global::System.Data.DataRelation relationTargetCompound_ISTDCompoundID;
        
        /// <summary>
        /// Mirrors the flag last given to all tables through ColumnEventsDisabled.
        /// </summary>
        private bool m_columnEventsDisabled;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QuantitationDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected QuantitationDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["Batch"] != null)) {
                    base.Tables.Add(new BatchDataTable(ds.Tables["Batch"]));
                }
                if ((ds.Tables["TargetCompound"] != null)) {
                    base.Tables.Add(new TargetCompoundDataTable(ds.Tables["TargetCompound"]));
                }
                if ((ds.Tables["TargetQualifier"] != null)) {
                    base.Tables.Add(new TargetQualifierDataTable(ds.Tables["TargetQualifier"]));
                }
                if ((ds.Tables["Peak"] != null)) {
                    base.Tables.Add(new PeakDataTable(ds.Tables["Peak"]));
                }
                if ((ds.Tables["PeakQualifier"] != null)) {
                    base.Tables.Add(new PeakQualifierDataTable(ds.Tables["PeakQualifier"]));
                }
                if ((ds.Tables["Calibration"] != null)) {
                    base.Tables.Add(new CalibrationDataTable(ds.Tables["Calibration"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BatchDataTable Batch {
            get {
                return this.tableBatch;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TargetCompoundDataTable TargetCompound {
            get {
                return this.tableTargetCompound;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TargetQualifierDataTable TargetQualifier {
            get {
                return this.tableTargetQualifier;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PeakDataTable Peak {
            get {
                return this.tablePeak;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PeakQualifierDataTable PeakQualifier {
            get {
                return this.tablePeakQualifier;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CalibrationDataTable Calibration {
            get {
                return this.tableCalibration;
            }
        }
        
        /// <summary>
        /// Turns the per-column Changing/Changed events of every table off or on together.
        /// </summary>
        public bool ColumnEventsDisabled {
            get {
                return this.m_columnEventsDisabled;
            }
            set {
                this.m_columnEventsDisabled = value;
                this.tableBatch.ColumnEventsDisabled = value;
                this.tableTargetCompound.ColumnEventsDisabled = value;
                this.tableTargetQualifier.ColumnEventsDisabled = value;
                this.tablePeak.ColumnEventsDisabled = value;
                this.tablePeakQualifier.ColumnEventsDisabled = value;
                this.tableCalibration.ColumnEventsDisabled = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableBatch = ((BatchDataTable)(base.Tables["Batch"]));
            if ((initTable == true)) {
                if ((this.tableBatch != null)) {
                    this.tableBatch.InitVars();
                }
            }
            this.tableTargetCompound = ((TargetCompoundDataTable)(base.Tables["TargetCompound"]));
            if ((initTable == true)) {
                if ((this.tableTargetCompound != null)) {
                    this.tableTargetCompound.InitVars();
                }
            }
            this.tableTargetQualifier = ((TargetQualifierDataTable)(base.Tables["TargetQualifier"]));
            if ((initTable == true)) {
                if ((this.tableTargetQualifier != null)) {
                    this.tableTargetQualifier.InitVars();
                }
            }
            this.tablePeak = ((PeakDataTable)(base.Tables["Peak"]));
            if ((initTable == true)) {
                if ((this.tablePeak != null)) {
                    this.tablePeak.InitVars();
                }
            }
            this.tablePeakQualifier = ((PeakQualifierDataTable)(base.Tables["PeakQualifier"]));
            if ((initTable == true)) {
                if ((this.tablePeakQualifier != null)) {
                    this.tablePeakQualifier.InitVars();
                }
            }
            this.tableCalibration = ((CalibrationDataTable)(base.Tables["Calibration"]));
            if ((initTable == true)) {
                if ((this.tableCalibration != null)) {
                    this.tableCalibration.InitVars();
                }
            }
            this.relationFK_Batch_TargetCompound = this.Relations["FK_Batch_TargetCompound"];
            this.relationFK_TargetCompound_TargetQualifier = this.Relations["FK_TargetCompound_TargetQualifier"];
            this.relationFK_TargetCompound_Peak = this.Relations["FK_TargetCompound_Peak"];
            this.relationFK_Peak_PeakQualifier = this.Relations["FK_Peak_PeakQualifier"];
            this.relationFK_TargetQualifier_PeakQualifier = this.Relations["FK_TargetQualifier_PeakQualifier"];
            this.relationFK_TargetCompound_Calibration = this.Relations["FK_TargetCompound_Calibration"];
            this.relationTargetCompound_ISTDCompoundID = this.Relations["TargetCompound_ISTDCompoundID"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "QuantitationDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/QuantitationDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableBatch = new BatchDataTable();
            base.Tables.Add(this.tableBatch);
            this.tableTargetCompound = new TargetCompoundDataTable();
            base.Tables.Add(this.tableTargetCompound);
            this.tableTargetQualifier = new TargetQualifierDataTable();
            base.Tables.Add(this.tableTargetQualifier);
            this.tablePeak = new PeakDataTable();
            base.Tables.Add(this.tablePeak);
            this.tablePeakQualifier = new PeakQualifierDataTable();
            base.Tables.Add(this.tablePeakQualifier);
            this.tableCalibration = new CalibrationDataTable();
            base.Tables.Add(this.tableCalibration);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableBatch.BatchIDColumn,
                        this.tableBatch.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn});
            this.tableTargetCompound.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn});
            this.tableTargetQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn});
            this.tablePeak.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn,
                        this.tablePeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.PeakIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn,
                        this.tableTargetQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.CompoundIDColumn});
            this.tableCalibration.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationFK_Batch_TargetCompound = new global::System.Data.DataRelation("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableBatch.BatchIDColumn,
                        this.tableBatch.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn}, false);
            this.Relations.Add(this.relationFK_Batch_TargetCompound);
            this.relationFK_TargetCompound_TargetQualifier = new global::System.Data.DataRelation("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_TargetQualifier);
            this.relationFK_TargetCompound_Peak = new global::System.Data.DataRelation("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Peak);
            this.relationFK_Peak_PeakQualifier = new global::System.Data.DataRelation("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn,
                        this.tablePeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.PeakIDColumn}, false);
            this.Relations.Add(this.relationFK_Peak_PeakQualifier);
            this.relationFK_TargetQualifier_PeakQualifier = new global::System.Data.DataRelation("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn,
                        this.tableTargetQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetQualifier_PeakQualifier);
            this.relationFK_TargetCompound_Calibration = new global::System.Data.DataRelation("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Calibration);
            this.relationTargetCompound_ISTDCompoundID = new global::System.Data.DataRelation("TargetCompound_ISTDCompoundID", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.ISTDCompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, false);
            this.Relations.Add(this.relationTargetCompound_ISTDCompoundID);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            QuantitationDataSet ds = new QuantitationDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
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
        
        /// <summary>
        /// Names of the tables' columns, for filter expressions.
        /// </summary>
        public sealed class Schema {
            
            private Schema() {
            }
            
            public static readonly string BatchBatchID = "BatchID";
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void BatchRowChangeEventHandler(object sender, BatchRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void TargetCompoundRowChangeEventHandler(object sender, TargetCompoundRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void TargetQualifierRowChangeEventHandler(object sender, TargetQualifierRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void PeakRowChangeEventHandler(object sender, PeakRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void PeakQualifierRowChangeEventHandler(object sender, PeakQualifierRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void CalibrationRowChangeEventHandler(object sender, CalibrationRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CalibrationDataTable : global::System.Data.TypedTableBase<CalibrationRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelIDColumn {
                get {
                    return this.columnLevelID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationSTDPathNameColumn {
                get {
                    return this.columnCalibrationSTDPathName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CalibrationTypeColumn {
                get {
                    return this.columnCalibrationType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelAverageCounterColumn {
                get {
                    return this.columnLevelAverageCounter;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelConcentrationColumn {
                get {
                    return this.columnLevelConcentration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelEnableColumn {
                get {
                    return this.columnLevelEnable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelNameColumn {
                get {
                    return this.columnLevelName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelResponseColumn {
                get {
                    return this.columnLevelResponse;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelResponseFactorColumn {
                get {
                    return this.columnLevelResponseFactor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LevelRSDColumn {
                get {
                    return this.columnLevelRSD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCalibrationRow(CalibrationRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow FindByBatchIDSampleIDCompoundIDLevelID(short BatchID, short SampleID, short CompoundID, short LevelID) {
                return ((CalibrationRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            LevelID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CalibrationDataTable cln = ((CalibrationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CalibrationDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnLevelID = base.Columns["LevelID"];
                this.columnCalibrationSTDPathName = base.Columns["CalibrationSTDPathName"];
                this.columnCalibrationType = base.Columns["CalibrationType"];
                this.columnLevelAverageCounter = base.Columns["LevelAverageCounter"];
                this.columnLevelConcentration = base.Columns["LevelConcentration"];
                this.columnLevelEnable = base.Columns["LevelEnable"];
                this.columnLevelName = base.Columns["LevelName"];
                this.columnLevelResponse = base.Columns["LevelResponse"];
                this.columnLevelResponseFactor = base.Columns["LevelResponseFactor"];
                this.columnLevelRSD = base.Columns["LevelRSD"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnLevelID = new global::System.Data.DataColumn("LevelID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelID);
                this.columnCalibrationSTDPathName = new global::System.Data.DataColumn("CalibrationSTDPathName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationSTDPathName);
                this.columnCalibrationType = new global::System.Data.DataColumn("CalibrationType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalibrationType);
                this.columnLevelAverageCounter = new global::System.Data.DataColumn("LevelAverageCounter", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelAverageCounter);
                this.columnLevelConcentration = new global::System.Data.DataColumn("LevelConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelConcentration);
                this.columnLevelEnable = new global::System.Data.DataColumn("LevelEnable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelEnable);
                this.columnLevelName = new global::System.Data.DataColumn("LevelName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelName);
                this.columnLevelResponse = new global::System.Data.DataColumn("LevelResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelResponse);
                this.columnLevelResponseFactor = new global::System.Data.DataColumn("LevelResponseFactor", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelResponseFactor);
                this.columnLevelRSD = new global::System.Data.DataColumn("LevelRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLevelRSD);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CalibrationKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnLevelID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnLevelID.AllowDBNull = false;
                this.columnLevelEnable.DefaultValue = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRow NewCalibrationRow() {
                return ((CalibrationRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CalibrationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CalibrationRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCalibrationRow(CalibrationRow row) {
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
                attribute2.FixedValue = "CalibrationDataTable";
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

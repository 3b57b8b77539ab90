/*
 * Defines two typed tables nested in a strongly typed data set: a peak-qualifier table keyed on
 * five short IDs, and a calibration table with separate change events for each column. The
 * peak-qualifier table builds its columns and composite key in InitClass and rebinds its column
 * fields by name in InitVars after cloning. It creates typed rows through the row builder and
 * passes each base row event on to its own typed event. The calibration table creates two
 * name-keyed delegate dictionaries in BeginInit; the event accessors fill them, and the
 * OnColumnChanging/OnColumnChanged overrides look up the changed column's name there and invoke
 * the stored handler unless ColumnEventsDisabled is set. The peak-qualifier GetTypedTableSchema
 * supplies the XML schema type used in serialization, and adds the data set schema to the caller's
 * set unless a byte comparison matches a copy already there.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PeakQualifierDataTable : global::System.Data.TypedTableBase<PeakQualifierRow> {
            
            /// <summary>
            /// Looks a row up by its full primary key and returns null when no row matches. The
            /// values are passed in the order of the key constraint built in InitClass (BatchID,
            /// SampleID, CompoundID, QualifierID, PeakID), not in column order, where PeakID comes
            /// before QualifierID. Rows.Find pairs values with key columns by position, so swapping
            /// QualifierID and PeakID here would silently search the wrong key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow FindByBatchIDSampleIDCompoundIDQualifierIDPeakID(short BatchID, short SampleID, short CompoundID, short QualifierID, short PeakID) {
                // The cast holds because every row in this table is created by NewRowFromBuilder
                // as a PeakQualifierRow.
                return ((PeakQualifierRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            QualifierID,
                            PeakID})));
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance obtained from CreateInstance.
            /// InitVars then points the copy's column fields at the copy's own DataColumn objects,
            /// looked up by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PeakQualifierDataTable cln = ((PeakQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Clone and Copy call this so the copy is a PeakQualifierDataTable rather than a plain
            /// DataTable, which is what makes the cast in Clone valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PeakQualifierDataTable();
            }
            
            /// <summary>
            /// Rebinds every column field by name after the columns already exist, for example
            /// after Clone. A name that is not in Columns leaves its field null, because the string
            /// indexer returns null rather than throwing, so these names must match the ones used
            /// in InitClass exactly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnPeakID = base.Columns["PeakID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnArea = base.Columns["Area"];
                this.columnBaselineEnd = base.Columns["BaselineEnd"];
                this.columnBaselineStandardDeviation = base.Columns["BaselineStandardDeviation"];
                this.columnBaselineStart = base.Columns["BaselineStart"];
                this.columnFullWidthHalfMaximum = base.Columns["FullWidthHalfMaximum"];
                this.columnHeight = base.Columns["Height"];
                this.columnIntegrationEndTime = base.Columns["IntegrationEndTime"];
                this.columnIntegrationMetricQualityFlags = base.Columns["IntegrationMetricQualityFlags"];
                this.columnIntegrationQualityMetric = base.Columns["IntegrationQualityMetric"];
                this.columnIntegrationStartTime = base.Columns["IntegrationStartTime"];
                this.columnManuallyIntegrated = base.Columns["ManuallyIntegrated"];
                this.columnNoise = base.Columns["Noise"];
                this.columnOutlierQualifierFullWidthHalfMaximum = base.Columns["OutlierQualifierFullWidthHalfMaximum"];
                this.columnOutlierQualifierIntegrationQualityMetric = base.Columns["OutlierQualifierIntegrationQualityMetric"];
                this.columnOutlierQualifierOutOfLimits = base.Columns["OutlierQualifierOutOfLimits"];
                this.columnOutlierQualifierSymmetry = base.Columns["OutlierQualifierSymmetry"];
                this.columnQualifierResponseRatio = base.Columns["QualifierResponseRatio"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnSignalToNoiseRatio = base.Columns["SignalToNoiseRatio"];
                this.columnSymmetry = base.Columns["Symmetry"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
            }
            
            /// <summary>
            /// Builds the table schema: 26 columns in a fixed order, then the composite primary key
            /// and the nullability rules. Columns are created with a null namespace and mapped as
            /// XML elements.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // The five ID columns are short (Int16), so each key part ranges from -32768 to
                // 32767, and the Find parameters use the same type.
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                // The measured peak values from here on are doubles. They allow DBNull because no
                // AllowDBNull rule is set for them below.
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnBaselineEnd = new global::System.Data.DataColumn("BaselineEnd", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineEnd);
                this.columnBaselineStandardDeviation = new global::System.Data.DataColumn("BaselineStandardDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStandardDeviation);
                this.columnBaselineStart = new global::System.Data.DataColumn("BaselineStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStart);
                this.columnFullWidthHalfMaximum = new global::System.Data.DataColumn("FullWidthHalfMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximum);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnIntegrationEndTime = new global::System.Data.DataColumn("IntegrationEndTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTime);
                // These two quality columns hold strings, unlike the numeric columns around them.
                this.columnIntegrationMetricQualityFlags = new global::System.Data.DataColumn("IntegrationMetricQualityFlags", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationMetricQualityFlags);
                this.columnIntegrationQualityMetric = new global::System.Data.DataColumn("IntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationQualityMetric);
                this.columnIntegrationStartTime = new global::System.Data.DataColumn("IntegrationStartTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTime);
                // ManuallyIntegrated is the only boolean column, and it is the only column given a
                // default value below.
                this.columnManuallyIntegrated = new global::System.Data.DataColumn("ManuallyIntegrated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated);
                this.columnNoise = new global::System.Data.DataColumn("Noise", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoise);
                // The four Outlier columns hold strings rather than numbers or booleans.
                this.columnOutlierQualifierFullWidthHalfMaximum = new global::System.Data.DataColumn("OutlierQualifierFullWidthHalfMaximum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierFullWidthHalfMaximum);
                this.columnOutlierQualifierIntegrationQualityMetric = new global::System.Data.DataColumn("OutlierQualifierIntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierIntegrationQualityMetric);
                this.columnOutlierQualifierOutOfLimits = new global::System.Data.DataColumn("OutlierQualifierOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierOutOfLimits);
                this.columnOutlierQualifierSymmetry = new global::System.Data.DataColumn("OutlierQualifierSymmetry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQualifierSymmetry);
                this.columnQualifierResponseRatio = new global::System.Data.DataColumn("QualifierResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierResponseRatio);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                this.columnSignalToNoiseRatio = new global::System.Data.DataColumn("SignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseRatio);
                this.columnSymmetry = new global::System.Data.DataColumn("Symmetry", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetry);
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                // Passing true makes this unique constraint the table's primary key, with its
                // columns in this order, which is the order Find depends on. While constraints are
                // enforced, adding a second row with the same five ID values throws a
                // ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnQualifierID,
                                this.columnPeakID}, true));
                // Each key column rejects DBNull, so a new row needs all five IDs set before it
                // can be added to Rows.
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
                // Rows created without an explicit value get false here instead of DBNull.
                this.columnManuallyIntegrated.DefaultValue = false;
            }
            
            /// <summary>
            /// NewRow routes through NewRowFromBuilder, so the cast holds. The row comes back
            /// detached and joins the table only once it is added to Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow NewPeakQualifierRow() {
                return ((PeakQualifierRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base DataTable calls this whenever it needs a row instance, whether from NewRow
            /// or while loading data, so every row here is typed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PeakQualifierRow(builder);
            }
            
            /// <summary>
            /// Tells the base table which row class it holds, so it can create arrays of the right
            /// type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PeakQualifierRow);
            }
            
            /// <summary>
            /// The base handler runs first so that ordinary RowChanged subscribers are notified
            /// before the typed event. The typed event is raised only when it has at least one
            /// subscriber.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PeakQualifierRowChanged != null)) {
                    this.PeakQualifierRowChanged(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same pattern as OnRowChanged, before the change is applied. An exception thrown by a
            /// subscriber here propagates out of the change.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PeakQualifierRowChanging != null)) {
                    this.PeakQualifierRowChanging(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row has been deleted, once the base handler has finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PeakQualifierRowDeleted != null)) {
                    this.PeakQualifierRowDeleted(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a deletion, after the base handler, with the row still cast to its
            /// typed form.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PeakQualifierRowDeleting != null)) {
                    this.PeakQualifierRowDeleting(this, new PeakQualifierRowChangeEvent(((PeakQualifierRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove drops the row outright instead of marking it Deleted. No deletion is
            /// kept in the change tracking, unlike calling Delete on the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePeakQualifierRow(PeakQualifierRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Schema provider used in XML serialization. It returns a complex type made of a
            /// sequence of two wildcard elements and two fixed attributes, and as a side effect
            /// makes sure the data set schema is present in xs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh data set is created only to read its Namespace and its serializable
                // schema.
                QuantitationDataSet ds = new QuantitationDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // Zero to decimal.MaxValue occurrences makes the first wildcard, in the XML Schema
                // namespace, optional and unbounded.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // The diffgram wildcard is required at least once. MaxOccurs is left at its
                // default of one.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // The fixed attributes record the data set namespace and the table type name, so a
                // reader can tell which typed table the content belongs to.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PeakQualifierDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // When xs already holds schemas for this target namespace, each one is serialized
                // and compared with the data set schema before anything is added.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // Both streams are closed in the finally block, including on the early return
                    // inside the loop.
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is reused for each candidate, so it is truncated first. Otherwise
                            // bytes from an earlier, longer schema would remain after the new one.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Only candidates whose serialized length equals the data set schema's
                            // are compared byte by byte, and both streams are rewound first.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // The empty-bodied loop advances while bytes match and stops at
                                // the first mismatch or at the end of s1. For two 5-byte streams
                                // that differ at the third byte, the third ReadByte leaves
                                // Position at 3, so the test below fails and the next candidate is
                                // tried.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Position reaching Length counts as a match, so the existing
                                // schema is kept and nothing is added to xs.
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
                // Reached when the namespace was absent or no candidate matched, so the data set
                // schema is registered here.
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
        public partial class CalibrationDataTable : global::System.Data.TypedTableBase<CalibrationRow> {

            /// <summary>
            /// Maps a column name to the combined handler subscribed to that column's Changing
            /// event. The event accessors below keep it filled, and OnColumnChanging reads it.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<
                string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            /// <summary>
            /// Same mapping for the Changed events, read by OnColumnChanged.
            /// </summary>
            private global::System.Collections.Generic.Dictionary<
                string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            /// <summary>
            /// When true, only the per-column dispatch is skipped. The base overrides still run, so
            /// the standard ColumnChanging and ColumnChanged events keep firing.
            /// </summary>
            private bool m_columnEventsDisabled;

            /// <summary>
            /// Plain flag with no side effects. Callers turn it on around bulk edits and off
            /// afterwards.
            /// </summary>
            public bool ColumnEventsDisabled
            {
                get { return m_columnEventsDisabled; }
                set { m_columnEventsDisabled = value; }
            }

            /// <summary>
            /// Backing delegates for the per-column events, one Changing/Changed pair per column.
            /// Delegates are immutable, so each += or -= yields a new instance, and the accessors
            /// must copy it into the dictionary again every time.
            /// </summary>
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CalibrationSTDPathNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CalibrationSTDPathNameChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CalibrationTypeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CalibrationTypeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelAverageCounterChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelAverageCounterChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelConcentrationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelConcentrationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelEnableChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelEnableChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelNameChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelResponseChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelResponseChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelResponseFactorChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelResponseFactorChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelRSDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _LevelRSDChanged;
            
            /// <summary>
            /// Column objects returned by the ...Column properties. Each one must be rebound by
            /// InitVars whenever the table's columns are rebuilt.
            /// </summary>
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnLevelID;
            
            private global::System.Data.DataColumn columnCalibrationSTDPathName;
            
            private global::System.Data.DataColumn columnCalibrationType;
            
            private global::System.Data.DataColumn columnLevelAverageCounter;
            
            private global::System.Data.DataColumn columnLevelConcentration;
            
            private global::System.Data.DataColumn columnLevelEnable;
            
            private global::System.Data.DataColumn columnLevelName;
            
            private global::System.Data.DataColumn columnLevelResponse;
            
            private global::System.Data.DataColumn columnLevelResponseFactor;
            
            private global::System.Data.DataColumn columnLevelRSD;
            
            /// <summary>
            /// Row-level handlers, kept apart from the per-column delegates and the two
            /// dictionaries.
            /// </summary>
            private CalibrationRowChangeEventHandler calibrationRowChanging;
            
            private CalibrationRowChangeEventHandler calibrationRowChanged;
            
            private CalibrationRowChangeEventHandler calibrationRowDeleting;
            
            private CalibrationRowChangeEventHandler calibrationRowDeleted;
            
            /// <summary>
            /// The order matters: BeginInit creates the delegate dictionaries before InitClass
            /// builds the columns, and EndInit closes the initialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationDataTable() {
                this.TableName = "Calibration";
                // This call binds to the private BeginInit below, which also runs the base
                // BeginInit.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Hides the base BeginInit. It calls the base method first and then allocates both
            /// dictionaries, which the event accessors and column-change overrides need to exist.
            /// </summary>
            private void BeginInit() {
                base.BeginInit();
                _changingDelegateTable = new 
                    global::System.Collections.Generic.Dictionary<
                        string, global::System.Data.DataColumnChangeEventHandler>();
                
                _changedDelegateTable = new 
                    global::System.Collections.Generic.Dictionary<
                        string, global::System.Data.DataColumnChangeEventHandler>();
            }

            /// <summary>
            /// The base call comes first, so general ColumnChanging subscribers see the change
            /// before any per-column handler does. The per-column handler is found by
            /// e.Column.ColumnName, so it runs only if the event keys below match the real column
            /// names.
            /// </summary>
            protected override void OnColumnChanging(System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanging(e);

                if (this.ColumnEventsDisabled)
                    return;

                // Columns that never had a subscriber have no entry, and indexing them would throw
                // KeyNotFoundException, hence the ContainsKey guard.
                if (_changingDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    global::System.Data.DataColumnChangeEventHandler handler = 
                        _changingDelegateTable[e.Column.ColumnName];
                    
                    // An entry can exist but hold null. For example, after one LevelName handler
                    // is added and then removed, the "LevelName" key stays with a null value, and
                    // nothing is invoked.
                    if (null != handler)
                    {
                        handler(this, e);
                    }
                }
            }

            /// <summary>
            /// Mirrors OnColumnChanging, but runs after the new value has been stored, so handlers
            /// see the updated row.
            /// </summary>
            protected override void OnColumnChanged(System.Data.DataColumnChangeEventArgs e)
            {
                base.OnColumnChanged(e);

                if (this.ColumnEventsDisabled)
                    return;

                // Same guard as the Changing path: only names written by an event accessor have
                // entries.
                if (_changedDelegateTable.ContainsKey(e.Column.ColumnName))
                {
                    global::System.Data.DataColumnChangeEventHandler handler =
                        _changedDelegateTable[e.Column.ColumnName];
                    
                    if (null != handler)
                    {
                        handler(this, e);
                    }
                }
            }

            /// <summary>
            /// Copies table-level settings from an existing table without adding columns. The
            /// source table must belong to a DataSet, because its DataSet properties are read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalibrationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are copied only when the source table
                // overrides its data set's value. Otherwise they are left to be inherited from
                // whichever data set this table joins.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString form, so two cultures with the same name
                // count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Deserialization path. The base constructor rebuilds the columns from info, so
            /// InitVars only rebinds the column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected CalibrationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // The private BeginInit does not run on this path, so the dictionaries are created
                // here. They start empty, so no per-column subscriptions carry over through
                // serialization.
                _changingDelegateTable = new 
                    global::System.Collections.Generic.Dictionary<
                        string, global::System.Data.DataColumnChangeEventHandler>();
                _changedDelegateTable = new 
                    global::System.Collections.Generic.Dictionary<
                        string, global::System.Data.DataColumnChangeEventHandler>();
                // InitVars runs last because the columns exist only once the base constructor has
                // returned.
                this.InitVars();
            }
            
            /// <summary>
            /// Exposes the column object itself, for use in expressions, lookups or ColumnChanged
            /// filters.
            /// </summary>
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
            
            /// <summary>
            /// Each accessor updates the backing delegate and then stores the result under the
            /// column name. Removing the last handler stores null, and the dispatch code skips null
            /// entries. The key string must equal the column name exactly, because dispatch never
            /// touches the backing field.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging
            {
                add
                {
                    _BatchIDChanging += value;
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
                remove
                {
                    _BatchIDChanging -= value;
                    _changingDelegateTable["BatchID"] = _BatchIDChanging;
                }
            }

            /// <summary>
            /// Same pattern for changes that have already been applied. The entry lives in the
            /// Changed dictionary, not the Changing one.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged
            {
                add
                {
                    _BatchIDChanged += value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }

                remove
                {
                    _BatchIDChanged -= value;
                    _changedDelegateTable["BatchID"] = _BatchIDChanged;
                }
            }
            
            /// <summary>
            /// Keyed "SampleID", matching the SampleID column name read by OnColumnChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging
            {
                add
                {
                    _SampleIDChanging += value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
                
                remove
                {
                    _SampleIDChanging -= value;
                    _changingDelegateTable["SampleID"] = _SampleIDChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for SampleID, stored in the Changed dictionary.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged
            {
                add
                {
                    _SampleIDChanged += value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
                
                remove
                {
                    _SampleIDChanged -= value;
                    _changedDelegateTable["SampleID"] = _SampleIDChanged;
                }
            }

            /// <summary>
            /// Keyed "CompoundID". Subscribing to the same handler twice adds it twice, so it is
            /// invoked twice per change.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging
            {
                add
                {
                    _CompoundIDChanging += value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }

                remove
                {
                    _CompoundIDChanging -= value;
                    _changingDelegateTable["CompoundID"] = _CompoundIDChanging;
                }
            }
            
            /// <summary>
            /// Removing a handler that was never added leaves the delegate unchanged, and the entry
            /// is rewritten with the same value.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged
            {
                add
                {
                    _CompoundIDChanged += value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
                
                remove
                {
                    _CompoundIDChanged -= value;
                    _changedDelegateTable["CompoundID"] = _CompoundIDChanged;
                }
            }
            
            /// <summary>
            /// LevelID handlers fire only for edits to the LevelID column of any row in this table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelIDChanging
            {
                add
                {
                    _LevelIDChanging += value;
                    _changingDelegateTable["LevelID"] = _LevelIDChanging;
                }
                
                remove
                {
                    _LevelIDChanging -= value;
                    _changingDelegateTable["LevelID"] = _LevelIDChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelID.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelIDChanged
            {
                add
                {
                    _LevelIDChanged += value;
                    _changedDelegateTable["LevelID"] = _LevelIDChanged;
                }
                
                remove
                {
                    _LevelIDChanged -= value;
                    _changedDelegateTable["LevelID"] = _LevelIDChanged;
                }
            }
            
            /// <summary>
            /// Keyed by the full column name "CalibrationSTDPathName", matching its ColumnName.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationSTDPathNameChanging
            {
                add
                {
                    _CalibrationSTDPathNameChanging += value;
                    _changingDelegateTable["CalibrationSTDPathName"] = _CalibrationSTDPathNameChanging;
                }
                
                remove
                {
                    _CalibrationSTDPathNameChanging -= value;
                    _changingDelegateTable["CalibrationSTDPathName"] = _CalibrationSTDPathNameChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart, in the Changed dictionary.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationSTDPathNameChanged
            {
                add
                {
                    _CalibrationSTDPathNameChanged += value;
                    _changedDelegateTable["CalibrationSTDPathName"] = _CalibrationSTDPathNameChanged;
                }
                
                remove
                {
                    _CalibrationSTDPathNameChanged -= value;
                    _changedDelegateTable["CalibrationSTDPathName"] = _CalibrationSTDPathNameChanged;
                }
            }
            
            /// <summary>
            /// Runs before a CalibrationType value is stored. Setting ProposedValue on the event
            /// args here can alter what is stored.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationTypeChanging
            {
                add
                {
                    _CalibrationTypeChanging += value;
                    _changingDelegateTable["CalibrationType"] = _CalibrationTypeChanging;
                }
                
                remove
                {
                    _CalibrationTypeChanging -= value;
                    _changingDelegateTable["CalibrationType"] = _CalibrationTypeChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for CalibrationType.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationTypeChanged
            {
                add
                {
                    _CalibrationTypeChanged += value;
                    _changedDelegateTable["CalibrationType"] = _CalibrationTypeChanged;
                }
                
                remove
                {
                    _CalibrationTypeChanged -= value;
                    _changedDelegateTable["CalibrationType"] = _CalibrationTypeChanged;
                }
            }
            
            /// <summary>
            /// Keyed "LevelAverageCounter", the name the dispatch looks up when that column
            /// changes.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelAverageCounterChanging
            {
                add
                {
                    _LevelAverageCounterChanging += value;
                    _changingDelegateTable["LevelAverageCounter"] = _LevelAverageCounterChanging;
                }
                
                remove
                {
                    _LevelAverageCounterChanging -= value;
                    _changingDelegateTable["LevelAverageCounter"] = _LevelAverageCounterChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelAverageCounter.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelAverageCounterChanged
            {
                add
                {
                    _LevelAverageCounterChanged += value;
                    _changedDelegateTable["LevelAverageCounter"] = _LevelAverageCounterChanged;
                }
                
                remove
                {
                    _LevelAverageCounterChanged -= value;
                    _changedDelegateTable["LevelAverageCounter"] = _LevelAverageCounterChanged;
                }
            }
            
            /// <summary>
            /// Changing handlers for LevelConcentration, skipped while ColumnEventsDisabled is
            /// true.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelConcentrationChanging
            {
                add
                {
                    _LevelConcentrationChanging += value;
                    _changingDelegateTable["LevelConcentration"] = _LevelConcentrationChanging;
                }
                
                remove
                {
                    _LevelConcentrationChanging -= value;
                    _changingDelegateTable["LevelConcentration"] = _LevelConcentrationChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelConcentration.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelConcentrationChanged
            {
                add
                {
                    _LevelConcentrationChanged += value;
                    _changedDelegateTable["LevelConcentration"] = _LevelConcentrationChanged;
                }
                
                remove
                {
                    _LevelConcentrationChanged -= value;
                    _changedDelegateTable["LevelConcentration"] = _LevelConcentrationChanged;
                }
            }
            
            /// <summary>
            /// Keyed "LevelEnable". Handlers run for each row edit of that column unless dispatch
            /// is disabled.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelEnableChanging
            {
                add
                {
                    _LevelEnableChanging += value;
                    _changingDelegateTable["LevelEnable"] = _LevelEnableChanging;
                }
                
                remove
                {
                    _LevelEnableChanging -= value;
                    _changingDelegateTable["LevelEnable"] = _LevelEnableChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelEnable.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelEnableChanged
            {
                add
                {
                    _LevelEnableChanged += value;
                    _changedDelegateTable["LevelEnable"] = _LevelEnableChanged;
                }
                
                remove
                {
                    _LevelEnableChanged -= value;
                    _changedDelegateTable["LevelEnable"] = _LevelEnableChanged;
                }
            }
            
            /// <summary>
            /// Keyed "LevelName", as in the add/remove example in OnColumnChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanging
            {
                add
                {
                    _LevelNameChanging += value;
                    _changingDelegateTable["LevelName"] = _LevelNameChanging;
                }
                
                remove
                {
                    _LevelNameChanging -= value;
                    _changingDelegateTable["LevelName"] = _LevelNameChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelName.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanged
            {
                add
                {
                    _LevelNameChanged += value;
                    _changedDelegateTable["LevelName"] = _LevelNameChanged;
                }
                
                remove
                {
                    _LevelNameChanged -= value;
                    _changedDelegateTable["LevelName"] = _LevelNameChanged;
                }
            }
            
            /// <summary>
            /// Changing handlers for the LevelResponse column.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelResponseChanging
            {
                add
                {
                    _LevelResponseChanging += value;
                    _changingDelegateTable["LevelResponse"] = _LevelResponseChanging;
                }
                
                remove
                {
                    _LevelResponseChanging -= value;
                    _changingDelegateTable["LevelResponse"] = _LevelResponseChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelResponse.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelResponseChanged
            {
                add
                {
                    _LevelResponseChanged += value;
                    _changedDelegateTable["LevelResponse"] = _LevelResponseChanged;
                }
                
                remove
                {
                    _LevelResponseChanged -= value;
                    _changedDelegateTable["LevelResponse"] = _LevelResponseChanged;
                }
            }
            
            /// <summary>
            /// Keyed "LevelResponseFactor", which is separate from the LevelResponse entry even
            /// though one name begins with the other.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelResponseFactorChanging
            {
                add
                {
                    _LevelResponseFactorChanging += value;
                    _changingDelegateTable["LevelResponseFactor"] = _LevelResponseFactorChanging;
                }
                
                remove
                {
                    _LevelResponseFactorChanging -= value;
                    _changingDelegateTable["LevelResponseFactor"] = _LevelResponseFactorChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelResponseFactor.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelResponseFactorChanged
            {
                add
                {
                    _LevelResponseFactorChanged += value;
                    _changedDelegateTable["LevelResponseFactor"] = _LevelResponseFactorChanged;
                }
                
                remove
                {
                    _LevelResponseFactorChanged -= value;
                    _changedDelegateTable["LevelResponseFactor"] = _LevelResponseFactorChanged;
                }
            }
            
            /// <summary>
            /// Changing handlers for LevelRSD, stored under that exact name.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelRSDChanging
            {
                add
                {
                    _LevelRSDChanging += value;
                    _changingDelegateTable["LevelRSD"] = _LevelRSDChanging;
                }
                
                remove
                {
                    _LevelRSDChanging -= value;
                    _changingDelegateTable["LevelRSD"] = _LevelRSDChanging;
                }
            }
            
            /// <summary>
            /// After-change counterpart for LevelRSD, the last of the per-column event pairs.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelRSDChanged
            {
                add
                {
                    _LevelRSDChanged += value;
                    _changedDelegateTable["LevelRSD"] = _LevelRSDChanged;
                }
                
                remove
                {
                    _LevelRSDChanged -= value;
                    _changedDelegateTable["LevelRSD"] = _LevelRSDChanged;
                }
            }
        }
    }
}

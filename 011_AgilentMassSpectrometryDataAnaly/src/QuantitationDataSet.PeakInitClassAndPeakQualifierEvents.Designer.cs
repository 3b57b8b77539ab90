#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
/// <summary>
///Represents the strongly named DataTable class.
///</summary>
        public partial class PeakDataTable : global::System.Data.TypedTableBase<PeakRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnPeakID = new global::System.Data.DataColumn("PeakID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakID);
                this.columnAccuracy = new global::System.Data.DataColumn("Accuracy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccuracy);
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnAreaCorrectionResponse = new global::System.Data.DataColumn("AreaCorrectionResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaCorrectionResponse);
                this.columnBaselineDraw = new global::System.Data.DataColumn("BaselineDraw", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineDraw);
                this.columnBaselineEnd = new global::System.Data.DataColumn("BaselineEnd", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineEnd);
                this.columnBaselineStandardDeviation = new global::System.Data.DataColumn("BaselineStandardDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStandardDeviation);
                this.columnBaselineStart = new global::System.Data.DataColumn("BaselineStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBaselineStart);
                this.columnCalculatedConcentration = new global::System.Data.DataColumn("CalculatedConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalculatedConcentration);
                this.columnEstimatedConcentration = new global::System.Data.DataColumn("EstimatedConcentration", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEstimatedConcentration);
                this.columnFinalConcentration = new global::System.Data.DataColumn("FinalConcentration", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinalConcentration);
                this.columnFullWidthHalfMaximum = new global::System.Data.DataColumn("FullWidthHalfMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullWidthHalfMaximum);
                this.columnGroupNumber = new global::System.Data.DataColumn("GroupNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupNumber);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnIntegrationEndTime = new global::System.Data.DataColumn("IntegrationEndTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationEndTime);
                this.columnIntegrationMetricQualityFlags = new global::System.Data.DataColumn("IntegrationMetricQualityFlags", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationMetricQualityFlags);
                this.columnIntegrationQualityMetric = new global::System.Data.DataColumn("IntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationQualityMetric);
                this.columnIntegrationStartTime = new global::System.Data.DataColumn("IntegrationStartTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationStartTime);
                this.columnISTDConcentrationRatio = new global::System.Data.DataColumn("ISTDConcentrationRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDConcentrationRatio);
                this.columnISTDResponsePercentDeviation = new global::System.Data.DataColumn("ISTDResponsePercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponsePercentDeviation);
                this.columnISTDResponseRatio = new global::System.Data.DataColumn("ISTDResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISTDResponseRatio);
                this.columnManuallyIntegrated = new global::System.Data.DataColumn("ManuallyIntegrated", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManuallyIntegrated);
                this.columnMassAccuracy = new global::System.Data.DataColumn("MassAccuracy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMassAccuracy);
                this.columnMatrixSpikePercentDeviation = new global::System.Data.DataColumn("MatrixSpikePercentDeviation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentDeviation);
                this.columnMatrixSpikePercentRecovery = new global::System.Data.DataColumn("MatrixSpikePercentRecovery", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMatrixSpikePercentRecovery);
                this.columnNoise = new global::System.Data.DataColumn("Noise", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNoise);
                this.columnOutlierAccuracy = new global::System.Data.DataColumn("OutlierAccuracy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierAccuracy);
                this.columnOutlierBelowLimitOfDetection = new global::System.Data.DataColumn("OutlierBelowLimitOfDetection", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBelowLimitOfDetection);
                this.columnOutlierBelowLimitOfQuantitation = new global::System.Data.DataColumn("OutlierBelowLimitOfQuantitation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBelowLimitOfQuantitation);
                this.columnOutlierBlankConcentrationOutsideLimit = new global::System.Data.DataColumn("OutlierBlankConcentrationOutsideLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierBlankConcentrationOutsideLimit);
                this.columnOutlierCCISTDResponseRatio = new global::System.Data.DataColumn("OutlierCCISTDResponseRatio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCISTDResponseRatio);
                this.columnOutlierCCResponseRatio = new global::System.Data.DataColumn("OutlierCCResponseRatio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCResponseRatio);
                this.columnOutlierCCRetentionTime = new global::System.Data.DataColumn("OutlierCCRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierCCRetentionTime);
                this.columnOutlierFullWidthHalfMaximum = new global::System.Data.DataColumn("OutlierFullWidthHalfMaximum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierFullWidthHalfMaximum);
                this.columnOutlierIntegrationQualityMetric = new global::System.Data.DataColumn("OutlierIntegrationQualityMetric", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierIntegrationQualityMetric);
                this.columnOutlierISTDResponse = new global::System.Data.DataColumn("OutlierISTDResponse", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierISTDResponse);
                this.columnOutlierISTDResponsePercentDeviation = new global::System.Data.DataColumn("OutlierISTDResponsePercentDeviation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierISTDResponsePercentDeviation);
                this.columnOutlierMassAccuracy = new global::System.Data.DataColumn("OutlierMassAccuracy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMassAccuracy);
                this.columnOutlierMatrixSpikeGroupRecovery = new global::System.Data.DataColumn("OutlierMatrixSpikeGroupRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeGroupRecovery);
                this.columnOutlierMatrixSpikeOutOfLimits = new global::System.Data.DataColumn("OutlierMatrixSpikeOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeOutOfLimits);
                this.columnOutlierMatrixSpikeOutsidePercentDeviation = new global::System.Data.DataColumn("OutlierMatrixSpikeOutsidePercentDeviation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikeOutsidePercentDeviation);
                this.columnOutlierMatrixSpikePercentRecovery = new global::System.Data.DataColumn("OutlierMatrixSpikePercentRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierMatrixSpikePercentRecovery);
                this.columnOutlierOutOfCalibrationRange = new global::System.Data.DataColumn("OutlierOutOfCalibrationRange", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierOutOfCalibrationRange);
                this.columnOutlierPurity = new global::System.Data.DataColumn("OutlierPurity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierPurity);
                this.columnOutlierQCOutOfLimits = new global::System.Data.DataColumn("OutlierQCOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCOutOfLimits);
                this.columnOutlierQCOutsideRSD = new global::System.Data.DataColumn("OutlierQCOutsideRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierQCOutsideRSD);
                this.columnOutlierRelativeRetentionTime = new global::System.Data.DataColumn("OutlierRelativeRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRelativeRetentionTime);
                this.columnOutlierRetentionTime = new global::System.Data.DataColumn("OutlierRetentionTime", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierRetentionTime);
                this.columnOutlierSampleAmountOutOfLimits = new global::System.Data.DataColumn("OutlierSampleAmountOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSampleAmountOutOfLimits);
                this.columnOutlierSampleOutsideRSD = new global::System.Data.DataColumn("OutlierSampleOutsideRSD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSampleOutsideRSD);
                this.columnOutlierSignalToNoiseRatioBelowLimit = new global::System.Data.DataColumn("OutlierSignalToNoiseRatioBelowLimit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSignalToNoiseRatioBelowLimit);
                this.columnOutlierSurrogateOutOfLimits = new global::System.Data.DataColumn("OutlierSurrogateOutOfLimits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSurrogateOutOfLimits);
                this.columnOutlierSurrogatePercentRecovery = new global::System.Data.DataColumn("OutlierSurrogatePercentRecovery", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSurrogatePercentRecovery);
                this.columnOutlierSymmetry = new global::System.Data.DataColumn("OutlierSymmetry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlierSymmetry);
                this.columnPurity = new global::System.Data.DataColumn("Purity", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPurity);
                this.columnQValueComputed = new global::System.Data.DataColumn("QValueComputed", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueComputed);
                this.columnQValueSort = new global::System.Data.DataColumn("QValueSort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQValueSort);
                this.columnRelativeRetentionTime = new global::System.Data.DataColumn("RelativeRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeRetentionTime);
                this.columnResponseRatio = new global::System.Data.DataColumn("ResponseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResponseRatio);
                this.columnRetentionTime = new global::System.Data.DataColumn("RetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTime);
                this.columnRetentionTimeDifference = new global::System.Data.DataColumn("RetentionTimeDifference", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDifference);
                this.columnRetentionTimeDifferenceKey = new global::System.Data.DataColumn("RetentionTimeDifferenceKey", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRetentionTimeDifferenceKey);
                this.columnSampleRSD = new global::System.Data.DataColumn("SampleRSD", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleRSD);
                this.columnSelectedGroupRetentionTime = new global::System.Data.DataColumn("SelectedGroupRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedGroupRetentionTime);
                this.columnSelectedTargetRetentionTime = new global::System.Data.DataColumn("SelectedTargetRetentionTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedTargetRetentionTime);
                this.columnSignalToNoiseRatio = new global::System.Data.DataColumn("SignalToNoiseRatio", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSignalToNoiseRatio);
                this.columnSurrogatePercentRecovery = new global::System.Data.DataColumn("SurrogatePercentRecovery", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurrogatePercentRecovery);
                this.columnSymmetry = new global::System.Data.DataColumn("Symmetry", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSymmetry);
                this.columnTargetResponse = new global::System.Data.DataColumn("TargetResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetResponse);
                this.columnUserCustomCalculation = new global::System.Data.DataColumn("UserCustomCalculation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserCustomCalculation);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWidth);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PeakKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnPeakID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnPeakID.AllowDBNull = false;
                this.columnManuallyIntegrated.DefaultValue = ((object)(global::System.Convert.ChangeType("false", typeof(bool))));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow NewPeakRow() {
                return ((PeakRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PeakRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PeakRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.peakRowChanged != null)) {
                    this.peakRowChanged(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.peakRowChanging != null)) {
                    this.peakRowChanging(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.peakRowDeleted != null)) {
                    this.peakRowDeleted(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.peakRowDeleting != null)) {
                    this.peakRowDeleting(this, new PeakRowChangeEvent(((PeakRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePeakRow(PeakRow row) {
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
                attribute2.FixedValue = "PeakDataTable";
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
        public partial class PeakQualifierDataTable : global::System.Data.TypedTableBase<PeakQualifierRow> {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled = false;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PeakIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _AreaChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineEndChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineEndChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStartChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _BaselineStartChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FullWidthHalfMaximumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _HeightChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _HeightChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _NoiseChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierFullWidthHalfMaximumChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierFullWidthHalfMaximumChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierIntegrationQualityMetricChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierIntegrationQualityMetricChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierOutOfLimitsChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierOutOfLimitsChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierSymmetryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _OutlierQualifierSymmetryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _QualifierResponseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QualifierResponseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SymmetryChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;
            
            private global::System.Data.DataColumn columnBatchID;
            
            private global::System.Data.DataColumn columnSampleID;
            
            private global::System.Data.DataColumn columnCompoundID;
            
            private global::System.Data.DataColumn columnPeakID;
            
            private global::System.Data.DataColumn columnQualifierID;
            
            private global::System.Data.DataColumn columnArea;
            
            private global::System.Data.DataColumn columnBaselineEnd;
            
            private global::System.Data.DataColumn columnBaselineStandardDeviation;
            
            private global::System.Data.DataColumn columnBaselineStart;
            
            private global::System.Data.DataColumn columnFullWidthHalfMaximum;
            
            private global::System.Data.DataColumn columnHeight;
            
            private global::System.Data.DataColumn columnIntegrationEndTime;
            
            private global::System.Data.DataColumn columnIntegrationMetricQualityFlags;
            
            private global::System.Data.DataColumn columnIntegrationQualityMetric;
            
            private global::System.Data.DataColumn columnIntegrationStartTime;
            
            private global::System.Data.DataColumn columnManuallyIntegrated;
            
            private global::System.Data.DataColumn columnNoise;
            
            private global::System.Data.DataColumn columnOutlierQualifierFullWidthHalfMaximum;
            
            private global::System.Data.DataColumn columnOutlierQualifierIntegrationQualityMetric;
            
            private global::System.Data.DataColumn columnOutlierQualifierOutOfLimits;
            
            private global::System.Data.DataColumn columnOutlierQualifierSymmetry;
            
            private global::System.Data.DataColumn columnQualifierResponseRatio;
            
            private global::System.Data.DataColumn columnRetentionTime;
            
            private global::System.Data.DataColumn columnSignalToNoiseRatio;
            
            private global::System.Data.DataColumn columnSymmetry;
            
            private global::System.Data.DataColumn columnUserCustomCalculation;

            private QuantitationDataSet.PeakQualifierRowChangeEventHandler peakQualifierRowChanging;

            private QuantitationDataSet.PeakQualifierRowChangeEventHandler peakQualifierRowChanged;

            private QuantitationDataSet.PeakQualifierRowChangeEventHandler peakQualifierRowDeleting;

            private QuantitationDataSet.PeakQualifierRowChangeEventHandler peakQualifierRowDeleted;

            public bool ColumnEventsDisabled {
                get {
                    return this.m_columnEventsDisabled;
                }
                set {
                    this.m_columnEventsDisabled = value;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._BatchIDChanging, value)));
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._BatchIDChanging, value)));
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._BatchIDChanged, value)));
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._BatchIDChanged, value)));
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SampleIDChanging, value)));
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SampleIDChanging, value)));
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._SampleIDChanged, value)));
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._SampleIDChanged, value)));
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._CompoundIDChanging, value)));
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove {
                    this._CompoundIDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._CompoundIDChanging, value)));
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._CompoundIDChanged, value)));
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove {
                    this._CompoundIDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._CompoundIDChanged, value)));
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591

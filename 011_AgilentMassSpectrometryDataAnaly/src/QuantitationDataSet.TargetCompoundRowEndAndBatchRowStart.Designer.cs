#pragma warning disable 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSymmetryLimitHighNull() {
                this[this.tableTargetCompound.SymmetryLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSymmetryLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.SymmetryLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSymmetryLimitLowNull() {
                this[this.tableTargetCompound.SymmetryLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTargetCompoundIDStatusNull() {
                return this.IsNull(this.tableTargetCompound.TargetCompoundIDStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTargetCompoundIDStatusNull() {
                this[this.tableTargetCompound.TargetCompoundIDStatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsThresholdNumberOfPeaksNull() {
                return this.IsNull(this.tableTargetCompound.ThresholdNumberOfPeaksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetThresholdNumberOfPeaksNull() {
                this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTimeReferenceFlagNull() {
                return this.IsNull(this.tableTargetCompound.TimeReferenceFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTimeReferenceFlagNull() {
                this[this.tableTargetCompound.TimeReferenceFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTimeSegmentNull() {
                return this.IsNull(this.tableTargetCompound.TimeSegmentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTimeSegmentNull() {
                this[this.tableTargetCompound.TimeSegmentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTransitionNull() {
                return this.IsNull(this.tableTargetCompound.TransitionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTransitionNull() {
                this[this.tableTargetCompound.TransitionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUncertaintyRelativeOrAbsoluteNull() {
                return this.IsNull(this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUncertaintyRelativeOrAbsoluteNull() {
                this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserAnnotationNull() {
                return this.IsNull(this.tableTargetCompound.UserAnnotationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserAnnotationNull() {
                this[this.tableTargetCompound.UserAnnotationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserCustomCalculationNull() {
                this[this.tableTargetCompound.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserCustomCalculationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserCustomCalculationLimitHighNull() {
                this[this.tableTargetCompound.UserCustomCalculationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserCustomCalculationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.UserCustomCalculationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserCustomCalculationLimitLowNull() {
                this[this.tableTargetCompound.UserCustomCalculationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableTargetCompound.UserDefinedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserDefinedNull() {
                this[this.tableTargetCompound.UserDefinedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsWavelengthExtractionRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthExtractionRangeHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetWavelengthExtractionRangeHighNull() {
                this[this.tableTargetCompound.WavelengthExtractionRangeHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsWavelengthExtractionRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthExtractionRangeLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetWavelengthExtractionRangeLowNull() {
                this[this.tableTargetCompound.WavelengthExtractionRangeLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsWavelengthReferenceRangeHighNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthReferenceRangeHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetWavelengthReferenceRangeHighNull() {
                this[this.tableTargetCompound.WavelengthReferenceRangeHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsWavelengthReferenceRangeLowNull() {
                return this.IsNull(this.tableTargetCompound.WavelengthReferenceRangeLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetWavelengthReferenceRangeLowNull() {
                this[this.tableTargetCompound.WavelengthReferenceRangeLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CalibrationRow[] GetCalibrationRows() {
                if ((this.Table.ChildRelations["FK_TargetCompound_Calibration"] == null)) {
                    return new CalibrationRow[0];
                }
                else {
                    return ((CalibrationRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Calibration"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PeakRow[] GetPeakRowsByFK_TargetCompound_Peak() {
                if ((this.Table.ChildRelations["FK_TargetCompound_Peak"] == null)) {
                    return new PeakRow[0];
                }
                else {
                    return ((PeakRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_Peak"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TargetQualifierRow[] GetTargetQualifierRows() {
                if ((this.Table.ChildRelations["FK_TargetCompound_TargetQualifier"] == null)) {
                    return new TargetQualifierRow[0];
                }
                else {
                    return ((TargetQualifierRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TargetCompound_TargetQualifier"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TargetCompoundRow[] GetTargetCompoundRows() {
                if ((this.Table.ChildRelations["TargetCompound_ISTDCompoundID"] == null)) {
                    return new TargetCompoundRow[0];
                }
                else {
                    return ((TargetCompoundRow[])(base.GetChildRows(this.Table.ChildRelations["TargetCompound_ISTDCompoundID"])));
                }
            }

            public string GetUniqueKey() {
                return CompoundID.ToString();
            }

            public string GetCompoundName() {
                if (!IsCompoundNameNull()) {
                    return CompoundName;
                }
                return string.Empty;
            }

            public DoubleRange[] ParseNoiseRegions() {
                DoubleRange[] noiseRegions = null;
                if (IsNoiseRegionsNull()) {
                    noiseRegions = new DoubleRange[0];
                } else if (NoiseRegions != string.Empty) {
                    bool keepGoing = true;
                    System.Collections.Generic.List<DoubleRange> regions = new System.Collections.Generic.List<DoubleRange>(2);
                    string[] splitRegions = NoiseRegions.Split(';');
                    for (int k = 0; k < splitRegions.Length && keepGoing != false; k++) {
                        keepGoing = false;
                        string region = splitRegions[k];
                        string[] splitRegion = region.Split(new char[0]);
                        if (splitRegion.Length == 2) {
                            string rtBegin = splitRegion[0];
                            string rtEnd = splitRegion[1];
                            double rtBeginTime;
                            double rtEndTime;
                            if (double.TryParse(rtBegin, out rtBeginTime) &&
                                double.TryParse(rtEnd, out rtEndTime) &&
                                rtEndTime > rtBeginTime) {
                                keepGoing = true;
                                DoubleRange range = new DoubleRange(rtBeginTime, rtEndTime);
                                foreach (DoubleRange dr in regions) {
                                    if (dr.Overlaps(range)) {
                                        keepGoing = false;  // Check for overlaps
                                        break;
                                    }
                                }
                                if (keepGoing) {
                                    regions.Add(range);
                                }
                            }
                        }
                    }
                    if (keepGoing) {
                        noiseRegions = regions.ToArray();
                    } else {
                        noiseRegions = null;
                    }
                }
                return noiseRegions;
            } // ParseNoiseRegions method
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class BatchRow : global::System.Data.DataRow {
            
            private BatchDataTable tableBatch;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal BatchRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBatch = ((BatchDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableBatch.BatchIDColumn]));
                }
                set {
                    this[this.tableBatch.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableBatch.SampleIDColumn]));
                }
                set {
                    this[this.tableBatch.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime AcqDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.AcqDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqDateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AcqMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqMethodFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AcqMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqMethodPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqMethodPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string AcqOperator {
                get {
                    try {
                        return ((string)(this[this.tableBatch.AcqOperatorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AcqOperator\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.AcqOperatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string BalanceOverride {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BalanceOverrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BalanceOverride\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BalanceOverrideColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Barcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.BarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Barcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.BarcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short CalibrationReferenceSampleID {
                get {
                    try {
                        return ((short)(this[this.tableBatch.CalibrationReferenceSampleIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationReferenceSampleID\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CalibrationReferenceSampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableBatch.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Completed {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.CompletedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Completed\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.CompletedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime DADateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.DADateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DADateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DADateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DAMethodFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DAMethodFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DAMethodFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DAMethodFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DAMethodPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DAMethodPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DAMethodPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DAMethodPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DataFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DataPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DataPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DataPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public double Dilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.DilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool DualInjector {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.DualInjectorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjector\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string DualInjectorExpectedBarcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.DualInjectorExpectedBarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorExpectedBarcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorExpectedBarcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int DualInjectorVial {
                get {
                    try {
                        return ((int)(this[this.tableBatch.DualInjectorVialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorVial\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorVialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public double DualInjectorVolume {
                get {
                    try {
                        return ((double)(this[this.tableBatch.DualInjectorVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DualInjectorVolume\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.DualInjectorVolumeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public double EquilibrationTime {
                get {
                    try {
                        return ((double)(this[this.tableBatch.EquilibrationTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EquilibrationTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.EquilibrationTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ExpectedBarcode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.ExpectedBarcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedBarcode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ExpectedBarcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string GraphicSampleChromatogram {
                get {
                    try {
                        return ((string)(this[this.tableBatch.GraphicSampleChromatogramColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GraphicSampleChromatogram\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.GraphicSampleChromatogramColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int InjectionsPerPosition {
                get {
                    try {
                        return ((int)(this[this.tableBatch.InjectionsPerPositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InjectionsPerPosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InjectionsPerPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public double InjectorVolume {
                get {
                    try {
                        return ((double)(this[this.tableBatch.InjectorVolumeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InjectorVolume\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InjectorVolumeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string InstrumentName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string InstrumentType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.InstrumentTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstrumentType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.InstrumentTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public double ISTDDilution {
                get {
                    try {
                        return ((double)(this[this.tableBatch.ISTDDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDDilution\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.ISTDDilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string LevelName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.LevelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.LevelNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Locked {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.LockedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Locked\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.LockedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string MatrixSpikeGroup {
                get {
                    try {
                        return ((string)(this[this.tableBatch.MatrixSpikeGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeGroup\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.MatrixSpikeGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string OutlierCCTime {
                get {
                    try {
                        return ((string)(this[this.tableBatch.OutlierCCTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.OutlierCCTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string PlateCode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.PlateCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlateCode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.PlateCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string PlatePosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.PlatePositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlatePosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.PlatePositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableBatch.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.QuantitationMessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string RackCode {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RackCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RackCode\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RackCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string RackPosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.RackPositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RackPosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.RackPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public double SampleAmount {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SampleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmount\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool SampleApproved {
                get {
                    try {
                        return ((bool)(this[this.tableBatch.SampleApprovedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleApproved\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleApprovedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SampleGroup {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleGroup\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SampleInformation {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleInformationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleInformation\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleInformationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SampleName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SamplePosition {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePosition\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePositionColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

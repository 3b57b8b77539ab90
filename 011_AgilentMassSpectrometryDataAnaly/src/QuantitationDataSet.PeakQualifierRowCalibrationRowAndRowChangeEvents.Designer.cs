namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PeakQualifierRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationMetricQualityFlags {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'PeakQualifier\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.IntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'PeakQualifier\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationQualityMetricColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'PeakQualifier\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ManuallyIntegrated {
                get {
                    try {
                        return ((bool)(this[this.tablePeakQualifier.ManuallyIntegratedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'PeakQualifier\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.ManuallyIntegratedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Noise {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.NoiseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Noise\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.NoiseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQualifierFullWidthHalfMaximum {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierFullWidthHalfMaximum\' in table \'PeakQua" +
                                "lifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQualifierIntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierIntegrationQualityMetric\' in table \'P" +
                                "eakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQualifierOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierOutOfLimits\' in table \'PeakQualifier\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQualifierSymmetry {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierSymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierSymmetry\' in table \'PeakQualifier\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierSymmetryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.QualifierResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatio\' in table \'PeakQualifier\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.QualifierResponseRatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.RetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.SignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseRatio\' in table \'PeakQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.SignalToNoiseRatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Symmetry {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.SymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Symmetry\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.SymmetryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UserCustomCalculation {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'PeakQualifier\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.UserCustomCalculationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow TargetQualifierRowParent {
                get {
                    return ((TargetQualifierRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow PeakRowParent {
                get {
                    return ((PeakRow)(this.GetParentRow(this.Table.ParentRelations["FK_Peak_PeakQualifier"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Peak_PeakQualifier"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tablePeakQualifier.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaNull() {
                this[this.tablePeakQualifier.AreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineEndNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineEndNull() {
                this[this.tablePeakQualifier.BaselineEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStandardDeviationNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStandardDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStandardDeviationNull() {
                this[this.tablePeakQualifier.BaselineStandardDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStartNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStartNull() {
                this[this.tablePeakQualifier.BaselineStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeakQualifier.FullWidthHalfMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullWidthHalfMaximumNull() {
                this[this.tablePeakQualifier.FullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tablePeakQualifier.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightNull() {
                this[this.tablePeakQualifier.HeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationEndTimeNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationEndTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationEndTimeNull() {
                this[this.tablePeakQualifier.IntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationMetricQualityFlagsNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationMetricQualityFlagsNull() {
                this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationQualityMetricColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationQualityMetricNull() {
                this[this.tablePeakQualifier.IntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationStartTimeNull() {
                return this.IsNull(this.tablePeakQualifier.IntegrationStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationStartTimeNull() {
                this[this.tablePeakQualifier.IntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManuallyIntegratedNull() {
                return this.IsNull(this.tablePeakQualifier.ManuallyIntegratedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetManuallyIntegratedNull() {
                this[this.tablePeakQualifier.ManuallyIntegratedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoiseNull() {
                return this.IsNull(this.tablePeakQualifier.NoiseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoiseNull() {
                this[this.tablePeakQualifier.NoiseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQualifierFullWidthHalfMaximumNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQualifierFullWidthHalfMaximumNull() {
                this[this.tablePeakQualifier.OutlierQualifierFullWidthHalfMaximumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQualifierIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQualifierIntegrationQualityMetricNull() {
                this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQualifierOutOfLimitsNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQualifierOutOfLimitsNull() {
                this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQualifierSymmetryNull() {
                return this.IsNull(this.tablePeakQualifier.OutlierQualifierSymmetryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQualifierSymmetryNull() {
                this[this.tablePeakQualifier.OutlierQualifierSymmetryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQualifierResponseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.QualifierResponseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQualifierResponseRatioNull() {
                this[this.tablePeakQualifier.QualifierResponseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeNull() {
                return this.IsNull(this.tablePeakQualifier.RetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeNull() {
                this[this.tablePeakQualifier.RetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeakQualifier.SignalToNoiseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalToNoiseRatioNull() {
                this[this.tablePeakQualifier.SignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSymmetryNull() {
                return this.IsNull(this.tablePeakQualifier.SymmetryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSymmetryNull() {
                this[this.tablePeakQualifier.SymmetryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tablePeakQualifier.UserCustomCalculationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserCustomCalculationNull() {
                this[this.tablePeakQualifier.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CalibrationRow : global::System.Data.DataRow {
            
            private CalibrationDataTable tableCalibration;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CalibrationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCalibration = ((CalibrationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableCalibration.BatchIDColumn]));
                }
                set {
                    this[this.tableCalibration.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableCalibration.SampleIDColumn]));
                }
                set {
                    this[this.tableCalibration.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableCalibration.CompoundIDColumn]));
                }
                set {
                    this[this.tableCalibration.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short LevelID {
                get {
                    return ((short)(this[this.tableCalibration.LevelIDColumn]));
                }
                set {
                    this[this.tableCalibration.LevelIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationSTDPathName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationSTDPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationSTDPathName\' in table \'Calibration\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationSTDPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CalibrationType {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.CalibrationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalibrationType\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.CalibrationTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelAverageCounter {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelAverageCounterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelAverageCounter\' in table \'Calibration\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelAverageCounterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelConcentration {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelConcentration\' in table \'Calibration\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LevelEnable {
                get {
                    try {
                        return ((bool)(this[this.tableCalibration.LevelEnableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelEnable\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelEnableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LevelName {
                get {
                    try {
                        return ((string)(this[this.tableCalibration.LevelNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelName\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelResponse {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelResponse\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelResponseFactor\' in table \'Calibration\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LevelRSD {
                get {
                    try {
                        return ((double)(this[this.tableCalibration.LevelRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LevelRSD\' in table \'Calibration\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCalibration.LevelRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Calibration"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Calibration"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationSTDPathNameNull() {
                return this.IsNull(this.tableCalibration.CalibrationSTDPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationSTDPathNameNull() {
                this[this.tableCalibration.CalibrationSTDPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationTypeNull() {
                return this.IsNull(this.tableCalibration.CalibrationTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationTypeNull() {
                this[this.tableCalibration.CalibrationTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelAverageCounterNull() {
                return this.IsNull(this.tableCalibration.LevelAverageCounterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelAverageCounterNull() {
                this[this.tableCalibration.LevelAverageCounterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelConcentrationNull() {
                return this.IsNull(this.tableCalibration.LevelConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelConcentrationNull() {
                this[this.tableCalibration.LevelConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelEnableNull() {
                return this.IsNull(this.tableCalibration.LevelEnableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelEnableNull() {
                this[this.tableCalibration.LevelEnableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNameNull() {
                return this.IsNull(this.tableCalibration.LevelNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNameNull() {
                this[this.tableCalibration.LevelNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelResponseNull() {
                return this.IsNull(this.tableCalibration.LevelResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelResponseNull() {
                this[this.tableCalibration.LevelResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelResponseFactorNull() {
                return this.IsNull(this.tableCalibration.LevelResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelResponseFactorNull() {
                this[this.tableCalibration.LevelResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelRSDNull() {
                return this.IsNull(this.tableCalibration.LevelRSDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelRSDNull() {
                this[this.tableCalibration.LevelRSDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Determines whether a calibration level is enabled, treating a null LevelEnable
            /// as disabled.
            /// </summary>
            public bool IsLevelEnabled() {
                return !this.IsLevelEnableNull() && this.LevelEnable;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class BatchRowChangeEvent : global::System.EventArgs {
            
            private BatchRow eventRow;

            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRowChangeEvent(BatchRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TargetCompoundRowChangeEvent : global::System.EventArgs {
            
            private TargetCompoundRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRowChangeEvent(TargetCompoundRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TargetQualifierRowChangeEvent : global::System.EventArgs {
            
            private TargetQualifierRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRowChangeEvent(TargetQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PeakRowChangeEvent : global::System.EventArgs {
            
            private PeakRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRowChangeEvent(PeakRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PeakQualifierRowChangeEvent : global::System.EventArgs {
            
            private PeakQualifierRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRowChangeEvent(PeakQualifierRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CalibrationRowChangeEvent : global::System.EventArgs {
            
            private CalibrationRow eventRow;

            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CalibrationRowChangeEvent(CalibrationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
        }
    }
}

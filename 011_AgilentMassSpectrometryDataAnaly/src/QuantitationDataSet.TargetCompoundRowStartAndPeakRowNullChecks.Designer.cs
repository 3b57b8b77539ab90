namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetCompoundRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTargetCompound = ((TargetCompoundDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTargetCompound.BatchIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTargetCompound.SampleIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.SampleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tableTargetCompound.CompoundIDColumn]));
                }
                set {
                    this[this.tableTargetCompound.CompoundIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AccuracyLimitMultiplierLOQ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccuracyLimitMultiplierLOQ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AccuracyMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccuracyMaximumPercentDeviation\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AreaCorrectionMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionMZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AverageResponseFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageResponseFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BlankResponseOffset {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.BlankResponseOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BlankResponseOffset\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.BlankResponseOffsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CASNumber {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CASNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CASNumber\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CASNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CollisionEnergy {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CollisionEnergyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergy\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CollisionEnergyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CollisionEnergyDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CollisionEnergyDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollisionEnergyDelta\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CollisionEnergyDeltaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompoundGroup {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundGroup\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompoundName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CompoundType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CompoundTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CompoundType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CompoundTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConcentrationUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ConcentrationUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConcentrationUnits\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ConcentrationUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitFormula {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitFormulaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitFormula\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitFormulaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitOrigin {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitOriginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitOrigin\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitOriginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitR2 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitR2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurveFitStatus {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.CurveFitStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitStatus\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitStatusColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PeakRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Peak"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Peak"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationQualityMetricColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDResponsePercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDResponsePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponsePercentDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDResponsePercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ManuallyIntegrated {
                get {
                    try {
                        return ((bool)(this[this.tablePeak.ManuallyIntegratedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ManuallyIntegratedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MassAccuracy {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassAccuracyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikePercentRecovery {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MatrixSpikePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MatrixSpikePercentRecoveryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Noise {
                get {
                    try {
                        return ((double)(this[this.tablePeak.NoiseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Noise\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.NoiseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RelativeRetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleRSD {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SampleRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleRSD\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SampleRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SignalToNoiseRatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogatePercentRecovery {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SurrogatePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SurrogatePercentRecoveryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Symmetry {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Symmetry\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SymmetryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TargetResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeak.TargetResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.TargetResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UserCustomCalculation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tablePeak.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccuracyNull() {
                return this.IsNull(this.tablePeak.AccuracyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tablePeak.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineDrawNull() {
                return this.IsNull(this.tablePeak.BaselineDrawColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineEndNull() {
                return this.IsNull(this.tablePeak.BaselineEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStandardDeviationNull() {
                return this.IsNull(this.tablePeak.BaselineStandardDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStartNull() {
                return this.IsNull(this.tablePeak.BaselineStartColumn);
            }
        }
    }
}

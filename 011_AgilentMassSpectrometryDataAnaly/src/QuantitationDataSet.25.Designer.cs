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
            public double AreaCorrectionFactor {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AreaCorrectionFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AreaCorrectionFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AreaCorrectionFactorColumn] = value;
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
            public double AverageRelativeRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AverageRelativeRetentionTime\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn] = value;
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
            public double CCISTDResponseRatioLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatioLimitHigh\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CCISTDResponseRatioLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCISTDResponseRatioLimitLow\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CCResponseRatioLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCResponseRatioLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatioLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCResponseRatioLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CCResponseRatioLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CCResponseRatioLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CCResponseRatioLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CCResponseRatioLimitLowColumn] = value;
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
            public double CurveFitLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurveFitMinimumR2 {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.CurveFitMinimumR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CurveFitMinimumR2\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.CurveFitMinimumR2Column] = value;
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
            public double ISTDConcentrationRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDConcentrationRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentrationRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDConcentrationRatioColumn] = value;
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
            public double ISTDResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDResponseRatioColumn] = value;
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
            public double MatrixSpikePercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MatrixSpikePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MatrixSpikePercentDeviationColumn] = value;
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
            public string OutlierAccuracy {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAccuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierAccuracyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBelowLimitOfDetection {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBelowLimitOfDetectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfDetection\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBelowLimitOfDetectionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBelowLimitOfQuantitation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfQuantitation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBlankConcentrationOutsideLimit {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankConcentrationOutsideLimit\' in table \'Peak\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCCISTDResponseRatio {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCCISTDResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCISTDResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCCISTDResponseRatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCCResponseRatio {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCCResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCCResponseRatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCCRetentionTime {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierCCRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierCCRetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierFullWidthHalfMaximum {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierFullWidthHalfMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierFullWidthHalfMaximum\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierFullWidthHalfMaximumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierIntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierIntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierIntegrationQualityMetric\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierIntegrationQualityMetricColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierISTDResponse {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierISTDResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierISTDResponseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierISTDResponsePercentDeviation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierISTDResponsePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDResponsePercentDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierISTDResponsePercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMassAccuracy {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMassAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMassAccuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMassAccuracyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikeGroupRecovery {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikeGroupRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeGroupRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikeGroupRecoveryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikeOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikeOutsidePercentDeviation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeOutsidePercentDeviation\' in table \'Peak\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikePercentRecovery {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierOutOfCalibrationRange {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierOutOfCalibrationRangeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierOutOfCalibrationRange\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierOutOfCalibrationRangeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierPurity {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierPurityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierPurity\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierPurityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierQCOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierQCOutOfLimitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCOutsideRSD {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierQCOutsideRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCOutsideRSD\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierQCOutsideRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierRelativeRetentionTime {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierRelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierRelativeRetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierRetentionTime {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierRetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSampleAmountOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSampleAmountOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSampleOutsideRSD {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSampleOutsideRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSampleOutsideRSD\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSampleOutsideRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSignalToNoiseRatioBelowLimit {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSignalToNoiseRatioBelowLimit\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSurrogateOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSurrogateOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSurrogatePercentRecovery {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSurrogatePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSymmetry {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSymmetryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSymmetry\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSymmetryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Purity {
                get {
                    try {
                        return ((double)(this[this.tablePeak.PurityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Purity\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.PurityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QValueComputed {
                get {
                    try {
                        return ((int)(this[this.tablePeak.QValueComputedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QValueComputed\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.QValueComputedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QValueSort {
                get {
                    try {
                        return ((int)(this[this.tablePeak.QValueSortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QValueSort\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.QValueSortColumn] = value;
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
            public double ResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ResponseRatioColumn] = value;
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
            public double RetentionTimeDifference {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RetentionTimeDifferenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDifference\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RetentionTimeDifferenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RetentionTimeDifferenceKey {
                get {
                    try {
                        return ((int)(this[this.tablePeak.RetentionTimeDifferenceKeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDifferenceKey\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RetentionTimeDifferenceKeyColumn] = value;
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
            public double SelectedGroupRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SelectedGroupRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedGroupRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SelectedGroupRetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedTargetRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SelectedTargetRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedTargetRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SelectedTargetRetentionTimeColumn] = value;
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
            public void SetAccuracyNull() {
                this[this.tablePeak.AccuracyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tablePeak.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaNull() {
                this[this.tablePeak.AreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCorrectionResponseNull() {
                return this.IsNull(this.tablePeak.AreaCorrectionResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCorrectionResponseNull() {
                this[this.tablePeak.AreaCorrectionResponseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineDrawNull() {
                return this.IsNull(this.tablePeak.BaselineDrawColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineDrawNull() {
                this[this.tablePeak.BaselineDrawColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineEndNull() {
                return this.IsNull(this.tablePeak.BaselineEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineEndNull() {
                this[this.tablePeak.BaselineEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStandardDeviationNull() {
                return this.IsNull(this.tablePeak.BaselineStandardDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStandardDeviationNull() {
                this[this.tablePeak.BaselineStandardDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStartNull() {
                return this.IsNull(this.tablePeak.BaselineStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStartNull() {
                this[this.tablePeak.BaselineStartColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
#pragma warning disable 1591
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierAverageResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAverageResponseFactor\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierAverageResponseFactorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCCAverageResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCCAverageResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCAverageResponseFactor\' in table \'TargetCompound\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCCAverageResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCCRelativeResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCCRelativeResponseFactor\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCCRelativeResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCustomCalculation {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCustomCalculation\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierCustomCalculationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMethodDetectionLimit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierMethodDetectionLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMethodDetectionLimit\' in table \'TargetCompound\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierMethodDetectionLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMinimumCurveFitR2 {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMinimumCurveFitR2\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierMinimumCurveFitR2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierRelativeResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeResponseFactor\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierRelativeResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierResponseCheckBelowLimit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResponseCheckBelowLimit\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierResponseCheckBelowLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierResponseFactor {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.OutlierResponseFactorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierResponseFactor\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.OutlierResponseFactorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PeakFilterThreshold {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PeakFilterThresholdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThreshold\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakFilterThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PeakFilterThresholdValue {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.PeakFilterThresholdValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakFilterThresholdValue\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakFilterThresholdValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PeakSelectionCriterion {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.PeakSelectionCriterionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PeakSelectionCriterion\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PeakSelectionCriterionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PrimaryHitPeakID {
                get {
                    try {
                        return ((short)(this[this.tableTargetCompound.PrimaryHitPeakIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryHitPeakID\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.PrimaryHitPeakIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMaximumDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCMaximumDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMaximumDeviation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCMaximumDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMaximumPercentRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.QCMaximumPercentRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMaximumPercentRSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QCMaximumPercentRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QualifierRatioMethod {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.QualifierRatioMethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierRatioMethod\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QualifierRatioMethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QuantitateByHeight {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.QuantitateByHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitateByHeight\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QuantitateByHeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QuantitationMessage {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.QuantitationMessageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QuantitationMessage\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.QuantitationMessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReferenceMSPathName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ReferenceMSPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceMSPathName\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ReferenceMSPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeISTDMultiplier {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeISTDMultiplierColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeISTDMultiplier\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeISTDMultiplierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeResponseFactorMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeResponseFactorMaximumPercentDeviation\' in table \'Ta" +
                                "rgetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeResponseFactorMaximumPercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeRetentionTimeMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeRetentionTimeMaximumPercentDeviation\' in table \'Tar" +
                                "getCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RelativeRetentionTimeMaximumPercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ResponseCheckMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResponseCheckMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseCheckMinimum\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResponseCheckMinimumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ResponseFactorMaximumPercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseFactorMaximumPercentDeviation\' in table \'TargetCo" +
                                "mpound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ResponseFactorMaximumPercentDeviationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionIndex {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionIndex\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionIndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RetentionTimeDeltaUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDeltaUnits\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeDeltaUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTimeWindow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeWindowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindow\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTimeWindowCC {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RetentionTimeWindowCCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowCC\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowCCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RetentionTimeWindowUnits {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeWindowUnits\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RetentionTimeWindowUnitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RightRetentionTimeDelta {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RightRetentionTimeDeltaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RightRetentionTimeDelta\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RightRetentionTimeDeltaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RxUnlabeledIsotopicDilution {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RxUnlabeledIsotopicDilution\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RxUnlabeledIsotopicDilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RyLabeledIsotopicDilution {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RyLabeledIsotopicDilution\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.RyLabeledIsotopicDilutionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleAmountLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleAmountLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitHigh\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleAmountLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleAmountLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleAmountLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleAmountLimitLow\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleAmountLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SampleMaximumPercentRSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SampleMaximumPercentRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleMaximumPercentRSD\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SampleMaximumPercentRSDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ScanType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.ScanTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ScanType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ScanTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedMZ {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SelectedMZColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedMZ\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SelectedMZColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SignalInstance {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.SignalInstanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalInstance\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalInstanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SignalName {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SignalNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalName\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SignalRetentionTimeOffset {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SignalRetentionTimeOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalRetentionTimeOffset\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalRetentionTimeOffsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SignalType {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SignalTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalType\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SignalTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Smoothing {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SmoothingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Smoothing\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SmoothingFunctionWidth {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.SmoothingFunctionWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmoothingFunctionWidth\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingFunctionWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SmoothingGaussianWidth {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SmoothingGaussianWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SmoothingGaussianWidth\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SmoothingGaussianWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Sublist {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.SublistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sublist\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SublistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogateConcentration {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentration\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogateConcentrationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitHigh\' in table \'TargetCompound" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogateConcentrationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogateConcentrationLimitLow\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogateConcentrationLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogatePercentRecoveryMaximum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMaximum\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogatePercentRecoveryMaximumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogatePercentRecoveryMinimum {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecoveryMinimum\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SurrogatePercentRecoveryMinimumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SymmetryLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SymmetryLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SymmetryLimitHigh\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SymmetryLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SymmetryLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SymmetryLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SymmetryLimitLow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SymmetryLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TargetCompoundIDStatus {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TargetCompoundIDStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetCompoundIDStatus\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TargetCompoundIDStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ThresholdNumberOfPeaks {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ThresholdNumberOfPeaks\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.ThresholdNumberOfPeaksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool TimeReferenceFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.TimeReferenceFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeReferenceFlag\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TimeReferenceFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeSegment {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.TimeSegmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeSegment\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TimeSegmentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Transition {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.TransitionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Transition\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TransitionColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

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
          public string CurveFitWeight {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.CurveFitWeightColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'CurveFitWeight\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.CurveFitWeightColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double DilutionHighestConcentration {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.DilutionHighestConcentrationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'DilutionHighestConcentration\' in table \'TargetCompound\' is DBNull" +
                        ".", e);
              }
            }
            set {
              this[this.tableTargetCompound.DilutionHighestConcentrationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string DilutionPattern {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.DilutionPatternColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'DilutionPattern\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.DilutionPatternColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double ExpectedConcentration {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.ExpectedConcentrationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ExpectedConcentration\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ExpectedConcentrationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double FragmentorVoltage {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.FragmentorVoltageColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltage\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.FragmentorVoltageColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double FragmentorVoltageDelta {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.FragmentorVoltageDeltaColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'FragmentorVoltageDelta\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.FragmentorVoltageDeltaColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double FullWidthHalfMaximumLimitHigh {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumLimitHigh\' in table \'TargetCompound\' is DBNul" +
                        "l.", e);
              }
            }
            set {
              this[this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double FullWidthHalfMaximumLimitLow {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'FullWidthHalfMaximumLimitLow\' in table \'TargetCompound\' is DBNull" +
                        ".", e);
              }
            }
            set {
              this[this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string GraphicPeakChromatogram {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.GraphicPeakChromatogramColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakChromatogram\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.GraphicPeakChromatogramColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string GraphicPeakQualifiers {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.GraphicPeakQualifiersColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakQualifiers\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.GraphicPeakQualifiersColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string GraphicPeakSpectrum {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.GraphicPeakSpectrumColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'GraphicPeakSpectrum\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.GraphicPeakSpectrumColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string GraphicTargetCompoundCalibration {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'GraphicTargetCompoundCalibration\' in table \'TargetCompound\' is" +
                        " DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string IntegrationParameters {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.IntegrationParametersColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParameters\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.IntegrationParametersColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public bool IntegrationParametersModified {
            get {
              try {
                return ((bool)(this[this.tableTargetCompound.IntegrationParametersModifiedColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'IntegrationParametersModified\' in table \'TargetCompound\' is DBN" +
                        "ull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.IntegrationParametersModifiedColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string Integrator {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.IntegratorColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'Integrator\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.IntegratorColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string IonPolarity {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.IonPolarityColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'IonPolarity\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.IonPolarityColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string IonSource {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.IonSourceColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'IonSource\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.IonSourceColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public short ISTDCompoundID {
            get {
              try {
                return ((short)(this[this.tableTargetCompound.ISTDCompoundIDColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ISTDCompoundID\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ISTDCompoundIDColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double ISTDConcentration {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.ISTDConcentrationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentration\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ISTDConcentrationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public bool ISTDFlag {
            get {
              try {
                return ((bool)(this[this.tableTargetCompound.ISTDFlagColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ISTDFlag\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ISTDFlagColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double ISTDResponseLimitHigh {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.ISTDResponseLimitHighColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseLimitHigh\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ISTDResponseLimitHighColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double ISTDResponseLimitLow {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.ISTDResponseLimitLowColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseLimitLow\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ISTDResponseLimitLowColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double ISTDResponseMaximumPercentDeviation {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseMaximumPercentDeviation\' in table \'TargetCompound\' i" +
                        "s DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double LeftRetentionTimeDelta {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'LeftRetentionTimeDelta\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double LibraryMatchScore {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.LibraryMatchScoreColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'LibraryMatchScore\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.LibraryMatchScoreColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double LibraryRetentionIndex {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.LibraryRetentionIndexColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'LibraryRetentionIndex\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.LibraryRetentionIndexColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double LibraryRetentionTime {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.LibraryRetentionTimeColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'LibraryRetentionTime\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.LibraryRetentionTimeColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double LimitOfDetection {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.LimitOfDetectionColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'LimitOfDetection\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.LimitOfDetectionColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double LimitOfQuantitation {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.LimitOfQuantitationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'LimitOfQuantitation\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.LimitOfQuantitationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MassAccuracyLimit {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MassAccuracyLimitColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MassAccuracyLimit\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MassAccuracyLimitColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixAConcentrationLimitHigh {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitHigh\' in table \'TargetCompound\' is DBN" +
                        "ull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixAConcentrationLimitLow {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixAConcentrationLimitLow\' in table \'TargetCompound\' is DBNul" +
                        "l.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixBConcentrationLimitHigh {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitHigh\' in table \'TargetCompound\' is DBN" +
                        "ull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixBConcentrationLimitLow {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixBConcentrationLimitLow\' in table \'TargetCompound\' is DBNul" +
                        "l.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixSpikeConcentration {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixSpikeConcentrationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeConcentration\' in table \'TargetCompound\' is DBNull." +
                        "", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixSpikeConcentrationColumn] = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixSpikeMaximumPercentDeviation {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikeMaximumPercentDeviation\' in table \'TargetCompound" +
                        "\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn] = value;
            }
          } 

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixSpikePercentRecoveryMaximum {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMaximum\' in table \'TargetCompoun" +
                        "d\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MatrixSpikePercentRecoveryMinimum {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecoveryMinimum\' in table \'TargetCompoun" +
                        "d\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MaximumBlankConcentration {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MaximumBlankConcentrationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MaximumBlankConcentration\' in table \'TargetCompound\' is DBNu" +
                        "ll.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MaximumBlankConcentrationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MaximumCCResponseFactorDeviation {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MaximumCCResponseFactorDeviation\' in table \'TargetCompound\'" +
                        " is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MaximumCCResponseFactorDeviationColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int MaximumNumberOfHits {
            get {
              try {
                return ((int)(this[this.tableTargetCompound.MaximumNumberOfHitsColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MaximumNumberOfHits\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MaximumNumberOfHitsColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MaximumPercentResidual {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MaximumPercentResidualColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MaximumPercentResidual\' in table \'TargetCompound\' is DBNull." +
                        "", e);
              }
            }
            set {
              this[this.tableTargetCompound.MaximumPercentResidualColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MethodDetectionLimit {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MethodDetectionLimitColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MethodDetectionLimit\' in table \'TargetCompound\' is DBNull." +
                        "", e);
              }
            }
            set {
              this[this.tableTargetCompound.MethodDetectionLimitColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MinimumAverageResponseFactor {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MinimumAverageResponseFactorColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MinimumAverageResponseFactor\' in table \'TargetCompound\' is D" +
                        "BNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MinimumAverageResponseFactorColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MinimumCCRelativeResponseFactor {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MinimumCCRelativeResponseFactor\' in table \'TargetCompound\' i" +
                        "s DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MinimumCCRelativeResponseFactorColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MinimumPercentPurity {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MinimumPercentPurityColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MinimumPercentPurity\' in table \'TargetCompound\' is DBNull." +
                        "", e);
              }
            }
            set {
              this[this.tableTargetCompound.MinimumPercentPurityColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MinimumSignalToNoiseRatio {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MinimumSignalToNoiseRatio\' in table \'TargetCompound\' is DBNu" +
                        "ll.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double Multiplier {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MultiplierColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'Multiplier\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MultiplierColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MZ {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MZColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MZ\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MZColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MZExtractionWindowFilterLeft {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterLeft\' in table \'TargetCompound\' is DB" +
                        "Null.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn] = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MZExtractionWindowFilterRight {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowFilterRight\' in table \'TargetCompound\' is " +
                        "DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MZExtractionWindowFilterRightColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string MZExtractionWindowUnits {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.MZExtractionWindowUnitsColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MZExtractionWindowUnits\' in table \'TargetCompound\' is DBNull" +
                        ".", e);
              }
            }
            set {
              this[this.tableTargetCompound.MZExtractionWindowUnitsColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MZScanRangeHigh {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MZScanRangeHighColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MZScanRangeHigh\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MZScanRangeHighColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double MZScanRangeLow {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.MZScanRangeLowColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'MZScanRangeLow\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.MZScanRangeLowColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double NeutralLossGain {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.NeutralLossGainColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'NeutralLossGain\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.NeutralLossGainColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string NoiseAlgorithmType {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.NoiseAlgorithmTypeColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'NoiseAlgorithmType\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.NoiseAlgorithmTypeColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string NoiseRegions {
            get {
              try {
                return ((string)(this[this.tableTargetCompound.NoiseRegionsColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'NoiseRegions\' in table \'TargetCompound\' is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.NoiseRegionsColumn] = value;
            }
          }
          
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public double NoiseStandardDeviationMultiplier {
            get {
              try {
                return ((double)(this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn]));
              }
              catch (global::System.InvalidCastException e) {
                throw new global::System.Data.StrongTypingException("The value for column \'NoiseStandardDeviationMultiplier\' in table \'TargetCompound\' " +
                        "is DBNull.", e);
              }
            }
            set {
              this[this.tableTargetCompound.NoiseStandardDeviationMultiplierColumn] = value;
            }
          }
        }
    }
}

#pragma warning restore 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class BatchRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SamplePrepFileName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePrepFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePrepFileName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePrepFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SamplePrepPathName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SamplePrepPathNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplePrepPathName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplePrepPathNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SampleType {
                get {
                    try {
                        return ((string)(this[this.tableBatch.SampleTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SampleType\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SampleTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime SamplingDateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableBatch.SamplingDateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplingDateTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplingDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SamplingTime {
                get {
                    try {
                        return ((double)(this[this.tableBatch.SamplingTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SamplingTime\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.SamplingTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalSampleAmount {
                get {
                    try {
                        return ((double)(this[this.tableBatch.TotalSampleAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalSampleAmount\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TotalSampleAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrayName {
                get {
                    try {
                        return ((string)(this[this.tableBatch.TrayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrayName\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.TrayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined1 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined1\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined2 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined2\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined3 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined3\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined4 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined4\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined5 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined5\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined6 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined6\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined7 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined7\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined8 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined8\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined9 {
                get {
                    try {
                        return ((string)(this[this.tableBatch.UserDefined9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined9\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.UserDefined9Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Vial {
                get {
                    try {
                        return ((int)(this[this.tableBatch.VialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vial\' in table \'Batch\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBatch.VialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqDateTimeNull() {
                return this.IsNull(this.tableBatch.AcqDateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqDateTimeNull() {
                this[this.tableBatch.AcqDateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqMethodFileNameNull() {
                return this.IsNull(this.tableBatch.AcqMethodFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqMethodFileNameNull() {
                this[this.tableBatch.AcqMethodFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqMethodPathNameNull() {
                return this.IsNull(this.tableBatch.AcqMethodPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqMethodPathNameNull() {
                this[this.tableBatch.AcqMethodPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAcqOperatorNull() {
                return this.IsNull(this.tableBatch.AcqOperatorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAcqOperatorNull() {
                this[this.tableBatch.AcqOperatorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBalanceOverrideNull() {
                return this.IsNull(this.tableBatch.BalanceOverrideColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBalanceOverrideNull() {
                this[this.tableBatch.BalanceOverrideColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBarcodeNull() {
                return this.IsNull(this.tableBatch.BarcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBarcodeNull() {
                this[this.tableBatch.BarcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalibrationReferenceSampleIDNull() {
                return this.IsNull(this.tableBatch.CalibrationReferenceSampleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalibrationReferenceSampleIDNull() {
                this[this.tableBatch.CalibrationReferenceSampleIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableBatch.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableBatch.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompletedNull() {
                return this.IsNull(this.tableBatch.CompletedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompletedNull() {
                this[this.tableBatch.CompletedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDADateTimeNull() {
                return this.IsNull(this.tableBatch.DADateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDADateTimeNull() {
                this[this.tableBatch.DADateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDAMethodFileNameNull() {
                return this.IsNull(this.tableBatch.DAMethodFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDAMethodFileNameNull() {
                this[this.tableBatch.DAMethodFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDAMethodPathNameNull() {
                return this.IsNull(this.tableBatch.DAMethodPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDAMethodPathNameNull() {
                this[this.tableBatch.DAMethodPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataFileNameNull() {
                return this.IsNull(this.tableBatch.DataFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataFileNameNull() {
                this[this.tableBatch.DataFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataPathNameNull() {
                return this.IsNull(this.tableBatch.DataPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataPathNameNull() {
                this[this.tableBatch.DataPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDilutionNull() {
                return this.IsNull(this.tableBatch.DilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDilutionNull() {
                this[this.tableBatch.DilutionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDualInjectorNull() {
                return this.IsNull(this.tableBatch.DualInjectorColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDualInjectorNull() {
                this[this.tableBatch.DualInjectorColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDualInjectorExpectedBarcodeNull() {
                return this.IsNull(this.tableBatch.DualInjectorExpectedBarcodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDualInjectorExpectedBarcodeNull() {
                this[this.tableBatch.DualInjectorExpectedBarcodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDualInjectorVialNull() {
                return this.IsNull(this.tableBatch.DualInjectorVialColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDualInjectorVialNull() {
                this[this.tableBatch.DualInjectorVialColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDualInjectorVolumeNull() {
                return this.IsNull(this.tableBatch.DualInjectorVolumeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDualInjectorVolumeNull() {
                this[this.tableBatch.DualInjectorVolumeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEquilibrationTimeNull() {
                return this.IsNull(this.tableBatch.EquilibrationTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEquilibrationTimeNull() {
                this[this.tableBatch.EquilibrationTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedBarcodeNull() {
                return this.IsNull(this.tableBatch.ExpectedBarcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedBarcodeNull() {
                this[this.tableBatch.ExpectedBarcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicSampleChromatogramNull() {
                return this.IsNull(this.tableBatch.GraphicSampleChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicSampleChromatogramNull() {
                this[this.tableBatch.GraphicSampleChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInjectionsPerPositionNull() {
                return this.IsNull(this.tableBatch.InjectionsPerPositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInjectionsPerPositionNull() {
                this[this.tableBatch.InjectionsPerPositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInjectorVolumeNull() {
                return this.IsNull(this.tableBatch.InjectorVolumeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInjectorVolumeNull() {
                this[this.tableBatch.InjectorVolumeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentNameNull() {
                return this.IsNull(this.tableBatch.InstrumentNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentNameNull() {
                this[this.tableBatch.InstrumentNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstrumentTypeNull() {
                return this.IsNull(this.tableBatch.InstrumentTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstrumentTypeNull() {
                this[this.tableBatch.InstrumentTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDDilutionNull() {
                return this.IsNull(this.tableBatch.ISTDDilutionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDDilutionNull() {
                this[this.tableBatch.ISTDDilutionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLevelNameNull() {
                return this.IsNull(this.tableBatch.LevelNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLevelNameNull() {
                this[this.tableBatch.LevelNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLockedNull() {
                return this.IsNull(this.tableBatch.LockedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLockedNull() {
                this[this.tableBatch.LockedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikeGroupNull() {
                return this.IsNull(this.tableBatch.MatrixSpikeGroupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikeGroupNull() {
                this[this.tableBatch.MatrixSpikeGroupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierCCTimeNull() {
                return this.IsNull(this.tableBatch.OutlierCCTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierCCTimeNull() {
                this[this.tableBatch.OutlierCCTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlateCodeNull() {
                return this.IsNull(this.tableBatch.PlateCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlateCodeNull() {
                this[this.tableBatch.PlateCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlatePositionNull() {
                return this.IsNull(this.tableBatch.PlatePositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlatePositionNull() {
                this[this.tableBatch.PlatePositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantitationMessageNull() {
                return this.IsNull(this.tableBatch.QuantitationMessageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQuantitationMessageNull() {
                this[this.tableBatch.QuantitationMessageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRackCodeNull() {
                return this.IsNull(this.tableBatch.RackCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRackCodeNull() {
                this[this.tableBatch.RackCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRackPositionNull() {
                return this.IsNull(this.tableBatch.RackPositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRackPositionNull() {
                this[this.tableBatch.RackPositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleAmountNull() {
                return this.IsNull(this.tableBatch.SampleAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleAmountNull() {
                this[this.tableBatch.SampleAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleApprovedNull() {
                return this.IsNull(this.tableBatch.SampleApprovedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleApprovedNull() {
                this[this.tableBatch.SampleApprovedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleGroupNull() {
                return this.IsNull(this.tableBatch.SampleGroupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleGroupNull() {
                this[this.tableBatch.SampleGroupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleInformationNull() {
                return this.IsNull(this.tableBatch.SampleInformationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleInformationNull() {
                this[this.tableBatch.SampleInformationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleNameNull() {
                return this.IsNull(this.tableBatch.SampleNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleNameNull() {
                this[this.tableBatch.SampleNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplePositionNull() {
                return this.IsNull(this.tableBatch.SamplePositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplePositionNull() {
                this[this.tableBatch.SamplePositionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplePrepFileNameNull() {
                return this.IsNull(this.tableBatch.SamplePrepFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplePrepFileNameNull() {
                this[this.tableBatch.SamplePrepFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplePrepPathNameNull() {
                return this.IsNull(this.tableBatch.SamplePrepPathNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplePrepPathNameNull() {
                this[this.tableBatch.SamplePrepPathNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSampleTypeNull() {
                return this.IsNull(this.tableBatch.SampleTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSampleTypeNull() {
                this[this.tableBatch.SampleTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplingDateTimeNull() {
                return this.IsNull(this.tableBatch.SamplingDateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplingDateTimeNull() {
                this[this.tableBatch.SamplingDateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplingTimeNull() {
                return this.IsNull(this.tableBatch.SamplingTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplingTimeNull() {
                this[this.tableBatch.SamplingTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalSampleAmountNull() {
                return this.IsNull(this.tableBatch.TotalSampleAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalSampleAmountNull() {
                this[this.tableBatch.TotalSampleAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrayNameNull() {
                return this.IsNull(this.tableBatch.TrayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrayNameNull() {
                this[this.tableBatch.TrayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefinedNull() {
                return this.IsNull(this.tableBatch.UserDefinedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefinedNull() {
                this[this.tableBatch.UserDefinedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined1Null() {
                return this.IsNull(this.tableBatch.UserDefined1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined1Null() {
                this[this.tableBatch.UserDefined1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined2Null() {
                return this.IsNull(this.tableBatch.UserDefined2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined2Null() {
                this[this.tableBatch.UserDefined2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined3Null() {
                return this.IsNull(this.tableBatch.UserDefined3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined3Null() {
                this[this.tableBatch.UserDefined3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined4Null() {
                return this.IsNull(this.tableBatch.UserDefined4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined4Null() {
                this[this.tableBatch.UserDefined4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined5Null() {
                return this.IsNull(this.tableBatch.UserDefined5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined5Null() {
                this[this.tableBatch.UserDefined5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined6Null() {
                return this.IsNull(this.tableBatch.UserDefined6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined6Null() {
                this[this.tableBatch.UserDefined6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined7Null() {
                return this.IsNull(this.tableBatch.UserDefined7Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined7Null() {
                this[this.tableBatch.UserDefined7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined8Null() {
                return this.IsNull(this.tableBatch.UserDefined8Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined8Null() {
                this[this.tableBatch.UserDefined8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserDefined9Null() {
                return this.IsNull(this.tableBatch.UserDefined9Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserDefined9Null() {
                this[this.tableBatch.UserDefined9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVialNull() {
                return this.IsNull(this.tableBatch.VialColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVialNull() {
                this[this.tableBatch.VialColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow[] GetTargetCompoundRows() {
                if ((this.Table.ChildRelations["FK_Batch_TargetCompound"] == null)) {
                    return new TargetCompoundRow[0];
                }
                else {
                    return ((TargetCompoundRow[])(base.GetChildRows(this.Table.ChildRelations["FK_Batch_TargetCompound"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TargetQualifierRow : global::System.Data.DataRow {
            private TargetQualifierDataTable tableTargetQualifier;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTargetQualifier = ((TargetQualifierDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    return ((short)(this[this.tableTargetQualifier.BatchIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.BatchIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    return ((short)(this[this.tableTargetQualifier.SampleIDColumn]));
                }
                set {
                    this[this.tableTargetQualifier.SampleIDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

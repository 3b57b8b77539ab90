namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BatchDataTable : global::System.Data.TypedTableBase<BatchRow> {
            
            public event global::System.Data.DataColumnChangeEventHandler CalibrationReferenceSampleIDChanged {
                add {
                    _CalibrationReferenceSampleIDChanged += value;
                    _changedDelegateTable["CalibrationReferenceSampleID"] = _CalibrationReferenceSampleIDChanged;
                }
                remove {
                    _CalibrationReferenceSampleIDChanged -= value;
                    _changedDelegateTable["CalibrationReferenceSampleID"] = _CalibrationReferenceSampleIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CommentChanging {
                add {
                    _CommentChanging += value;
                    _changingDelegateTable["Comment"] = _CommentChanging;
                }
                remove {
                    _CommentChanging -= value;
                    _changingDelegateTable["Comment"] = _CommentChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CommentChanged {
                add {
                    _CommentChanged += value;
                    _changedDelegateTable["Comment"] = _CommentChanged;
                }
                remove {
                    _CommentChanged -= value;
                    _changedDelegateTable["Comment"] = _CommentChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CompletedChanging {
                add {
                    _CompletedChanging += value;
                    _changingDelegateTable["Completed"] = _CompletedChanging;
                }
                remove {
                    _CompletedChanging -= value;
                    _changingDelegateTable["Completed"] = _CompletedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CompletedChanged {
                add {
                    _CompletedChanged += value;
                    _changedDelegateTable["Completed"] = _CompletedChanged;
                }
                remove {
                    _CompletedChanged -= value;
                    _changedDelegateTable["Completed"] = _CompletedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DADateTimeChanging {
                add {
                    _DADateTimeChanging += value;
                    _changingDelegateTable["DADateTime"] = _DADateTimeChanging;
                }
                remove {
                    _DADateTimeChanging -= value;
                    _changingDelegateTable["DADateTime"] = _DADateTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DADateTimeChanged {
                add {
                    _DADateTimeChanged += value;
                    _changedDelegateTable["DADateTime"] = _DADateTimeChanged;
                }
                remove {
                    _DADateTimeChanged -= value;
                    _changedDelegateTable["DADateTime"] = _DADateTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DAMethodFileNameChanging {
                add {
                    _DAMethodFileNameChanging += value;
                    _changingDelegateTable["DAMethodFileName"] = _DAMethodFileNameChanging;
                }
                remove {
                    _DAMethodFileNameChanging -= value;
                    _changingDelegateTable["DAMethodFileName"] = _DAMethodFileNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DAMethodFileNameChanged {
                add {
                    _DAMethodFileNameChanged += value;
                    _changedDelegateTable["DAMethodFileName"] = _DAMethodFileNameChanged;
                }
                remove {
                    _DAMethodFileNameChanged -= value;
                    _changedDelegateTable["DAMethodFileName"] = _DAMethodFileNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DAMethodPathNameChanging {
                add {
                    _DAMethodPathNameChanging += value;
                    _changingDelegateTable["DAMethodPathName"] = _DAMethodPathNameChanging;
                }
                remove {
                    _DAMethodPathNameChanging -= value;
                    _changingDelegateTable["DAMethodPathName"] = _DAMethodPathNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DAMethodPathNameChanged {
                add {
                    _DAMethodPathNameChanged += value;
                    _changedDelegateTable["DAMethodPathName"] = _DAMethodPathNameChanged;
                }
                remove {
                    _DAMethodPathNameChanged -= value;
                    _changedDelegateTable["DAMethodPathName"] = _DAMethodPathNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DataFileNameChanging {
                add {
                    _DataFileNameChanging += value;
                    _changingDelegateTable["DataFileName"] = _DataFileNameChanging;
                }
                remove {
                    _DataFileNameChanging -= value;
                    _changingDelegateTable["DataFileName"] = _DataFileNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DataFileNameChanged {
                add {
                    _DataFileNameChanged += value;
                    _changedDelegateTable["DataFileName"] = _DataFileNameChanged;
                }
                remove {
                    _DataFileNameChanged -= value;
                    _changedDelegateTable["DataFileName"] = _DataFileNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DataPathNameChanging {
                add {
                    _DataPathNameChanging += value;
                    _changingDelegateTable["DataPathName"] = _DataPathNameChanging;
                }
                remove {
                    _DataPathNameChanging -= value;
                    _changingDelegateTable["DataPathName"] = _DataPathNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DataPathNameChanged {
                add {
                    _DataPathNameChanged += value;
                    _changedDelegateTable["DataPathName"] = _DataPathNameChanged;
                }
                remove {
                    _DataPathNameChanged -= value;
                    _changedDelegateTable["DataPathName"] = _DataPathNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DilutionChanging {
                add {
                    _DilutionChanging += value;
                    _changingDelegateTable["Dilution"] = _DilutionChanging;
                }
                remove {
                    _DilutionChanging -= value;
                    _changingDelegateTable["Dilution"] = _DilutionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DilutionChanged {
                add {
                    _DilutionChanged += value;
                    _changedDelegateTable["Dilution"] = _DilutionChanged;
                }
                remove {
                    _DilutionChanged -= value;
                    _changedDelegateTable["Dilution"] = _DilutionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorChanging {
                add {
                    _DualInjectorChanging += value;
                    _changingDelegateTable["DualInjector"] = _DualInjectorChanging;
                }
                remove {
                    _DualInjectorChanging -= value;
                    _changingDelegateTable["DualInjector"] = _DualInjectorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorChanged {
                add {
                    _DualInjectorChanged += value;
                    _changedDelegateTable["DualInjector"] = _DualInjectorChanged;
                }
                remove {
                    _DualInjectorChanged -= value;
                    _changedDelegateTable["DualInjector"] = _DualInjectorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorExpectedBarcodeChanging {
                add {
                    _DualInjectorExpectedBarcodeChanging += value;
                    _changingDelegateTable["DualInjectorExpectedBarcode"] = _DualInjectorExpectedBarcodeChanging;
                }
                remove {
                    _DualInjectorExpectedBarcodeChanging -= value;
                    _changingDelegateTable["DualInjectorExpectedBarcode"] = _DualInjectorExpectedBarcodeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorExpectedBarcodeChanged {
                add {
                    _DualInjectorExpectedBarcodeChanged += value;
                    _changedDelegateTable["DualInjectorExpectedBarcode"] = _DualInjectorExpectedBarcodeChanged;
                }
                remove {
                    _DualInjectorExpectedBarcodeChanged -= value;
                    _changedDelegateTable["DualInjectorExpectedBarcode"] = _DualInjectorExpectedBarcodeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVialChanging {
                add {
                    _DualInjectorVialChanging += value;
                    _changingDelegateTable["DualInjectorVial"] = _DualInjectorVialChanging;
                }
                remove {
                    _DualInjectorVialChanging -= value;
                    _changingDelegateTable["DualInjectorVial"] = _DualInjectorVialChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVialChanged {
                add {
                    _DualInjectorVialChanged += value;
                    _changedDelegateTable["DualInjectorVial"] = _DualInjectorVialChanged;
                }
                remove {
                    _DualInjectorVialChanged -= value;
                    _changedDelegateTable["DualInjectorVial"] = _DualInjectorVialChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVolumeChanging {
                add {
                    _DualInjectorVolumeChanging += value;
                    _changingDelegateTable["DualInjectorVolume"] = _DualInjectorVolumeChanging;
                }
                remove {
                    _DualInjectorVolumeChanging -= value;
                    _changingDelegateTable["DualInjectorVolume"] = _DualInjectorVolumeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler DualInjectorVolumeChanged {
                add {
                    _DualInjectorVolumeChanged += value;
                    _changedDelegateTable["DualInjectorVolume"] = _DualInjectorVolumeChanged;
                }
                remove {
                    _DualInjectorVolumeChanged -= value;
                    _changedDelegateTable["DualInjectorVolume"] = _DualInjectorVolumeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler EquilibrationTimeChanging {
                add {
                    _EquilibrationTimeChanging += value;
                    _changingDelegateTable["EquilibrationTime"] = _EquilibrationTimeChanging;
                }
                remove {
                    _EquilibrationTimeChanging -= value;
                    _changingDelegateTable["EquilibrationTime"] = _EquilibrationTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler EquilibrationTimeChanged {
                add {
                    _EquilibrationTimeChanged += value;
                    _changedDelegateTable["EquilibrationTime"] = _EquilibrationTimeChanged;
                }
                remove {
                    _EquilibrationTimeChanged -= value;
                    _changedDelegateTable["EquilibrationTime"] = _EquilibrationTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ExpectedBarcodeChanging {
                add {
                    _ExpectedBarcodeChanging += value;
                    _changingDelegateTable["ExpectedBarcode"] = _ExpectedBarcodeChanging;
                }
                remove {
                    _ExpectedBarcodeChanging -= value;
                    _changingDelegateTable["ExpectedBarcode"] = _ExpectedBarcodeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ExpectedBarcodeChanged {
                add {
                    _ExpectedBarcodeChanged += value;
                    _changedDelegateTable["ExpectedBarcode"] = _ExpectedBarcodeChanged;
                }
                remove {
                    _ExpectedBarcodeChanged -= value;
                    _changedDelegateTable["ExpectedBarcode"] = _ExpectedBarcodeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicSampleChromatogramChanging {
                add {
                    _GraphicSampleChromatogramChanging += value;
                    _changingDelegateTable["GraphicSampleChromatogram"] = _GraphicSampleChromatogramChanging;
                }
                remove {
                    _GraphicSampleChromatogramChanging -= value;
                    _changingDelegateTable["GraphicSampleChromatogram"] = _GraphicSampleChromatogramChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicSampleChromatogramChanged {
                add {
                    _GraphicSampleChromatogramChanged += value;
                    _changedDelegateTable["GraphicSampleChromatogram"] = _GraphicSampleChromatogramChanged;
                }
                remove {
                    _GraphicSampleChromatogramChanged -= value;
                    _changedDelegateTable["GraphicSampleChromatogram"] = _GraphicSampleChromatogramChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InjectionsPerPositionChanging {
                add {
                    _InjectionsPerPositionChanging += value;
                    _changingDelegateTable["InjectionsPerPosition"] = _InjectionsPerPositionChanging;
                }
                remove {
                    _InjectionsPerPositionChanging -= value;
                    _changingDelegateTable["InjectionsPerPosition"] = _InjectionsPerPositionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InjectionsPerPositionChanged {
                add {
                    _InjectionsPerPositionChanged += value;
                    _changedDelegateTable["InjectionsPerPosition"] = _InjectionsPerPositionChanged;
                }
                remove {
                    _InjectionsPerPositionChanged -= value;
                    _changedDelegateTable["InjectionsPerPosition"] = _InjectionsPerPositionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InjectorVolumeChanging {
                add {
                    _InjectorVolumeChanging += value;
                    _changingDelegateTable["InjectorVolume"] = _InjectorVolumeChanging;
                }
                remove {
                    _InjectorVolumeChanging -= value;
                    _changingDelegateTable["InjectorVolume"] = _InjectorVolumeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InjectorVolumeChanged {
                add {
                    _InjectorVolumeChanged += value;
                    _changedDelegateTable["InjectorVolume"] = _InjectorVolumeChanged;
                }
                remove {
                    _InjectorVolumeChanged -= value;
                    _changedDelegateTable["InjectorVolume"] = _InjectorVolumeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InstrumentNameChanging {
                add {
                    _InstrumentNameChanging += value;
                    _changingDelegateTable["InstrumentName"] = _InstrumentNameChanging;
                }
                remove {
                    _InstrumentNameChanging -= value;
                    _changingDelegateTable["InstrumentName"] = _InstrumentNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InstrumentNameChanged {
                add {
                    _InstrumentNameChanged += value;
                    _changedDelegateTable["InstrumentName"] = _InstrumentNameChanged;
                }
                remove {
                    _InstrumentNameChanged -= value;
                    _changedDelegateTable["InstrumentName"] = _InstrumentNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InstrumentTypeChanging {
                add {
                    _InstrumentTypeChanging += value;
                    _changingDelegateTable["InstrumentType"] = _InstrumentTypeChanging;
                }
                remove {
                    _InstrumentTypeChanging -= value;
                    _changingDelegateTable["InstrumentType"] = _InstrumentTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler InstrumentTypeChanged {
                add {
                    _InstrumentTypeChanged += value;
                    _changedDelegateTable["InstrumentType"] = _InstrumentTypeChanged;
                }
                remove {
                    _InstrumentTypeChanged -= value;
                    _changedDelegateTable["InstrumentType"] = _InstrumentTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDDilutionChanging {
                add {
                    _ISTDDilutionChanging += value;
                    _changingDelegateTable["ISTDDilution"] = _ISTDDilutionChanging;
                }
                remove {
                    _ISTDDilutionChanging -= value;
                    _changingDelegateTable["ISTDDilution"] = _ISTDDilutionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDDilutionChanged {
                add {
                    _ISTDDilutionChanged += value;
                    _changedDelegateTable["ISTDDilution"] = _ISTDDilutionChanged;
                }
                remove {
                    _ISTDDilutionChanged -= value;
                    _changedDelegateTable["ISTDDilution"] = _ISTDDilutionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanging {
                add {
                    _LevelNameChanging += value;
                    _changingDelegateTable["LevelName"] = _LevelNameChanging;
                }
                remove {
                    _LevelNameChanging -= value;
                    _changingDelegateTable["LevelName"] = _LevelNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanged {
                add {
                    _LevelNameChanged += value;
                    _changedDelegateTable["LevelName"] = _LevelNameChanged;
                }
                remove {
                    _LevelNameChanged -= value;
                    _changedDelegateTable["LevelName"] = _LevelNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LockedChanging {
                add {
                    _LockedChanging += value;
                    _changingDelegateTable["Locked"] = _LockedChanging;
                }
                remove {
                    _LockedChanging -= value;
                    _changingDelegateTable["Locked"] = _LockedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LockedChanged {
                add {
                    _LockedChanged += value;
                    _changedDelegateTable["Locked"] = _LockedChanged;
                }
                remove {
                    _LockedChanged -= value;
                    _changedDelegateTable["Locked"] = _LockedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeGroupChanging {
                add {
                    _MatrixSpikeGroupChanging += value;
                    _changingDelegateTable["MatrixSpikeGroup"] = _MatrixSpikeGroupChanging;
                }
                remove {
                    _MatrixSpikeGroupChanging -= value;
                    _changingDelegateTable["MatrixSpikeGroup"] = _MatrixSpikeGroupChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeGroupChanged {
                add {
                    _MatrixSpikeGroupChanged += value;
                    _changedDelegateTable["MatrixSpikeGroup"] = _MatrixSpikeGroupChanged;
                }
                remove {
                    _MatrixSpikeGroupChanged -= value;
                    _changedDelegateTable["MatrixSpikeGroup"] = _MatrixSpikeGroupChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCTimeChanging {
                add {
                    _OutlierCCTimeChanging += value;
                    _changingDelegateTable["OutlierCCTime"] = _OutlierCCTimeChanging;
                }
                remove {
                    _OutlierCCTimeChanging -= value;
                    _changingDelegateTable["OutlierCCTime"] = _OutlierCCTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler OutlierCCTimeChanged {
                add {
                    _OutlierCCTimeChanged += value;
                    _changedDelegateTable["OutlierCCTime"] = _OutlierCCTimeChanged;
                }
                remove {
                    _OutlierCCTimeChanged -= value;
                    _changedDelegateTable["OutlierCCTime"] = _OutlierCCTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlateCodeChanging {
                add {
                    _PlateCodeChanging += value;
                    _changingDelegateTable["PlateCode"] = _PlateCodeChanging;
                }
                remove {
                    _PlateCodeChanging -= value;
                    _changingDelegateTable["PlateCode"] = _PlateCodeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlateCodeChanged {
                add {
                    _PlateCodeChanged += value;
                    _changedDelegateTable["PlateCode"] = _PlateCodeChanged;
                }
                remove {
                    _PlateCodeChanged -= value;
                    _changedDelegateTable["PlateCode"] = _PlateCodeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatePositionChanging {
                add {
                    _PlatePositionChanging += value;
                    _changingDelegateTable["PlatePosition"] = _PlatePositionChanging;
                }
                remove {
                    _PlatePositionChanging -= value;
                    _changingDelegateTable["PlatePosition"] = _PlatePositionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PlatePositionChanged {
                add {
                    _PlatePositionChanged += value;
                    _changedDelegateTable["PlatePosition"] = _PlatePositionChanged;
                }
                remove {
                    _PlatePositionChanged -= value;
                    _changedDelegateTable["PlatePosition"] = _PlatePositionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanging {
                add {
                    _QuantitationMessageChanging += value;
                    _changingDelegateTable["QuantitationMessage"] = _QuantitationMessageChanging;
                }
                remove {
                    _QuantitationMessageChanging -= value;
                    _changingDelegateTable["QuantitationMessage"] = _QuantitationMessageChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanged {
                add {
                    _QuantitationMessageChanged += value;
                    _changedDelegateTable["QuantitationMessage"] = _QuantitationMessageChanged;
                }
                remove {
                    _QuantitationMessageChanged -= value;
                    _changedDelegateTable["QuantitationMessage"] = _QuantitationMessageChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RackCodeChanging {
                add {
                    _RackCodeChanging += value;
                    _changingDelegateTable["RackCode"] = _RackCodeChanging;
                }
                remove {
                    _RackCodeChanging -= value;
                    _changingDelegateTable["RackCode"] = _RackCodeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RackCodeChanged {
                add {
                    _RackCodeChanged += value;
                    _changedDelegateTable["RackCode"] = _RackCodeChanged;
                }
                remove {
                    _RackCodeChanged -= value;
                    _changedDelegateTable["RackCode"] = _RackCodeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RackPositionChanging {
                add {
                    _RackPositionChanging += value;
                    _changingDelegateTable["RackPosition"] = _RackPositionChanging;
                }
                remove {
                    _RackPositionChanging -= value;
                    _changingDelegateTable["RackPosition"] = _RackPositionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RackPositionChanged {
                add {
                    _RackPositionChanged += value;
                    _changedDelegateTable["RackPosition"] = _RackPositionChanged;
                }
                remove {
                    _RackPositionChanged -= value;
                    _changedDelegateTable["RackPosition"] = _RackPositionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountChanging {
                add {
                    _SampleAmountChanging += value;
                    _changingDelegateTable["SampleAmount"] = _SampleAmountChanging;
                }
                remove {
                    _SampleAmountChanging -= value;
                    _changingDelegateTable["SampleAmount"] = _SampleAmountChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountChanged {
                add {
                    _SampleAmountChanged += value;
                    _changedDelegateTable["SampleAmount"] = _SampleAmountChanged;
                }
                remove {
                    _SampleAmountChanged -= value;
                    _changedDelegateTable["SampleAmount"] = _SampleAmountChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleApprovedChanging {
                add {
                    _SampleApprovedChanging += value;
                    _changingDelegateTable["SampleApproved"] = _SampleApprovedChanging;
                }
                remove {
                    _SampleApprovedChanging -= value;
                    _changingDelegateTable["SampleApproved"] = _SampleApprovedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleApprovedChanged {
                add {
                    _SampleApprovedChanged += value;
                    _changedDelegateTable["SampleApproved"] = _SampleApprovedChanged;
                }
                remove {
                    _SampleApprovedChanged -= value;
                    _changedDelegateTable["SampleApproved"] = _SampleApprovedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleGroupChanging {
                add {
                    _SampleGroupChanging += value;
                    _changingDelegateTable["SampleGroup"] = _SampleGroupChanging;
                }
                remove {
                    _SampleGroupChanging -= value;
                    _changingDelegateTable["SampleGroup"] = _SampleGroupChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleGroupChanged {
                add {
                    _SampleGroupChanged += value;
                    _changedDelegateTable["SampleGroup"] = _SampleGroupChanged;
                }
                remove {
                    _SampleGroupChanged -= value;
                    _changedDelegateTable["SampleGroup"] = _SampleGroupChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleInformationChanging {
                add {
                    _SampleInformationChanging += value;
                    _changingDelegateTable["SampleInformation"] = _SampleInformationChanging;
                }
                remove {
                    _SampleInformationChanging -= value;
                    _changingDelegateTable["SampleInformation"] = _SampleInformationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleInformationChanged {
                add {
                    _SampleInformationChanged += value;
                    _changedDelegateTable["SampleInformation"] = _SampleInformationChanged;
                }
                remove {
                    _SampleInformationChanged -= value;
                    _changedDelegateTable["SampleInformation"] = _SampleInformationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleNameChanging {
                add {
                    _SampleNameChanging += value;
                    _changingDelegateTable["SampleName"] = _SampleNameChanging;
                }
                remove {
                    _SampleNameChanging -= value;
                    _changingDelegateTable["SampleName"] = _SampleNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleNameChanged {
                add {
                    _SampleNameChanged += value;
                    _changedDelegateTable["SampleName"] = _SampleNameChanged;
                }
                remove {
                    _SampleNameChanged -= value;
                    _changedDelegateTable["SampleName"] = _SampleNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplePositionChanging {
                add {
                    _SamplePositionChanging += value;
                    _changingDelegateTable["SamplePosition"] = _SamplePositionChanging;
                }
                remove {
                    _SamplePositionChanging -= value;
                    _changingDelegateTable["SamplePosition"] = _SamplePositionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplePositionChanged {
                add {
                    _SamplePositionChanged += value;
                    _changedDelegateTable["SamplePosition"] = _SamplePositionChanged;
                }
                remove {
                    _SamplePositionChanged -= value;
                    _changedDelegateTable["SamplePosition"] = _SamplePositionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplePrepFileNameChanging {
                add {
                    _SamplePrepFileNameChanging += value;
                    _changingDelegateTable["SamplePrepFileName"] = _SamplePrepFileNameChanging;
                }
                remove {
                    _SamplePrepFileNameChanging -= value;
                    _changingDelegateTable["SamplePrepFileName"] = _SamplePrepFileNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplePrepFileNameChanged {
                add {
                    _SamplePrepFileNameChanged += value;
                    _changedDelegateTable["SamplePrepFileName"] = _SamplePrepFileNameChanged;
                }
                remove {
                    _SamplePrepFileNameChanged -= value;
                    _changedDelegateTable["SamplePrepFileName"] = _SamplePrepFileNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplePrepPathNameChanging {
                add {
                    _SamplePrepPathNameChanging += value;
                    _changingDelegateTable["SamplePrepPathName"] = _SamplePrepPathNameChanging;
                }
                remove {
                    _SamplePrepPathNameChanging -= value;
                    _changingDelegateTable["SamplePrepPathName"] = _SamplePrepPathNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplePrepPathNameChanged {
                add {
                    _SamplePrepPathNameChanged += value;
                    _changedDelegateTable["SamplePrepPathName"] = _SamplePrepPathNameChanged;
                }
                remove {
                    _SamplePrepPathNameChanged -= value;
                    _changedDelegateTable["SamplePrepPathName"] = _SamplePrepPathNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleTypeChanging {
                add {
                    _SampleTypeChanging += value;
                    _changingDelegateTable["SampleType"] = _SampleTypeChanging;
                }
                remove {
                    _SampleTypeChanging -= value;
                    _changingDelegateTable["SampleType"] = _SampleTypeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleTypeChanged {
                add {
                    _SampleTypeChanged += value;
                    _changedDelegateTable["SampleType"] = _SampleTypeChanged;
                }
                remove {
                    _SampleTypeChanged -= value;
                    _changedDelegateTable["SampleType"] = _SampleTypeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplingDateTimeChanging {
                add {
                    _SamplingDateTimeChanging += value;
                    _changingDelegateTable["SamplingDateTime"] = _SamplingDateTimeChanging;
                }
                remove {
                    _SamplingDateTimeChanging -= value;
                    _changingDelegateTable["SamplingDateTime"] = _SamplingDateTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplingDateTimeChanged {
                add {
                    _SamplingDateTimeChanged += value;
                    _changedDelegateTable["SamplingDateTime"] = _SamplingDateTimeChanged;
                }
                remove {
                    _SamplingDateTimeChanged -= value;
                    _changedDelegateTable["SamplingDateTime"] = _SamplingDateTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplingTimeChanging {
                add {
                    _SamplingTimeChanging += value;
                    _changingDelegateTable["SamplingTime"] = _SamplingTimeChanging;
                }
                remove {
                    _SamplingTimeChanging -= value;
                    _changingDelegateTable["SamplingTime"] = _SamplingTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SamplingTimeChanged {
                add {
                    _SamplingTimeChanged += value;
                    _changedDelegateTable["SamplingTime"] = _SamplingTimeChanged;
                }
                remove {
                    _SamplingTimeChanged -= value;
                    _changedDelegateTable["SamplingTime"] = _SamplingTimeChanged;
                }
            }
        }
    }
}

#pragma warning restore 1591

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
    
        public partial class TargetCompoundDataTable : global::System.Data.TypedTableBase<TargetCompoundRow> {
            
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumLimitLowChanging {
                add {
                    _FullWidthHalfMaximumLimitLowChanging += value;
                    _changingDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanging;
                }
                remove {
                    _FullWidthHalfMaximumLimitLowChanging -= value;
                    _changingDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FullWidthHalfMaximumLimitLowChanged {
                add {
                    _FullWidthHalfMaximumLimitLowChanged += value;
                    _changedDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanged;
                }
                remove {
                    _FullWidthHalfMaximumLimitLowChanged -= value;
                    _changedDelegateTable["FullWidthHalfMaximumLimitLow"] = _FullWidthHalfMaximumLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakChromatogramChanging {
                add {
                    _GraphicPeakChromatogramChanging += value;
                    _changingDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanging;
                }
                remove {
                    _GraphicPeakChromatogramChanging -= value;
                    _changingDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakChromatogramChanged {
                add {
                    _GraphicPeakChromatogramChanged += value;
                    _changedDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanged;
                }
                remove {
                    _GraphicPeakChromatogramChanged -= value;
                    _changedDelegateTable["GraphicPeakChromatogram"] = _GraphicPeakChromatogramChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifiersChanging {
                add {
                    _GraphicPeakQualifiersChanging += value;
                    _changingDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanging;
                }
                remove {
                    _GraphicPeakQualifiersChanging -= value;
                    _changingDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifiersChanged {
                add {
                    _GraphicPeakQualifiersChanged += value;
                    _changedDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanged;
                }
                remove {
                    _GraphicPeakQualifiersChanged -= value;
                    _changedDelegateTable["GraphicPeakQualifiers"] = _GraphicPeakQualifiersChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakSpectrumChanging {
                add {
                    _GraphicPeakSpectrumChanging += value;
                    _changingDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanging;
                }
                remove {
                    _GraphicPeakSpectrumChanging -= value;
                    _changingDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakSpectrumChanged {
                add {
                    _GraphicPeakSpectrumChanged += value;
                    _changedDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanged;
                }
                remove {
                    _GraphicPeakSpectrumChanged -= value;
                    _changedDelegateTable["GraphicPeakSpectrum"] = _GraphicPeakSpectrumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicTargetCompoundCalibrationChanging {
                add {
                    _GraphicTargetCompoundCalibrationChanging += value;
                    _changingDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanging;
                }
                remove {
                    _GraphicTargetCompoundCalibrationChanging -= value;
                    _changingDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicTargetCompoundCalibrationChanged {
                add {
                    _GraphicTargetCompoundCalibrationChanged += value;
                    _changedDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanged;
                }
                remove {
                    _GraphicTargetCompoundCalibrationChanged -= value;
                    _changedDelegateTable["GraphicTargetCompoundCalibration"] = _GraphicTargetCompoundCalibrationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanging {
                add {
                    _IntegrationParametersChanging += value;
                    _changingDelegateTable["IntegrationParameters"] = _IntegrationParametersChanging;
                }
                remove {
                    _IntegrationParametersChanging -= value;
                    _changingDelegateTable["IntegrationParameters"] = _IntegrationParametersChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanged {
                add {
                    _IntegrationParametersChanged += value;
                    _changedDelegateTable["IntegrationParameters"] = _IntegrationParametersChanged;
                }
                remove {
                    _IntegrationParametersChanged -= value;
                    _changedDelegateTable["IntegrationParameters"] = _IntegrationParametersChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegratorChanging {
                add {
                    _IntegratorChanging += value;
                    _changingDelegateTable["Integrator"] = _IntegratorChanging;
                }
                remove {
                    _IntegratorChanging -= value;
                    _changingDelegateTable["Integrator"] = _IntegratorChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegratorChanged {
                add {
                    _IntegratorChanged += value;
                    _changedDelegateTable["Integrator"] = _IntegratorChanged;
                }
                remove {
                    _IntegratorChanged -= value;
                    _changedDelegateTable["Integrator"] = _IntegratorChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IonPolarityChanging {
                add {
                    _IonPolarityChanging += value;
                    _changingDelegateTable["IonPolarity"] = _IonPolarityChanging;
                }
                remove {
                    _IonPolarityChanging -= value;
                    _changingDelegateTable["IonPolarity"] = _IonPolarityChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IonPolarityChanged {
                add {
                    _IonPolarityChanged += value;
                    _changedDelegateTable["IonPolarity"] = _IonPolarityChanged;
                }
                remove {
                    _IonPolarityChanged -= value;
                    _changedDelegateTable["IonPolarity"] = _IonPolarityChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IonSourceChanging {
                add {
                    _IonSourceChanging += value;
                    _changingDelegateTable["IonSource"] = _IonSourceChanging;
                }
                remove {
                    _IonSourceChanging -= value;
                    _changingDelegateTable["IonSource"] = _IonSourceChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IonSourceChanged {
                add {
                    _IonSourceChanged += value;
                    _changedDelegateTable["IonSource"] = _IonSourceChanged;
                }
                remove {
                    _IonSourceChanged -= value;
                    _changedDelegateTable["IonSource"] = _IonSourceChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDCompoundIDChanging {
                add {
                    _ISTDCompoundIDChanging += value;
                    _changingDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanging;
                }
                remove {
                    _ISTDCompoundIDChanging -= value;
                    _changingDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDCompoundIDChanged {
                add {
                    _ISTDCompoundIDChanged += value;
                    _changedDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanged;
                }
                remove {
                    _ISTDCompoundIDChanged -= value;
                    _changedDelegateTable["ISTDCompoundID"] = _ISTDCompoundIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationChanging {
                add {
                    _ISTDConcentrationChanging += value;
                    _changingDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanging;
                }
                remove {
                    _ISTDConcentrationChanging -= value;
                    _changingDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationChanged {
                add {
                    _ISTDConcentrationChanged += value;
                    _changedDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanged;
                }
                remove {
                    _ISTDConcentrationChanged -= value;
                    _changedDelegateTable["ISTDConcentration"] = _ISTDConcentrationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDFlagChanging {
                add {
                    _ISTDFlagChanging += value;
                    _changingDelegateTable["ISTDFlag"] = _ISTDFlagChanging;
                }
                remove {
                    _ISTDFlagChanging -= value;
                    _changingDelegateTable["ISTDFlag"] = _ISTDFlagChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDFlagChanged {
                add {
                    _ISTDFlagChanged += value;
                    _changedDelegateTable["ISTDFlag"] = _ISTDFlagChanged;
                }
                remove {
                    _ISTDFlagChanged -= value;
                    _changedDelegateTable["ISTDFlag"] = _ISTDFlagChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseLimitHighChanging {
                add {
                    _ISTDResponseLimitHighChanging += value;
                    _changingDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanging;
                }
                remove {
                    _ISTDResponseLimitHighChanging -= value;
                    _changingDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseLimitHighChanged {
                add {
                    _ISTDResponseLimitHighChanged += value;
                    _changedDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanged;
                }
                remove {
                    _ISTDResponseLimitHighChanged -= value;
                    _changedDelegateTable["ISTDResponseLimitHigh"] = _ISTDResponseLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseLimitLowChanging {
                add {
                    _ISTDResponseLimitLowChanging += value;
                    _changingDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanging;
                }
                remove {
                    _ISTDResponseLimitLowChanging -= value;
                    _changingDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseLimitLowChanged {
                add {
                    _ISTDResponseLimitLowChanged += value;
                    _changedDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanged;
                }
                remove {
                    _ISTDResponseLimitLowChanged -= value;
                    _changedDelegateTable["ISTDResponseLimitLow"] = _ISTDResponseLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseMaximumPercentDeviationChanging {
                add {
                    _ISTDResponseMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanging;
                }
                remove {
                    _ISTDResponseMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDResponseMaximumPercentDeviationChanged {
                add {
                    _ISTDResponseMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanged;
                }
                remove {
                    _ISTDResponseMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["ISTDResponseMaximumPercentDeviation"] = _ISTDResponseMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LeftRetentionTimeDeltaChanging {
                add {
                    _LeftRetentionTimeDeltaChanging += value;
                    _changingDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanging;
                }
                remove {
                    _LeftRetentionTimeDeltaChanging -= value;
                    _changingDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LeftRetentionTimeDeltaChanged {
                add {
                    _LeftRetentionTimeDeltaChanged += value;
                    _changedDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanged;
                }
                remove {
                    _LeftRetentionTimeDeltaChanged -= value;
                    _changedDelegateTable["LeftRetentionTimeDelta"] = _LeftRetentionTimeDeltaChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LibraryMatchScoreChanging {
                add {
                    _LibraryMatchScoreChanging += value;
                    _changingDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanging;
                }
                remove {
                    _LibraryMatchScoreChanging -= value;
                    _changingDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LibraryMatchScoreChanged {
                add {
                    _LibraryMatchScoreChanged += value;
                    _changedDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanged;
                }
                remove {
                    _LibraryMatchScoreChanged -= value;
                    _changedDelegateTable["LibraryMatchScore"] = _LibraryMatchScoreChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionIndexChanging {
                add {
                    _LibraryRetentionIndexChanging += value;
                    _changingDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanging;
                }
                remove {
                    _LibraryRetentionIndexChanging -= value;
                    _changingDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionIndexChanged {
                add {
                    _LibraryRetentionIndexChanged += value;
                    _changedDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanged;
                }
                remove {
                    _LibraryRetentionIndexChanged -= value;
                    _changedDelegateTable["LibraryRetentionIndex"] = _LibraryRetentionIndexChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionTimeChanging {
                add {
                    _LibraryRetentionTimeChanging += value;
                    _changingDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanging;
                }
                remove {
                    _LibraryRetentionTimeChanging -= value;
                    _changingDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LibraryRetentionTimeChanged {
                add {
                    _LibraryRetentionTimeChanged += value;
                    _changedDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanged;
                }
                remove {
                    _LibraryRetentionTimeChanged -= value;
                    _changedDelegateTable["LibraryRetentionTime"] = _LibraryRetentionTimeChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LimitOfDetectionChanging {
                add {
                    _LimitOfDetectionChanging += value;
                    _changingDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanging;
                }
                remove {
                    _LimitOfDetectionChanging -= value;
                    _changingDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LimitOfDetectionChanged {
                add {
                    _LimitOfDetectionChanged += value;
                    _changedDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanged;
                }
                remove {
                    _LimitOfDetectionChanged -= value;
                    _changedDelegateTable["LimitOfDetection"] = _LimitOfDetectionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LimitOfQuantitationChanging {
                add {
                    _LimitOfQuantitationChanging += value;
                    _changingDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanging;
                }
                remove {
                    _LimitOfQuantitationChanging -= value;
                    _changingDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler LimitOfQuantitationChanged {
                add {
                    _LimitOfQuantitationChanged += value;
                    _changedDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanged;
                }
                remove {
                    _LimitOfQuantitationChanged -= value;
                    _changedDelegateTable["LimitOfQuantitation"] = _LimitOfQuantitationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyLimitChanging {
                add {
                    _MassAccuracyLimitChanging += value;
                    _changingDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanging;
                }
                remove {
                    _MassAccuracyLimitChanging -= value;
                    _changingDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MassAccuracyLimitChanged {
                add {
                    _MassAccuracyLimitChanged += value;
                    _changedDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanged;
                }
                remove {
                    _MassAccuracyLimitChanged -= value;
                    _changedDelegateTable["MassAccuracyLimit"] = _MassAccuracyLimitChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitHighChanging {
                add {
                    _MatrixAConcentrationLimitHighChanging += value;
                    _changingDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanging;
                }
                remove {
                    _MatrixAConcentrationLimitHighChanging -= value;
                    _changingDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitHighChanged {
                add {
                    _MatrixAConcentrationLimitHighChanged += value;
                    _changedDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanged;
                }
                remove {
                    _MatrixAConcentrationLimitHighChanged -= value;
                    _changedDelegateTable["MatrixAConcentrationLimitHigh"] = _MatrixAConcentrationLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitLowChanging {
                add {
                    _MatrixAConcentrationLimitLowChanging += value;
                    _changingDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanging;
                }
                remove {
                    _MatrixAConcentrationLimitLowChanging -= value;
                    _changingDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixAConcentrationLimitLowChanged {
                add {
                    _MatrixAConcentrationLimitLowChanged += value;
                    _changedDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanged;
                }
                remove {
                    _MatrixAConcentrationLimitLowChanged -= value;
                    _changedDelegateTable["MatrixAConcentrationLimitLow"] = _MatrixAConcentrationLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitHighChanging {
                add {
                    _MatrixBConcentrationLimitHighChanging += value;
                    _changingDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanging;
                }
                remove {
                    _MatrixBConcentrationLimitHighChanging -= value;
                    _changingDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitHighChanged {
                add {
                    _MatrixBConcentrationLimitHighChanged += value;
                    _changedDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanged;
                }
                remove {
                    _MatrixBConcentrationLimitHighChanged -= value;
                    _changedDelegateTable["MatrixBConcentrationLimitHigh"] = _MatrixBConcentrationLimitHighChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitLowChanging {
                add {
                    _MatrixBConcentrationLimitLowChanging += value;
                    _changingDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanging;
                }
                remove {
                    _MatrixBConcentrationLimitLowChanging -= value;
                    _changingDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixBConcentrationLimitLowChanged {
                add {
                    _MatrixBConcentrationLimitLowChanged += value;
                    _changedDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanged;
                }
                remove {
                    _MatrixBConcentrationLimitLowChanged -= value;
                    _changedDelegateTable["MatrixBConcentrationLimitLow"] = _MatrixBConcentrationLimitLowChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeConcentrationChanging {
                add {
                    _MatrixSpikeConcentrationChanging += value;
                    _changingDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanging;
                }
                remove {
                    _MatrixSpikeConcentrationChanging -= value;
                    _changingDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeConcentrationChanged {
                add {
                    _MatrixSpikeConcentrationChanged += value;
                    _changedDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanged;
                }
                remove {
                    _MatrixSpikeConcentrationChanged -= value;
                    _changedDelegateTable["MatrixSpikeConcentration"] = _MatrixSpikeConcentrationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeMaximumPercentDeviationChanging {
                add {
                    _MatrixSpikeMaximumPercentDeviationChanging += value;
                    _changingDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanging;
                }
                remove {
                    _MatrixSpikeMaximumPercentDeviationChanging -= value;
                    _changingDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikeMaximumPercentDeviationChanged {
                add {
                    _MatrixSpikeMaximumPercentDeviationChanged += value;
                    _changedDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanged;
                }
                remove {
                    _MatrixSpikeMaximumPercentDeviationChanged -= value;
                    _changedDelegateTable["MatrixSpikeMaximumPercentDeviation"] = _MatrixSpikeMaximumPercentDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMaximumChanging {
                add {
                    _MatrixSpikePercentRecoveryMaximumChanging += value;
                    _changingDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanging;
                }
                remove {
                    _MatrixSpikePercentRecoveryMaximumChanging -= value;
                    _changingDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMaximumChanged {
                add {
                    _MatrixSpikePercentRecoveryMaximumChanged += value;
                    _changedDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanged;
                }
                remove {
                    _MatrixSpikePercentRecoveryMaximumChanged -= value;
                    _changedDelegateTable["MatrixSpikePercentRecoveryMaximum"] = _MatrixSpikePercentRecoveryMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMinimumChanging {
                add {
                    _MatrixSpikePercentRecoveryMinimumChanging += value;
                    _changingDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanging;
                }
                remove {
                    _MatrixSpikePercentRecoveryMinimumChanging -= value;
                    _changingDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MatrixSpikePercentRecoveryMinimumChanged {
                add {
                    _MatrixSpikePercentRecoveryMinimumChanged += value;
                    _changedDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanged;
                }
                remove {
                    _MatrixSpikePercentRecoveryMinimumChanged -= value;
                    _changedDelegateTable["MatrixSpikePercentRecoveryMinimum"] = _MatrixSpikePercentRecoveryMinimumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankConcentrationChanging {
                add {
                    _MaximumBlankConcentrationChanging += value;
                    _changingDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanging;
                }
                remove {
                    _MaximumBlankConcentrationChanging -= value;
                    _changingDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankConcentrationChanged {
                add {
                    _MaximumBlankConcentrationChanged += value;
                    _changedDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanged;
                }
                remove {
                    _MaximumBlankConcentrationChanged -= value;
                    _changedDelegateTable["MaximumBlankConcentration"] = _MaximumBlankConcentrationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MaximumCCResponseFactorDeviationChanging {
                add {
                    _MaximumCCResponseFactorDeviationChanging += value;
                    _changingDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanging;
                }
                remove {
                    _MaximumCCResponseFactorDeviationChanging -= value;
                    _changingDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MaximumCCResponseFactorDeviationChanged {
                add {
                    _MaximumCCResponseFactorDeviationChanged += value;
                    _changedDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanged;
                }
                remove {
                    _MaximumCCResponseFactorDeviationChanged -= value;
                    _changedDelegateTable["MaximumCCResponseFactorDeviation"] = _MaximumCCResponseFactorDeviationChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MaximumNumberOfHitsChanging {
                add {
                    _MaximumNumberOfHitsChanging += value;
                    _changingDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanging;
                }
                remove {
                    _MaximumNumberOfHitsChanging -= value;
                    _changingDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MaximumNumberOfHitsChanged {
                add {
                    _MaximumNumberOfHitsChanged += value;
                    _changedDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanged;
                }
                remove {
                    _MaximumNumberOfHitsChanged -= value;
                    _changedDelegateTable["MaximumNumberOfHits"] = _MaximumNumberOfHitsChanged;
                }
            }
        }
    }
}

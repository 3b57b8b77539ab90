namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System;
    
    
     /// <summary>
     ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("QuantitationDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TargetCompoundRow : global::System.Data.DataRow {
            
            private global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundDataTable tableTargetCompound;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UncertaintyRelativeOrAbsolute {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UncertaintyRelativeOrAbsolute\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UncertaintyRelativeOrAbsoluteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserAnnotation {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserAnnotationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserAnnotation\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserAnnotationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UserCustomCalculation {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UserCustomCalculationLimitHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.UserCustomCalculationLimitHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculationLimitHigh\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationLimitHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UserCustomCalculationLimitLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.UserCustomCalculationLimitLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculationLimitLow\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserCustomCalculationLimitLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserDefined {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.UserDefinedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserDefined\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.UserDefinedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WavelengthExtractionRangeHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthExtractionRangeHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthExtractionRangeHigh\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthExtractionRangeHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WavelengthExtractionRangeLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthExtractionRangeLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthExtractionRangeLow\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthExtractionRangeLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WavelengthReferenceRangeHigh {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthReferenceRangeHighColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthReferenceRangeHigh\' in table \'TargetCompound\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthReferenceRangeHighColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WavelengthReferenceRangeLow {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.WavelengthReferenceRangeLowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WavelengthReferenceRangeLow\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.WavelengthReferenceRangeLowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow BatchRowParent {
                get {
                    return ((BatchRow)(this.GetParentRow(this.Table.ParentRelations["FK_Batch_TargetCompound"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Batch_TargetCompound"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["TargetCompound_ISTDCompoundID"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["TargetCompound_ISTDCompoundID"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccuracyLimitMultiplierLOQNull() {
                return this.IsNull(this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccuracyLimitMultiplierLOQNull() {
                this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccuracyMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccuracyMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCorrectionFactorNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCorrectionFactorNull() {
                this[this.tableTargetCompound.AreaCorrectionFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCorrectionMZNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCorrectionMZNull() {
                this[this.tableTargetCompound.AreaCorrectionMZColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageRelativeRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.AverageRelativeRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageRelativeRetentionTimeNull() {
                this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.AverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageResponseFactorNull() {
                this[this.tableTargetCompound.AverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBlankResponseOffsetNull() {
                return this.IsNull(this.tableTargetCompound.BlankResponseOffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBlankResponseOffsetNull() {
                this[this.tableTargetCompound.BlankResponseOffsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCASNumberNull() {
                return this.IsNull(this.tableTargetCompound.CASNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCASNumberNull() {
                this[this.tableTargetCompound.CASNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCISTDResponseRatioLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCISTDResponseRatioLimitHighNull() {
                this[this.tableTargetCompound.CCISTDResponseRatioLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCISTDResponseRatioLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCISTDResponseRatioLimitLowNull() {
                this[this.tableTargetCompound.CCISTDResponseRatioLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCResponseRatioLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.CCResponseRatioLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCResponseRatioLimitHighNull() {
                this[this.tableTargetCompound.CCResponseRatioLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCCResponseRatioLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.CCResponseRatioLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCCResponseRatioLimitLowNull() {
                this[this.tableTargetCompound.CCResponseRatioLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollisionEnergyNull() {
                return this.IsNull(this.tableTargetCompound.CollisionEnergyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollisionEnergyNull() {
                this[this.tableTargetCompound.CollisionEnergyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollisionEnergyDeltaNull() {
                return this.IsNull(this.tableTargetCompound.CollisionEnergyDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollisionEnergyDeltaNull() {
                this[this.tableTargetCompound.CollisionEnergyDeltaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompoundGroupNull() {
                return this.IsNull(this.tableTargetCompound.CompoundGroupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompoundGroupNull() {
                this[this.tableTargetCompound.CompoundGroupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompoundNameNull() {
                return this.IsNull(this.tableTargetCompound.CompoundNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompoundNameNull() {
                this[this.tableTargetCompound.CompoundNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompoundTypeNull() {
                return this.IsNull(this.tableTargetCompound.CompoundTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompoundTypeNull() {
                this[this.tableTargetCompound.CompoundTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationUnitsNull() {
                return this.IsNull(this.tableTargetCompound.ConcentrationUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationUnitsNull() {
                this[this.tableTargetCompound.ConcentrationUnitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitNull() {
                this[this.tableTargetCompound.CurveFitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitFormulaNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitFormulaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitFormulaNull() {
                this[this.tableTargetCompound.CurveFitFormulaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitLimitHighNull() {
                this[this.tableTargetCompound.CurveFitLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitLimitLowNull() {
                this[this.tableTargetCompound.CurveFitLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitMinimumR2Null() {
                return this.IsNull(this.tableTargetCompound.CurveFitMinimumR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitMinimumR2Null() {
                this[this.tableTargetCompound.CurveFitMinimumR2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitOriginNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitOriginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitOriginNull() {
                this[this.tableTargetCompound.CurveFitOriginColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitR2Null() {
                return this.IsNull(this.tableTargetCompound.CurveFitR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitR2Null() {
                this[this.tableTargetCompound.CurveFitR2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitStatusNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitStatusNull() {
                this[this.tableTargetCompound.CurveFitStatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitWeightNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitWeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitWeightNull() {
                this[this.tableTargetCompound.CurveFitWeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDilutionHighestConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.DilutionHighestConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDilutionHighestConcentrationNull() {
                this[this.tableTargetCompound.DilutionHighestConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDilutionPatternNull() {
                return this.IsNull(this.tableTargetCompound.DilutionPatternColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDilutionPatternNull() {
                this[this.tableTargetCompound.DilutionPatternColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.ExpectedConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedConcentrationNull() {
                this[this.tableTargetCompound.ExpectedConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFragmentorVoltageNull() {
                return this.IsNull(this.tableTargetCompound.FragmentorVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFragmentorVoltageNull() {
                this[this.tableTargetCompound.FragmentorVoltageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFragmentorVoltageDeltaNull() {
                return this.IsNull(this.tableTargetCompound.FragmentorVoltageDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFragmentorVoltageDeltaNull() {
                this[this.tableTargetCompound.FragmentorVoltageDeltaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullWidthHalfMaximumLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullWidthHalfMaximumLimitHighNull() {
                this[this.tableTargetCompound.FullWidthHalfMaximumLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullWidthHalfMaximumLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullWidthHalfMaximumLimitLowNull() {
                this[this.tableTargetCompound.FullWidthHalfMaximumLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakChromatogramNull() {
                return this.IsNull(this.tableTargetCompound.GraphicPeakChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakChromatogramNull() {
                this[this.tableTargetCompound.GraphicPeakChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakQualifiersNull() {
                return this.IsNull(this.tableTargetCompound.GraphicPeakQualifiersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakQualifiersNull() {
                this[this.tableTargetCompound.GraphicPeakQualifiersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakSpectrumNull() {
                return this.IsNull(this.tableTargetCompound.GraphicPeakSpectrumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakSpectrumNull() {
                this[this.tableTargetCompound.GraphicPeakSpectrumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicTargetCompoundCalibrationNull() {
                return this.IsNull(this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicTargetCompoundCalibrationNull() {
                this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParametersNull() {
                return this.IsNull(this.tableTargetCompound.IntegrationParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParametersNull() {
                this[this.tableTargetCompound.IntegrationParametersColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParametersModifiedNull() {
                return this.IsNull(this.tableTargetCompound.IntegrationParametersModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParametersModifiedNull() {
                this[this.tableTargetCompound.IntegrationParametersModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegratorNull() {
                return this.IsNull(this.tableTargetCompound.IntegratorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegratorNull() {
                this[this.tableTargetCompound.IntegratorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIonPolarityNull() {
                return this.IsNull(this.tableTargetCompound.IonPolarityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIonPolarityNull() {
                this[this.tableTargetCompound.IonPolarityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIonSourceNull() {
                return this.IsNull(this.tableTargetCompound.IonSourceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIonSourceNull() {
                this[this.tableTargetCompound.IonSourceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDCompoundIDNull() {
                return this.IsNull(this.tableTargetCompound.ISTDCompoundIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDCompoundIDNull() {
                this[this.tableTargetCompound.ISTDCompoundIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.ISTDConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDConcentrationNull() {
                this[this.tableTargetCompound.ISTDConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDFlagNull() {
                return this.IsNull(this.tableTargetCompound.ISTDFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDFlagNull() {
                this[this.tableTargetCompound.ISTDFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.ISTDResponseLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseLimitHighNull() {
                this[this.tableTargetCompound.ISTDResponseLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.ISTDResponseLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseLimitLowNull() {
                this[this.tableTargetCompound.ISTDResponseLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.ISTDResponseMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLeftRetentionTimeDeltaNull() {
                return this.IsNull(this.tableTargetCompound.LeftRetentionTimeDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLeftRetentionTimeDeltaNull() {
                this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLibraryMatchScoreNull() {
                return this.IsNull(this.tableTargetCompound.LibraryMatchScoreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLibraryMatchScoreNull() {
                this[this.tableTargetCompound.LibraryMatchScoreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLibraryRetentionIndexNull() {
                return this.IsNull(this.tableTargetCompound.LibraryRetentionIndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLibraryRetentionIndexNull() {
                this[this.tableTargetCompound.LibraryRetentionIndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLibraryRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.LibraryRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLibraryRetentionTimeNull() {
                this[this.tableTargetCompound.LibraryRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLimitOfDetectionNull() {
                return this.IsNull(this.tableTargetCompound.LimitOfDetectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLimitOfDetectionNull() {
                this[this.tableTargetCompound.LimitOfDetectionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLimitOfQuantitationNull() {
                return this.IsNull(this.tableTargetCompound.LimitOfQuantitationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLimitOfQuantitationNull() {
                this[this.tableTargetCompound.LimitOfQuantitationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMassAccuracyLimitNull() {
                return this.IsNull(this.tableTargetCompound.MassAccuracyLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMassAccuracyLimitNull() {
                this[this.tableTargetCompound.MassAccuracyLimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixAConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.MatrixAConcentrationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixAConcentrationLimitHighNull() {
                this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixAConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.MatrixAConcentrationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixAConcentrationLimitLowNull() {
                this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixBConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.MatrixBConcentrationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixBConcentrationLimitHighNull() {
                this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixBConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.MatrixBConcentrationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixBConcentrationLimitLowNull() {
                this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikeConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikeConcentrationNull() {
                this[this.tableTargetCompound.MatrixSpikeConcentrationColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

/*
 * Holds the command identifiers for the tools as internal string constants in one class that
 * cannot be instantiated, so code across the assembly names each tool with the same text. Each
 * value is dot-separated: a group name such as "File" or "Worktable", then one or more segments.
 * For example, "File.Export.Graphics" sits under "File.Export", which sits under "File". Most
 * constant names mirror their values, with underscores for dots, but several do not, so any code
 * that matches ids must use the values. Because the members are const, the compiler copies their
 * text into each place that uses them, so a changed value only takes effect where that code is
 * rebuilt.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// The list of Tool Ids already defined for us
    /// </summary>
    sealed class ToolIds
    {
        /// <summary>
        /// "File" is the bare group id, and every other File id starts with "File.". Edit, View,
        /// Analyze, Method, Update, Report, Tools and Help also have a bare root constant. The
        /// Worktable, ChromSpec, CalCurve, SampleData and MetricsPlot ids have no bare root here.
        /// </summary>
        internal const string File = "File";
        /// <summary>
        /// The value is "File.NewBatch", not "File.New", and File_Open below holds
        /// "File.OpenBatch". A string built from a constant's name would therefore not equal its
        /// value.
        /// </summary>
        internal const string File_New = "File.NewBatch";
        internal const string File_Open = "File.OpenBatch";
        internal const string File_SaveBatch = "File.SaveBatch";
        internal const string File_SaveBatchAs = "File.SaveBatchAs";
        internal const string File_CloseBatch = "File.CloseBatch";
        internal const string File_AddSamples = "File.AddSamples";
        internal const string File_RecentBatches = "File.RecentBatches";
        /// <summary>
        /// "File.Export" is an id of its own and also the parent of the two three-segment ids
        /// below. Removing the last segment of "File.Export.Graphics" gives "File.Export".
        /// </summary>
        internal const string File_Export = "File.Export";
        internal const string File_ExportGraphics = "File.Export.Graphics";
        internal const string File_ExportTable = "File.Export.Table";
        internal const string File_PageSetup = "File.PageSetup";
        internal const string File_Print = "File.Print";
        internal const string File_PrintPreview = "File.PrintPreview";
        internal const string File_Properties = "File.Properties";
        internal const string File_Exit = "File.Exit";

        /// <summary>
        /// Edit has three children, and all of them are two-segment ids directly under "Edit".
        /// </summary>
        internal const string Edit = "Edit";
        internal const string Edit_Copy = "Edit.Copy";               
        internal const string Edit_Delete = "Edit.Delete";
        internal const string Edit_Paste = "Edit.Paste";

        /// <summary>
        /// Panel ids sit directly under "View". The layout, column and sort ids that follow share
        /// the same root.
        /// </summary>
        internal const string View = "View";
        internal const string View_BatchTable = "View.BatchTable";
        internal const string View_CompoundInformation = "View.CompoundInformation";
        internal const string View_CalibrationCurve = "View.CalibrationCurve";
        internal const string View_SampleData = "View.SampleData";
        internal const string View_MetricsPlot = "View.MetricsPlot";
        internal const string View_MethodTable = "View.MethodTable";
        internal const string View_MethodTasks = "View.MethodTasks";
        internal const string View_MethodErrorList = "View.MethodErrorList";
        internal const string View_CompoundsAtAGlance = "View.CompoundsAtAGlance";
        internal const string View_StatusBar = "View.StatusBar";
        internal const string View_Toolbars = "View.Toolbars";

        /// <summary>
        /// Six ids start with "View.Layout.": Layout1 through Layout3, TableOnly, CompoundInfoOnly
        /// and CalibrationOnly. "View.ResetLayout", "View.LoadLayout" and "View.SaveLayout" are
        /// siblings of "View.Layout" and are not under it, so a prefix test on "View.Layout." does
        /// not select them.
        /// </summary>
        internal const string View_Layout = "View.Layout";
        internal const string View_LayoutLayout1 = "View.Layout.Layout1";
        internal const string View_LayoutLayout2 = "View.Layout.Layout2";
        internal const string View_LayoutLayout3 = "View.Layout.Layout3";
        internal const string View_LayoutTableOnly = "View.Layout.TableOnly";
        internal const string View_LayoutCompoundInfoOnly = "View.Layout.CompoundInfoOnly";
        internal const string View_LayoutCalibrationOnly = "View.Layout.CalibrationOnly";
        internal const string View_ResetLayout = "View.ResetLayout";
        internal const string View_LoadLayout = "View.LoadLayout";
        internal const string View_SaveLayout = "View.SaveLayout";
        /// <summary>
        /// The value puts "Label" as the second segment, "View.Label.Layout", so this id is not
        /// under "View.Layout". The same Label, ComboBox or TextBox middle segment appears in
        /// Method, Worktable, ChromSpec, CalCurve and SampleData ids.
        /// </summary>
        internal const string View_LabelLayout = "View.Label.Layout";
        internal const string View_BatchTableLayout = "View.BatchTableLayout";

        /// <summary>
        /// These seven column ids are all two-segment children of "View". Their final words
        /// (AutoFit, AddRemove, AddAfter, Reset, Hide, Load, Save) keep them distinct.
        /// </summary>
        internal const string View_AutoFitColumns = "View.AutoFitColumns";
        internal const string View_AddRemoveColumns = "View.AddRemoveColumns";
        internal const string View_AddColumnAfter = "View.AddColumnAfter";
        internal const string View_ResetColumns = "View.ResetColumns";
        internal const string View_HideColumn = "View.HideColumn";
        internal const string View_LoadColumns = "View.LoadColumns";
        internal const string View_SaveColumns = "View.SaveColumns";
        
        internal const string View_ResetSort = "View.ResetSort";
        internal const string View_SortAscending = "View.SortAscending";
        internal const string View_SortDescending = "View.SortDescending";
        internal const string View_ExpandAll = "View.ExpandAll";
        internal const string View_CollapseAll = "View.CollapseAll";
        /// <summary>
        /// "View.ArrangeCompoundsBy" is the parent of the four ids below it. Taking the text after
        /// the last dot of a child gives its key, for example "RetentionTime".
        /// </summary>
        internal const string View_ArrangeCompoundsBy = "View.ArrangeCompoundsBy";
        internal const string View_ArrangeCompoundsBy_Name = "View.ArrangeCompoundsBy.Name";
        internal const string View_ArrangeCompoundsBy_RetentionTime = "View.ArrangeCompoundsBy.RetentionTime";
        internal const string View_ArrangeCompoundsBy_Mass = "View.ArrangeCompoundsBy.Mass";
        internal const string View_ArrangeCompoundsBy_ISTD = "View.ArrangeCompoundsBy.ISTD";

        /// <summary>
        /// Every Analyze id is a direct two-segment child of "Analyze". None of them is nested
        /// deeper.
        /// </summary>
        internal const string Analyze = "Analyze";
        internal const string Analyze_AnalyzeBatch = "Analyze.AnalyzeBatch";
        internal const string Analyze_QuantitateBatch = "Analyze.QuantitateBatch";
        internal const string Analyze_QuantitateSample = "Analyze.QuantitateSample";
        internal const string Analyze_QuantitateCompound = "Analyze.QuantitateCompound";
        internal const string Analyze_ClearCalibration = "Analyze.ClearCalibration";
        internal const string Analyze_CalibrateReplace = "Analyze.CalibrateReplace";
        internal const string Analyze_CalibrateAverage = "Analyze.CalibrateAverage";
        internal const string Analyze_IntegrateBatch = "Analyze.IntegrateBatch";
        internal const string Analyze_IntegrateSample = "Analyze.IntegrateSample";
        internal const string Analyze_IntegrateCompound = "Analyze.IntegrateCompound";
        internal const string Analyze_ClearResults = "Analyze.ClearResults";
        internal const string Analyze_Unknowns = "Analyze.Unknowns";        

        /// <summary>
        /// "Method.NewOpen" and "Method.SaveExit" are single two-segment ids. They are not
        /// combinations of "Method.New", "Method.Open", "Method.Save" or "Method.Exit".
        /// </summary>
        internal const string Method = "Method";
        internal const string Method_NewOpen = "Method.NewOpen";
        internal const string Method_SaveExit = "Method.SaveExit";

        /// <summary>
        /// "Method.New" has five children. The raw prefix "Method.New" also matches
        /// "Method.NewOpen", "Method.NewCompound", "Method.NewQualifier" and
        /// "Method.NewCalibrationLevel", so a prefix test must include the trailing dot to select
        /// only the children.
        /// </summary>
        internal const string Method_New = "Method.New";
        internal const string Method_New_FromAcquiredMRMData = "Method.New.FromAcquiredMRMData";
        internal const string Method_New_FromAcquiredSIMData = "Method.New.FromAcquiredSIMData";
        internal const string Method_New_FromAcquiredScanData = "Method.New.FromAcquiredScanData";
        internal const string Method_New_FromAcquiredScanDataWithLibrarySearch = "Method.New.FromAcquiredScanDataWithLibrarySearch";
        internal const string Method_New_Manual = "Method.New.Manual";
        /// <summary>
        /// "Method.Append" has four children. They repeat the acquisition-data children of
        /// "Method.New", but there is no Manual child here.
        /// </summary>
        internal const string Method_Append = "Method.Append";                                                                    
        internal const string Method_Append_FromAcquiredMRMData = "Method.Append.FromAcquiredMRMData";
        internal const string Method_Append_FromAcquiredSIMData = "Method.Append.FromAcquiredSIMData";
        internal const string Method_Append_FromAcquiredScanData = "Method.Append.FromAcquiredScanData";
        internal const string Method_Append_FromAcquiredScanDataWithLibrarySearch = "Method.Append.FromAcquiredScanDataWithLibrarySearch";
        /// <summary>
        /// "Method.Open" has two children. A raw prefix test on "Method.Open" would also match
        /// "Method.OpenAndApplyFromExistingFile", which is a separate two-segment id.
        /// </summary>
        internal const string Method_Open = "Method.Open";
        internal const string Method_Open_FromExistingFile = "Method.Open.FromExistingFile";
        internal const string Method_Open_FromExistingBatch = "Method.Open.FromExistingBatch";
        internal const string Method_Save = "Method.Save";
        internal const string Method_SaveAs = "Method.SaveAs";
        internal const string Method_Edit = "Method.Edit";
        internal const string Method_Validate = "Method.Validate";
        internal const string Method_Exit = "Method.Exit";

        /// <summary>
        /// "Method.FillDown" and "Worktable.FillDown" share a final word but differ in their first
        /// segment. Code that compares whole values can always tell them apart.
        /// </summary>
        internal const string Method_FillDown = "Method.FillDown";

        /// <summary>
        /// Label, Prev, ComboBox and Next ids for the time segment share the final word
        /// "TimeSegment". The Label and ComboBox ids carry an extra middle segment, and the Prev
        /// and Next ids do not.
        /// </summary>
        internal const string Method_LabelTimeSegment = "Method.Label.TimeSegment";
        internal const string Method_PrevTimeSegment = "Method.PrevTimeSegment";
        internal const string Method_ComboBoxTimeSegment = "Method.ComboBox.TimeSegment";
        internal const string Method_NextTimeSegment = "Method.NextTimeSegment";

        /// <summary>
        /// This quartet has the same shape as the time-segment quartet above, with "Compound" as
        /// the shared final word.
        /// </summary>
        internal const string Method_LabelCompound = "Method.Label.Compound";
        internal const string Method_PrevCompound = "Method.PrevCompound";
        internal const string Method_ComboBoxCompound = "Method.ComboBox.Compound";
        internal const string Method_NextCompound = "Method.NextCompound";

        internal const string Method_ResetView = "Method.ResetView";

        /// <summary>
        /// "Method.MethodSetupTasks" and the setup ids after it are all two-segment siblings.
        /// Nothing in the strings links those setup ids to this tasks id.
        /// </summary>
        internal const string Method_MethodSetupTasks = "Method.MethodSetupTasks";
        internal const string Method_MRMCompoundSetup = "Method.MRMCompoundSetup";
        internal const string Method_RetentionTimeSetup = "Method.RetentionTimeSetup";
        internal const string Method_ConcentrationSetup = "Method.ConcentrationSetup";
        internal const string Method_ISTDSetup = "Method.ISTDSetup";
        internal const string Method_QualifierSetup = "Method.QualifierSetup";
        internal const string Method_CalibrationCurveSetup = "Method.CalibrationCurveSetup";
        internal const string Method_GlobalsSetup = "Method.GlobalsSetup";

        /// <summary>
        /// "Method.Delete" differs from "Edit.Delete" only in its first segment, so the two values
        /// stay distinct.
        /// </summary>
        internal const string Method_ManualSetupTasks = "Method.ManualSetupTasks";
        internal const string Method_NewCompound = "Method.NewCompound";
        internal const string Method_NewQualifier = "Method.NewQualifier";
        internal const string Method_NewCalibrationLevel = "Method.NewCalibrationLevel";
        internal const string Method_Delete = "Method.Delete";

        /// <summary>
        /// Outlier checks are three-segment ids under "Method.Outlier". This group and the two
        /// groups further down all share that parent.
        /// </summary>
        internal const string Method_Outlier_RetentionTime = "Method.Outlier.RetentionTime";
        internal const string Method_Outlier_RelativeRetentionTime = "Method.Outlier.RelativeRetentionTime";
        internal const string Method_Outlier_PeakSymmetry = "Method.Outlier.PeakSymmetry";
        internal const string Method_Outlier_PeakFullWidthHalfMaximum = "Method.Outlier.PeakFullWidthHalfMaximum";
        internal const string Method_Outlier_MethodDetectionLimit = "Method.Outlier.MethodDetectionLimit";
        internal const string Method_Outlier_PeakPurity = "Method.Outlier.PeakPurity";
        internal const string Method_Outlier_LimitOfDetection = "Method.Outlier.LimitOfDetection";
        internal const string Method_Outlier_LimitOfQuantitation = "Method.Outlier.LimitOfQuantitation";
        internal const string Method_Outlier_QualifierRatio = "Method.Outlier.QualifierRatio";

        /// <summary>
        /// The value is "Method.OutlierSetupTasks", with no dot after "Outlier", so it is a sibling
        /// of the outlier checks rather than their parent. For this id,
        /// StartsWith("Method.Outlier") is true but StartsWith("Method.Outlier.") is false.
        /// </summary>
        internal const string Method_OutlierSetupTasks = "Method.OutlierSetupTasks";
        internal const string Method_Outlier_Accuracy = "Method.Outlier.Accuracy";
        internal const string Method_Outlier_CurveFitR2 = "Method.Outlier.CurveFitR2";
        internal const string Method_Outlier_AverageResponseFactor = "Method.Outlier.AverageResponseFactor";
        internal const string Method_Outlier_ResponseFactor = "Method.Outlier.ResponseFactor";
        internal const string Method_Outlier_RelativeResponseFactor = "Method.Outlier.RelativeResponseFactor";
        internal const string Method_Outlier_ISTDResponse = "Method.Outlier.ISTDResponse";
        internal const string Method_Outlier_ISTDResponsePercentDeviation = "Method.Outlier.ISTDResponsePercentDeviation";
        internal const string Method_Outlier_QC = "Method.Outlier.QC";
        /// <summary>
        /// The underscore stays in the value, "Method.Outlier.QC_RSD". Splitting on dots gives
        /// "Method", "Outlier" and "QC_RSD", so this is a direct child of "Method.Outlier" and not
        /// of "Method.Outlier.QC".
        /// </summary>
        internal const string Method_Outlier_QC_RSD = "Method.Outlier.QC_RSD";
        internal const string Method_Outlier_MaximumBlankConcentration = "Method.Outlier.MaximumBlankConcentration";
        internal const string Method_Outlier_MatrixSpike = "Method.Outlier.MatrixSpike";
        internal const string Method_Outlier_MatrixSpikeDeviation = "Method.Outlier.MatrixSpikeDeviation";
        internal const string Method_Outlier_MatrixSpikePercentRecovery = "Method.Outlier.MatrixSpikePercentRecovery";
        internal const string Method_Outlier_MatrixSpikeGroupRecovery = "Method.Outlier.MatrixSpikeGroupRecovery";
        internal const string Method_Outlier_Surrogate = "Method.Outlier.Surrogate";
        internal const string Method_Outlier_SurrogatePercentRecovery = "Method.Outlier.SurrogatePercentRecovery";
        internal const string Method_Outlier_ResponseCheck = "Method.Outlier.ResponseCheck";
        internal const string Method_Outlier_SampleAmount = "Method.Outlier.SampleAmount";
        internal const string Method_Outlier_SampleRSD = "Method.Outlier.SampleRSD";
        internal const string Method_Outlier_MinimumSignalToNoiseRatio = "Method.Outlier.MinimumSignalToNoiseRatio";

        /// <summary>
        /// The five CC-prefixed checks are still direct children of "Method.Outlier". "CC" is part
        /// of the final segment, not a segment of its own.
        /// </summary>
        internal const string Method_Outlier_CCAverageResponseFactor = "Method.Outlier.CCAverageResponseFactor";
        internal const string Method_Outlier_CCResponseRatio = "Method.Outlier.CCResponseRatio";
        internal const string Method_Outlier_CCISTDResponseRatio = "Method.Outlier.CCISTDResponseRatio";
        internal const string Method_Outlier_CCRelativeResponseFactor = "Method.Outlier.CCRelativeResponseFactor";
        internal const string Method_Outlier_CCRetentionTime = "Method.Outlier.CCRetentionTime";

        /// <summary>
        /// These two are the last of the "Method.Outlier." ids.
        /// </summary>
        internal const string Method_Outlier_MassAccuracy = "Method.Outlier.MassAccuracy";
        internal const string Method_Outlier_CustomCalculation = "Method.Outlier.CustomCalculation";

        internal const string Method_AdvancedTasks = "Method.AdvancedTasks";

        internal const string Method_CompoundSetup = "Method.CompoundSetup";
        internal const string Method_CompoundLibrarySetup = "Method.CompoundLibrarySetup";
        internal const string Method_Compound2DSetup = "Method.Compound2DSetup";

        /// <summary>
        /// The value is "Method.IntegrationParametersSetup", with a plural "Parameters", although
        /// the constant name is singular.
        /// </summary>
        internal const string Method_IntegrationParameterSetup = "Method.IntegrationParametersSetup";
        internal const string Method_SignalToNoiseSetup = "Method.SignalToNoiseSetup";
        internal const string Method_SmoothingSetup = "Method.SmoothingSetup";
        internal const string Method_MassExtractionSetup = "Method.MassExtractionSetup";
        internal const string Method_IsotopicDilutionSetup = "Method.IsotopicDilutionSetup";
        internal const string Method_BrowseAcquisitionMethod = "Method.BrowseAcquisitionMethod";

        /// <summary>
        /// All five calibration-level ids are two-segment children of "Method".
        /// </summary>
        internal const string Method_CopyCalibrationLevelsTo = "Method.CopyCalibrationLevelsTo";
        internal const string Method_AverageCalibrationReplicates = "Method.AverageCalibrationReplicates";
        internal const string Method_CreateLevelsFromCalibrationSamples = "Method.CreateLevelsFromCalibrationSamples";
        internal const string Method_ImportLevelsFromFile = "Method.ImportLevelsFromFile";
        internal const string Method_GroupByTimeSegment = "Method.GroupByTimeSegment";

        /// <summary>
        /// Two Label and TextBox pairs follow. The TextBox middle segment appears only in Method
        /// ids.
        /// </summary>
        internal const string Method_LabelLevelNamePrefix = "Method.Label.LevelNamePrefix";
        internal const string Method_TextBoxLevelNamePrefix = "Method.TextBox.LevelNamePrefix";
        internal const string Method_LabelNumberOfLevels = "Method.Label.NumberOfLevels";
        internal const string Method_TextBoxNumberOfLevels = "Method.TextBox.NumberOfLevels";
        internal const string Method_CreateSerialDilutionLevels = "Method.CreateSerialDilutionLevels";

        internal const string Method_OpenAndApplyFromExistingFile = "Method.OpenAndApplyFromExistingFile";

        /// <summary>
        /// Two values are plural while their names are singular: Update_RetentionTime holds
        /// "Update.RetentionTimes" and Update_AverageRetentionTime holds
        /// "Update.AverageRetentionTimes". "Update.ShiftRetentionTime" stays singular.
        /// </summary>
        internal const string Update = "Update";
        internal const string Update_RetentionTime = "Update.RetentionTimes";
        internal const string Update_AverageRetentionTime = "Update.AverageRetentionTimes";
        internal const string Update_ShiftRetentionTime = "Update.ShiftRetentionTime";
        internal const string Update_QualifierRatios = "Update.QualifierRatios";
        internal const string Update_AverageQualifierRatios = "Update.AverageQualifierRatios";
        internal const string Update_MassAssignments = "Update.MassAssignments";

        /// <summary>
        /// Report ids are direct children of "Report".
        /// </summary>
        internal const string Report = "Report";
        internal const string Report_Generate = "Report.Generate";
        internal const string Report_ExportGraphicsSettings = "Report.ExportGraphicsSettings";
        internal const string Report_QueueViewer = "Report.QueueViewer";

        /// <summary>
        /// Tools ids are direct children of "Tools".
        /// </summary>
        internal const string Tools = "Tools";
        internal const string Tools_LaunchQual = "Tools.LaunchQual";
        internal const string Tools_Actions = "Tools.Actions";
        internal const string Tools_CustomAction = "Tools.CustomAction";
        internal const string Tools_AuditTrail = "Tools.AuditTrail";
        internal const string Tools_Options = "Tools.Options";

        /// <summary>
        /// Help ids are direct children of "Help".
        /// </summary>
        internal const string Help = "Help";
        internal const string Help_Contents = "Help.Contents";
        internal const string Help_Search = "Help.Search";
        internal const string Help_Index = "Help.Index";
        internal const string Help_QuantitationDataSet = "Help.QuantitationDataSet";
        internal const string Help_About = "Help.About";

        /// <summary>
        /// Worktable ids begin here with no bare "Worktable" constant. Each Label id has a matching
        /// ComboBox, TextBox or Prev/Next id that shares its final word.
        /// </summary>
        internal const string Worktable_LabelSample = "Worktable.Label.Sample";
        internal const string Worktable_PrevSample = "Worktable.PrevSample";
        internal const string Worktable_NextSample = "Worktable.NextSample";
        internal const string Worktable_FillDown = "Worktable.FillDown";
        internal const string Worktable_LabelSampleType = "Worktable.Label.SampleType";
        internal const string Worktable_ComboBoxSampleType = "Worktable.ComboBox.SampleType";

        internal const string Worktable_LabelCompound = "Worktable.Label.Compound";
        internal const string Worktable_PrevCompound = "Worktable.PrevCompound";
        internal const string Worktable_NextCompound = "Worktable.NextCompound";
        internal const string Worktable_ComboBoxCompoundFilter = "Worktable.ComboBox.CompoundFilter";
        
        internal const string Worktable_LabelISTD = "Worktable.Label.ISTD";
        internal const string Worktable_TextBoxISTD = "Worktable.TextBox.ISTD";
        
        internal const string Worktable_LabelTimeSegment = "Worktable.Label.TimeSegment";
        internal const string Worktable_ComboBoxTimeSegment = "Worktable.ComboBox.TimeSegment";
        
        /// <summary>
        /// Five table-shape ids are two-segment children of "Worktable".
        /// </summary>
        internal const string Worktable_FlatTable = "Worktable.FlatTable";
        internal const string Worktable_NestedTableHorizontal = "Worktable.NestedTableHorizontal";
        internal const string Worktable_NestedTableVertical = "Worktable.NestedTableVertical";
        internal const string Worktable_SingleCompound = "Worktable.SingleCompound";
        internal const string Worktable_MultiCompounds = "Worktable.MultiCompounds";

        /// <summary>
        /// Four filter ids share the start "Worktable.FilterOutliers". A raw prefix test on that
        /// text selects all four, but not "Worktable.SelectOutliers".
        /// </summary>
        internal const string Worktable_SelectOutliers = "Worktable.SelectOutliers";
        internal const string Worktable_FilterOutliersHighLow = "Worktable.FilterOutliersHighLow";
        internal const string Worktable_FilterOutliersHigh = "Worktable.FilterOutliersHigh";
        internal const string Worktable_FilterOutliersLow = "Worktable.FilterOutliersLow";
        internal const string Worktable_FilterOutliersNone = "Worktable.FilterOutliersNone";

        internal const string Worktable_LockSampleColumns = "Worktable.LockSampleColumns";

        /// <summary>
        /// The value is "Worktable.AutoReviewSamples", plural, while the constant name ends in
        /// "Sample".
        /// </summary>
        internal const string Worktable_AutoReviewSample = "Worktable.AutoReviewSamples";
        internal const string Worktable_AutoReviewCompounds = "Worktable.AutoReviewCompounds";

        internal const string Worktable_LabelCompoundGroup = "Worktable.Label.CompoundGroup";
        internal const string Worktable_ComboBoxCompoundGroup = "Worktable.ComboBox.CompoundGroup";

        internal const string Worktable_AddColumnToMetricsPlot = "Worktable.AddColumnToMetricsPlot";

        internal const string Worktable_LabelSampleGroup = "Worktable.Label.SampleGroup";
        internal const string Worktable_ComboBoxSampleGroup = "Worktable.ComboBox.SampleGroup";

        internal const string Worktable_LabelISTDFilter = "Worktable.Label.ISTDFilter";
        internal const string Worktable_ComboBoxISTDFilter = "Worktable.ComboBox.ISTDFilter";

        /// <summary>
        /// The constant name uses underscores, but the value uses dots:
        /// "Worktable.Label.SampleCompoundGroup". This is the same three-segment form as the other
        /// Label ids.
        /// </summary>
        internal const string Worktable_Label_SampleCompoundGroup = "Worktable.Label.SampleCompoundGroup";
        internal const string Worktable_ComboBox_SampleCompoundGroup = "Worktable.ComboBox.SampleCompoundGroup";
        
        /// <summary>
        /// ChromSpec ids begin here with no bare "ChromSpec" constant.
        /// </summary>
        internal const string ChromSpec_Chromatogram = "ChromSpec.Chromatogram";
        internal const string ChromSpec_Qualifiers = "ChromSpec.Qualifiers";
        internal const string ChromSpec_Spectrum = "ChromSpec.Spectrum";
        internal const string ChromSpec_ISTD = "ChromSpec.ISTD";

        internal const string ChromSpec_ManualIntegration = "ChromSpec.ManualIntegration";

        /// <summary>
        /// The AutoScale, AutoScaleX and AutoScaleY trio also appears under CalCurve, SampleData
        /// and MetricsPlot. The group prefix keeps all twelve values distinct.
        /// </summary>
        internal const string ChromSpec_AutoScale = "ChromSpec.AutoScale";
        internal const string ChromSpec_AutoScaleX = "ChromSpec.AutoScaleX";
        internal const string ChromSpec_AutoScaleY = "ChromSpec.AutoScaleY";
        
        /// <summary>
        /// These three Fit ids are direct children of "ChromSpec". CalCurve has its own separate
        /// "CalCurve.FitToLevels".
        /// </summary>
        internal const string ChromSpec_FitToPeak = "ChromSpec.FitToPeak";
        internal const string ChromSpec_FitToLowestLevel = "ChromSpec.FitToLowestLevel";
        internal const string ChromSpec_FitToHighestLevel = "ChromSpec.FitToHighestLevel";

        internal const string ChromSpec_PeakLabels = "ChromSpec.PeakLabels";
        internal const string ChromSpec_Baselines = "ChromSpec.Baselines";
        internal const string ChromSpec_FillPeaks = "ChromSpec.FillPeaks";
        internal const string ChromSpec_BaselineCalculationPoints = "ChromSpec.BaselineCalculationPoints";
        internal const string ChromSpec_QualifierAnnotations = "ChromSpec.QualifierAnnotations";
        internal const string ChromSpec_NormalizeQualifiers = "ChromSpec.NormalizeQualifiers";
        internal const string ChromSpec_UncertaintyBand = "ChromSpec.UncertaintyBand";
        internal const string ChromSpec_ClearManualIntegration = "ChromSpec.ClearManualIntegration";
        /// <summary>
        /// The constant name uses underscores, but the value uses dots:
        /// "ChromSpec.ComboBox.TimeUnits".
        /// </summary>
        internal const string ChromSpec_ComboBox_TimeUnits = "ChromSpec.ComboBox.TimeUnits"; 

        internal const string ChromSpec_ZeroPeak = "ChromSpec.ZeroPeak";

        internal const string ChromSpec_DeconvolutedComponents = "ChromSpec.DeconvolutedComponents";

        internal const string ChromSpec_Properties = "ChromSpec.Properties";

        /// <summary>
        /// These two ids differ only by the "Restore" word in their final segment.
        /// </summary>
        internal const string ChromSpec_IntegrationParameters = "ChromSpec.IntegrationParameters";
        internal const string ChromSpec_RestoreIntegrationParameters = "ChromSpec.RestoreIntegrationParameters";

        /// <summary>
        /// Fit, Origin and Weight each have a Label id and a ComboBox id. Each pair shares its
        /// final word.
        /// </summary>
        internal const string CalCurve_LabelFit = "CalCurve.Label.Fit";
        internal const string CalCurve_ComboBoxFit = "CalCurve.ComboBox.Fit";
        
        internal const string CalCurve_LabelOrigin = "CalCurve.Label.Origin";
        internal const string CalCurve_ComboBoxOrigin = "CalCurve.ComboBox.Origin";
        
        internal const string CalCurve_LabelWeight = "CalCurve.Label.Weight";
        internal const string CalCurve_ComboBoxWeight = "CalCurve.ComboBox.Weight";
        
        /// <summary>
        /// The ISTD, QC and CC ids are two-segment children of "CalCurve". They do not collide with
        /// the Method.Outlier ids that use the same abbreviations.
        /// </summary>
        internal const string CalCurve_ISTD = "CalCurve.ISTD";
        internal const string CalCurve_QC = "CalCurve.QC";
        internal const string CalCurve_CC = "CalCurve.CC";
 
        internal const string CalCurve_AutoScale = "CalCurve.AutoScale";
        internal const string CalCurve_AutoScaleX = "CalCurve.AutoScaleX";
        internal const string CalCurve_AutoScaleY = "CalCurve.AutoScaleY";

        internal const string CalCurve_FitToLevels = "CalCurve.FitToLevels";

        internal const string CalCurve_DisableCorrespondingPoints = "CalCurve.DisableCorrespondingPoints";

        /// <summary>
        /// "CalCurve.Assistant", "CalCurve.AssistantConfidenceBand" and "CalCurve.AssistantAccept"
        /// are siblings. None of them is nested under another.
        /// </summary>
        internal const string CalCurve_Assistant = "CalCurve.Assistant";
        internal const string CalCurve_AssistantConfidenceBand = "CalCurve.AssistantConfidenceBand";
        internal const string CalCurve_AssistantAccept = "CalCurve.AssistantAccept";

        internal const string CalCurve_RelativeConcentration = "CalCurve.RelativeConcentration";

        internal const string CalCurve_StandardDeviationBars = "CalCurve.StandardDeviationBars";
        
        /// <summary>
        /// The X and Y log-scale ids differ only in their last character.
        /// </summary>
        internal const string CalCurve_LogScaleX = "CalCurve.LogScaleX";
        internal const string CalCurve_LogScaleY = "CalCurve.LogScaleY";
        
        internal const string CalCurve_Properties = "CalCurve.Properties";

        /// <summary>
        /// SampleData ids begin here with no bare "SampleData" constant.
        /// </summary>
        internal const string SampleData_AutoScale = "SampleData.AutoScale";
        internal const string SampleData_AutoScaleX = "SampleData.AutoScaleX";
        internal const string SampleData_AutoScaleY = "SampleData.AutoScaleY";
        internal const string SampleData_ClearSpectrumPanes = "SampleData.ClearSpectrumPanes";

        internal const string SampleData_NewCompound = "SampleData.NewCompound";
        internal const string SampleData_NewQualifier = "SampleData.NewQualifier";

        /// <summary>
        /// Each of these two actions is followed by a matching "Parameters" id, and the same
        /// pairing appears for FindCompounds below.
        /// </summary>
        internal const string SampleData_SearchLibrary = "SampleData.SearchLibrary";
        internal const string SampleData_SearchLibraryParameters = "SampleData.SearchLibraryParameters";

        internal const string SampleData_FindCompounds = "SampleData.FindCompounds";
        internal const string SampleData_FindCompoundsParameters = "SampleData.FindCompoundsParameters";        

        internal const string SampleData_ExtractSpectrum = "SampleData.ExtractSpectrum";

        /// <summary>
        /// The value uses dots, "SampleData.Label.Signal", although the constant name uses
        /// underscores.
        /// </summary>
        internal const string SampleData_Label_Signal = "SampleData.Label.Signal";
        internal const string SampleData_ComboBox_Signal = "SampleData.ComboBox.Signal";

        internal const string SampleData_NormalizeEach = "SampleData.NormalizeEach";

        internal const string SampleData_ShowTic = "SampleData.ShowTic";
        internal const string SampleData_ShowCurrentCompound = "SampleData.ShowCurrentCompound";
        internal const string SampleData_OverlayTargetCompounds = "SampleData.OverlayTargetCompounds";
        /// <summary>
        /// The value spells "Istd" in mixed case, while other ids use "ISTD". C# string equality is
        /// ordinal and case-sensitive, so these spellings do not match each other.
        /// </summary>
        internal const string SampleData_OverlayIstdCompounds = "SampleData.OverlayIstdCompounds";

        /// <summary>
        /// This is a Label and ComboBox pair, with underscores in the names and dots in the values.
        /// </summary>
        internal const string SampleData_Label_MaxNumVisibleRows = "SampleData.Label.MaxNumVisibleRows";
        internal const string SampleData_ComboBox_MaxNumVisibleRows = "SampleData.ComboBox.MaxNumVisibleRows";

        internal const string SampleData_Properties = "SampleData.Properties";

        /// <summary>
        /// MetricsPlot has three scale ids and Clear, with no bare root constant.
        /// </summary>
        internal const string MetricsPlot_AutoScale = "MetricsPlot.AutoScale";
        internal const string MetricsPlot_AutoScaleX = "MetricsPlot.AutoScaleX";
        internal const string MetricsPlot_AutoScaleY = "MetricsPlot.AutoScaleY";
        internal const string MetricsPlot_Clear = "MetricsPlot.Clear";

        /// <summary>
        /// The value's first segment is "MethodTable", not "Method", so this id is outside the
        /// Method branch. StartsWith("Method") is true for it, but StartsWith("Method.") is false.
        /// </summary>
        internal const string Toolbar_Method_SerialDilution = "MethodTable.SerialDilution";

        private ToolIds()
        {
        }
    }
}

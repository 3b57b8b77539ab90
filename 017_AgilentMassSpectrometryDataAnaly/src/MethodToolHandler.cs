/*
 * Drives the method-editing toolbar. The toolbar framework calls SetState to enable, check or fill
 * each tool, Execute when the user activates a tool, and Dropdown just before a combo box opens.
 * Each entry point casts the untyped UI state object to the script UI state and dispatches on the
 * tool's string id, and ids not listed fall through with no effect. Most tools are gated on
 * whether a method is being edited, and their actions do one of three things: set the method
 * table's task mode or outlier column, navigate the edited method, or run command classes through
 * the UI state. The time-segment and compound combo boxes hold only the current item between
 * drop-downs and are refilled in full when opened, which needs each one to register this handler
 * for drop-down callbacks. The serial-dilution level name prefix and level count live in static
 * fields seeded from configuration and read when levels are created.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions {
    using System;
    using System.Text;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Globalization;

    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
    using UIScriptIF       = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;

    /// <summary>
    /// Implements both toolbar callbacks. The only instance state is the two registration flags, so
    /// each handler instance asks each combo box for drop-down notification once; everything else
    /// is read from the UI state passed into every call.
    /// </summary>
    public sealed class MethodToolHandler : Toolbar.IToolHandler, Toolbar.IToolBeforeDropdownHandler {

        /// <summary>
        /// Category string passed to Trace.WriteLineIf for the verbose navigation traces written
        /// while mapping a worklist cell to a calibration row.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] MethodToolHandler";
        private const string CatWarning = "[WARNING] MethodToolHandler";
        private const int MaxNumberOfLevels = 250;

        /// <summary>
        /// Becomes true the first time SetStateComboBoxTimeSegment gets a combo box tool state, so
        /// BeforeToolDropdown is called once per handler instance and not on every state refresh.
        /// </summary>
        private bool m_registerTimeSegment;
        /// <summary>
        /// Same one-time registration flag as the time-segment one, used by
        /// SetStateComboBoxCompound for the compound combo box.
        /// </summary>
        private bool m_registerCompound;

        //
        // IToolHandler
        // 
        #region IToolHandler methods

        void Toolbar.IToolHandler.SetState(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.IToolState toolState, object uiStateObj) {
            // The framework hands the UI state over as object; the direct cast throws
            // InvalidCastException for any other type rather than silently disabling tools.
            UIScriptIF.IUIState uiState = (UIScriptIF.IUIState)uiStateObj;
            // Each case sets Enabled (and for check, combo and text box tools also Checked, items
            // or text) from the current UI state; an unknown id leaves the tool state untouched.
            switch (toolState.Id) {
                case "Method":
                case "Method.New":
                case "Method.Append":
                case "Method.Open":
                case "Method.MethodSetupTasks":
                case "Method.ManualSetupTasks":
                case "Method.OutlierSetupTasks":
                case "Method.AdvancedTasks":
                    // Menu and submenu containers are always enabled so they can be opened; each
                    // child item decides its own state below.
                    toolState.Enabled = true;
                    break;

                case "Method.New.FromAcquiredMRMData":
                case "Method.New.FromAcquiredSIMData":
                case "Method.New.FromAcquiredScanData":
                case "Method.New.FromAcquiredScanDataWithLibrarySearch":
                case "Method.New.Manual":
                case "Method.Open.FromExistingFile":
                case "Method.Open.FromExistingBatch":
                    // Creating or opening a method is allowed when editing may start or when a
                    // method is already being edited.
                    toolState.Enabled = uiState.CanEditMethod || uiState.EditingMethod;
                    break;

                case "Method.Append.FromAcquiredMRMData":
                case "Method.Append.FromAcquiredSIMData":
                case "Method.Append.FromAcquiredScanData":
                case "Method.Append.FromAcquiredScanDataWithLibrarySearch":
                    // Appending adds compounds from acquired data to the method under edit, so
                    // these need a method open for editing.
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.OpenAndApplyFromExistingFile":
                    // Applying a method file acts on the loaded batch and is blocked during method
                    // editing: enabled only when not editing and a batch exists.
                    toolState.Enabled = uiState.EditingMethod ? false : uiState.HasBatch;
                    break;

                case "Method.Edit":
                    // Nested conditional: enabled only when not editing, a batch is loaded and the
                    // current sample is valid. E.g. EditingMethod false, HasBatch true,
                    // IsCurrentSampleValid false gives disabled; Execute then starts editing from
                    // that sample.
                    toolState.Enabled = uiState.EditingMethod ? false : uiState.HasBatch ? uiState.IsCurrentSampleValid : false;
                    break;

                case "Method.Validate":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.Exit":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.Label.TimeSegment":
                case "Method.Label.Compound":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.PrevTimeSegment":
                    // true selects the previous-segment check; the helper also disables the tool
                    // when no method is being edited.
                    SetStatePrevNextTimeSegment(uiState, toolState, true);
                    break;

                case "Method.NextTimeSegment":
                    SetStatePrevNextTimeSegment(uiState, toolState, false);
                    break;

                case "Method.ComboBox.TimeSegment":
                    // The combo box state method also performs the one-time drop-down
                    // registration, so it must run before the first drop-down can be handled.
                    SetStateComboBoxTimeSegment(uiState, toolState);
                    break;

                case "Method.ComboBox.Compound":
                    SetStateComboBoxCompound(uiState, toolState);
                    break;

                case "Method.ResetView":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.PrevCompound":
                    SetStatePrevNextCompound(uiState, toolState, true);
                    break;

                case "Method.NextCompound":
                    SetStatePrevNextCompound(uiState, toolState, false);
                    break;

                case "Method.Save":
                    // Save reuses the stored method path, so it is enabled only while editing a
                    // method whose MethodFilePathName is non-empty; otherwise only Save As is
                    // available.
                    toolState.Enabled = uiState.EditingMethod ? 
                                        ! string.IsNullOrEmpty(uiState.EditMethodState.MethodFilePathName) 
                                        : false;
                    break;

                case "Method.SaveAs":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.MRMCompoundSetup":
                    // Task-mode tools are check tools: enabled while editing and checked when the
                    // method table is currently in the named mode.
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.MRMCompound);
                    break;

                case "Method.RetentionTimeSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.RetentionTime);
                    break;

                case "Method.ConcentrationSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.Concentration);
                    break;

                case "Method.ISTDSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.ISTD);
                    break;

                case "Method.QualifierSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.Qualifier);
                    break;

                case "Method.CalibrationCurveSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.CalibrationCurve);
                    break;

                case "Method.CompoundSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.Compound);
                    break;

                case "Method.CompoundLibrarySetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.CompoundLibrary);
                    break;

                case "Method.Compound2DSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.Compound2D);
                    break;

                case "Method.MassExtractionSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.MassExtraction);
                    break;

                case "Method.IntegrationParametersSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.IntegrationParameters);
                    break;

                case "Method.SignalToNoiseSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.SignalToNoise);
                    break;

                case "Method.SmoothingSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.Smoothing);
                    break;

                case "Method.IsotopicDilutionSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.IsotopicDilutionRatio);
                    break;

                case "Method.GlobalsSetup":
                    SetStateTaskMode(uiState, toolState, MethodEditTaskMode.MethodWideParameters);
                    break;

                case "Method.Outlier.Accuracy":
                    // Outlier tools are check tools too; they are checked only when the table is
                    // in outlier setup mode and showing this outlier column.
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.Accuracy);
                    break;

                case "Method.Outlier.QualifierRatio":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.QualifierRatio);
                    break;

                case "Method.Outlier.RetentionTime":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.RetentionTime);
                    break;

                case "Method.Outlier.RelativeRetentionTime":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.RelativeRetentionTime);
                    break;

                case "Method.Outlier.CurveFitR2":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.CalibrationCurveR2);
                    break;

                case "Method.Outlier.AverageResponseFactor":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.AverageResponseFactor);
                    break;

                case "Method.Outlier.ResponseFactor":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ResponseFactor);
                    break;

                case "Method.Outlier.RelativeResponseFactor":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.RelativeResponseFactor);
                    break;

                case "Method.Outlier.ISTDResponse":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ISTDResponse);
                    break;

                case "Method.Outlier.ISTDResponsePercentDeviation":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ISTDResponsePercentDeviation);
                    break;

                case "Method.Outlier.QC":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.QC);
                    break;

                case "Method.Outlier.QC_RSD":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.QC_RSD);
                    break;

                case "Method.Outlier.MaximumBlankConcentration":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MaximumBlankConcentration);
                    break;

                case "Method.Outlier.MatrixSpike":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MatrixSpike);
                     break;

                case "Method.Outlier.MatrixSpikeDeviation":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MatrixSpikeDeviation);
                    break;

                case "Method.Outlier.MatrixSpikePercentRecovery":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MatrixSpikePercentRecovery);
                    break;

                case "Method.Outlier.MatrixSpikeGroupRecovery":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MatrixSpikeGroupRecovery);
                    break;

                case "Method.Outlier.Surrogate":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.Surrogate);
                    break;

                case "Method.Outlier.SurrogatePercentRecovery":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.SurrogatePercentRecovery);
                    break;

                case "Method.Outlier.ResponseCheck":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ResponseCheck);
                    break;

                case "Method.Outlier.SampleAmount":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.SampleAmount);
                    break;

                case "Method.Outlier.SampleRSD":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.SampleRSD);
                    break;

                case "Method.Outlier.LimitOfDetection":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.LimitOfDetection);
                    break;

                case "Method.Outlier.LimitOfQuantitation":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.LimitOfQuantitation);
                    break;

                case "Method.Outlier.MinimumSignalToNoiseRatio":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MinimumSignalToNoiseRatio);
                    break;

                case "Method.Outlier.PeakPurity":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.PeakPurity);
                    break;

                case "Method.Outlier.PeakSymmetry":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.PeakSymmetry);
                    break;

                case "Method.Outlier.PeakFullWidthHalfMaximum":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.PeakFullWidthHalfMaximum);
                    break;

                case "Method.Outlier.MethodDetectionLimit":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MethodDetectionLimit);
                    break;

                case "Method.Outlier.CCAverageResponseFactor":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.CCAverageResponseFactor);
                    break;

                case "Method.Outlier.CCResponseRatio":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ContinuingCalibrationResponseRatio);
                    break;

                case "Method.Outlier.CCISTDResponseRatio":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ContinuingCalibrationIstdResponseRatio);
                    break;

                case "Method.Outlier.CCRelativeResponseFactor":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.CCRelativeResponseFactor);
                    break;

                case "Method.Outlier.CCRetentionTime":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.ContinuingCalibrationRetentionTime);
                    break;

                case "Method.Outlier.MassAccuracy":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.MassAccuracy);
                    break;

                case "Method.Outlier.CustomCalculation":
                    SetStateOutlierSetup(uiState, toolState, OutlierColumns.CustomCalculation);
                    break;

                case "Method.NewCompound":
                    // Equivalent to EditingMethod; a new compound needs a method under edit and
                    // nothing more.
                    toolState.Enabled = uiState.EditingMethod ? true : false;
                    break;

                case "Method.NewQualifier":
                    if (uiState.EditingMethod) {
                        UIScriptIF.IEditMethodState editMethodState = uiState.EditMethodState;
                        // A qualifier belongs to a target compound, so the tool is enabled when
                        // the current object is a target compound or one of its qualifiers;
                        // Execute then passes the current target compound id.
                        toolState.Enabled =
                            editMethodState.CurrentObjectIsTargetCompound ? true :
                            editMethodState.CurrentObjectIsTargetQualifier ? true : false;
                    }
                    else toolState.Enabled = false;
                    break;

                case "Method.NewCalibrationLevel":
                    // Enabled while editing unless the current object is a sample; e.g. editing
                    // with CurrentObjectIsSample false gives true.
                    toolState.Enabled = uiState.EditingMethod ? uiState.EditMethodState.CurrentObjectIsSample ? false : true : false;
                    break;

                case "Method.Delete":
                    // Whether rows can be deleted is left to the method table pane, typically
                    // based on its current selection; outside editing the tool is off.
                    toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CanDeleteRows : false;
                    break;

                case "Method.CopyCalibrationLevelsTo":
                    // Enablement depends on the current compound's ISTD flag, see
                    // SetStateCopyCalibrationLevels.
                    SetStateCopyCalibrationLevels(uiState, toolState);
                    break;

                case "Method.AverageCalibrationReplicates":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.CreateLevelsFromCalibrationSamples":
                    // Levels are built from the calibration samples of the current batch, whose id
                    // Execute passes, so a batch must also be loaded.
                    toolState.Enabled = uiState.EditingMethod ? uiState.HasBatch : false;
                    break;

                case "Method.ImportLevelsFromFile":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.BrowseAcquisitionMethod":
                    // Execute calls BrowseAcquisitionMethod without its own check, so the pane's
                    // CanBrowseAcquisitionMethod gate here is what keeps the call valid.
                    toolState.Enabled = uiState.EditingMethod ? uiState.MethodTablePane.CanBrowseAcquisitionMethod : false;
                    break;

                case "Method.GroupByTimeSegment":
                    // GroupByTimeSegment is a toggle; SetCheckToolState receives an enabled flag
                    // and a checked flag, both forced to false when no method is being edited.
                    ToolUtils.SetCheckToolState(toolState, uiState.EditingMethod ? uiState.MethodTablePane.CanGroupByTimeSegment : false, uiState.EditingMethod ? uiState.MethodTablePane.GroupByTimeSegment : false);
                    break;

                case "Method.Label.LevelNamePrefix":
                case "Method.Label.NumberOfLevels":
                    toolState.Enabled = uiState.EditingMethod;
                    break;

                case "Method.TextBox.LevelNamePrefix":
                    // The text box tools show the static serial-dilution values unless the user is
                    // typing in them.
                    SetStateTextBoxLevelNamePrefix(toolState, uiState);
                    break;

                case "Method.TextBox.NumberOfLevels":
                    SetStateTextBoxNumberOfLevels(toolState, uiState);
                    break;

                case "Method.CreateSerialDilutionLevels":
                    SetStateCreateSerialDilutionLevels(toolState, uiState);
                    break;

                case "Method.FillDown":
                    // FillDown depends only on the pane's CanFillDown, not on EditingMethod.
                    toolState.Enabled = uiState.MethodTablePane.CanFillDown;
                    break;

                default:
                    break;

            }
        }

        /// <summary>
        /// Runs the action for a tool id. The whole dispatch sits in one try block: any exception
        /// goes to ToolUtils.CheckException and is rethrown, with its original stack, only when
        /// that returns false.
        /// </summary>
        void Toolbar.IToolHandler.Execute(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.IToolState toolState, object uiStateObj) {
            UIScriptIF.IUIState uiState = (UIScriptIF.IUIState)uiStateObj;
            try {

                switch (toolState.Id) {
                    case "Method.New.FromAcquiredMRMData":
                    case "Method.New.FromAcquiredSIMData":
                        // MRM and SIM acquired data share the MRM path; the final false makes a
                        // new method, while the Append cases pass true.
                        NewMethodFromAcquiredDataHelper.Do(uiState, NewMethodFromAcquiredDataHelper.DataType.MRM, false);
                        break;
                    case "Method.New.FromAcquiredScanData":
                         NewMethodFromAcquiredDataHelper.Do(uiState, NewMethodFromAcquiredDataHelper.DataType.Scan, false);
                       break;
                   case "Method.New.FromAcquiredScanDataWithLibrarySearch":
                       NewMethodFromAcquiredDataHelper.Do(uiState, NewMethodFromAcquiredDataHelper.DataType.ScanWithLibrarySearch, false);
                        break;

                    case "Method.New.Manual":
                        NewMethodHelper.Do(uiState);
                        break;

                    case "Method.Open.FromExistingFile":
                        OpenMethodHelper.Do(uiState, false);
                        break;

                    case "Method.OpenAndApplyFromExistingFile":
                        {
                            // The helper returns the chosen method file path; a null or empty
                            // result ends the action with nothing applied.
                            string filePathName = OpenMethodHelper.OpenHelpFileDialog(uiState.MainFrame);
                            if (!string.IsNullOrEmpty(filePathName)) {
                                using (ShowWaitCursor wait = new ShowWaitCursor()) {
                                    // This command runs through uiState.ExecuteCommand with the
                                    // main frame as owner; the wait cursor is disposed when the
                                    // command returns or throws.
                                    uiState.ExecuteCommand(uiState.MainFrame, typeof(CmdOpenAndApplyMethodFromFile), filePathName);
                                }
                            }
                        }
                        break;

                    case "Method.Open.FromExistingBatch":
                        OpenMethodHelper.Do(uiState, true);
                        break;

                    case "Method.Append.FromAcquiredMRMData":
                    case "Method.Append.FromAcquiredSIMData":
                        NewMethodFromAcquiredDataHelper.Do(uiState, NewMethodFromAcquiredDataHelper.DataType.MRM, true);
                        break;

                    case "Method.Append.FromAcquiredScanData":
                        NewMethodFromAcquiredDataHelper.Do(uiState, NewMethodFromAcquiredDataHelper.DataType.Scan, true);
                        break;

                    case "Method.Append.FromAcquiredScanDataWithLibrarySearch":
                        NewMethodFromAcquiredDataHelper.Do(uiState, NewMethodFromAcquiredDataHelper.DataType.ScanWithLibrarySearch, true);
                        break;

                    case "Method.Edit":
                        MethodEdit(uiState);
                        break;

                    case "Method.Validate":
                        // Passing true to ValidateMethod runs a validation of the method under
                        // edit on request.
                        uiState.MethodErrorListPane.ValidateMethod(true);
                        break;

                    case "Method.Exit":
                        // Exit goes through the save-and-exit helper so unsaved changes can be
                        // handled before editing ends.
                        UIUtils.SaveExitMethodHelper.AskSaveExit((UIScriptIF.IUIState)uiState);
                        break;

                    case "Method.ComboBox.TimeSegment":
                        ExecuteComboBoxTimeSegment(uiState, toolState);
                        break;

                    case "Method.ComboBox.Compound":
                        ExecuteComboBoxCompound(uiState, toolState);
                        break;

                    case "Method.ResetView":
                        // Sets the task mode to None, a mode no task tool is bound to, so
                        // afterwards SetStateTaskMode leaves every task tool unchecked.
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.None;
                        break;

                    case "Method.PrevCompound":
                        ExecutePrevNextCompound(uiState, true);
                        break;

                    case "Method.NextCompound":
                        ExecutePrevNextCompound(uiState, false);
                        break;

                    case "Method.Save":
                        // validate method before save
                        if (UIUtils.SaveExitMethodHelper.Validate((UIScriptIF.IUIState)uiState, true)) {
                            using (new ShowWaitCursor()) {
                                ToolUtils.ExecuteCommand(uiState, typeof(CmdSaveMethodAs), uiState.EditMethodState.MethodFilePathName);
                            }
                        }
                        break;

                    case "Method.SaveAs":
                        // validate method before save
                        if (UIUtils.SaveExitMethodHelper.Validate((UIScriptIF.IUIState)uiState, true)) {
                            // The target path is asked for only after validation passes; a null or
                            // empty answer ends the action without saving.
                            string filePathName = UIUtils.SaveExitMethodHelper.AskMethodFilePath((UIScriptIF.IUIState)uiState);
                            if (!string.IsNullOrEmpty(filePathName)) {
                                using (new ShowWaitCursor()) {
                                    ToolUtils.ExecuteCommand(uiState, typeof(CmdSaveMethodAs), filePathName);
                                }
                            }
                        }
                        break;

                    case "Method.MRMCompoundSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.MRMCompound;
                        break;

                    case "Method.RetentionTimeSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.RetentionTime;
                        break;

                    case "Method.ConcentrationSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Concentration;
                        // Concentration setup also shows the pane's serial dilution toolbar;
                        // GetToolbar may return null, in which case only the task mode changes.
                        Toolbar.IToolbar dilutionToolbar = uiState.MethodTablePane.GetToolbar("MethodTable.SerialDilution");
                        if(null != dilutionToolbar) {
                            // Show SerialDilution toolbar
                            dilutionToolbar.Visible = true; 
                        }
                        break;

                    case "Method.ISTDSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.ISTD;
                        break;

                    case "Method.QualifierSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Qualifier;
                        break;

                    case "Method.CalibrationCurveSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.CalibrationCurve;
                        break;

                    case "Method.GlobalsSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.MethodWideParameters;
                        break;

                    case "Method.CompoundSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Compound;
                        break;

                    case "Method.CompoundLibrarySetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.CompoundLibrary;
                        break;

                    case "Method.Compound2DSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Compound2D;
                        break;

                    case "Method.MassExtractionSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.MassExtraction;
                        break;

                    case "Method.IntegrationParametersSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.IntegrationParameters;
                        break;

                    case "Method.SignalToNoiseSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.SignalToNoise;
                        break;

                    case "Method.SmoothingSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Smoothing;
                        break;

                    case "Method.IsotopicDilutionSetup":
                        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.IsotopicDilutionRatio;
                        break;

                    case "Method.Outlier.Accuracy":
                        // Only the outlier column is set here; the tool's check mark also requires
                        // TaskMode to be OutlierSetup, a mode this handler never assigns itself.
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.Accuracy;
                        break;

                    case "Method.Outlier.QualifierRatio":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.QualifierRatio;
                        break;

                    case "Method.Outlier.RetentionTime":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.RetentionTime;
                        break;

                    case "Method.Outlier.RelativeRetentionTime":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.RelativeRetentionTime;
                        break;

                    case "Method.Outlier.CurveFitR2":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.CalibrationCurveR2;
                        break;

                    case "Method.Outlier.AverageResponseFactor":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.AverageResponseFactor;
                        break;

                    case "Method.Outlier.ResponseFactor":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.ResponseFactor;
                        break;

                    case "Method.Outlier.RelativeResponseFactor":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.RelativeResponseFactor;
                        break;

                    case "Method.Outlier.ISTDResponse":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.ISTDResponse;
                        break;

                    case "Method.Outlier.ISTDResponsePercentDeviation":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.ISTDResponsePercentDeviation;
                        break;

                    case "Method.Outlier.QC":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.QC;
                        break;

                    case "Method.Outlier.QC_RSD":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.QC_RSD;
                        break;

                    case "Method.Outlier.MaximumBlankConcentration":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MaximumBlankConcentration;
                        break;

                    case "Method.Outlier.MatrixSpike":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MatrixSpike;
                        break;

                    case "Method.Outlier.MatrixSpikeDeviation":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MatrixSpikeDeviation;
                        break;

                    case "Method.Outlier.MatrixSpikePercentRecovery":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MatrixSpikePercentRecovery;
                        break;

                    case "Method.Outlier.MatrixSpikeGroupRecovery":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MatrixSpikeGroupRecovery;
                        break;

                    case "Method.Outlier.Surrogate":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.Surrogate;
                        break;

                    case "Method.Outlier.SurrogatePercentRecovery":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.SurrogatePercentRecovery;
                        break;

                    case "Method.Outlier.ResponseCheck":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.ResponseCheck;
                        break;

                    case "Method.Outlier.SampleAmount":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.SampleAmount;
                        break;

                    case "Method.Outlier.SampleRSD":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.SampleRSD;
                        break;

                    case "Method.Outlier.LimitOfDetection":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.LimitOfDetection;
                        break;

                    case "Method.Outlier.LimitOfQuantitation":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.LimitOfQuantitation;
                        break;

                    case "Method.Outlier.MinimumSignalToNoiseRatio":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MinimumSignalToNoiseRatio;
                        break;

                    case "Method.Outlier.PeakPurity":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.PeakPurity;
                        break;

                    case "Method.Outlier.PeakSymmetry":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.PeakSymmetry;
                        break;

                    case "Method.Outlier.PeakFullWidthHalfMaximum":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.PeakFullWidthHalfMaximum;
                        break;

                    case "Method.Outlier.MethodDetectionLimit":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MethodDetectionLimit;
                        break;

                    case "Method.Outlier.CCAverageResponseFactor":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.CCAverageResponseFactor;
                        break;

                    case "Method.Outlier.CCResponseRatio":
                        uiState.MethodTablePane.OutlierSetup =
                            OutlierColumns.ContinuingCalibrationResponseRatio;
                        break;

                    case "Method.Outlier.CCISTDResponseRatio":
                        uiState.MethodTablePane.OutlierSetup =
                            OutlierColumns.ContinuingCalibrationIstdResponseRatio;
                        break;

                    case "Method.Outlier.CCRelativeResponseFactor":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.CCRelativeResponseFactor;
                        break;

                    case "Method.Outlier.CCRetentionTime":
                        uiState.MethodTablePane.OutlierSetup =
                            OutlierColumns.ContinuingCalibrationRetentionTime;
                        break;

                    case "Method.Outlier.MassAccuracy":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.MassAccuracy;
                        break;

                    case "Method.Outlier.CustomCalculation":
                        uiState.MethodTablePane.OutlierSetup = OutlierColumns.CustomCalculation;
                        break;

                    case "Method.NewCompound":
                        // When the table is filtered to a single target time segment, the new
                        // compound is placed in that segment by passing it as a named value; with
                        // any other filter type the command runs with no arguments.
                        if (CompoundFilterType.TimeSegmentTarget == uiState.MethodTablePane.TimeSegmentFilter.FilterType)
                        {
                            ToolUtils.ExecuteCommand(uiState, typeof(CmdAddMethodTargetCompound),
                                new NameValue("TimeSegment", uiState.MethodTablePane.TimeSegmentFilter.TimeSegment));
                        }
                        else
                            ToolUtils.ExecuteCommand(uiState, typeof(CmdAddMethodTargetCompound));
                        break;

                    case "Method.NewQualifier":
                        // The qualifier is added under the current target compound; SetState
                        // enabled the tool only when that compound or one of its qualifiers is
                        // current.
                        ToolUtils.ExecuteCommand(uiState, typeof(CmdAddMethodTargetQualifier),
                            uiState.EditMethodState.CurrentTargetCompoundId);
                        break;

                    case "Method.NewCalibrationLevel":
                        // The new calibration level is added to the current target compound.
                        ToolUtils.ExecuteCommand(uiState, typeof(CmdAddMethodCalibration),
                            uiState.EditMethodState.CurrentTargetCompoundId);
                        break;

                    case "Method.Delete":
                        // Row deletion is left to the pane; SetState gated the tool on
                        // CanDeleteRows.
                        uiState.MethodTablePane.DeleteRows();
                        break;

                    case "Method.CopyCalibrationLevelsTo":
                        ExecuteCopyCalibrationLevelsTo(uiState);
                        break;

                    case "Method.AverageCalibrationReplicates":
                        ExecuteAverageCalibrationReplicates(uiState);
                        break;

                    case "Method.CreateLevelsFromCalibrationSamples":
                        using (new ShowWaitCursor()) {
                            // Passes the current batch id, and SetState enabled the tool only with
                            // a batch loaded.
                            ToolUtils.ExecuteCommand(uiState, typeof(CmdCreateLevelsFromCalSamples), uiState.CurrentBatchId);
                        }
                        break;

                    case "Method.ImportLevelsFromFile":
                        ExecuteImportLevelsFromFile(uiState);
                        break;

                    case "Method.BrowseAcquisitionMethod":
                        // uiState.MethodTablePane.CanBrowseAcquisitionMethod must be checked before
                        uiState.MethodTablePane.BrowseAcquisitionMethod();
                        break;

                    case "Method.GroupByTimeSegment":
                        // Flips the pane's grouping flag; SetState then reflects the new value as
                        // the tool's checked state.
                        uiState.MethodTablePane.GroupByTimeSegment = !uiState.MethodTablePane.GroupByTimeSegment;
                        break;

                    case "Method.TextBox.LevelNamePrefix":
                        // The text box actions only copy the typed text into the static fields;
                        // the values are used later by CreateSerialDilutionLevels.
                        ExecuteTextBoxLevelNamePrefix(toolState);
                        break;

                    case "Method.TextBox.NumberOfLevels":
                        ExecuteTextBoxNumberOfLevels(toolState); 
                        break;

                    case "Method.CreateSerialDilutionLevels":
                        ExecuteCreateSerialDilutionLevels(uiState);
                        break;

                    case "Method.FillDown":
                        try {
                            // An ApplicationCommandException from FillDown is shown to the user
                            // and consumed here; other exceptions still reach the outer catch and
                            // CheckException.
                            uiState.MethodTablePane.FillDown();
                        } catch(ApplicationCommandException exp) {
                            uiState.ShowExceptionMessage(exp);
                        }
                        break;

                    case "Method.PrevTimeSegment":
                        ExecutePrevNextTimeSegment(uiState, true);
                        break;

                    case "Method.NextTimeSegment":
                        ExecutePrevNextTimeSegment(uiState, false);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exp) {
                // CheckException decides whether the error was dealt with; the bare throw keeps
                // the original stack trace for anything it declines.
                if (!ToolUtils.CheckException(uiState, exp)) {
                    throw;
                }
            }
        }

        //
        // Methods handler
        //

        private static void MethodEdit(UIScriptIF.IUIState uiState) {
            // Editing from the worklist takes three steps: start editing, import the method from
            // the current batch sample, then align the method table with the worklist cell the
            // user was on. Each command returns false on failure, and the remaining steps are
            // skipped at the first false.
            using (new ShowWaitCursor()) {
                if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdStartMethodEditing))) {
                    return;
                }
                
                // When starting method editing from the worklist, we import the method from the current sample also
                if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdImportMethodFromSample), uiState.CurrentBatchId, uiState.CurrentSampleId)) {
                    return;
                }

                // Runs inside the same wait cursor scope as the two commands, so the cursor stays
                // busy until the view is set up.
                SetupMethodTableView(uiState);
            }
        }

        /// <summary>
        /// Maps the worklist's last logical band and column to a task mode, a navigated row and an
        /// active cell. Band names are compared with the string == operator, which is an ordinal
        /// value comparison. E.g. band FK_Batch_TargetCompound with column ISTDFlag ends in ISTD
        /// mode on the current compound with ISTDFlag active. Unrecognised bands fall back to
        /// MRMCompound mode on the current compound with no cell activated.
        /// </summary>
        private static void SetupMethodTableView(UIScriptIF.IUIState uiState) {

            // Every branch below navigates by the current batch's compound, qualifier or level
            // ids, so with no batch the table is left as the editing commands set it.
            if (!uiState.HasBatch) {
                return;
            }

            string lastBand = uiState.WorktablePane.LastLogicalBandName;
            string lastColumn = uiState.WorktablePane.LastLogicalColumnName;
            if ("Batch" == lastBand) {
                SetupMethodTableFromBatchTable(uiState, lastColumn);
            }
            else if ("FK_Batch_TargetCompound" == lastBand) {
                SetupMethodTableFromCompoundTable(uiState, lastColumn);
            }
            else if (SchemaConsts.RelationFkTargetCompoundTargetQualifier == lastBand) {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Qualifier;
                uiState.EditMethodState.NavigateQualifier(uiState.CurrentCompoundId, uiState.CurrentQualifierId);
                uiState.MethodTablePane.ActivateCell(lastColumn);
            }
            else if (SchemaConsts.RelationFkTargetCompoundCalibration == lastBand) {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Concentration;
                uiState.EditMethodState.NavigateCalibration(uiState.CurrentCompoundId, uiState.CurrentLevelId);
                uiState.MethodTablePane.ActivateCell(lastColumn);
            }
            else if (SchemaConsts.RelationFkTargetQualifierPeakQualifier == lastBand) {
                // The peak qualifier band reuses qualifier mode and navigation but, unlike the
                // qualifier band, activates no cell.
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Qualifier;
                uiState.EditMethodState.NavigateQualifier(uiState.CurrentCompoundId, uiState.CurrentQualifierId);
            }
            else {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.MRMCompound;
                uiState.EditMethodState.NavigateCompound(uiState.CurrentCompoundId);
            }
        }

        /// <summary>
        /// Formats a value for a quoted literal in a data table filter expression. Invariant
        /// culture keeps numbers free of local separators, and each single quote is doubled so it
        /// cannot end the literal, e.g. L1'b becomes L1''b inside '...'.
        /// </summary>
        private static string EscapeFilterValue(object value) {
            return Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''");
        }

        /// <summary>
        /// From the batch band: for the level-name column, tries to land on the calibration level
        /// that matches the current sample; for any other column it just shows the current compound
        /// with no task mode.
        /// </summary>
        private static void SetupMethodTableFromBatchTable(UIScriptIF.IUIState uiState, string column) {
            if (SchemaConsts.BatchLevelName == column) {
                Trace.WriteLineIf(ts.TraceVerbose, "ActiveCell: Batch-LevelName", CatVerbose);
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Concentration;

                // get level name
                bool found = false;
                StringBuilder sb = new StringBuilder();
                // Finds the batch row for the current batch and sample; anything other than
                // exactly one match counts as not found and leads to compound navigation.
                sb.AppendFormat("{0}={1} AND {2}={3}", 
                    SchemaConsts.BatchBatchID, uiState.CurrentBatchId, 
                    SchemaConsts.BatchSampleID, uiState.CurrentSampleId);
                UIScriptIF.IDataRow[] rows = uiState.BatchDataSet.BatchTable.Select(sb.ToString());
                UIScriptIF.IDataRow rowBatch = (null != rows && 1 == rows.Length) ? rows[0] : null;

                // Only a sample whose batch row has a level name can be matched to a calibration
                // level.
                if (null != rowBatch && ! rowBatch.IsNull(SchemaConsts.BatchLevelName)) {
                    sb = new StringBuilder();
                    // The strictest lookup first: batch, sample, compound, level name, and a
                    // calibration standard path equal to the sample's data file name. Both string
                    // values are quoted and escaped; the numeric ids are formatted invariantly.
                    sb.AppendFormat(CultureInfo.InvariantCulture,
                        "{0}={1} AND {2}={3} AND {4}={5} AND {6}='{7}' AND {8}='{9}'", "BatchID", uiState.CurrentBatchId,
                        "SampleID", uiState.CurrentSampleId, "CompoundID", uiState.CurrentCompoundId,
                        "LevelName", EscapeFilterValue(rowBatch[SchemaConsts.BatchLevelName]),
                        "CalibrationSTDPathName", EscapeFilterValue(rowBatch["DataFileName"]));
                    rows = uiState.BatchDataSet.CalibrationTable.Select(sb.ToString());
                    // Exactly one row means the level and standard file both match this sample;
                    // its compound and level ids are unboxed as short to navigate to that
                    // calibration row.
                    if (null != rows && 1 == rows.Length) {
                        Trace.WriteLineIf(ts.TraceVerbose, "Found calibration row exactly matches the sample", CatVerbose);
                        uiState.EditMethodState.NavigateCalibration(
                            (short)rows[0][SchemaConsts.CalibrationCompoundID], (short)rows[0][SchemaConsts.CalibrationLevelID]);
                        uiState.MethodTablePane.ActivateCell(SchemaConsts.CalibrationLevelName);
                        found = true;
                    }
                    else {
                        // Fallback lookup without the data file condition: any rows with the same
                        // level name for this compound qualify, and the first one returned is
                        // used.
                        sb = new StringBuilder();
                        sb.AppendFormat("{0}={1} AND {2}={3} AND {4}={5} AND {6}='{7}'",
                            SchemaConsts.CalibrationBatchID, uiState.CurrentBatchId,
                            SchemaConsts.CalibrationSampleID, uiState.CurrentSampleId,
                            SchemaConsts.CalibrationCompoundID, uiState.CurrentCompoundId,
                            SchemaConsts.CalibrationLevelName, EscapeFilterValue(rowBatch[SchemaConsts.BatchLevelName]));
                        rows = uiState.BatchDataSet.CalibrationTable.Select(sb.ToString());
                        if (null != rows && 0 < rows.Length) {
                            Trace.WriteLineIf(ts.TraceVerbose, "Found calibraiton row matches level name", CatVerbose);
                            uiState.EditMethodState.NavigateCalibration(
                                (short)rows[0][SchemaConsts.CalibrationCompoundID], (short)rows[0][SchemaConsts.CalibrationLevelID]);
                            uiState.MethodTablePane.ActivateCell(SchemaConsts.CalibrationLevelName);
                            found = true;
                        }
                    }
                }

                // When neither lookup matches, the pane stays in Concentration mode but only the
                // compound is selected.
                if (!found) {
                    Trace.WriteLineIf(ts.TraceVerbose, "Calibration row not found. Activate compound...", CatVerbose);
                    uiState.EditMethodState.NavigateCompound(uiState.CurrentCompoundId);
                }
            }
            else {
                // Any other batch column resets the task mode to None and selects the current
                // compound.
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.None;
                uiState.EditMethodState.NavigateCompound(uiState.CurrentCompoundId);
            }
        }

        /// <summary>
        /// Picks the task mode from the compound column the user was on and reactivates that
        /// column, except for expected concentration, which switches to Concentration mode without
        /// activating a cell. E.g. CurveFitWeight gives CalibrationCurve mode with that cell
        /// active; an unlisted column gives MRMCompound mode and is activated as well.
        /// </summary>
        private static void SetupMethodTableFromCompoundTable(UIScriptIF.IUIState uiState, string column) {
            string activateColumn = null;
            if (SchemaConsts.TargetCompoundExpectedConcentration == column) {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Concentration;
            }
            else if (SchemaConsts.TargetCompoundISTDConcentration == column || "ISTDFlag" == column) {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.ISTD;
                activateColumn = column;
            }
            else if ("ConcentrationUnits" == column ||
                "DilutionHighestConcentration" == column || "DilutionPattern" == column) {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.Concentration;
                activateColumn = column;
            }
            else if (SchemaConsts.TargetCompoundCurveFit == column ||
                SchemaConsts.TargetCompoundCurveFitOrigin == column ||
                SchemaConsts.TargetCompoundCurveFitWeight == column) {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.CalibrationCurve;
                activateColumn = column;
            }
            else {
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.MRMCompound;
                activateColumn = column;
            }
            // ActivateCell runs after NavigateCompound, so it applies once the current compound's
            // row has been navigated to.
            uiState.EditMethodState.NavigateCompound(uiState.CurrentCompoundId);
            if (null != activateColumn) {
                uiState.MethodTablePane.ActivateCell(activateColumn);
            }
        }

        //
        // IToolBeforeDropdownHandler implementations
        //
        void Toolbar.IToolBeforeDropdownHandler.Dropdown(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.IToolState toolState, object uiStateObj) {
            // Called just before a combo box opens; only the two combo ids are handled, each
            // rebuilding its full item list, and other ids are ignored.
            UIScriptIF.IUIState uiState = (UIScriptIF.IUIState)uiStateObj;
            switch (toolState.Id) {
                case "Method.ComboBox.TimeSegment":
                    DropdownComboBoxTimeSegment(uiState, toolState);
                    break;

                case "Method.ComboBox.Compound":
                    DropdownComboBoxCompound(uiState, toolState);
                    break;

                default:
                    break;
            }
        }

        //
        // PrevNextTimeSegment support functions
        //
        private static void ExecutePrevNextTimeSegment(UIScriptIF.IUIState uiState, bool prev) {
            // Stepping applies only while editing and when the filter targets a single time
            // segment; the other filter types have no current segment to step from.
            if (!uiState.EditingMethod) {
                return;
            }

            UIScriptIF.ITimeSegmentFilter filter = uiState.MethodTablePane.TimeSegmentFilter;
            if (CompoundFilterType.TimeSegmentTarget != filter.FilterType) {
                return;
            }

            int[] timeSegments = uiState.EditMethodState.GetTimeSegments();
            if (null == timeSegments) {
                return;
            }
            if (0 == timeSegments.Length) {
                return; 
            }
            // Array.BinarySearch needs the segments sorted ascending; a negative result means the
            // filtered segment is not in the list and nothing moves. E.g. segments {1,2,4} with
            // filter 2 and prev gives index 0 and selects segment 1; next from 4 gives index 3,
            // out of range, so nothing changes.
            int index = System.Array.BinarySearch<int>(timeSegments, filter.TimeSegment);
            if (0 > index) {
                return;
            }
            if (prev) {
                index--;
            }
            else {
                index++;
            }
            if (0 <= index && index < timeSegments.Length) {
                uiState.MethodTablePane.SetTimeSegmentFilter(CompoundFilterType.TimeSegmentTarget, timeSegments[index]);
            }
        }

        /// <summary>
        /// Enables the previous and next time-segment arrows using the same search as
        /// ExecutePrevNextTimeSegment: prev needs an index above 0, next an index below the last
        /// position. E.g. segments {1,2,4} with filter 4 gives index 2, so prev is enabled and next
        /// is disabled because 2 &lt; 2 fails.
        /// </summary>
        private static void SetStatePrevNextTimeSegment(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState, bool prev) {
            if (! uiState.EditingMethod) {
                toolState.Enabled = false;
                return;
            }

            bool enabled = false;
            UIScriptIF.ITimeSegmentFilter filter = uiState.MethodTablePane.TimeSegmentFilter;
            if (CompoundFilterType.TimeSegmentTarget == filter.FilterType) {
                int[] timeSegments = uiState.EditMethodState.GetTimeSegments();
                int index = System.Array.BinarySearch<int>(timeSegments, filter.TimeSegment);
                enabled = prev ? 0 < index : index < timeSegments.Length - 1;
            }
            toolState.Enabled = enabled;
        }

        //
        // TimeSegmentCombBox support functions
        // 
        void SetStateComboBoxTimeSegment(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            // Between drop-downs the combo holds a single item, the current filter, so repeated
            // state refreshes stay cheap; the full list is built in DropdownComboBoxTimeSegment.
            toolState.Enabled = uiState.EditingMethod;            
            Toolbar.IComboBoxToolState comboBoxToolState = toolState as Toolbar.IComboBoxToolState;
            if (null == comboBoxToolState) {
                return;
            }

            // Registration passes this instance as the callback target, which is why this method
            // and its compound counterpart are instance methods rather than static.
            if (!m_registerTimeSegment) {
                comboBoxToolState.BeforeToolDropdown(this, true);
                m_registerTimeSegment = true;
            }

            // While the user is choosing or the list is open, the items are left alone so the list
            // is not replaced under the user.
            if (comboBoxToolState.Executing || comboBoxToolState.IsDroppedDown) {
                return;
            }

            // Reads back the Enabled value just set from EditingMethod; a disabled combo is
            // emptied so no stale filter is shown.
            if (!comboBoxToolState.Enabled) {
                if (0 < comboBoxToolState.ItemCount) {
                    comboBoxToolState.ClearItems();
                }
                return;
            }

            // The filter may change by SetStatePrevNextTimeSegment(), so re-validate it
            UIScriptIF.ITimeSegmentFilter filter = uiState.MethodTablePane.TimeSegmentFilter;
            TimeSegmentFilterInfo value = new TimeSegmentFilterInfo(filter.FilterType, filter.TimeSegment);
            // The single item is replaced only when Equals reports a difference from the selected
            // item, e.g. after Next moved the filter from segment 2 to segment 4.
            if (!value.Equals(comboBoxToolState.SelectedItem)) {
                comboBoxToolState.ClearItems();
                comboBoxToolState.AddItem(value, value.ToString());
                comboBoxToolState.SelectedItem = value;
            }
        }

        /// <summary>
        /// Builds the full list: one entry per time segment in the order returned, then entries for
        /// the TimeSegment and None filter types, and finally selects the entry for the current
        /// table filter.
        /// </summary>
        private static void DropdownComboBoxTimeSegment(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            Toolbar.IComboBoxToolState comboBoxToolState = toolState as Toolbar.IComboBoxToolState;
            if (null == comboBoxToolState) {
                return;
            }
            comboBoxToolState.ClearItems();

            // Add all time segments to the drop down list
            TimeSegmentFilterInfo filterInfo;
            int[] timeSegments = uiState.EditMethodState.GetTimeSegments();
            for (int i = 0; i < timeSegments.Length; i++) {
                filterInfo = new TimeSegmentFilterInfo(CompoundFilterType.TimeSegmentTarget, timeSegments[i]);
                comboBoxToolState.AddItem(filterInfo, filterInfo.ToString());
            }

            // Add other filter types to list
            filterInfo = new TimeSegmentFilterInfo(CompoundFilterType.TimeSegment, -1);
            comboBoxToolState.AddItem(filterInfo, filterInfo.ToString());
            filterInfo = new TimeSegmentFilterInfo(CompoundFilterType.None, -1);
            comboBoxToolState.AddItem(filterInfo, filterInfo.ToString());

            // Select current value
            UIScriptIF.ITimeSegmentFilter aFilter = uiState.MethodTablePane.TimeSegmentFilter;
            filterInfo = new TimeSegmentFilterInfo(aFilter.FilterType, aFilter.TimeSegment);
            comboBoxToolState.SelectedItem = filterInfo;
        }

        private static void ExecuteComboBoxTimeSegment(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            Toolbar.IComboBoxToolState comboBoxToolState = toolState as Toolbar.IComboBoxToolState;
            if (null == comboBoxToolState) {
                return;
            }
            if (null == comboBoxToolState.SelectedItem) {
                return;
            }

            // Selected items are TimeSegmentFilterInfo values added by the methods above; the cast
            // throws for anything else.
            TimeSegmentFilterInfo filterInfo = (TimeSegmentFilterInfo)comboBoxToolState.SelectedItem;
            uiState.MethodTablePane.SetTimeSegmentFilter(filterInfo.Type, filterInfo.TimeSegment);
        }

        //
        // TargetCompoundCombBox support functions
        //
        void SetStateComboBoxCompound(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            // Uses the same single-item scheme as the time-segment combo, keyed by the compound id
            // as a boxed short with the compound name as display text.
            toolState.Enabled = uiState.EditingMethod;
            Toolbar.IComboBoxToolState comboBoxToolState = toolState as Toolbar.IComboBoxToolState;
            if (null == comboBoxToolState) {
                return;
            }

            if (!m_registerCompound) {
                comboBoxToolState.BeforeToolDropdown(this, true);
                m_registerCompound = true;
            }

            if (comboBoxToolState.Executing || comboBoxToolState.IsDroppedDown) {
                return;
            }

            if (!comboBoxToolState.Enabled) {
                if (0 < comboBoxToolState.ItemCount) {
                    comboBoxToolState.ClearItems();
                }
                return;
            }

            // Set selected item, which is current compound id
            // Must be in the filtered compounds, DropdownComboBoxCompound() does it
            short compoundId = uiState.EditMethodState.CurrentTargetCompoundId;
            // Looks up the current target compound row by id; a compound with no name is shown as
            // its id in angle brackets, e.g. id 7 becomes <7>.
            UIScriptIF.IDataRow[] compoundRows = uiState.MethodDataSet.TargetCompoundTable.Select(
                    string.Format(CultureInfo.InvariantCulture, "{0}={1}", "CompoundID", compoundId));
            if (null != compoundRows && 1 == compoundRows.Length) {
                UIScriptIF.IDataRow rowCompound = compoundRows[0];
                string compoundName;
                if (rowCompound.IsNull("CompoundName")) {
                    compoundName = string.Format(CultureInfo.CurrentUICulture, "<{0}>", compoundId);
                }
                else {
                    compoundName = (string)rowCompound["CompoundName"];
                }

                int index = comboBoxToolState.SelectedIndex;
                // Rebuilds when nothing is selected, when the selected id differs, or when the
                // shown text differs, so a renamed compound is refreshed even if its id is
                // unchanged. short.Equals(object) is true only for a boxed short of the same
                // value.
                if (0 > index ||
                    !compoundId.Equals(comboBoxToolState.SelectedItem) ||
                    compoundName != comboBoxToolState.GetItemDisplayText(index)) {
                    comboBoxToolState.ClearItems();
                    comboBoxToolState.AddItem(compoundId, compoundName);
                    comboBoxToolState.SelectedItem = compoundId;
                }
            }
            else {
                // With no single matching row, such as when there is no current compound, the
                // combo is emptied.
                if (0 < comboBoxToolState.ItemCount) {
                    comboBoxToolState.ClearItems();
                }
            }
        }

        /// <summary>
        /// Lists the compounds that pass the table's current filter, in the order
        /// GetFilteredCompoundIds returns them, each named from its row or shown as &lt;id&gt;. A
        /// null id array leaves the list empty. The current compound is then selected, and it
        /// appears in the list only if it passes the filter.
        /// </summary>
        private static void DropdownComboBoxCompound(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            Toolbar.IComboBoxToolState comboBoxToolState = toolState as Toolbar.IComboBoxToolState;
            if (null == comboBoxToolState) {
                return;
            }
            comboBoxToolState.ClearItems();

            short[] compoundIds = uiState.MethodTablePane.GetFilteredCompoundIds();
            if (null != compoundIds) {
                for (int i = 0; i < compoundIds.Length; i++) {
                    UIScriptIF.IDataRow[] compoundRows = uiState.MethodDataSet.TargetCompoundTable.Select(
                        string.Format(CultureInfo.InvariantCulture, "{0}={1}", "CompoundID", compoundIds[i]));
                    string name = null;
                    if (null != compoundRows && 1 == compoundRows.Length) {
                        if (! compoundRows[0].IsNull("CompoundName")) {
                            name = (string)compoundRows[0]["CompoundName"];
                        }
                    }
                    if (null == name) {
                        name = string.Format(CultureInfo.InvariantCulture, "<{0}>", compoundIds[i]);
                    }

                    comboBoxToolState.AddItem(compoundIds[i], name);
                }
            }
            comboBoxToolState.SelectedItem = uiState.EditMethodState.CurrentTargetCompoundId;
        }

        private static void ExecuteComboBoxCompound(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            Toolbar.IComboBoxToolState comboBoxToolState = toolState as Toolbar.IComboBoxToolState;
            if (null == comboBoxToolState) {
                return;
            }
            if (null == comboBoxToolState.SelectedItem) {
                return;
            }

            // Items are boxed shorts added by the compound methods above, so the unboxing cast
            // needs exactly short.
            short compoundId = (short)comboBoxToolState.SelectedItem;
            uiState.EditMethodState.NavigateCompound(compoundId);
        }


        //
        // Prev-Next support functions
        // 

        private static void SetStatePrevNextCompound(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState, bool prev) {
            // Array.IndexOf gives -1 when the current compound is not among the filtered ids,
            // which leaves prev disabled. E.g. ids {3,5,9} with current 5 gives index 1 and both
            // arrows are enabled; with current 9 next is disabled because 2 < 2 fails.
            if (!uiState.EditingMethod) {
                toolState.Enabled = false;
                return;
            }

            bool enabled = false;
            short[] compoundIds = uiState.MethodTablePane.GetFilteredCompoundIds();
            short compoundId = uiState.EditMethodState.CurrentTargetCompoundId;
            if (null != compoundIds) {
                int index = System.Array.IndexOf(compoundIds, compoundId);
                if (prev) {
                    enabled = 0 < index;
                }
                else {
                    enabled = index < compoundIds.Length - 1;
                }
            }
            toolState.Enabled = enabled;
        }

        /// <summary>
        /// Moves one place within the filtered list. If the current compound is not in it, IndexOf
        /// returns -1: next moves to index 0, the first filtered compound, and prev gives -2, which
        /// does nothing.
        /// </summary>
        private static void ExecutePrevNextCompound(UIScriptIF.IUIState uiState, bool prev) {
            short[] compoundIds = uiState.MethodTablePane.GetFilteredCompoundIds();
            short compoundId = uiState.EditMethodState.CurrentTargetCompoundId;
            if (null != compoundIds) {
                int index = System.Array.IndexOf(compoundIds, compoundId);
                if (prev) {
                    index--;
                }
                else {
                    index++;
                }
                if (0 <= index && index < compoundIds.Length) {
                    // Navigation can take visible time, so it runs under a wait cursor.
                    using (new ShowWaitCursor()) {
                        uiState.EditMethodState.NavigateCompound(compoundIds[index]);
                    }
                }
            }
        }

        //
        // TaskMode support functions
        //
        private static void SetStateTaskMode(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState, MethodEditTaskMode taskMode) {
            // Checked requires both Enabled and a matching TaskMode, so task tools are never shown
            // checked while no method is being edited.
            toolState.Enabled = uiState.EditingMethod;
            Toolbar.ICheckToolState checkToolState = toolState as Toolbar.ICheckToolState;
            if (null != checkToolState) {
                checkToolState.Checked = checkToolState.Enabled && (taskMode == uiState.MethodTablePane.TaskMode);
            }
        }

        private static void SetStateOutlierSetup(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState, OutlierColumns column) {
            // E.g. with OutlierSetup at Accuracy but TaskMode at Concentration, the Accuracy tool
            // stays unchecked; both must match while editing.
            toolState.Enabled = uiState.EditingMethod;
            Toolbar.ICheckToolState checkToolState = toolState as Toolbar.ICheckToolState;
            if (null != checkToolState) {
                checkToolState.Checked = checkToolState.Enabled &&
                    (MethodEditTaskMode.OutlierSetup == uiState.MethodTablePane.TaskMode) &&
                    (column == uiState.MethodTablePane.OutlierSetup);
            }
        }

        //
        // Method.CopyCalibrationLevelTo support functions
        //
        private static void SetStateCopyCalibrationLevels(UIScriptIF.IUIState uiState, Toolbar.IToolState toolState) {
            // Needs a current target compound row while editing; a null ISTDFlag counts the same
            // as false, so such a compound can be a source.
            bool enabled = false;
            if (uiState.EditingMethod) {
                UIScriptIF.IDataRow rowCompound = uiState.EditMethodState.TargetCompoundRow;
                if (null != rowCompound) {
                    // Current checking logic
                    //   enabled if not an internal standard compound
                    if (rowCompound.IsNull("ISTDFlag") ||
                        ! (bool)rowCompound["ISTDFlag"]) {
                        enabled = true;
                    }
                }
            }
            toolState.Enabled = enabled;
        }

        private static void ExecuteCopyCalibrationLevelsTo(UIScriptIF.IUIState uiState) {
            // The current compound is the source; the selection dialog returns the target ids, and
            // null or an empty array means no copy is made.
            short sourceCompoundId = uiState.EditMethodState.CurrentTargetCompoundId;
            short[] targetCompoundIds = ToolUtils.SelectMethodCompounds(
                uiState, Resources.Title_CopyCalibrationLevelsTo, null, true, sourceCompoundId, 5114);
            if (null != targetCompoundIds && 0 < targetCompoundIds.Length) {
                try {
                    // EndCommandGroup is in the finally block, so the group is closed even when a
                    // command throws or the loop returns early; the copies run between the two
                    // calls form one group.
                    uiState.BeginCommandGroup();
                    using (new ShowWaitCursor()) {
                        for (int i = 0; i < targetCompoundIds.Length; i++) {
                            // The loop stops at the first command that returns false; copies
                            // already made to earlier targets remain inside the closed group.
                            if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdCopyCalibrationLevels),
                                sourceCompoundId, targetCompoundIds[i])) {
                                // The operation is aborted by some reason.
                                // Ignore it.
                                return;
                            }
                        }
                    }
                }
                finally {
                    uiState.EndCommandGroup();
                }
            }
        }

        //
        // Method.AverageCalibrationReplicates support functions.
        //
        private static void ExecuteAverageCalibrationReplicates(UIScriptIF.IUIState uiState) {
            // Same grouping pattern as copying levels: the user picks compounds, and one cleanup
            // command runs per compound inside a single command group.
            short[] compoundIds = ToolUtils.SelectMethodCompounds(
                uiState, Resources.Title_AverageCalibration, null, true, 5116);
            if (null != compoundIds && 0 < compoundIds.Length) {
                try {
                    uiState.BeginCommandGroup();
                    using (new ShowWaitCursor()) {
                        for (int i = 0; i < compoundIds.Length; i++) {
                            // The first command that returns false ends the loop; earlier
                            // compounds keep their averaged tables.
                            if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdCleanUpCalibrationTable),
                                compoundIds[i])) {
                                // The operation is aborted by some reason.
                                // Ignore it.
                                return;
                            }
                        }
                    }
                }
                finally {
                    uiState.EndCommandGroup();
                }
            }
        }

        //
        // Method.ImportLevelsFromFile support functions
        //
        private static void ExecuteImportLevelsFromFile(UIScriptIF.IUIState uiState) {
            // The dialog is disposed by the using block; it starts in the last used folder from
            // UIConfiguration when that folder still exists on disk.
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                dlg.Title = Resources.Title_ImportLevelsFromFile;
                // Builds the standard label|pattern filter pairs for CSV, text and all files, with
                // localized labels formatted in the current UI culture.
                dlg.Filter = string.Format(CultureInfo.CurrentUICulture,
                    "{0} (*.csv)|*.csv|{1} (*.txt)|*.txt|{2} (*.*)|*.*",
                    Resources.Label_CSVFiles, Resources.Label_TextFiles, Resources.Label_AllFiles);

                string lastFolder = UIConfiguration.LastFileFolder;
                if (null != lastFolder && System.IO.Directory.Exists(lastFolder)) {
                    dlg.InitialDirectory = lastFolder;
                }

                // Any result other than OK, such as Cancel, ends without importing.
                if (DialogResult.OK != dlg.ShowDialog(uiState.MainFrame)) {
                    return;
                }

                using (ShowWaitCursor wait = new ShowWaitCursor()) {
                    // The command receives the chosen path; its return value is not checked, and
                    // exceptions travel up to Execute's catch and CheckException.
                    ToolUtils.ExecuteCommand(uiState, typeof(CmdCreateLevelsFromFile), dlg.FileName);
                }
            }
        }


        //
        // Method.Label.LevelName, Method.TextBox.LevelName support functions
        //

        // SerialDilution.LevelNamePrefix
        static string s_LevelNamePrefix = SerialDilutionConfig.LevelNamePrefix;

        /// <summary>
        /// Shows the prefix from the static field unless the user is typing; Text is written only
        /// when it differs, so the box is not reset on every refresh. The static value is seeded
        /// once from SerialDilutionConfig and is not saved back to it here.
        /// </summary>
        static void SetStateTextBoxLevelNamePrefix(Toolbar.IToolState toolState, UIScriptIF.IUIState uiState) {
            Toolbar.ITextBoxToolState textBoxToolState = toolState as Toolbar.ITextBoxToolState;
            if (null == textBoxToolState) {
                toolState.Enabled = false;
                return;
            }
            textBoxToolState.Enabled = uiState.EditingMethod; ;
            if (textBoxToolState.IsInEdit) {
                return;
            }

            string prefix = s_LevelNamePrefix;
            if (textBoxToolState.Text != prefix) {
                textBoxToolState.Text = prefix;
            }
        }

        /// <summary>
        /// Any text, including an empty string, becomes the new prefix used for serial dilution
        /// levels.
        /// </summary>
        private static void ExecuteTextBoxLevelNamePrefix(Toolbar.IToolState toolState) {
            Toolbar.ITextBoxToolState textBoxToolState = toolState as Toolbar.ITextBoxToolState;
            if (null == textBoxToolState) {
                return;
            }
            s_LevelNamePrefix = textBoxToolState.Text;
        }

        // SerialDilution.CalibrationLevels
        static short s_NumberOfLevels = SerialDilutionConfig.NumSerialDilutionLevels;

        /// <summary>
        /// Shows the level count formatted invariantly, e.g. 5, and leaves the box alone while the
        /// user is editing it.
        /// </summary>
        static void SetStateTextBoxNumberOfLevels(Toolbar.IToolState toolState, UIScriptIF.IUIState uiState) {
            Toolbar.ITextBoxToolState textBoxToolState = toolState as Toolbar.ITextBoxToolState;
            if (null == textBoxToolState) {
                toolState.Enabled = false;
                return;
            }
            textBoxToolState.Enabled = uiState.EditingMethod; ;
            if (textBoxToolState.IsInEdit) {
                return;
            }

            string text = s_NumberOfLevels.ToString(CultureInfo.InvariantCulture);
            if (textBoxToolState.Text != text) {
                textBoxToolState.Text = text;
            }
        }

        private static void ExecuteTextBoxNumberOfLevels(Toolbar.IToolState toolState) {
            Toolbar.ITextBoxToolState textBoxToolState = toolState as Toolbar.ITextBoxToolState;
            if (null == textBoxToolState) {
                return;
            }

            // Parse number
            short levels;
            // short.TryParse uses the current culture and fails on non-numbers and on values
            // outside -32768 to 32767. On failure the previous count stays, and the next SetState
            // puts it back in the box. E.g. 7 sets 7, while abc or 40000 keep the old value.
            if (short.TryParse(textBoxToolState.Text, out levels)) {
                s_NumberOfLevels = levels;
            }
        }

        /// <summary>
        /// Enabled while editing with a current target compound row; the dilution columns it needs
        /// are checked only when the action runs.
        /// </summary>
        private static void SetStateCreateSerialDilutionLevels(Toolbar.IToolState toolState, UIScriptIF.IUIState uiState) {
            bool enabled = false;
            if (uiState.EditingMethod) {
                UIScriptIF.IDataRow rowCompound = uiState.EditMethodState.TargetCompoundRow;
                enabled = null != rowCompound;
            }
            toolState.Enabled = enabled;
        }

        /// <summary>
        /// Makes the compound column visible in the method table, activates it, and tells the user
        /// to fill it in, naming it by its caption for the current instrument type.
        /// </summary>
        private static void PleaseEnterCompoundColumnValue(UIScriptIF.IUIState uiState, string column) {
            uiState.MethodTablePane.ShowColumn("FK_Batch_TargetCompound", column, null);
            uiState.MethodTablePane.ActivateCell(column);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.CurrentUICulture, Resources.ErrMsg_PleaseEnterValueToColumn, 
                MethodTableConfiguration.GetColumnCaption(
                    "TargetCompound", column, uiState.InstrumentType));
            uiState.ShowMessage(sb.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Checks DilutionHighestConcentration and then DilutionPattern, stopping at the first null
        /// one with a prompt, and then runs the creation command with the current compound id and
        /// the toolbar's level count and prefix.
        /// </summary>
        private static void ExecuteCreateSerialDilutionLevels(UIScriptIF.IUIState uiState) {
            UIScriptIF.IDataRow rowCompound = uiState.EditMethodState.TargetCompoundRow;
            if (null == rowCompound) {
                return;
            }

            if (rowCompound.IsNull("DilutionHighestConcentration")) {
                PleaseEnterCompoundColumnValue(uiState, "DilutionHighestConcentration");
                return;
            }

            if (rowCompound.IsNull("DilutionPattern")) {
                PleaseEnterCompoundColumnValue(uiState, "DilutionPattern");
                return;
            }

            try {
                // Make sure the creation command doesn't popup its own confused dialog.
                uiState.ExecuteCommand(null, typeof(CmdCreateSerialDilutionLevels), uiState.EditMethodState.CurrentTargetCompoundId,
                    s_NumberOfLevels, s_LevelNamePrefix);
            }
            catch (Exception exp) {
                // An exception handled by CheckException here stops at this point; a rethrown one
                // reaches Execute's own catch and is checked a second time there.
                if (!ToolUtils.CheckException(uiState, exp)) {
                    throw;
                }
            }
        }
        #endregion
    }
}

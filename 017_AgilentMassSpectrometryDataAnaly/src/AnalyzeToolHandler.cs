/*
 * Puts the Analyze menu and toolbar actions on top of the batch commands. SetState enables each
 * tool id from the batch, method-editing and current-selection flags of the UI state. Execute
 * sends the same ids to batch, sample or compound commands. Whole-batch runs go through a progress
 * dialog. Sample, compound, clear and calibrate runs go through a plain command call under a wait
 * cursor. The unknowns action instead starts a separate executable for the saved batch file.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    public sealed class AnalyzeToolHandler : IToolHandler
    {
        /// <summary>
        /// Set the state for a tool
        /// </summary>
        /// <param name="toolState">ToolState object</param>
        /// <param name="uiStateObj">IUIState object</param>
        void IToolHandler.SetState(IToolState toolState, object uiStateObj)
        {
            // A uiStateObj that is not an IUIState throws InvalidCastException here; a null one
            // passes the cast and fails on the first property read.
            IUIState uiState = (IUIState)uiStateObj;
            // An id matched by no case leaves Enabled at whatever value it already had.
            switch (toolState.Id)
            {
                // The top-level menu entry is enabled unconditionally, so its submenu can always
                // open even with no batch loaded.
                case "Analyze":
                    toolState.Enabled = true;
                    break;

                case "Analyze.AnalyzeBatch":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                    break;

                case "Analyze.QuantitateBatch":
                case "Analyze.IntegrateBatch":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                    break;

                case "Analyze.QuantitateSample":
                case "Analyze.IntegrateSample":
                    // Sample-scoped actions also need a valid current sample, because Execute
                    // passes CurrentSampleId to the command.
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && uiState.IsCurrentSampleValid;
                    break;

                case "Analyze.QuantitateCompound":
                case "Analyze.IntegrateCompound":
                    // Compound-scoped actions check only the target compound flag, although
                    // Execute passes both the current sample id and the compound id.
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && uiState.IsCurrentTargetCompoundValid;
                    break;

                case "Analyze.ClearCalibration":
                case "Analyze.CalibrateReplace":
                case "Analyze.CalibrateAverage":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                    break;

                case "Analyze.ClearResults":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                    break;

                case "Analyze.Unknowns":
                    toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                    break;
            }
        }

        /// <summary>
        /// Execute a tool
        /// </summary>
        /// <param name="toolState">ToolState object</param>
        /// <param name="uiStateObj">IUIState object</param>
        void IToolHandler.Execute(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = (IUIState)uiStateObj;
            // The plain "Analyze" id has no case here, so executing the top-level entry does
            // nothing.
            switch (toolState.Id)
            {
                case "Analyze.AnalyzeBatch":
                    // Whole-batch commands get only the batch id and run with a progress dialog,
                    // unlike the narrower scopes below, which run under a wait cursor.
                    ToolUtils.ExecuteCommandWithProgressDialog(uiState, typeof(CmdAnalyze), new object[] { uiState.CurrentBatchId });
                    break;

                case "Analyze.QuantitateBatch":
                    ToolUtils.ExecuteCommandWithProgressDialog(uiState, typeof(CmdQuantitate), new object[] { uiState.CurrentBatchId });
                    break;

                case "Analyze.QuantitateSample":
                    QuantitateSample(uiState);
                    break;

                case "Analyze.QuantitateCompound":
                    QuantitateCompound(uiState);
                    break;

                case "Analyze.IntegrateBatch":
                    ToolUtils.ExecuteCommandWithProgressDialog(uiState, typeof(CmdIntegrate), new object[] { uiState.CurrentBatchId });
                    break;

                case "Analyze.IntegrateSample":
                    IntegrateSample(uiState);
                    break;

                case "Analyze.IntegrateCompound":
                    IntegrateCompound(uiState);
                    break;

                case "Analyze.ClearResults":
                    ClearResults(uiState);
                    break;

                case "Analyze.ClearCalibration":
                    ClearCalibration(uiState);
                    break;

                case "Analyze.CalibrateReplace":
                    CalibrateReplace(uiState);
                    break;

                case "Analyze.CalibrateAverage":
                    CalibrateAverage(uiState);
                    break;

                case "Analyze.Unknowns":
                    AnalyzeUnknowns(uiState);
                    break;
            }
        }

        #region Private methods

        /// <summary>
        /// Runs the same quantitate command as the batch case, with the argument array extended by
        /// the current sample id.
        /// </summary>
        private static void QuantitateSample(IUIState uiState)
        {
            // The using block disposes the wait-cursor object when ExecuteCommand returns or
            // throws.
            using (new ShowWaitCursor())
            {
                ToolUtils.ExecuteCommand(uiState, typeof(CmdQuantitate), new object[] { uiState.CurrentBatchId, uiState.CurrentSampleId });
            }
        }

        private static void QuantitateCompound(IUIState uiState)
        {
            using (new ShowWaitCursor())
            {
                // Compound scope extends the arguments again: batch id, sample id, then compound
                // id, in that order.
                ToolUtils.ExecuteCommand(uiState, typeof(CmdQuantitate), new object[] { uiState.CurrentBatchId, uiState.CurrentSampleId, uiState.CurrentCompoundId });
            }
        }

        private static void IntegrateSample(IUIState uiState)
        {
            using (new ShowWaitCursor())
            {
                ToolUtils.ExecuteCommand(uiState, typeof(CmdIntegrate), new object[] { uiState.CurrentBatchId, uiState.CurrentSampleId });
            }
        }

        private static void IntegrateCompound(IUIState uiState)
        {
            using (new ShowWaitCursor())
            {
                ToolUtils.ExecuteCommand(uiState, typeof(CmdIntegrate), new object[] { uiState.CurrentBatchId, uiState.CurrentSampleId, uiState.CurrentCompoundId });
            }
        }

        private static void ClearResults(IUIState uiState)
        {
            using (new ShowWaitCursor())
            {
                // The trailing false is passed as the command's second argument alongside the
                // batch id.
                ToolUtils.ExecuteCommand(uiState, typeof(CmdClearResults), new object[] { uiState.CurrentBatchId, false });
            }
        }

        private static void ClearCalibration(IUIState uiState)
        {
            // The user picks compounds first; the returned ids are passed unchanged as the
            // command's second argument.
            short[] compoundIds = ToolUtils.SelectBatchCompounds(
                uiState,
                Properties.Resources.Title_ClearCalibration,
                true,
                5115);
            // An empty selection ends the action with no command run and no wait cursor shown. The
            // code indexes Length directly, so it relies on a non-null array.
            if (compoundIds.Length == 0)
                return;
            using (new ShowWaitCursor())
            {
                ToolUtils.ExecuteCommand(uiState, typeof(CmdClearCalibration), new object[] { uiState.CurrentBatchId, compoundIds });
            }
        }

        private static void CalibrateReplace(IUIState uiState)
        {
            short[] compoundIds = ToolUtils.SelectBatchCompounds(
                uiState,
                Properties.Resources.Title_ReplaceCalibration,
                true,
                5117);
            if (compoundIds.Length == 0)
                return;
            using (new ShowWaitCursor())
            {
                // Replace and average both run the calibrate command with the same selected
                // compounds; only this last flag differs (false here, true in CalibrateAverage).
                ToolUtils.ExecuteCommand(uiState, typeof(CmdCalibrate), new object[] { uiState.CurrentBatchId, compoundIds, false });
            }
        }

        private static void CalibrateAverage(IUIState uiState)
        {
            short[] compoundIds = ToolUtils.SelectBatchCompounds(
                uiState,
                Properties.Resources.Title_AverageCalibration,
                true,
                5116);
            if (compoundIds.Length == 0)
                return;
            using (new ShowWaitCursor())
            {
                ToolUtils.ExecuteCommand(uiState, typeof(CmdCalibrate), new object[] { uiState.CurrentBatchId, compoundIds, true });
            }
        }

        private static void AnalyzeUnknowns(IUIState uiState)
        {
            // A SecurityException from the demand is reported to the user and stops the action
            // before any process is started.
            try
            {
                SecurityPermission permission = new SecurityPermission(PermissionState.Unrestricted);
                permission.Demand();
            }
            catch (SecurityException ex)
            {
                uiState.ShowExceptionMessage(ex);
                return;
            }

            // The external program reads the batch from disk, so a batch with unsaved changes is
            // refused with a warning rather than analysed in its saved form.
            if (uiState.IsBatchDirty)
            {
                uiState.ShowMessage(
                    Properties.Resources.Msg_SaveBatchBeforeAnalyzeUnknowns,
                    (string)null,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            // The executable is looked for in the directory that holds this assembly, not in the
            // current working directory.
            string thisAssemblyPath = Path.GetDirectoryName(typeof(AnalyzeToolHandler).Assembly.Location);
            string batchDir = uiState.BatchDirectory;
            // Trailing backslashes are trimmed because a backslash right before the closing quote
            // would escape it under Windows command-line parsing. For example, C:\Data\ would
            // yield -BatchPath="C:\Data\" and swallow the rest of the line; trimmed, it becomes
            // -BatchPath="C:\Data".
            if (!String.IsNullOrEmpty(batchDir))
                batchDir = batchDir.TrimEnd(new char[] { '\\' });

            StringBuilder str = new StringBuilder();
            // Invariant culture keeps the argument text independent of the user's locale. A null
            // or empty directory gives -BatchPath="".
            str.AppendFormat(CultureInfo.InvariantCulture, "-BatchPath=\"{0}\" -BatchFile=\"{1}\"", batchDir, uiState.BatchFileName);

            Process p = new Process();
            p.StartInfo.FileName = Path.Combine(thisAssemblyPath, "QuantUnknownsAnalysis.exe");
            p.StartInfo.Arguments = str.ToString();
            // The child process runs independently; the method neither waits for it nor checks its
            // exit code.
            p.Start();
            // Close releases this Process object's handle only; it does not stop the started
            // program.
            p.Close();
        }

        #endregion
    }
}

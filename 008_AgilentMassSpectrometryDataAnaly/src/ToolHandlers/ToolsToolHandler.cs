/*
 * Enables the Tools menu and its Run Script item, and runs a user-chosen script file when Run
 * Script is executed. RunScript shows an open-file dialog owned by the main form, opens the chosen
 * file as a text reader and passes it, with the application context, main form and UIState
 * implementation, to ScriptHelper.RunScript. IO, access and LibraryEdit errors are traced under
 * the error category and shown to the user in a message; any other exception is traced and
 * rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    /// <summary>
    /// Handler for Tools menus
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class ToolsToolHandler : IToolHandler
    {
        #region ErrorCategory
        /// <summary>
        /// Category text passed to Trace.WriteLineIf so error traces from this handler can be told
        /// apart.
        /// </summary>
        private const string CatError = "[ERROR] ToolsToolHandler";
        #endregion

        #region IToolHandler Implements
        void IToolHandler.SetState(ITool tool, object objUIState)
        {
            switch (tool.Id)
            {
                case ToolIds.Tools:
                case ToolIds.Tools_RunScript:
                    tool.Enabled = true;
                    break;
            }
        }

        void IToolHandler.Execute(ITool tool, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;

            switch (tool.Id)
            {
                case ToolIds.Tools:
                    break;

                case ToolIds.Tools_RunScript:
                    RunScript(uiState);
                    break;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Run a MSL script.
        /// MSL script file : Select a file from OpenFileDialog.
        /// </summary>
        /// <param name="uiState"></param>
        private static void RunScript(IUIState uiState)
        {
            string strFileName = null;

            // Get selected File for MSLScript
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                // Cancel, or any result other than OK, ends the method without opening a file.
                if (DialogResult.OK != openFileDlg.ShowDialog(uiState.MainForm))
                {
                    return;
                }

                // Only the file name is kept; the dialog is disposed before the file is read.
                strFileName = openFileDlg.FileName;
            }

            try
            {
                using (StreamReader sr = new StreamReader(strFileName))
                {
                    // The as-cast gives null when uiState is a different IUIState implementation,
                    // and that null is passed on unchanged.
                    UIState impl = uiState as UIState;
                    ScriptHelper.RunScript(uiState.AppContext, uiState.MainForm, impl, sr);
                }
            }

            catch (IOException ex)
            {
                // Written only when the LibraryEdit trace switch is set to Error level or higher.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowExceptionMessage(uiState.MainForm, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowExceptionMessage(uiState.MainForm, ex);
            }
            catch (LibraryEditException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowExceptionMessage(uiState.MainForm, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // A bare throw keeps the original stack trace while letting unexpected failures
                // propagate after being logged.
                throw;
            }
        }
        #endregion
    }
}

/*
 * Routes toolbar and menu commands to the main form and to command objects that run against its
 * context. SetState decides whether each tool is enabled, and Execute runs it; both expect the
 * MainForm as the UI state object. File commands check for unsaved changes through AskSave and
 * pick paths with file dialogs that start in the remembered last directory. They then run NewFile,
 * OpenFile, SaveFile or SaveFileAs. On every command path an AppException is shown in a message
 * box and the app keeps running, while any other exception is logged and rethrown.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using System.IO;
using System.Diagnostics;
using CR = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources;
using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2.Utilities;
using UIUtilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Tools
{
    public class ToolHandler : IToolHandler
    {
        /// <summary>
        /// Category passed to Trace.WriteLineIf with every exception this class logs.
        /// </summary>
        private const string CatError = "[ERROR] ToolHandler";

        #region IToolHandler Members
        /// <summary>
        /// Sets tool.Enabled from the form's current state; ids not listed here keep whatever
        /// Enabled value they already had. The cast throws InvalidCastException unless objUIState
        /// is a MainForm.
        /// </summary>
        void IToolHandler.SetState(ITool tool, Object objUIState)
        {
            MainForm mainForm = (MainForm)(objUIState);

            switch (tool.Id)
            {
                case ToolIds.File:
                case ToolIds.File_New:
                case ToolIds.File_Open:
                case ToolIds.File_Save:
                case ToolIds.File_SaveAs:
                case ToolIds.File_Exit:
                case ToolIds.Edit:
                    tool.Enabled = true;
                    break;
                // Undo and Redo follow the context's history, so they are disabled when there is
                // nothing to undo or redo.
                case ToolIds.Edit_Undo:
                    tool.Enabled = mainForm.Context.CanUndo;
                    break;
                case ToolIds.Edit_Redo:
                    tool.Enabled = mainForm.Context.CanRedo;
                    break;
                // Cut is gated by CanDelete, the same test as Delete, because Execute runs it
                // through Delete(true).
                case ToolIds.Edit_Cut:
                    tool.Enabled = mainForm.CanDelete();
                    break;
                case ToolIds.Edit_Copy:
                    tool.Enabled = mainForm.CanCopy();
                    break;
                case ToolIds.Edit_Paste:
                    tool.Enabled = mainForm.CanPaste();
                    break;
                case ToolIds.Edit_Delete:
                    tool.Enabled = mainForm.CanDelete();
                    break;
                case ToolIds.Help:
                case ToolIds.Help_Contents:
                    tool.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs the command for tool.Id. Commands that change the document first call CommitEdit
        /// and stop silently if it returns false; File commands pass true and Edit commands pass
        /// false.
        /// </summary>
        void IToolHandler.Execute(ITool tool, Object objUIState)
        {
            MainForm mainForm = (MainForm)(objUIState);

            switch (tool.Id)
            {
                // Top-level ids do nothing when executed.
                case ToolIds.File:
                case ToolIds.Edit:
                case ToolIds.Help:
                    break;

                case ToolIds.File_New:
                    if (!mainForm.CommitEdit(true))
                        return;
                    FileNew(mainForm);
                    break;
                case ToolIds.File_Open:
                    if (!mainForm.CommitEdit(true))
                        return;
                    FileOpen(mainForm);
                    break;
                case ToolIds.File_Save:
                    if (!mainForm.CommitEdit(true))
                        return;
                    FileSave(mainForm);
                    break;
                case ToolIds.File_SaveAs:
                    if (!mainForm.CommitEdit(true))
                        return;
                    SaveAs(mainForm);
                    break;
                // Exit does not call AskSave itself; it only commits the pending edit and closes
                // the form.
                case ToolIds.File_Exit:
                    if (!mainForm.CommitEdit(true))
                        return;
                    mainForm.Close();
                    break;
                // Undo and Redo commit any pending edit first, like Cut and Delete.
                case ToolIds.Edit_Undo:
                    if (!mainForm.CommitEdit(false))
                        return;
                    UndoRedo(mainForm, true);
                    break;
                case ToolIds.Edit_Redo:
                    if (!mainForm.CommitEdit(false))
                        return;
                    UndoRedo(mainForm, false);
                    break;
                case ToolIds.Edit_Cut:
                    if (!mainForm.CommitEdit(false))
                        return;
                    mainForm.Delete(true);
                    break;
                // Copy and Paste run without committing a pending edit first.
                case ToolIds.Edit_Copy:
                    mainForm.Copy();
                    break;
                case ToolIds.Edit_Paste:
                    mainForm.Paste();
                    break;
                case ToolIds.Edit_Delete:
                    if (!mainForm.CommitEdit(false))
                        return;
                    mainForm.Delete(false);
                    break;
                // Shows the help contents, then opens help topic 5208.
                case ToolIds.Help_Contents:
                    UIUtilities.ShowHelpContents(mainForm);
                    UIUtilities.ShowHelpTopic(mainForm, 5208);
                    break;
            }
        }
        #endregion

        #region Methods: Commands
        /// <summary>
        /// If the context has unsaved changes, AskSave must return true before NewFile runs. A
        /// Cancel or a failed save leaves the current document in place.
        /// </summary>
        private static void FileNew(MainForm mainForm)
        {
            if (mainForm.Context.IsDirty)
            {
                if (!AskSave(mainForm))
                    return;
            }

            try
            {
                NewFile cmd = new NewFile(mainForm.Context);
                cmd.Execute();
            }
            catch (AppException ex)
            {
                // AppException carries a message meant for the user, so it is shown and swallowed
                // here.
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                Utils.ShowExceptionMessage(mainForm, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                // Any other exception is logged, then rethrown with "throw;" so its original stack
                // trace is kept.
                throw;
            }
        }

        /// <summary>
        /// After the unsaved-changes check, asks for a file and runs OpenFile with the chosen path
        /// and the state of the dialog's read-only check box.
        /// </summary>
        private static void FileOpen(MainForm mainForm)
        {
            if (mainForm.Context.IsDirty)
            {
                if (!AskSave(mainForm))
                    return;
            }
            // Process open file dialog box and get file name.

            using (OpenFileDialog oDlg = new OpenFileDialog())
            {
                oDlg.ShowReadOnly = true;
                oDlg.DefaultExt = FileUtilities.FixedGraphicsFileExtension;
                oDlg.Filter = FileUtilities.FixedGraphicsFileFilter;

                // Starts the dialog in the last used directory if it still exists. Any exception
                // from this check is swallowed, so the dialog opens at its default location
                // instead.
                string dir = Properties.Settings.Default.LastDirectory;
                try
                {
                    if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                        oDlg.InitialDirectory = dir;
                }
                catch { }

                // Cancelling the dialog ends the command with nothing changed.
                if (DialogResult.OK != oDlg.ShowDialog(mainForm))
                    return;

                // The directory is remembered before OpenFile runs, so it is kept even if opening
                // the file then fails.
                Properties.Settings.Default.LastDirectory = Path.GetDirectoryName(oDlg.FileName);

                try
                {
                    OpenFile cmd = new OpenFile(mainForm.Context,
                        oDlg.FileName, oDlg.ReadOnlyChecked);
                    cmd.Execute();
                }
                catch (AppException ex)
                {
                    Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    Utils.ShowExceptionMessage(mainForm, ex);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    throw;
                }
            }
        }

        /// <summary>
        /// Saves to the context's current file. A document whose file name is null or empty goes
        /// through SaveAs instead, and the result of SaveAs is ignored here.
        /// </summary>
        private static void FileSave(MainForm mainForm)
        {
            if (string.IsNullOrEmpty(mainForm.Context.File))
            {
                SaveAs(mainForm);
                return;
            }

            try
            {
                SaveFile cmd = new SaveFile(mainForm.Context);
                cmd.Execute();
            }
            catch (AppException ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                Utils.ShowExceptionMessage(mainForm, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                throw;
            }
        }

        /// <summary>
        /// Undoes or redoes the last command of the context's history; AppException is reported to
        /// the user, any other exception is logged and rethrown.
        /// </summary>
        private static void UndoRedo(MainForm mainForm, bool undo)
        {
            try
            {
                if (undo)
                    mainForm.Context.Undo();
                else
                    mainForm.Context.Redo();
            }
            catch (AppException ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                Utils.ShowExceptionMessage(mainForm, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                throw;
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Asks whether to save unsaved changes and returns whether the caller may go on. No
        /// returns true without saving, Cancel returns false, and Yes saves and returns whether the
        /// save succeeded.
        /// </summary>
        internal static bool AskSave(MainForm mainForm)
        {
            DialogResult dr = Utilities.ShowMessage(mainForm, CR.Msg_WouldYouLikeToSave,
                CR.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (DialogResult.No == dr)
            {
                return true;
            }
            else if (DialogResult.Cancel == dr)
            {
                return false;
            }
            else if (string.IsNullOrEmpty(mainForm.Context.File))
            {
                // A document with no file name needs a path, so Yes leads to the Save As dialog;
                // cancelling that dialog returns false.
                return SaveAs(mainForm);
            }
            else
            {
                SaveFile cmd = new SaveFile(mainForm.Context);

                try
                {
                    cmd.Execute();
                }
                catch (AppException ex)
                {
                    Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    Utils.ShowExceptionMessage(mainForm, ex);
                    // A failed save returns false, so the caller keeps the unsaved document open.
                    return false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    throw;
                }
                return true;
            }
        }

        /// <summary>
        /// Asks for a path and runs SaveFileAs. Returns true only when the dialog was confirmed and
        /// the command ran without an AppException.
        /// </summary>
        private static bool SaveAs(MainForm mainForm)
        {
            string fileName;

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = FileUtilities.FixedGraphicsFileFilter;
                sfd.DefaultExt = FileUtilities.FixedGraphicsFileExtension;

                string dir = Properties.Settings.Default.LastDirectory;
                try
                {
                    if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                        sfd.InitialDirectory = dir;
                }
                catch { }

                if (DialogResult.OK != sfd.ShowDialog(mainForm))
                    return false;

                // The name is copied out so that the dialog is disposed before the save runs.
                fileName = sfd.FileName;
                Properties.Settings.Default.LastDirectory = Path.GetDirectoryName(fileName);
            }
            {
                // LastDirectory has already been updated at this point, so it keeps the chosen
                // folder even when this save fails.
                SaveFileAs cmd;
                try
                {
                    cmd = new SaveFileAs(mainForm.Context, fileName);
                    cmd.Execute();
                }
                catch (AppException ex)
                {
                    Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    Utils.ShowExceptionMessage(mainForm, ex);
                    return false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(TraceSwitches.TraceError, ex, CatError);
                    throw;
                }
                return true;
            }
        }
        #endregion
    }
}

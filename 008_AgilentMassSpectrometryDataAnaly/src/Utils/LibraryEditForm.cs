/*
 * Handles saving the library and running scripts on behalf of UI commands. In both cases the work
 * runs inside a ProgressDialog's DoWork, which keeps the main form responsive. SaveLibraryHelper
 * decides from the IUIState whether a save is needed, whether it must become Save As, and which
 * file format to use. It then runs a SaveLibrary or SaveLibraryAs command and reports any failure
 * to the user. ScriptHelper passes its static language, reference and import settings to
 * AppContext.RunScript. It subscribes to the context's CommandEnd for the length of the dialog,
 * which reports progress and lets Cancel stop the script between commands.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils {
    using System;
    using System.IO;
    using System.Drawing.Text;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Globalization;
    using System.ComponentModel;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;

    using SR = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties.Resources;

    // Used by Save Library command
    public sealed class SaveLibraryHelper {
        private const string CatError = "[ERROR] SaveLibraryHelper";

        // Should never be instantiated.
        private SaveLibraryHelper() { }

        /// <summary>
        /// Because OverwritePrompt is turned off, this handler is the only guard: setting Cancel
        /// keeps the dialog open, so the user can never pick an existing file. The sender is
        /// assumed to be the SaveFileDialog it was attached to.
        /// </summary>
        private static void SaveFileDialog_FileOk(object sender, CancelEventArgs e) {
            SaveFileDialog dialog = sender as SaveFileDialog;
            // Check if the file exists. 
            if (File.Exists(dialog.FileName)) {
                // Show a message and let the user select again.
                Utilities.ShowMessage(null,
                    string.Format(CultureInfo.CurrentUICulture,
                        SR.Err_AlreadyExists_SpecifyDifferentLibraryName,
                        dialog.FileName),
                    null,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A true result tells the caller it may go on, for example to close or replace the
        /// library. It is true when there is no library, when nothing changed, when the user
        /// answers No, or when the save succeeds. It is false on Cancel or when the save fails.
        /// </summary>
        internal static bool SaveLibraryIfNecessary(IUIState uiState) {
            if (!uiState.HasLibrary) {
                return true;
            }
            if (!uiState.IsDirty) {
                return true;
            }
            DialogResult r = Utilities.ShowMessage(uiState.MainForm,
                SR.Prompt_SaveLibrary,
                null,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
            if (DialogResult.Cancel == r) {
                return false;
            }
            if (DialogResult.Yes == r) {
                // A read-only library cannot be saved in place, so after the warning a Yes answer
                // becomes Save As, and its result decides the return value.
                if (uiState.IsReadOnly) {
                    Utilities.ShowMessage(uiState.MainForm,
                        string.Format(CultureInfo.CurrentUICulture, SR.Msg_LibraryIsReadOnly_SaveAs, uiState.LibraryName),
                        null,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return SaveLibraryAs(uiState);
                } else {
                    return SaveLibrary(uiState);
                }
            }

            return true;
        }

        internal static bool SaveLibraryAs(IUIState uiState) {
            // SelectSaveFile
            string path;
            // Better to release SaveFileDialog asap
            using (SaveFileDialog dlg = new SaveFileDialog()) {
                // The dialog's own default directory is kept when no initial directory is known.
                string initialDir = FileToolHandler.GetInitialDirectory();
                if (!string.IsNullOrEmpty(initialDir)) {
                    dlg.InitialDirectory = initialDir;
                }
                dlg.Title = SR.Label_SaveLibraryAs;
                dlg.Filter = string.Format(CultureInfo.CurrentUICulture,
                    "{0} (*.{1})|*.{1}|{2} (*.{3})|*.{3}|{4} (*.*)|*.*",
                    SR.Label_MSLibraryXmlFiles,
                    Definitions.XmlFileExtension,
                    SR.Label_MSLibraryBinraryFiles,
                    Definitions.BinaryFileExtension,
                    SR.Label_AllFiles
                    );
                dlg.SupportMultiDottedExtensions = true;
                dlg.DefaultExt = Definitions.XmlFileExtension;
                dlg.OverwritePrompt = false;
                // Add event handler 
                dlg.FileOk += SaveFileDialog_FileOk;
                // False here means the user dismissed the dialog and nothing was saved.
                if (DialogResult.OK != dlg.ShowDialog(uiState.MainForm)) {
                    return false;
                }
                path = dlg.FileName;
            }

            MSLibraryFormat fmt;
            // The format comes from the chosen name. A binary name keeps binary; any other name is
            // saved as XML, and the XML extension is appended when missing, so "MyLib" becomes
            // "MyLib." plus Definitions.XmlFileExtension.
            if (Utilities.IsBinaryFileName(path)) {
                fmt = MSLibraryFormat.Binary;
            } else {
                if (!Utilities.IsXmlFileName(path)) {
                    path += "." + Definitions.XmlFileExtension;
                }
                fmt = MSLibraryFormat.Xml;
            }
            CommandBase cmd = new SaveLibraryAs(uiState.AppContext, path, fmt);
            // The setting is updated before the command runs, so it records the new path even when
            // the save later fails.
            Properties.Settings.Default.LastLibrary = path;
            return ExecuteSaveCommand(uiState, cmd);
        }

        internal static bool SaveLibrary(IUIState uiState) {
            return ExecuteSaveCommand(uiState, new SaveLibrary(uiState.AppContext));
        }

        private static bool ExecuteSaveCommand(IUIState uiState, CommandBase cmd) {
            Exception ex = null;
            // Runs on the dialog's worker thread. A CommandException is stored in the captured ex
            // and read only after ShowDialog returns. Any other exception is rethrown, so it
            // reaches the dialog as its Error.
            DoWorkEventHandler dowork = new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs dwe) {
                try {
                    cmd.Execute();
                } catch (CommandException cmdEx) {
                    Trace.WriteLineIf(ts.TraceError, cmdEx, CatError);
                    ex = cmdEx;
                } catch (Exception ex2) {
                    Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                    throw;
                }
            });
            // ShowDialog blocks until DoWork ends, so ex and dlg.Error are settled by the time
            // they are checked.
            using (ProgressDialog dlg = new ProgressDialog()) {
                dlg.Text = SR.Progress_SaveLibraryTitle;
                dlg.Message = SR.Progress_SaveLibraryMessage;
                dlg.DoWork += dowork;
                dlg.ShowDialog(uiState.MainForm);
                if (dlg.Error != null) {
                    dlg.HandleError(uiState.MainForm);
                    return false;
                }
            }
            // A captured CommandException is shown here; other failures were reported through
            // the progress dialog above.
            if (ex != null) {
                Utilities.ShowExceptionMessage(uiState.MainForm, ex);
                return false;
            } else {
                return true;
            }
        }
    }

    // Used by Run Script command
    public sealed class ScriptHelper {
        /// <summary>
        /// These static settings are shared by every RunScript call and passed to
        /// AppContext.RunScript as they are; set them before running a script.
        /// </summary>
        private static string[] m_referenceAssemblies;
        private static string[] m_imports;
        private static string m_language;

        // Should never be instantiated
        private ScriptHelper() { }

        public static string[] ReferenceAssemblies {
            get { return m_referenceAssemblies; }
            set { m_referenceAssemblies = value; }
        }

        public static string[] Imports {
            get { return m_imports; }
            set { m_imports = value; }
        }

        public static string Language {
            get { return m_language; }
            set { m_language = value; }
        }

        /// <summary>
        /// Blocks until the script ends or fails. A failure is shown through the progress dialog's
        /// HandleError rather than thrown to the caller.
        /// </summary>
        public static void RunScript(Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext context, IWin32Window parent, Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls.UIState uiState, TextReader script) {
            Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls.MainForm mainForm = null;
            if (uiState != null) {
                mainForm = uiState.MainForm as Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls.MainForm;
            }

            // New an instance of progress dialog
            using (ProgressDialog dlg = new ProgressDialog()) {
                // Keep the handle of the dialog
                IntPtr dlgHandle = IntPtr.Zero;
                // Records the dialog's window handle when it loads. DoWork reads whatever value is
                // captured at that moment, which is still IntPtr.Zero if Load has not run yet.
                EventHandler dlg_LoadHandler = new EventHandler(delegate(object sender, EventArgs e) {
                    dlgHandle = dlg.Handle;
                });

                //Executing script may take a long time. Run the task in background.
                DoWorkEventHandler dlg_DoWorkHandler = new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs e) {
                    // The finally resets the custom handle and the progress-dialog reference even
                    // when the script throws or is cancelled, so neither points at a closed
                    // dialog.
                    try {
                        // Handle VB.NET MsgBox
                        if (mainForm != null) {
                            mainForm.SetCustomHandle(dlgHandle);
                        }
                        // Used to access and update dialog's UI during executing script
                        uiState.ScriptProgressDialog = dlg;
                        context.RunScript(script, uiState, true, m_language, m_referenceAssemblies, m_imports);
                    } finally {
                        // Reset CustomHandle
                        if (mainForm != null) {
                            mainForm.SetCustomHandle(IntPtr.Zero);
                        }
                        // Reset progress dialog in UI state object.
                        uiState.ScriptProgressDialog = null;
                    }
                });

                // Used to receive progress event
                System.ComponentModel.ProgressChangedEventHandler dlg_ProgressChangedHandler = new System.ComponentModel.ProgressChangedEventHandler(
                    delegate(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
                        // Nothing to do.
                    });

                // Runs on whichever thread raises CommandEnd, once per command that the script
                // executes. It reports the unchanged progress value and throws when Cancel was
                // pressed, which is how a running script is stopped between commands.
                EventHandler<CommandEventArgs> aec_CommandEndHandler = new EventHandler<CommandEventArgs>(
                    delegate(object sender, CommandEventArgs e) {
                        // Notify progress per command execution
                        dlg.ReportProgress(dlg.ProgressValue, null);
                        if (dlg.CancellationPending) {
                            throw new LibraryEditException(SR.Msg_OperationCanceled);
                        }
                    });

                dlg.Text = SR.Progress_ScriptTitle;
                dlg.Message = SR.Progress_ScriptMessage;
                // Set argument of progress dialog to parent window
                dlg.Argument = parent;
                // Allow to cancel executing script
                dlg.CancelButtonVisible = true;
                dlg.Load += dlg_LoadHandler;
                dlg.DoWork += dlg_DoWorkHandler;
                dlg.ProgressChanged += dlg_ProgressChangedHandler;
                // Add event handler to be notified by end of command execution
                try {
                    // The handler is added to the context itself rather than to UIContext, so it
                    // is not marshalled. The finally removes it even when ShowDialog throws, so
                    // later commands run outside a script are not affected.
                    context.CommandEnd += aec_CommandEndHandler;
                    dlg.ShowDialog(parent);
                    if (dlg.Error != null) {
                        dlg.HandleError(parent);
                    }
                } finally {
                    context.CommandEnd -= aec_CommandEndHandler;
                }
            }
        }
    }
}

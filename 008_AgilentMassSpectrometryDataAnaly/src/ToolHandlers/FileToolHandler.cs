namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
   using System;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Globalization;
   using System.IO;
   using System.Security.Permissions;
   using System.Windows.Forms;

   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs;
   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
   using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
   using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
   using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

   /// <summary>
   /// Tool handler for tools under File.
   /// </summary>
   public sealed class FileToolHandler : IToolHandler
   {
      /// <summary>
      /// Category for Library file command errors.
      /// </summary>
      private const string CatError = "[ERROR] FileToolHandler";

      #region IToolHandler Members

      /// <summary>
      /// Sets the state (such as enabled, visible, checked) of the tool.
      /// </summary>
      /// <param name="tool">The tool whose state is to be set.</param>
      /// <param name="objUIState">The scripting interface allowing the handler to interrogate the system state.</param>
      void IToolHandler.SetState(ITool tool, object objUIState)
      {
         // The cast assumes the caller always passes an IUIState.
         IUIState uiState = (IUIState)objUIState;
         switch (tool.Id)
         {
            case "File":
            case "File.New":
            case "File.Open":
            case "File.Exit":
               tool.Enabled = true;
               break;
            case "File.Close":
            case "File.Save":
            case "File.SaveAs":
               // Close, Save and Save As need an open library; New, Open and Exit are always
               // available.
               tool.Enabled = uiState.HasLibrary;
               break;
            case "File.Import.JCAMP":
               tool.Enabled = uiState.HasLibrary;
               break;
         }
      }

      /// <summary>
      /// Executes the tool.
      /// </summary>
      /// <param name="tool">The tool to be executed.</param>
      /// <param name="objUIState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      void IToolHandler.Execute(ITool tool, object objUIState)
      {
         IUIState uiState = (IUIState)objUIState;
         switch (tool.Id)
         {
            case "File":
               break;
            case "File.New":
               NewLibrary(uiState);
               break;
            case "File.Open":
               OpenLibrary(uiState);
               break;
            case "File.Close":
               CloseLibrary(uiState);
               break;
            case "File.Save":
               SaveLibrary(uiState);
               break;
            case "File.SaveAs":
               SaveLibraryAs(uiState);
               break;
            case "File.Import.JCAMP":
               ImportJCAMP(uiState);
               break;
            case "File.Exit":
               uiState.MainForm.Close();
               break;
         }
      }

      #endregion

      /// <summary>
      /// Helper method to get an initial directory for a dialog.
      /// </summary>
      /// <returns>An initial directory for a dialog.</returns>
      internal static String GetInitialDirectory()
      {
         // The setting holds the last library's full path, so the directory is taken from it. A
         // malformed, missing or inaccessible path falls through to CustomerHome instead of
         // throwing.
         String initialDirectory = Properties.Settings.Default.LastLibrary;
         if (!String.IsNullOrEmpty(initialDirectory))
         {
            try
            {
               initialDirectory = Path.GetDirectoryName(initialDirectory);
               if (Directory.Exists(initialDirectory))
                  return initialDirectory;
            }
            catch (IOException) { }
            catch (ArgumentException) { }
            catch (UnauthorizedAccessException) { }
         }

         initialDirectory = Quantitative.UIUtils2.Utilities.CustomerHome;
         try
         {
            if (!String.IsNullOrEmpty(initialDirectory) && Directory.Exists(initialDirectory))
               return initialDirectory;
         }
         catch (IOException) { }
         catch (ArgumentException) { }
         catch (UnauthorizedAccessException) { }

         // Null means neither candidate exists; callers must then leave the dialog's initial
         // directory unset.
         return null;
      }

      #region Private Methods

      /// <summary>
      /// Checks whether file already exists.
      /// </summary>
      /// <param name="sender">The SaveFileDialog.</param>
      /// <param name="e">The event arguments.</param>
      private static void SaveFileDialog_FileOk(object sender, CancelEventArgs e)
      {
         SaveFileDialog sfd = sender as SaveFileDialog;
         // OverwritePrompt is turned off by the caller, so this handler rejects any existing file.
         // Setting Cancel keeps the dialog open so the user can pick another name.
         if (File.Exists(sfd.FileName))
         {
            Utilities.ShowMessage(null,
                                 String.Format(CultureInfo.CurrentUICulture,
                                              LibraryEdit.Properties.Resources.Err_AlreadyExists_SpecifyDifferentLibraryName,
                                              sfd.FileName),
                                 null,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
            e.Cancel = true;
         }
      }

      /// <summary>
      /// Creates a new library file chosen by the user.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void NewLibrary(IUIState uiState)
      {
         // Ask the user to save the library if dirty
         if (!SaveLibraryHelper.SaveLibraryIfNecessary(uiState))
            return;

         using (SaveFileDialog sfd = new SaveFileDialog())
         {
            // Start in the directory of the last library, if available
            String initialDirectory = GetInitialDirectory();
            if (!String.IsNullOrEmpty(initialDirectory))
               sfd.InitialDirectory = initialDirectory;

            sfd.Title = LibraryEdit.Properties.Resources.Label_NewLibrary;
            // Note that first DefaultExt will be appended if no extension is specified.
            sfd.Filter = String.Format(CultureInfo.CurrentUICulture, "{0} (*.{1})|*.{1}|{2} (*.{3})|*.{3}|{4} (*.*)|*.*",
                                       LibraryEdit.Properties.Resources.Label_MSLibraryXmlFiles,
                                       Definitions.XmlFileExtension,
                                       LibraryEdit.Properties.Resources.Label_MSLibraryBinraryFiles,
                                       Definitions.BinaryFileExtension,
                                       LibraryEdit.Properties.Resources.Label_AllFiles);
            sfd.SupportMultiDottedExtensions = true;
            sfd.DefaultExt = Definitions.XmlFileExtension;
            // Overwriting is refused rather than confirmed: the FileOk handler below cancels the
            // dialog on any existing file.
            sfd.OverwritePrompt = false;
            sfd.FileOk += new CancelEventHandler(SaveFileDialog_FileOk);

            if (DialogResult.OK != sfd.ShowDialog(uiState.MainForm))
            {
               return;
            }

            // derive file type
            String fn = sfd.FileName;
            MSLibraryFormat format;
            // A binary extension selects the binary format. Any other name becomes XML, and a name
            // without an XML extension gets one appended, so "lib.txt" becomes "lib.txt.xml", with
            // the extension taken from Definitions.
            if (Utilities.IsBinaryFileName(fn))
            {
               format = MSLibraryFormat.Binary;
            }
            else
            {
               if (!Utilities.IsXmlFileName(fn))
               {
                  // Use Xml format, with XmlFileExtension appended.
                  fn = fn + "." + Definitions.XmlFileExtension;
               }
               format = MSLibraryFormat.Xml;
            }

            // create the library file
            Utilities.ExecuteCommand(uiState.MainForm, new CreateLibrary(uiState.AppContext, fn, format));
            // The last-library setting is updated even when the create command fails, because the
            // command's result is not checked.
            Properties.Settings.Default.LastLibrary = fn;
         }
      }

      /// <summary>
      /// Browse for a library
      /// </summary>
      private static void OpenLibrary(IUIState uiState)
      {
         // Ask the user to save the library if dirty
         if (!SaveLibraryHelper.SaveLibraryIfNecessary(uiState))
            return;

         String fn = null;
         Boolean readOnly = false;
         MSLibraryFormat format;
         // The demand runs before the dialog is shown, so a caller without unmanaged-code
         // permission fails with a security exception before any UI appears.
         SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
         securityPermission.Demand();
         using (LibraryDialog libraryDialog = new LibraryDialog())
         {
            libraryDialog.DirectoryMustExist = true;
            libraryDialog.ReadonlyCheckbox = true;
            if (!libraryDialog.ShowDialog(uiState.MainForm))
            {
               return;
            }
            readOnly = libraryDialog.Readonly;
            fn = libraryDialog.Directories;

            // A directory selection is treated as a Cdslib library and is always opened read-only,
            // whatever the checkbox says. Other paths are binary only for the binary extension,
            // compared case-insensitively; everything else is opened as XML.
            if (Directory.Exists(fn))
            {
               // In this case the library is always readonly
               readOnly = true;
               format = MSLibraryFormat.Cdslib;
            }
            else if (fn.EndsWith("." + Definitions.BinaryFileExtension, StringComparison.OrdinalIgnoreCase))
            {
               format = MSLibraryFormat.Binary;
            }
            else
            {
               format = MSLibraryFormat.Xml;
            }
         }

         using (new WaitCursor())
         {
            _OpenLibrary(uiState, fn, format, readOnly);
         }

         // This runs even when opening fails, because errors are handled inside _OpenLibrary and
         // not reported back here.
         Properties.Settings.Default.LastLibrary = fn;
      }

      /// <summary>
      /// Open library of the given format.
      /// Close any open one first.
      /// </summary>
      /// <param name="filename">The name of the library.</param>
      /// <param name="format">The format of the library.</param>
      /// <param name="readOnly"><see langword="true"/> if read only, otherwise <see langword="false"/>.</param>
      private static void _OpenLibrary(IUIState uiState, String filename,
                                      MSLibraryFormat format, Boolean readOnly)
      {
         // This delegate runs through the progress dialog's DoWork. Any open library is closed
         // before the new one is opened, and exceptions are rethrown so the dialog can record them
         // in Error.
         DoWorkEventHandler dowork = delegate(object sender, DoWorkEventArgs dwe)
         {
            try
            {
               // Close library if already open.
               if (uiState.HasLibrary)
               {
                  CloseLibrary cl = new CloseLibrary(uiState.AppContext);
                  cl.Execute();
               }
               CommandBase cmd = new OpenLibrary(uiState.AppContext, filename, format, readOnly);
               cmd.Execute();
            }
            catch (Exception ex)
            {
               Trace.WriteLineIf(ts.TraceError, ex, CatError);
               throw;
            }
         };

         using (ProgressDialog progressDialog = new ProgressDialog())
         {
            progressDialog.Text = LibraryEdit.Properties.Resources.Progress_OpenLibraryTitle;
            progressDialog.Message = String.Format(
               CultureInfo.CurrentUICulture, LibraryEdit.Properties.Resources.Progress_OpenLibraryMessage, filename);
            progressDialog.DoWork += dowork;
            progressDialog.ShowDialog(uiState.MainForm);
            // The error is shown only after the progress dialog has closed, with the main form as
            // owner.
            if (progressDialog.Error != null)
            {
               progressDialog.HandleError(uiState.MainForm);
            }
         }
      }

      /// <summary>
      /// Close the library
      /// </summary>
      private static void CloseLibrary(IUIState uiState)
      {
         // Ask the user to save the library if dirty
         if (!SaveLibraryHelper.SaveLibraryIfNecessary(uiState))
            return;

         // This should invalidate current selection etc.
         Utilities.ExecuteCommand(uiState.MainForm, new CloseLibrary(uiState.AppContext));
      }

      private static void SaveLibrary(IUIState uiState)
      {
         // Cdslib libraries cannot be saved at all, so this check comes before the read-only
         // check, which would otherwise redirect to Save As.
         if (uiState.Format == MSLibraryFormat.Cdslib)
         {
            Utilities.ShowMessage(uiState.MainForm,
               LibraryEdit.Properties.Resources.Err_SavingCompressedFormat_NotSupported,
               null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         if (uiState.IsReadOnly)
         {
            Utilities.ShowMessage(uiState.MainForm,
               String.Format(CultureInfo.CurrentUICulture,
                            LibraryEdit.Properties.Resources.Msg_LibraryIsReadOnly_SaveAs,
                            uiState.LibraryName),
               null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // A read-only library is redirected to Save As after the message, so its original file
            // is never written.
            SaveLibraryHelper.SaveLibraryAs(uiState);
            return;
         }
         SaveLibraryHelper.SaveLibrary(uiState);
      }

      private static void SaveLibraryAs(IUIState uiState)
      {
         if (uiState.Format == MSLibraryFormat.Cdslib)
         {
            Utilities.ShowMessage(uiState.MainForm,
               LibraryEdit.Properties.Resources.Err_SavingCompressedFormat_NotSupported,
               null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         SaveLibraryHelper.SaveLibraryAs(uiState);
      }

      private static void ImportJCAMP(IUIState uiState)
      {
         String[] fileNames = null;

         // Select .jdx file to import
         using (OpenFileDialog ofd = new OpenFileDialog())
         {
            ofd.Multiselect = true;
            ofd.Filter = String.Format(CultureInfo.CurrentUICulture, "{0} (*.{1})|*.{1}|{2} (*.*)|*.*",
               LibraryEdit.Properties.Resources.Label_JCAMPFiles, "jdx",
               LibraryEdit.Properties.Resources.Label_AllFiles);
            DialogResult dlgRes = ofd.ShowDialog(uiState.MainForm);
            if (DialogResult.OK != dlgRes)
               return; //cancelled

            // Several files may be chosen; all of them go to a single import command.
            fileNames = ofd.FileNames;
         }

         // Import
         ImportJCAMP cmd = new ImportJCAMP(uiState.AppContext, fileNames);
         using (new WaitCursor())
         {
            Object retVal;

            Utilities.ExecuteCommand(uiState.MainForm, cmd, out retVal);

            //if any compounds succeeded, select all the new ones
            Int32[] cids = retVal as Int32[];
            if (cids != null)
               uiState.SelectCompounds(cids);
         }
      }

      #endregion
   }
}

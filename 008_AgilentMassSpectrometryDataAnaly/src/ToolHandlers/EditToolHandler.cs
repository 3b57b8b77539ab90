namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
   using System;
   using System.Diagnostics;

   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
   using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
   using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

   /// <summary>
   /// Tool handler for the standard tools under Edit.
   /// </summary>
   public sealed class EditToolHandler : IToolHandler
   {
      /// <summary>
      /// Category for Editing command errors.
      /// </summary>
      private const string CatError = "[ERROR] EditToolHandler";

      #region IToolHandler Members

      /// <summary>
      /// Sets the state (such as enabled, visible, checked) of the tool.
      /// </summary>
      /// <param name="tool">The tool whose state is to be set.</param>
      /// <param name="objUIState">The scripting interface allowing the handler to interrogate the system state.</param>
      void IToolHandler.SetState(ITool tool, object objUIState)
      {
         // The cast assumes the toolbar framework always passes an IUIState; any other object
         // throws InvalidCastException here rather than leaving the tool state unchanged.
         IUIState uiState = (IUIState)objUIState;
         switch (tool.Id)
         {
            case "Edit":
               tool.Enabled = true;
               break;
            case "Edit.Undo":
               tool.Enabled = uiState.CanUndo;
               break;
            case "Edit.Redo":
               tool.Enabled = uiState.CanRedo;
               break;
            case "Edit.Cut":
               {
                  IPane pane = uiState.MainForm.ActivePane;
                  // With no active pane, Cut stays disabled; otherwise the pane decides. The same
                  // pattern applies to Copy, Paste and Delete below.
                  tool.Enabled = (pane != null) ? pane.CanCut : false;
               }
               break;
            case "Edit.Copy":
               {
                  IPane pane = uiState.MainForm.ActivePane;
                  tool.Enabled = (pane != null) ? pane.CanCopy : false;
               }
               break;
            case "Edit.Paste":
               {
                  IPane pane = uiState.MainForm.ActivePane;
                  tool.Enabled = (pane != null) ? pane.CanPaste : false;
               }
               break;
            case "Edit.Delete":
               {
                  IPane pane = uiState.MainForm.ActivePane;
                  tool.Enabled = (pane != null) ? pane.CanDelete : false;
               }
               break;
            case "Edit.NewCompound":
               tool.Enabled = uiState.HasLibrary;
               break;
            case "Edit.NewSpectrum":
               // New Spectrum needs exactly one selected compound; zero or several selected
               // compounds disable it, and NewSpectrum applies the same check again before
               // executing.
               tool.Enabled = (1 == uiState.SelectedCompoundCount);
               break;
            case "Edit.Search":
               tool.Enabled = uiState.HasLibrary;
               break;
            case "Edit.ClearSearch":
               // This reads CompoundGridPane without a null check, so the grid pane must exist
               // whenever tool states are refreshed, even when no library is open.
               tool.Enabled = uiState.MainForm.CompoundGridPane.IsInSearchMode;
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
            // The top-level Edit menu only opens its submenu, so executing it does nothing.
            case "Edit":
               break;
            case "Edit.Undo":
               Utilities.ExecuteCommand(uiState.MainForm, new UndoCommand(uiState.AppContext));
               break;
            case "Edit.Redo":
               Utilities.ExecuteCommand(uiState.MainForm, new RedoCommand(uiState.AppContext));
               break;
            case "Edit.Cut":
               Cut(uiState);
               break;
            case "Edit.Copy":
               Copy(uiState);
               break;
            case "Edit.Paste":
               Paste(uiState);
               break;
            case "Edit.Delete":
               Delete(uiState);
               break;
            case "Edit.NewCompound":
               NewCompound(uiState);
               break;
            case "Edit.NewSpectrum":
               NewSpectrum(uiState);
               break;
            case "Edit.Search":
               uiState.MainForm.CompoundGridPane.ShowSearchDialog();
               break;
            case "Edit.ClearSearch":
               uiState.MainForm.CompoundGridPane.ClearSearch();
               break;

         }
      }

      #endregion

      /// <summary>
      /// Removes the contents of the active pane from the clipboard and places it into a clipboard outside of the relevant applications.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void Cut(IUIState uiState)
      {
         // The null and CanCut checks are repeated because Execute may run after the state was
         // last refreshed, for example from a script or shortcut.
         IPane pane = uiState.MainForm.ActivePane;
         if (pane == null)
            return;
         if (!pane.CanCut)
            return;
         try
         {
            // The wait cursor is disposed before any message box appears, so the normal cursor is
            // back while the error is shown.
            using (new WaitCursor())
            {
               pane.Cut();
            }
         }
         catch (LibraryEditException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (CommandException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (Exception ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            throw;
         }
      }

      /// <summary>
      /// Duplicates the contents of the active pane and deposits the content in a clipboard that can be used outside of the relevant application.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void Copy(IUIState uiState)
      {
         IPane pane = uiState.MainForm.ActivePane;
         if (pane == null)
            return;
         if (!pane.CanCopy)
            return;
         try
         {
            using (new WaitCursor())
            {
               pane.Copy();
            }
         }
         catch (LibraryEditException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (CommandException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (Exception ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            throw;
         }
      }

      /// <summary>
      /// Removes the contents of the active pane.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void Delete(IUIState uiState)
      {
         IPane pane = uiState.MainForm.ActivePane;
         if (pane == null)
            return;
         if (!pane.CanDelete)
            return;
         try
         {
            using (new WaitCursor())
            {
               pane.Delete();
            }
         }
         catch (LibraryEditException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (CommandException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (Exception ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            throw;
         }
      }

      /// <summary>
      /// Copies any content persisted for use outside of the applicaiton into the active pane.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void Paste(IUIState uiState)
      {
         IPane pane = uiState.MainForm.ActivePane;
         if (pane == null)
            return;
         if (!pane.CanPaste)
            return;
         try
         {
            using (new WaitCursor())
            {
               pane.Paste();
            }
         }
         catch (LibraryEditException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (CommandException ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            Utilities.ShowExceptionMessage(uiState.MainForm, ex);
         }
         catch (Exception ex)
         {
            Trace.WriteLineIf(ts.TraceError, ex, CatError);
            throw;
         }
      }

      /// <summary>
      /// Creates a new compoundvia the <see cref="NewCompound"/> command.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void NewCompound(IUIState uiState)
	  {
		 // Execute the command
		 Commands.NewCompound cmd = new Commands.NewCompound(uiState.AppContext);
		 object retVal = null;
		 // Selection changes only when the command reports success, so a failed or cancelled
		 // create leaves the current selection untouched.
		 if (Utilities.ExecuteCommand(uiState.MainForm, cmd, out retVal))
		 {
			// clear the grid's current selection
			uiState.ClearCompoundSelection();
			// select the new row
			uiState.SelectCompounds(new int[] { cmd.CompoundId });
		 }
	  }

      /// <summary>
      /// Creates a new spectrum for the selected compoundvia the <see cref="NewSpectrum"/> command.
      /// </summary>
      /// <param name="uiState">The scripting interface allowing the handler to interrogate and manipulate the system state.</param>
      private static void NewSpectrum(IUIState uiState)
	  {
		 // The guard keeps the loop below from creating a spectrum when no compound or several
		 // compounds are selected.
		 if (1 != uiState.SelectedCompoundCount)
			return;

		 // The loop only takes the first element of the selection enumerable; the break ends it
		 // after one command, whatever the enumerable holds.
		 foreach (Int32 compoundId in uiState.SelectedCompounds)
		 {
			// Execute the command
			Commands.NewSpectrum cmd = new Commands.NewSpectrum(uiState.AppContext, compoundId);
			Utilities.ExecuteCommand(uiState.MainForm, cmd);

			// ignore all but 1st selected item
			break;
		 }

	  }
   }
}

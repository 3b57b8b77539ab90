/*
 * Drives the Edit menu's Copy, Paste and Delete commands from whichever pane is active. SetState
 * enables each command only when an active pane exists and that pane reports it can do the action.
 * Execute then forwards the chosen command to the same active pane. Both methods cast the untyped
 * state argument to IUIState, so passing any other object makes the cast throw.
 */
using System;
using System.Runtime.InteropServices;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions {

    public sealed class EditToolHandler : IToolHandler {

        /// <summary>
        /// Ids that match no case leave toolState.Enabled as it was, so this handler only changes
        /// the four Edit ids listed.
        /// </summary>
        void IToolHandler.SetState(IToolState toolState, Object uiStateObj) {
            IUIState uiState = (IUIState)uiStateObj;
            switch (toolState.Id) {
                case "Edit": // Container menu item - do not disable (see ToolbarUtils.ApplyToolStateChange).
                    toolState.Enabled = true;
                    break;
                case "Edit.Copy":
                    {
                        IPane pane = uiState.ActivePane;
                        // With no active pane the command is disabled, and the short-circuit &&
                        // means CanCopy is read only when a pane exists; Paste and Delete follow
                        // the same pattern.
                        toolState.Enabled = (pane != null) && pane.CanCopy;
                        break;
                    }
                case "Edit.Paste":
                    {
                        IPane pane = uiState.ActivePane;
                        toolState.Enabled = (pane != null) && pane.CanPaste;
                        break;
                    }
                case "Edit.Delete":
                    {
                        IPane pane = uiState.ActivePane;
                        toolState.Enabled = (pane != null) && pane.CanDelete;
                        break;
                    }
            }
        }

        /// <summary>
        /// ActivePane is read again here rather than relying on the enabled state set earlier, so
        /// if no pane is active at execution time the command silently does nothing.
        /// </summary>
        void IToolHandler.Execute(IToolState toolState, Object uiStateObj) {
            IUIState uiState = (IUIState)uiStateObj;
            switch (toolState.Id) {
                case "Edit.Copy":
                    {
                        IPane pane = uiState.ActivePane;
                        if (pane != null) {
                            // An ExternalException is shown to the user and swallowed; any other
                            // exception goes to ToolUtils.CheckException and is rethrown with its
                            // original stack only when that call returns false.
                            try {
                                pane.Copy();
                            } catch (ExternalException ex) {
                                uiState.ShowExceptionMessage(ex);
                            } catch (Exception ex) {
                                if (!ToolUtils.CheckException(uiState, ex)) {
                                    throw;
                                }
                            }
                        }
                        break;
                    }
                case "Edit.Paste":
                    {
                        IPane pane = uiState.ActivePane;
                        if (pane != null) {
                            try {
                                pane.Paste();
                            } catch (ExternalException ex) {
                                uiState.ShowExceptionMessage(ex);
                            } catch (Exception ex) {
                                if (!ToolUtils.CheckException(uiState, ex)) {
                                    throw;
                                }
                            }
                        }
                        break;
                    }
                case "Edit.Delete":
                    {
                        IPane pane = uiState.ActivePane;
                        if (pane != null) {
                            // Unlike Copy and Paste, Delete has no separate ExternalException
                            // branch, so every exception it raises goes through
                            // ToolUtils.CheckException.
                            try {
                                pane.Delete();
                            } catch (Exception ex) {
                                if (!ToolUtils.CheckException(uiState, ex)) {
                                    throw;
                                }
                            }
                        }
                        break;
                    }
            }
        }
    }
}

/*
 * Enables the Help menu and its Contents and About entries and runs their commands. Contents opens
 * the LibraryEditor.chm help file through the Windows Forms Help class, and About asks the UI
 * state to show its about box. Executing the Help id itself does nothing.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    /// <summary>
    /// Handler for Help menus
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class HelpToolHandler : IToolHandler
    {
        #region IToolHandler Implements
        void IToolHandler.SetState(ITool tool, object objUIState)
        {
            switch (tool.Id)
            {
                case ToolIds.Help:
                case ToolIds.Help_Contents:
                case ToolIds.Help_About:
                    tool.Enabled = true;
                    break;
            }
        }

        void IToolHandler.Execute(ITool tool, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;

            switch (tool.Id)
            {
                case ToolIds.Help_Contents:
                    ShowHelpContents();
                    break;

                case ToolIds.Help_About:
                    uiState.ShowAboutBox();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Show LibraryEditor help contents
        /// </summary>
        private static void ShowHelpContents()
        {
            string filePath = Utilities.GetHelpFilePath("LibraryEditor.chm");
            // A null path from GetHelpFilePath means no help file path was returned, so nothing is
            // shown.
            if (filePath != null)
            {
                try
                {
                    // An ArgumentException from ShowHelp is swallowed, so a bad help path shows
                    // nothing and raises no error.
                    Help.ShowHelp(null, filePath);
                }
                catch (ArgumentException)
                {
                }
            }
        }
    }
}

/*
 * Keeps the Find label and Find text box enabled only while a library is loaded, and empties the
 * Find box once no library is present. Find Next is enabled only when a library exists and the
 * first tool registered under the Find text box id holds non-empty text, so its state follows that
 * box's contents. Execute and every text-box event are empty, so no search runs from this handler.
 */
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    /// <summary>
    /// Handler for Find label, textbox, next button
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class FindToolHandler : IToolHandler, IToolTextBoxHandler
    {
        #region IToolHandler Implements
        void IToolHandler.SetState(ITool tool, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;

            switch (tool.Id)
            {
                case ToolIds.Find_Label_Find:
                    tool.Enabled = uiState.HasLibrary;
                    break;

                case ToolIds.Find_Find:
                    tool.Enabled = uiState.HasLibrary;
                    if (!uiState.HasLibrary)
                    {
                        // The tool may not be a text box; the as-cast then gives null and the
                        // clearing step is skipped.
                        ITextBox textBox = (tool as ITextBox);
                        if (textBox != null)
                        {
                            // Text is assigned only when the box holds something, so an already
                            // empty box is not written again.
                            if (!string.IsNullOrEmpty(textBox.Text))
                            {
                                textBox.Text = string.Empty;
                            }
                        }
                    }
                    break;

                case ToolIds.Find_Find_Next:
                    bool valid = false;
                    // GetTools returns an object; if it is not an ITool array, or the array is
                    // empty, valid stays false and Find Next is disabled.
                    ITool[] items = uiState.GetTools(ToolIds.Find_Find) as ITool[];
                    if (items != null && 0 < items.Length)
                    {
                        // Only the first tool found under the Find id is consulted for its text.
                        ITextBox textBox = (items[0] as ITextBox);
                        valid = uiState.HasLibrary && textBox != null && !string.IsNullOrEmpty(textBox.Text);
                    }
                    tool.Enabled = valid;
                    break;
            }
        }

        void IToolHandler.Execute(ITool tool, object uiState)
        {
        }
        #endregion

        #region IToolTextBoxHandler Implements
        void IToolTextBoxHandler.Enter(ITextBox textBox, object uiState)
        {
        }

        void IToolTextBoxHandler.KeyPress(ITextBox textBox, KeyPressEventArgs e, object uiState)
        {
        }

        void IToolTextBoxHandler.Leave(ITextBox textBox, object uiState)
        {
        }

        void IToolTextBoxHandler.TextChanged(ITextBox textBox, object uiState)
        {
        }
        #endregion
    }
}

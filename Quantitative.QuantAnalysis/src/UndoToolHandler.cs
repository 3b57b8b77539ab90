using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// Edit > Undo of the main window: undoes the last command of the UI state (an edit, a manual integration ...).
    /// </summary>
    public sealed class UndoToolHandler : IToolHandler
    {
        void IToolHandler.SetState(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = uiStateObj as IUIState;
            toolState.Enabled = null != uiState && uiState.CanUndo;
        }

        void IToolHandler.Execute(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = (IUIState)uiStateObj;
            try
            {
                uiState.Undo();
            }
            catch (System.Exception ex)
            {
                uiState.ShowExceptionMessage(ex);
            }
        }
    }
}

/*
 * Enables the compound table's Columns tool and, when that tool runs, opens the column dialog
 * through the main form's compound grid pane interface.
 */
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    public sealed class CompoundTableToolHandler : IToolHandler
    {
        void IToolHandler.SetState(ITool tool, object objUIState)
        {
            switch (tool.Id)
            {
                case "CompoundTable.Columns": tool.Enabled = true; break;
            }
        }
        void IToolHandler.Execute(ITool tool, object objUIState)
        {
            // The cast throws if the caller passes anything but an IUIState; unrecognised tool ids
            // are ignored.
            IUIState uistate = (IUIState)objUIState;

            switch (tool.Id)
            {
                case "CompoundTable.Columns": uistate.MainForm.CompoundGridPane.ShowColumnsDialog(); break;
            }
        }
    }   // class CompoundTableToolHandler
}   // namespace

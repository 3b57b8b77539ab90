/*
 * Enables the top-level View menu entry and nothing else. Execute is empty, so executing any id
 * through this handler does nothing.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    /// <summary>
    /// Handler for View menus including Explorer View Types
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class ViewToolHandler : IToolHandler
    {
        #region IToolHandler Implements
        void IToolHandler.SetState(ITool tool, object objUIState)
        {
            switch (tool.Id)
            {
                case ToolIds.View:
                    tool.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Empty, so selecting View performs no action here.
        /// </summary>
        void IToolHandler.Execute(ITool tool, object objUIState)
        {
        }
        #endregion
    }
}

/*
 * Maps metrics-plot toolbar commands, identified by tool Id strings, onto the metrics plot reached
 * through the UI state object the toolbar passes in. SetState refreshes each tool's enabled and
 * checked flags, and Execute carries out the command. Both methods ignore any Id they do not list.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// Handler for the Metrics Plot tools.
    /// </summary>
    public sealed class MetricsPlotToolHandler : IToolHandler
    {
        #region IToolHandler Members

        /// <override></override>
        void IToolHandler.SetState(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = uiStateObj as IUIState;
            switch (toolState.Id)
            {
                // Clear is enabled regardless of the plot's state.
                case "MetricsPlot.Clear":
                    toolState.Enabled = true;
                    break;
                case "MetricsPlot.AutoScale":
                    toolState.Enabled = uiState.MetricsPlot.CanAutoScale;
                    // The check mark is set only while the tool is enabled, so a disabled
                    // auto-scale button never shows as checked even when AutoScale is true. A tool
                    // that is not a check tool only gets its enabled flag.
                    ICheckToolState checkState = toolState as ICheckToolState;
                    if (null != checkState)
                        checkState.Checked = toolState.Enabled && uiState.MetricsPlot.AutoScale;
                    break;
                case "MetricsPlot.AutoScaleX":
                case "MetricsPlot.AutoScaleY":
                    toolState.Enabled = uiState.MetricsPlot.CanAutoScale;
                    break;
            }
        }

        /// <override></override>
        void IToolHandler.Execute(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = uiStateObj as IUIState;
            switch (toolState.Id)
            {
                case "MetricsPlot.Clear":
                    uiState.MetricsPlot.Clear();
                    break;
                case "MetricsPlot.AutoScale":
                    // Flips the flag that SetState reads back to draw the check mark.
                    uiState.MetricsPlot.AutoScale = !uiState.MetricsPlot.AutoScale;
                    break;
                case "MetricsPlot.AutoScaleX":
                    uiState.MetricsPlot.AutoScaleX();
                    break;
                case "MetricsPlot.AutoScaleY":
                    uiState.MetricsPlot.AutoScaleY();
                    break;
            }
        }
        #endregion
    }
}

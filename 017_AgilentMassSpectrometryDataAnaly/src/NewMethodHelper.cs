/*
 * Starts a new method under a wait cursor: it clears the method being edited, or enters editing if
 * none is open, then adds a target compound and expands the manual setup tasks group.
 */
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	internal sealed class NewMethodHelper
	{
		internal static bool Do(IUIState uiState)
		{
			using (new ShowWaitCursor())
			{
				return _Do(uiState);
			}
		}

		private static bool _Do(IUIState uiState)
		{
			if (uiState.EditingMethod)
			{
				// Only a dirty method triggers the save prompt; if that prompt returns false,
				// nothing is cleared and the caller gets false.
				if (uiState.EditMethodState.IsDirty && !SaveExitMethodHelper.AskSaveClose(uiState))
				{
					return false;
				}
				uiState.ExecuteCommand((IWin32Window)null, typeof(CmdMethodClear), new object[0]);
			}
			else
			{
				uiState.ExecuteCommand((IWin32Window)null, typeof(CmdStartMethodEditing), new object[0]);
			}

			uiState.ExecuteCommand((IWin32Window)null, typeof(CmdAddMethodTargetCompound), new object[0]);

			IExplorerBarGroup g = uiState.MethodTasksPane.GetGroup("Method.ManualSetupTasks");
			// If the group is not found, the expansion is skipped.
			if (g != null)
			{
				g.Expanded = true;
			}

			return true;
		}

		private NewMethodHelper()
		{
		}
	}
}

/*
 * Handles the Tools menu: SetState enables its items, Execute runs the chosen one, and Dropdown
 * rebuilds the script items each time the Actions popup opens. Script items get ids of the form
 * "Tools.Actions." plus the script's path, which Execute strips off again to find the file.
 * Scripts run asynchronously through the UI state; errors are traced, known ones are shown and
 * others are rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	public sealed class ToolsToolHandler : IToolHandler, IToolBeforeDropdownHandler
	{
		#region IToolHandler Members
		void IToolHandler.SetState(IToolState toolState, object uiStateObj)
		{
			IUIState uiState = uiStateObj as IUIState;
			// This method is called before CanHandle, but after HandleTool.
			switch (toolState.Id)
			{
				case "Tools":
				case "Tools." + "CustomAction":
				case "Tools." + "LaunchQual":
					// This tool is always available.
					toolState.Enabled = true;
					break;

				case "Tools." + "Actions":
					toolState.Enabled = true;
					// The first time, the handler passes itself to BeforeToolDropdown so its
					// Dropdown method can fill the popup; m_registerDropdown keeps this to once
					// per instance.
					if (!m_registerDropdown)
					{
						IPopupMenuToolState popupToolState = toolState as IPopupMenuToolState;
						if (popupToolState != null)
						{
							popupToolState.BeforeToolDropdown(this, true);
							m_registerDropdown = true;
						}
					}
					break;

				case "Tools." + "AuditTrail":
					// Only enable when auditing is on.
					toolState.Enabled = uiState.IsAuditTrailing;
					break;

				case "Tools." + "Options":
					toolState.Enabled = true;
					break;

				default:
					// Any id starting with Tools.Actions that is not listed above, including the
					// script items, is enabled.
					if (toolState.Id.IndexOf(("Tools." + "Actions")) == 0)
					{
						// This tool is always available.
						toolState.Enabled = true;
					}
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			IUIState uiState = (IUIState)uiStateObj;
			switch (toolState.Id)
			{
				case "Tools." + "CustomAction":
					ExecuteCustomAction(uiState);
					break;

				case "Tools." + "LaunchQual":
					new QualLauncher {UIState = uiState}.Launch();
					break;

				case "Tools." + "AuditTrail":
					uiState.ShowAuditTrailView();
					break;

				case "Tools." + "Options":
					uiState.MainFrame.ShowOptionsDialog();
					break;

				default:
					// For the id "Tools.Actions.d\s1", removing 13 + 1 characters for the prefix
					// and its dot leaves the path "d\s1".
					if (toolState.Id.IndexOf(("Tools." + "Actions") + '.') == 0)
					{
						string file = toolState.Id.Remove(0, ("Tools." + "Actions").Length + 1);
						RunScript(uiState, file);
					}
					break;
			}
		}
		#endregion

		#region IToolBeforeDropdownHandler Members
		void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
		{
			IUIState uiState = (IUIState)uiStateObj;
			IPopupMenuToolState popupState = toolState as IPopupMenuToolState;
			if (popupState == null) { return; }

			int i = 0;
			// Uses a manual index because removal shifts later items down; the index only moves
			// past items that are kept.
			while (i < popupState.Count)
			{
				IToolState state = popupState[i];
				if (state.Id.IndexOf("Tools." + "Actions") == 0)
				{
					// Remove all of the dynamic scripts since we re-enumerate them below.
					popupState.RemoveAt(i);
				}
				else
				{
					// Skip this non-dynamic script item.
					i++;
				}
			}

			string scriptDir = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.ScriptConfiguration.ScriptFolder;
			// The configured folder is made into a full path before scripts are listed from it.
			scriptDir = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.FileUtilities.GetFullPathName(scriptDir);

			using (Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ScriptFileCollection scriptFiles = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ScriptFileCollection(scriptDir))
			{
				scriptFiles.Initialize();
				IToolbarsManager toolbarsManager = uiState.ToolbarsManager;
				i = 0;
				foreach (Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ScriptFile scriptFile in scriptFiles)
				{
					// An existing tool with the same id is removed before RegisterButton, so every
					// opening can register the button again; scripts are inserted at the top in
					// enumeration order.
					string toolID = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", "Tools.Actions", scriptFile.PathName);
					if (toolbarsManager.ContainsTool(toolID))
					{
						// Remove the tool from the product since we re-add it below.
						toolbarsManager.RemoveTool(toolID);
					}
					toolbarsManager.RegisterButton(toolID, "Tools", scriptFile.Name, scriptFile.Name);
					popupState.Insert(toolID, i);
					i++;
				}

				// If there was at least 1 script then add a separator after the dynamic scripts.
				if (0 < i) { popupState.InsertSeparator(i); }
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Let the user specify a script file to execute.
		/// </summary>
		/// <param name="uiState">The uiState reference.</param>
		private static void ExecuteCustomAction(IUIState uiState)
		{
			string file;
			using (OpenFileDialog t = new OpenFileDialog())
			{
				string lastFileFolder = Configuration.UIConfiguration.LastFileFolder;
				// Starts in the last used folder only if it still exists, and saves the chosen
				// file's folder for next time. Cancelling returns without running anything.
				if (lastFileFolder != null && Directory.Exists(lastFileFolder)) {t.InitialDirectory = lastFileFolder;}
				if (DialogResult.OK != t.ShowDialog(uiState.MainFrame)) { return; }
				file = t.FileName;
				Configuration.UIConfiguration.LastFileFolder = Path.GetDirectoryName(file);
			}

			RunScript(uiState, file);
		}

		/// <summary>
		/// Completes the script started by RunScript, with the UI state passed back as the async
		/// state. An unhandled error calls ExceptionAbort and is then rethrown from the callback.
		/// </summary>
		private static void RunScriptAsyncCallback(IAsyncResult result)
		{
			IUIState uiState = (IUIState) result.AsyncState;
			try
			{
				uiState.EndRunScript(result);
			}
			catch (Exception exc)
			{
				Trace.WriteLineIf(ts.TraceError, exc, CatError);
				if (!ToolUtils.CheckException(uiState, exc))
				{
					uiState.ExceptionAbort(exc);
					throw;
				}
			}
		}

		/// <summary>
		/// Executes a script file.
		/// </summary>
		/// <param name="uiState">The uiState reference.</param>
		/// <param name="file">The file name to execute.</param>
		private static void RunScript(IUIState uiState, string file)
		{
			try
			{
				// The stream is disposed as soon as BeginRunScript returns, not when the script
				// ends.
				using (Stream script = new FileStream(file, FileMode.Open, FileAccess.Read))
				{
					uiState.BeginRunScript(script, RunScriptAsyncCallback, uiState);
				}
			}
			catch (IOException exc)
			{
				Trace.WriteLineIf(ts.TraceError, exc, CatError);
				uiState.ShowExceptionMessage(exc);
			}
			catch (ApplicationCommandException exc)
			{
				Trace.WriteLineIf(ts.TraceError, exc, CatError);
				uiState.ShowExceptionMessage(exc);
			}
			catch (Exception exc)
			{
				Trace.WriteLineIf(ts.TraceError, exc, CatError);
				throw;
			}
		}
		#endregion

		#region Private Fields
		private const string CatError = "[ERROR] ToolsToolHandler";
		/// <summary>
		/// Set once the Actions popup has been given this handler for its dropdown.
		/// </summary>
		private bool m_registerDropdown;
		#endregion
	}
}

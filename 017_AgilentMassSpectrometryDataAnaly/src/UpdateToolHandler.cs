/*
 * Handles the Update menu, whose items run per-compound update commands on the method being
 * edited. Each item lets the user pick method compounds through ToolUtils.SelectMethodCompounds,
 * then runs one command per compound inside a single command group under a wait cursor, stopping
 * at the first command that fails with a handled error. Shift retention time and average qualifier
 * ratios use their own dialogs so extra options can be read after the selection.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	public sealed class UpdateToolHandler : IToolHandler
	{
		#region IToolHandler Members
		void IToolHandler.SetState(IToolState toolState, object uiStateObj)
		{
			IUIState uiState = (IUIState)uiStateObj;
			// This method is called before CanHandle, but after HandleTool.
			switch (toolState.Id)
			{
				case "Update":
					// This tool is always available.
					toolState.Enabled = true;
					break;

				case "Update." + "RetentionTimes":
				case "Update." + "AverageRetentionTimes":
				case "Update." + "QualifierRatios":
				case "Update." + "ShiftRetentionTime":
				case "Update." + "MassAssignments":
					// Enabled only while a method is being edited.
					toolState.Enabled = uiState.EditingMethod;
					break;

				case "Update." + "AverageQualifierRatios":
					// Also needs a batch, since its command takes the current batch id.
					toolState.Enabled = uiState.HasBatch && uiState.EditingMethod;
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			IUIState uiState = (IUIState)uiStateObj;
			switch (toolState.Id)
			{
				case "Update." + "RetentionTimes":
					Execute(uiState, global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.Title_UpdateRetentionTime, null, 5120, typeof(CmdUpdateRetentionTime));
					break;

				case "Update." + "AverageRetentionTimes":
					Execute(uiState, global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.Title_AverageRetentionTime, null, 5121, typeof(CmdAverageRetentionTime));
					break;

				case "Update." + "QualifierRatios":
					Execute(uiState, global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.Title_UpdateQualifierRatios, null, 5122, typeof(CmdUpdateQualifierRatios));
					break;

				case "Update." + "MassAssignments":
					// Mass assignments list their own column set instead of the defaults.
					Execute(uiState, global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.Title_UpdateMassAssignments, new string[] { "CompoundName", "TimeSegment", "SelectedMZ", "MZExtractionWindowFilterLeft", "MZ", "MZExtractionWindowFilterRight" }, 5143, typeof(CmdUpdateMassAssignment));
					break;

				case "Update." + "ShiftRetentionTime":
					const int helpId = 5141;
					ISelectRowsDialog dlg = uiState.CreateShiftRetentionTimeDialog();
					short[] compoundIDs = ToolUtils.SelectMethodCompounds(dlg, uiState, Properties.Resources.Title_ShiftRetentionTime, null, false, helpId);
					if (compoundIDs == null) { break; }
					if (compoundIDs.Length == 0) { break; }

					// The same dialog that listed the compounds is read again for the shift
					// amounts the user entered.
					IShiftRetentionTimeDialog dlg2 = (IShiftRetentionTimeDialog)dlg;
					float absoluteShift = dlg2.AbsoluteShift;
					float relativeShift = dlg2.RelativeShift;

					try
					{
						uiState.BeginCommandGroup();
						using (new ShowWaitCursor())
						{
							for (int i = 0; i < compoundIDs.Length; i++)
							{
								// The relative shift is divided by 100, so an entry of 5 is passed
								// as 0.05. Returning on failure still ends the command group
								// through finally.
								if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdShiftRetentionTime), compoundIDs[i], absoluteShift, relativeShift / 100))
								{
									return;
								}
							}
						}
					}
					finally
					{
						uiState.EndCommandGroup();
					}
					break;

				case "Update." + "AverageQualifierRatios":
					const int helpId2 = 5140;
					IAverageQualifierRatiosDialog dlg3 = uiState.CreateAverageQualifierRatiosDialog();
					short[] compoundIDs2 = ToolUtils.SelectMethodCompounds((ISelectRowsDialog)dlg3, uiState, Properties.Resources.Title_AverageQualifierRatios, null, false, helpId2);
					if (compoundIDs2 == null) { break; }
					if (compoundIDs2.Length == 0) { break; }

					// Read after selection, from the dialog that listed the compounds.
					bool inclCals = dlg3.IncludesCalibrations;
					bool inclQCs = dlg3.IncludesQCs;

					try
					{
						uiState.BeginCommandGroup();
						using (new ShowWaitCursor())
						{
							for (int i = 0; i < compoundIDs2.Length; i++)
							{
								// Passes the current batch id, the compound, the short value -1
								// and the two include flags.
								if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdAverageQualifierRatios), uiState.CurrentBatchId, compoundIDs2[i], (short)-1, inclCals, inclQCs))
								{
									return;
								}
							}
						}
					}
					finally
					{
						uiState.EndCommandGroup();
					}
					break;
			}
		}
		/// <summary>
		/// Shared path for the simple update items: each selected compound gets one command of
		/// commandType with only its id as argument.
		/// </summary>
		private static void Execute(IUIState uiState, string title, string[] columns, int helpId, Type commandType)
		{
			short[] compoundIDs = ToolUtils.SelectMethodCompounds(uiState, title, columns, false, helpId);
			if (compoundIDs == null) { return; }
			if (compoundIDs.Length == 0) { return; }

			try
			{
				uiState.BeginCommandGroup();
				using (new ShowWaitCursor())
				{
					for (int i = 0; i < compoundIDs.Length; i++)
					{
						if (!ToolUtils.ExecuteCommand(uiState, commandType, compoundIDs[i]))
						{
							// A failed command stops the loop; finally still ends the command
							// group.
							break;
						}
					}
				}
			}
			finally
			{
				uiState.EndCommandGroup();
			}
		}
		#endregion
	}
}

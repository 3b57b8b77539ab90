using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Batch = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ShowWaitCursor;
using Properties = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	#region CalCurve Tool Handler implementation

	public sealed class CalCurveToolHandler : IToolHandler, IToolBeforeDropdownHandler
	{
		private delegate void ShowFitToLevelsMethod(IUIState state, Rectangle toolBounds);

		private const string		CatEnter = "[ENTER] CalCurveToolHandler";
		private const string		CatFinish = "[FINISH] CalCurveToolHandler";

		private bool				m_registerFit;
		private bool				m_registerOrigin;
		private bool				m_registerWeight;
		private bool				m_registerFitToLevels;

		#region IToolHandler Interface

		void IToolHandler.SetState(IToolState toolState, object uiStateObj)
		{
			IUIState state = (IUIState) uiStateObj;

			switch (toolState.Id)
			{
				case ToolIds.CalCurve_LabelFit :
				case ToolIds.CalCurve_LabelOrigin :
				case ToolIds.CalCurve_LabelWeight :
					// Only supported while there is a valid target compound.
					toolState.Enabled = (!state.EditingMethod && state.IsCurrentTargetCompoundValid);
					break;
				case ToolIds.CalCurve_ComboBoxFit :
					// The dropdown registration must happen only once per handler. The flag is
					// passed inverted and then set, so it stays true after the first SetState
					// call.
					SetStateComboBox(state, toolState, !m_registerFit, "CurveFit", typeof(CurveFitType));
					m_registerFit = true;
					break;
				case ToolIds.CalCurve_ComboBoxOrigin :
					SetStateComboBox(state, toolState, !m_registerOrigin, "CurveFitOrigin", typeof(CurveFitOrigin));
					m_registerOrigin = true;
					break;
				case ToolIds.CalCurve_ComboBoxWeight :
					SetStateComboBox(state, toolState, !m_registerWeight, "CurveFitWeight", typeof(CurveFitWeighting));
					m_registerWeight = true;
					break;
				case ToolIds.CalCurve_ISTD :
					ToolUtils.SetCheckToolState(toolState, state.HasBatch && !state.EditingMethod && state.HasIstd, state.CalCurvePane.ShowIstdResponses);
					break;
				case ToolIds.CalCurve_QC :
					ToolUtils.SetCheckToolState(toolState, state.HasBatch && !state.EditingMethod, state.CalCurvePane.ShowQC);
					break;
				case ToolIds.CalCurve_CC :
					ToolUtils.SetCheckToolState(toolState, state.HasBatch && !state.EditingMethod, state.CalCurvePane.ShowCC);
					break;
				case ToolIds.CalCurve_AutoScale :
					// AutoScale can only be enabled if CanAutoScale is true.
					ToolUtils.SetCheckToolState(toolState, state.CalCurvePane.CanAutoScale, state.CalCurvePane.AutoScale);
					break;
				case ToolIds.CalCurve_AutoScaleX :
				case ToolIds.CalCurve_AutoScaleY :
					// These commands can only be used if CanAutoScale is true.
					toolState.Enabled = state.CalCurvePane.CanAutoScale;
					break;
				case ToolIds.CalCurve_FitToLevels :
					toolState.Enabled = true;

					// Register to rebuild the popup menu before displaying it.
					IPopupMenuToolState popupMenuState = toolState as IPopupMenuToolState;

					// BeforeToolDropdown is registered only on the first pass. The flag is set
					// even when the state is not a popup menu state, so a later call never
					// registers.
					if ((null != popupMenuState) && !m_registerFitToLevels)
					{
						popupMenuState.BeforeToolDropdown(this, true);
					}
					m_registerFitToLevels = true;
					break;
				case ToolIds.CalCurve_DisableCorrespondingPoints :
					toolState.Enabled = state.CalCurvePane.CalibrationPointExists(state.CurrentSampleId);
					break;
				case ToolIds.CalCurve_Assistant :
					// Can't enable the assistant table unless there is a valid calibration sample.
					ToolUtils.SetCheckToolState(toolState, state.IsCurrentSampleValid, state.CalCurvePane.CurveFitAssistantTable.Visible);
					break;
				case ToolIds.CalCurve_AssistantConfidenceBand :
					ToolUtils.SetCheckToolState(toolState, state.CalCurvePane.CurveFitAssistantTable.Visible, state.CalCurvePane.AssistantConfidenceBandVisible);
					break;
				case ToolIds.CalCurve_AssistantAccept :
					toolState.Enabled = state.CalCurvePane.CanAcceptAssistantCurve;
					break;
				case ToolIds.CalCurve_RelativeConcentration :
					// Can only enable Relative Concentration mode if we are using an ISTD.
					ToolUtils.SetCheckToolState(toolState, state.HasIstd, state.CalCurvePane.ShowRelativeConcentration);
					break;
				case ToolIds.CalCurve_StandardDeviationBars :
					ToolUtils.SetCheckToolState(toolState, state.HasBatch, state.CalCurvePane.ShowStandardDeviationBars);
					break;
				case ToolIds.CalCurve_LogScaleX :
					ToolUtils.SetCheckToolState(toolState, true, state.CalCurvePane.IsLogScaleX);
					break;
				case ToolIds.CalCurve_LogScaleY :
					ToolUtils.SetCheckToolState(toolState, true, state.CalCurvePane.IsLogScaleY);
					break;
				case ToolIds.CalCurve_Properties :
					toolState.Enabled = true;
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			IUIState state = (IUIState) uiStateObj;

			switch (toolState.Id)
			{
				case ToolIds.CalCurve_ComboBoxFit :
					ExecuteComboBox(state, toolState, "CurveFit");
					break;
				case ToolIds.CalCurve_ComboBoxOrigin :
					ExecuteComboBox(state, toolState, "CurveFitOrigin");
					break;
				case ToolIds.CalCurve_ComboBoxWeight :
					ExecuteComboBox(state, toolState, "CurveFitWeight");
					break;
				case ToolIds.CalCurve_ISTD :
					state.CalCurvePane.ShowIstdResponses = !state.CalCurvePane.ShowIstdResponses;
					break;
				case ToolIds.CalCurve_QC :
					state.CalCurvePane.ShowQC = !state.CalCurvePane.ShowQC;
					break;
				case ToolIds.CalCurve_CC :
					state.CalCurvePane.ShowCC = !state.CalCurvePane.ShowCC;
					break;
				case ToolIds.CalCurve_AutoScale :
					state.CalCurvePane.AutoScale = !state.CalCurvePane.AutoScale;
					break;
				case ToolIds.CalCurve_AutoScaleX :
					state.CalCurvePane.AutoScaleX();
					break;
				case ToolIds.CalCurve_AutoScaleY :
					state.CalCurvePane.AutoScaleY();
					break;
				case ToolIds.CalCurve_DisableCorrespondingPoints :
					DisableCorrespondingPoints(state);
					break;
				case ToolIds.CalCurve_Assistant :
					state.CalCurvePane.CurveFitAssistantTable.Visible = !state.CalCurvePane.CurveFitAssistantTable.Visible;
					break;
				case ToolIds.CalCurve_AssistantConfidenceBand :
					state.CalCurvePane.AssistantConfidenceBandVisible = !state.CalCurvePane.AssistantConfidenceBandVisible;
					break;
				case ToolIds.CalCurve_AssistantAccept :
					using (Batch cursor = new Batch())
					{
						try
						{
							state.CalCurvePane.AcceptAssistantCurve();
						}
						catch (Exception e)
						{
							if (!ToolUtils.CheckException(state, e))
							{
								throw;
							}
						}
					}
					break;
				case ToolIds.CalCurve_RelativeConcentration :
					state.CalCurvePane.ShowRelativeConcentration = !state.CalCurvePane.ShowRelativeConcentration;
					break;
				case ToolIds.CalCurve_StandardDeviationBars :
					state.CalCurvePane.ShowStandardDeviationBars = !state.CalCurvePane.ShowStandardDeviationBars;
					break;
				case ToolIds.CalCurve_LogScaleX :
					state.CalCurvePane.IsLogScaleX = !state.CalCurvePane.IsLogScaleX;
					break;
				case ToolIds.CalCurve_LogScaleY :
					state.CalCurvePane.IsLogScaleY = !state.CalCurvePane.IsLogScaleY;
					break;
				case ToolIds.CalCurve_Properties :
					state.CalCurvePane.ShowPropertiesDialog();
					break;
			}
		}

		#endregion

		#region IToolBeforeDropdownHandler Interface

		void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
		{
			IUIState state = (IUIState) uiStateObj;

			switch (toolState.Id)
			{
				case ToolIds.CalCurve_ComboBoxFit :
					DropdownComboBox(state, toolState, "CurveFit", typeof(CurveFitType));
					break;
				case ToolIds.CalCurve_ComboBoxOrigin :
					DropdownComboBox(state, toolState, "CurveFitOrigin", typeof(CurveFitOrigin));
					break;
				case ToolIds.CalCurve_ComboBoxWeight :
					DropdownComboBox(state, toolState, "CurveFitWeight", typeof(CurveFitWeighting));
					break;
				case ToolIds.CalCurve_FitToLevels :
					DropdownFitToLevels(state, toolState);
					break;
			}
		}

		#endregion

		#region ComboBox Utility Methods

		private static bool SetSelectedItem(IUIState uiState, IComboBoxToolState comboBox, string columnName, Type enumType)
		{
			IDataRow[] targetCompoundRows =
				uiState.BatchDataSet.TargetCompoundTable.Select(
					String.Format(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3} AND {4}={5}",
					"BatchID", uiState.CurrentBatchId,
					"SampleID", uiState.CurrentSampleId,
					"CompoundID", uiState.CurrentCompoundId));
			// Exactly one target compound row must match; zero or several rows leave the selection
			// as it is and return false, so callers treat the value as unknown.
			if ((null != targetCompoundRows) && (1 == targetCompoundRows.Length))
			{
				IDataRow targetCompoundRow = targetCompoundRows[0];
				if (!targetCompoundRow.IsNull(columnName))
				{
					string columnValue = (string) targetCompoundRow[columnName];
					try
					{
						Enum enumValue = (Enum) System.Enum.Parse(enumType, columnValue);
						if (!enumValue.Equals(comboBox.SelectedItem))
						{
							// The stored value may not be in the list yet, for instance before the
							// first dropdown fills it. It is added on its own so that the
							// selection can still show it.
							if (0 > comboBox.IndexOf(enumValue))
							{
								string enumString = EnumUtils.LocalizeEnumString(enumValue);
								comboBox.AddItem(enumValue, enumString);
							}
							comboBox.SelectedItem = enumValue;
						}
						// Found the selected item.
						return true;
					}
					catch (ArgumentException)
					{
					}
				}
			}

			return false;
		}

		private void SetStateComboBox(IUIState uiState, IToolState toolState, bool registerPopup, string columnName,
			Type enumType)
		{
			// This only works with a combo box tool state.
			IComboBoxToolState comboBox = toolState as IComboBoxToolState;
			if (null == comboBox)
			{
				toolState.Enabled = false;
				return;
			}

			// Register for the dropdown event so we get a chance to rebuild the item list before dropping down.
			if (registerPopup)
			{
				comboBox.BeforeToolDropdown(this, true);
			}

			// Only supported while there is a valid target compound.
			comboBox.Enabled = (!uiState.EditingMethod && uiState.IsCurrentTargetCompoundValid);

			// Nothing else to do if the combo box is dropped down or executing.
			if (comboBox.IsDroppedDown || comboBox.Executing)
			{
				return;
			}

			// If the combobox is not currently enabled, blank it and return.
			if (!comboBox.Enabled)
			{
				if (0 < comboBox.ItemCount)
				{
					comboBox.ClearItems();
				}
				return;
			}

			// Select the proper item or blank if we couldn't find it.
			if (!SetSelectedItem(uiState, comboBox, columnName, enumType))
			{
				if (0 < comboBox.ItemCount)
				{
					comboBox.ClearItems();
				}
			}
		}

		private static void DropdownComboBox(IUIState uiState, IToolState toolState, string columnName, Type enumType)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "DropdownComboBox", CatEnter);

			// This only works with a combo box tool state.
			IComboBoxToolState comboBox = toolState as IComboBoxToolState;
			if (null == comboBox)
			{
				return;
			}

			// The list is rebuilt from every value of the enum, which drops any single item
			// SetSelectedItem added earlier. The selection is then re-established from the data
			// row.
			comboBox.ClearItems();

			foreach (Enum enumValue in System.Enum.GetValues(enumType))
			{
				string enumString = EnumUtils.LocalizeEnumString(enumValue);
				comboBox.AddItem(enumValue, enumString);
			}

			//
			// Use the current target compound's value to select the correct item.
			//
			SetSelectedItem(uiState, comboBox, columnName, enumType);

			Trace.WriteLineIf(ts.TraceVerbose, "DropdownComboBox", CatFinish);
		}

		private static void ExecuteComboBox(IUIState uiState, IToolState toolState, string columnName)
		{
			IComboBoxToolState comboBox = toolState as IComboBoxToolState;
			if (null == comboBox)
			{
				return;
			}

			object selectedItem = comboBox.SelectedItem;
			// Can't execute anything if nothing is selected.
			if (null == selectedItem)
			{
				return;
			}

			// Show wait cursor in case service is slow or combo selection invokes dialog.
			using (new Batch())
			{
				// The enum's name is passed as the column value, the same form SetSelectedItem
				// parses back with Enum.Parse.
				ToolUtils.ExecuteCommand(uiState, typeof(CmdSetTargetCompoundAttribute),
					uiState.CurrentBatchId, uiState.CurrentSampleId,
					uiState.CurrentCompoundId, columnName, selectedItem.ToString(), true);
			}
		}

		#endregion

		#region Fit To Levels Utility Methods

		private static void DropdownFitToLevels(IUIState uiState, IToolState toolState)
		{
			ShowFitToLevelsMethod method = new ShowFitToLevelsMethod(ShowFitToLevelsDialog);
			// The dialog is posted with BeginInvoke instead of shown inside the dropdown callback,
			// so the toolbar finishes its dropdown handling before a modal dialog blocks the
			// thread.
			uiState.SynchronizeInvoke.BeginInvoke(method, new object[] { uiState, toolState.Bounds });
		}

		private static void ShowFitToLevelsDialog(IUIState uiState, Rectangle toolBounds)
		{
			if (null == uiState)
			{
				return;
			}

			IBatchDataSet batch = uiState.BatchDataSet;

			//
			// Do we have a valid calibration ID?
			//
			StringBuilder selectFilter = new StringBuilder();
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3}",
				SchemaConsts.BatchBatchID, uiState.CurrentBatchId,
				SchemaConsts.BatchSampleID, uiState.CurrentSampleId);
			IDataRow[] batchRows = batch.BatchTable.Select(selectFilter.ToString());
			// The levels come from the sample's calibration reference sample. Without exactly one
			// batch row, or with no reference, there is nothing to offer.
			if (1 != batchRows.Length)
			{
				return;
			}
			if (batchRows[0].IsNull("CalibrationReferenceSampleID"))
			{
				return;
			}
			// The reference sample ID is read as a short, the same type as the batch and sample
			// IDs used in the filters.
			short calSampleId = (short) batchRows[0]["CalibrationReferenceSampleID"];

			//
			// Retrieve the levels of the current calibration sample from the specified batch and compound.
			//
			selectFilter = new StringBuilder();
			// Response-type calibration rows are excluded, so only the remaining calibration rows
			// supply level names.
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3} AND {4}={5} AND {6}<>'{7}'",
				SchemaConsts.CalibrationBatchID, uiState.CurrentBatchId,
				SchemaConsts.CalibrationSampleID, calSampleId,
				SchemaConsts.CalibrationCompoundID, uiState.CurrentCompoundId,
				"CalibrationType", CalibrationType.Relative_Response);

			StringBuilder orderBy = new StringBuilder();
			orderBy.AppendFormat(CultureInfo.InvariantCulture, "{0} ASC", SchemaConsts.CalibrationLevelConcentration);

			IDataRow[] calRows = batch.CalibrationTable.Select(selectFilter.ToString(), orderBy.ToString());

			//
			// Find the unique level names.
			//
			Dictionary<string, string>	levelNames = new Dictionary<string, string>();
			// The rows are ordered by level concentration, but the names are collected into a
			// Dictionary, and its key order is not guaranteed to follow that insertion order.
			// Duplicate names collapse into one entry, and null names are skipped.
			for (int i = 0; i < calRows.Length; i++)
			{
				object rowData = calRows[i][SchemaConsts.CalibrationLevelName];
				// Null forgiving cast.
				string levelName = rowData as string;
				if (null != levelName)
				{
					levelNames[levelName] = levelName;
				}
			}

			// Dispose of dialog when finished.
			using (FitToLevelsDialog fitDialog = new FitToLevelsDialog())
			{
				// The origin option is offered only when neither axis is logarithmic, where zero
				// can be plotted.
				fitDialog.ShowOrigin = (!uiState.CalCurvePane.IsLogScaleX && !uiState.CalCurvePane.IsLogScaleY);
				// The dialog opens just below the toolbar button that dropped it down.
				fitDialog.Location = new Point(toolBounds.Left, toolBounds.Bottom);
				fitDialog.SetLevelNames(levelNames.Keys);

				if (DialogResult.OK != fitDialog.ShowDialog(uiState.MainFrame))
				{
					return;
				}

				// Display the assistant curve.
				uiState.CalCurvePane.FitToLevels(fitDialog.GetSelectedLevelNames(), fitDialog.IsOriginSelected);
			}
		}

		#endregion

		#region Disable Corresponding Point Utility Methods

		private static void DisableCorrespondingPoints(IUIState uiState)
		{
			//
			// The user has selected the Disable Corresponding Points command from the Calibration tab. They will
			// next see a list of compounds they wish to disable calibration points from. The list is composed of all
			// rows matching the following criteria:
			//
			// Batch table rows must match the sample we are currently editing.
			// Calibration table rows must match the current batch and sample and data file name.
			// Calibration table rows must have an enabled level.
			// Non-ISTD Target compound rows must match the current batch and sample and have a matching calibration
			// row.
			//
			short batchId = uiState.CurrentBatchId;
			short sampleId = uiState.CurrentSampleId;
			// The calibration rows are matched to the current sample by its data file path.
			// Without a file name no calibration row can correspond, so the command does nothing.
			string dataFile = GetSampleDataFileName(uiState, batchId, sampleId);
			if (string.IsNullOrEmpty(dataFile))
			{
				return;
			}

			//
			// Use the sample to determine what calibration sample row to use for our checks.
			//
			IDataRow[] batchRows =
				uiState.BatchDataSet.BatchTable.Select(String.Format(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3}",
				"BatchID", batchId, "SampleID", sampleId));

			if ((null == batchRows) || (1 != batchRows.Length))
			{
				return;
			}
			IDataRow batchRow = batchRows[0];

			if (batchRow.IsNull("CalibrationReferenceSampleID"))
			{
				return;
			}
			short calSampleId = (short) batchRow["CalibrationReferenceSampleID"];

			// The compound list is drawn from the reference calibration sample (calSampleId), not
			// the current sample, because the target compounds are selected under that sample ID.
			short[] calCompoundIds =
				SelectCorrespondingCompounds(uiState, batchId, calSampleId, dataFile,
				Properties.Resources.Title_DisableCalibrationPoints, Properties.Resources.Label_SelectCompounds);
			if (null == calCompoundIds)
			{
				return;
			}
			// Cancelling the dialog also produces an empty array, which ends the command here.
			if (0 == calCompoundIds.Length)
			{
				return;
			}

			//
			// Build a list of all calibration row IDs to disable.
			//
			List<CalibrationRowId> disableCalRowIds = new List<CalibrationRowId>();
			for (int i = 0; i < calCompoundIds.Length; i++)
			{
				StringBuilder selectFilter = new StringBuilder();
				// Only levels that are still enabled are collected. Single quotes in the path are
				// doubled so the filter string literal stays valid.
				selectFilter.AppendFormat(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3} AND {4}={5} AND {6}='{7}' AND {8}=true",
					"BatchID", uiState.CurrentBatchId,
					"SampleID", calSampleId,
					"CompoundID", calCompoundIds[i],
					"CalibrationSTDPathName", dataFile.Replace("'", "''"),
					"LevelEnable");

				IDataRow[] calibrationRows = uiState.BatchDataSet.CalibrationTable.Select(selectFilter.ToString());
				if (null != calibrationRows)
				{
					for (int j = 0; j < calibrationRows.Length; j++)
					{
						disableCalRowIds.Add(new CalibrationRowId(
							(short) calibrationRows[j]["BatchID"],
							(short) calibrationRows[j]["SampleID"],
							(short) calibrationRows[j]["CompoundID"],
							(short) calibrationRows[j]["LevelID"]));
					}
				}
			}

			if (0 < disableCalRowIds.Count)
			{
				try
				{
					// All the attribute changes go into one command group, so they form a single
					// operation. The finally block closes the group even if a command throws or
					// stops early.
					uiState.BeginCommandGroup();

					// Show wait cursor in case setting values is slow.
					using (new Batch())
					{
						for (int i = 0; i < disableCalRowIds.Count; ++i)
						{
							CalibrationRowId calRowId = disableCalRowIds[i];
							if (!ToolUtils.ExecuteCommand(uiState, typeof(CmdSetCalibrationAttribute),
								calRowId.BatchId, calRowId.SampleId, calRowId.CompoundId, calRowId.LevelId,
								"LevelEnable", false, true))
							{
								// Execution stops at the first failed command. Changes already
								// made stay in the group, which is still ended by the finally
								// block.
								return;
							}
						}
					}
				}
				finally
				{
					uiState.EndCommandGroup();
				}
			}
		}

		private static string GetSampleDataFileName(IUIState uiState, short batchId, short sampleId)
		{
			IBatchDataSet batchDataSet = uiState.BatchDataSet;
			IDataRow[] rows =
				batchDataSet.BatchTable.Select(String.Format(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3}",
				"BatchID", batchId, "SampleID", sampleId));

			if ((null == rows) || (1 != rows.Length))
			{
				return null;
			}
			IDataRow row = rows[0];

			if (row.IsNull("DataFileName"))
			{
				return null;
			}

			return (string) row["DataFileName"];
		}

		private static short[] SelectCorrespondingCompounds(IUIState uiState, short batchId, short sampleId,
			string dataFile, string title, string label)
		{
			// Used for multiple queries.
			StringBuilder selectFilter;

			//
			// Select calibration compound IDs that match the batch of the current sample and corresponding
			// calibration sample and that match the currently selected data file.
			//
			selectFilter = new StringBuilder();
			// Only Sample-type, enabled calibration rows for this data file count. A compound
			// qualifies once it has at least one such row, and the dictionary removes duplicate
			// compound IDs.
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}",
				"BatchID", batchId);
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}={1}",
				"SampleID", sampleId);
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}='{1}'",
				"CalibrationType", CalibrationType.Sample);
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}='{1}'",
				"CalibrationSTDPathName", dataFile.Replace("'", "''"));
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}=true",
				"LevelEnable");

			IBatchDataSet batchDataSet = uiState.BatchDataSet;

			IDataRow[] calibrationRows = batchDataSet.CalibrationTable.Select(selectFilter.ToString());
			Dictionary<short, short> calCompoundIds = new Dictionary<short, short>();
			int i;
			if (null != calibrationRows)
			{
				for (i = 0; i < calibrationRows.Length; i++)
				{
					short calCompoundId = (short) calibrationRows[i]["CompoundID"];
					calCompoundIds[calCompoundId] = calCompoundId;
				}
			}

			//
			// Select from all non-ISTD target compound IDs that match the current batch and sample ID and have
			// a corresponding calibration curve.
			//
			selectFilter = new StringBuilder();
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}",
				"BatchID", batchId);
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}={1}",
				"SampleID", sampleId);
			// ISTD compounds are left out of the list, since the filter requires ISTDFlag not to
			// be true.
			selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}<>true",
				"ISTDFlag");

			StringBuilder compoundFilter = new StringBuilder();
			foreach (short compoundId in calCompoundIds.Keys)
			{
				if (0 < compoundFilter.Length)
				{
					compoundFilter.Append(" OR ");
				}
				compoundFilter.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}",
					"CompoundID", compoundId);
			}
			if (0 < compoundFilter.Length)
			{
				selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND ({0})",
					compoundFilter.ToString());
			}
			else	// no compounds. cannot include empty "( )" in sql statement.
			{
				// add a dummy, false statement
				selectFilter.AppendFormat(CultureInfo.InvariantCulture, " AND {0}=-1",
					"CompoundID");
			}

			//
			// Specify initial selection condition.
			//
			StringBuilder selectInitial = new StringBuilder();
			// The current compound is preselected when it is among the rows the filter admits.
			selectInitial.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}",
				"CompoundID", uiState.CurrentCompoundId);

			ISelectRowsDialog dlg = uiState.CreateSelectRowsDialog();
			dlg.Title = title;
			dlg.LabelText = label;
			dlg.MultipleSelection = true;
			dlg.MethodTable = false;
			dlg.Table = "TargetCompound";
			dlg.HelpId = 5118;
			dlg.RowFilter = selectFilter.ToString();
			dlg.InitialSelectionCondition = selectInitial.ToString();

			//
			// Retrieve the instrument type for the column listing.
			//
			InstrumentType instrumentType = uiState.InstrumentType;

			//
			// Build our column listing.
			//
			ToolUtils.AddTargetCompoundColumn(dlg, "CompoundName", instrumentType);
			ToolUtils.AddTargetCompoundColumn(dlg, "TimeSegment", instrumentType);
			ToolUtils.AddTargetCompoundColumn(dlg, "RetentionTime", instrumentType);
			ToolUtils.AddTargetCompoundColumn(dlg, "Transition", instrumentType);
			ToolUtils.AddTargetCompoundColumn(dlg, "ISTDFlag", instrumentType);
			ToolUtils.AddTargetCompoundColumn(dlg, "CompoundGroup", instrumentType);

			//
			// Show the dialog.
			//
			List<short> selectedIds = new List<short>();
			// Any result other than OK returns an empty array, never null.
			if (DialogResult.OK == dlg.ShowDialog())
			{
				for (i = 0; i < dlg.SelectionCount; i++)
				{
					IDataRow row = dlg.GetSelectedRow(i);
					selectedIds.Add((short) row["CompoundID"]);
				}
			}

			return selectedIds.ToArray();
		}


		#endregion
	}

	#endregion

}

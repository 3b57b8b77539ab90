/*
 * Static helpers the tool handlers use to run UI commands and let the user pick compounds. Command
 * runs go through CheckException, which shows security, audit trail and application command errors
 * and turns them into a false result, while any other error is rethrown. The compound pickers
 * build a row filter and an initial selection string, then pass a select rows dialog to
 * SelectCompounds, which fills in its settings and columns, shows it and reads back the chosen
 * CompoundID values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	internal sealed class ToolUtils
	{
		private ToolUtils() {}

		/// <summary>
		/// Returns false when the command threw an error that CheckException handles, whose message
		/// has then already been shown; any other exception propagates with its original stack.
		/// </summary>
		internal static bool ExecuteCommand(IUIState uiState, Type type, params object[] parameters)
		{
			try
			{
				uiState.ExecuteCommand(null, type, parameters);
				return true;
			}
			catch (Exception exc)
			{
				if (!CheckException(uiState, exc)) { throw; }
				return false;
			}
		}

		/// <summary>
		/// Same contract as ExecuteCommand, but the command runs through the progress dialog path
		/// of the UI state.
		/// </summary>
		internal static bool ExecuteCommandWithProgressDialog(IUIState uiState, Type type, params object[] parameters)
		{
			try
			{
				uiState.ExecuteCommandWithProgressDialog(type, parameters);
				return true;
			}
			catch (Exception exc)
			{
				if (!CheckException(uiState, exc)) { throw; }
				return false;
			}
		}

		internal static void SetCheckToolState(IToolState toolState, bool isEnabled, bool isChecked)
		{
			toolState.Enabled = isEnabled;
			ICheckToolState checkToolState = toolState as ICheckToolState;
			if (checkToolState != null)
			{
				// A tool that ends up disabled is never shown checked, whatever isChecked says.
				checkToolState.Checked = toolState.Enabled && isChecked;
			}
		}

		internal static bool CheckException(IUIState uiState, Exception exc)
		{
			// A null exception is treated as handled.
			if (exc == null) { return true; }

			Exception[] exceptions = Utilities.FindKnownExceptions(
				exc,
				new Type[] {
					typeof(SecurityException),
					typeof(AuditTrailException),
					typeof(ApplicationCommandException)
				}
			);
			// The error counts as handled when FindKnownExceptions returns any match for the three
			// listed types; the whole exception, not the match, is passed to ShowExceptionMessage.
			if (exceptions != null && 0 < exceptions.Length)
			{
				uiState.ShowExceptionMessage(exc);
				return true;
			}

			return false;
		}

		internal static IGrid GetActiveGrid(IUIState uiState)
		{
			IPane activePane = uiState.ActivePane;
			ICalCurvePane calCurvePane = activePane as ICalCurvePane;
			// For a calibration curve pane the curve fit assistant table is returned; any other
			// pane that is not an IGrid yields null.
			if (calCurvePane != null) { return calCurvePane.CurveFitAssistantTable; }
			return activePane as IGrid;
		}

		internal static short[] SelectBatchCompounds(IUIState uiState, string title, bool targetCompoundOnly, int helpId)
		{
			// Build a filter of target compounds for the current batch.
			StringBuilder batchCompounds = new StringBuilder();
			// With batch 3 and sample 7 this gives "BatchID=3 AND SampleID=7"; targetCompoundOnly
			// then appends " AND ISTDFlag <> true".
			batchCompounds.AppendFormat(
				System.Globalization.CultureInfo.InvariantCulture,
				"{0}={1} AND {2}={3}",
				"BatchID", uiState.CurrentBatchId,
				"SampleID", uiState.CurrentSampleId
			);
			if (targetCompoundOnly)
			{
				batchCompounds.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, " AND {0} <> true", "ISTDFlag");
			}
			// Set the initial selection to the current compound ID.
			StringBuilder currentCompound = new StringBuilder();
			currentCompound.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}={1}", "CompoundID", uiState.CurrentCompoundId);

			return SelectCompounds(uiState.CreateSelectRowsDialog(), uiState, title, null, false, helpId, batchCompounds.ToString(), currentCompound.ToString());
		}

		internal static short[] SelectMethodCompounds(IUIState uiState, string title, string[] columns, bool targetCompoundOnly, int helpId)
		{
			return SelectMethodCompounds(uiState.CreateSelectRowsDialog(), uiState, title, columns, targetCompoundOnly, helpId);
		}

		/// <summary>
		/// Takes the dialog from the caller so a specialised dialog, such as the shift retention
		/// time one, can be filled here and read again after selection.
		/// </summary>
		internal static short[] SelectMethodCompounds(ISelectRowsDialog dlg, IUIState uiState, string title, string[] columns, bool targetCompoundOnly, int helpId)
		{
			string rowFilter = string.Empty;
			if (targetCompoundOnly)
			{
				rowFilter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} <> true", "ISTDFlag");
			}

			StringBuilder selection = new StringBuilder();
			selection.AppendFormat(
				System.Globalization.CultureInfo.InvariantCulture,
				"{0} = {1}",
				"CompoundID", uiState.EditMethodState.CurrentTargetCompoundId
			);

			return SelectCompounds(dlg, uiState, title, columns, true, helpId, rowFilter, selection.ToString());
		}

		internal static short[] SelectMethodCompounds(IUIState uiState, string title, string[] columns, bool targetCompoundOnly, short excludeCompoundId, int helpId)
		{
			StringBuilder rowFilter = new StringBuilder();
			if (targetCompoundOnly)
			{
				rowFilter.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0} <> true", "ISTDFlag");
			}

			// The two conditions are joined only when the first exists: with excludeCompoundId 4
			// this gives "ISTDFlag <> true AND CompoundID <> 4", or just "CompoundID <> 4". No
			// initial selection is set.
			if (0 < rowFilter.Length) { rowFilter.Append(" AND "); }
			rowFilter.AppendFormat("{0} <> {1}", "CompoundID", excludeCompoundId);

			return SelectCompounds(uiState.CreateSelectRowsDialog(), uiState, title, columns, true, helpId, rowFilter.ToString(), null);
		}

		private static short[] SelectCompounds(ISelectRowsDialog dlg, IUIState uiState, string title, string[] columns, bool methodDataSet, int helpId, string rowFilter, string initialSelection)
		{
			dlg.Title = title;
			dlg.LabelText = Properties.Resources.Label_SelectCompounds;
			dlg.MultipleSelection = true;
			dlg.MethodTable = methodDataSet;
			dlg.Table = "TargetCompound";
			dlg.HelpId = helpId;
			dlg.RowFilter = rowFilter;
			dlg.InitialSelectionCondition = initialSelection;

			InstrumentType instrumentType = uiState.InstrumentType;

			// Default columns when the caller gives none; the fourth shows MZ for GC instruments
			// and Transition otherwise.
			if (columns == null)
			{
				columns = new string[] {
				"CompoundName",
				"TimeSegment",
				"RetentionTime",
				InstrumentType.Gc == instrumentType ? "MZ" : "Transition",
				"ISTDFlag",
				"CompoundGroup"
			};
			}

			int columnIndex;
			for (columnIndex = 0; columnIndex < columns.Length; columnIndex++)
			{
				// Columns hidden in the grid configuration for this instrument are also left out
				// of the dialog.
				if (Configuration.GridConfiguration.IsColumnHidden("FK_Batch_TargetCompound", columns[columnIndex], instrumentType))
				{
					continue;
				}

				AddTargetCompoundColumn(dlg, columns[columnIndex], instrumentType);
			}

			// Let the user select the compounds.
			List<short> compoundIDs = new List<short>();
			// A cancelled dialog gives an empty array, never null; each selected row's CompoundID
			// is unboxed as a short, so that column must hold short values.
			if (DialogResult.OK == dlg.ShowDialog())
			{
				for (int selectionIndex = 0; selectionIndex < dlg.SelectionCount; selectionIndex++)
				{
					IDataRow row = dlg.GetSelectedRow(selectionIndex);
					compoundIDs.Add((short)row["CompoundID"]);
				}
			}

			return compoundIDs.ToArray();
		}

		internal static void AddTargetCompoundColumn(ISelectRowsDialog dlg, string column, InstrumentType instrument)
		{
			// The column is added with its configured number format when one exists for this
			// instrument, otherwise with its caption alone.
			string columnNumberFormat = Configuration.NumberFormats.Exists(instrument, column) ?
				Configuration.NumberFormats.GetColumnNumberFormat(instrument, column) : null;
			string columnCaption = Configuration.WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, column, instrument);

			if (columnNumberFormat == null)
			{
				dlg.AddColumn(column, columnCaption);
				return;
			}

			dlg.AddColumn(column, columnCaption, columnNumberFormat);
		}

	}
}

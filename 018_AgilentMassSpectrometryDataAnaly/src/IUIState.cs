/*
 * Central UI state handed to add-ins and scripts. It runs commands by type, reaches each pane and
 * view by a typed property or by id, and reports the current batch, sample, compound and related
 * short ids. It also covers undo, navigation, recent batches, asynchronous script runs, dialog
 * factories, UI-thread invocation, compliance pre-commands, audit trail and command grouping.
 * IScriptInterface links back to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IUIState
		{
		/// <summary>
		/// The command is named by its Type, with arguments in a params array; the result comes
		/// back as an object.
		/// </summary>
		object ExecuteCommand(IWin32Window parent, Type commandType, params object[] parameters);
		/// <summary>
		/// Variant without a parent window that runs the command under a progress dialog.
		/// </summary>
		object ExecuteCommandWithProgressDialog(Type commandType, params object[] parameters);

		InstrumentType InstrumentType { get; }
		IMainFrame MainFrame { get; }
		IPane ActivePane { get; }
		IWorktablePane WorktablePane { get; }
		ISampleDataPane SampleDataPane { get; }
		IMetricsPlot MetricsPlot { get; }
		IChromSpecPane ChromSpecPane { get; }
		ICalCurvePane CalCurvePane { get; }
		IStatusBar StatusBar { get; }
		IMethodTablePane MethodTablePane { get; }
		IMethodTasksPane MethodTasksPane { get; }
		IMethodErrorListPane MethodErrorListPane { get; }
		ICompoundsAtAGlance CompoundsAtAGlanceView { get; }
		IEditMethodState EditMethodState { get; }
		IBatchDataSet BatchDataSet { get; }
		IMethodDataSet MethodDataSet { get; }

		/// <summary>
		/// String-keyed lookup alongside the typed pane properties above.
		/// </summary>
		IPane GetPane(String paneId);
		IToolbarsManager ToolbarsManager { get; }
		IScriptInterface ScriptInterface { get; }

		void ShowExceptionMessage(Exception ex);
		void ExceptionAbort(Exception ex);
		DialogResult ShowMessage(String message, String caption, MessageBoxButtons buttons, MessageBoxIcon icon);
		void CloseMainForm();

		bool HasBatch { get; }
		String BatchDirectory { get; }
		String BatchFileName { get; }
		bool IsBatchDirty { get; }
		/// <summary>
		/// Ids are short throughout; validity of the current sample and compound is reported by the
		/// flags below.
		/// </summary>
		short CurrentBatchId { get; }
		short CurrentSampleId { get; }
		short CurrentCompoundId { get; }
		short CurrentQualifierId { get; }
		short CurrentPeakId { get; }
		short CurrentLevelId { get; }
		bool IsCurrentSampleValid { get; }
		bool IsCurrentTargetCompoundValid { get; }
		bool HasIstd { get; }
		short CurrentIstdCompoundId { get; }
		String CurrentIstdCompoundName { get; }

		String[] GetRecentBatches();
		void ClearRecentBatches();
		/// <summary>
		/// A recent batch is added as a directory and file name, matching BatchDirectory and
		/// BatchFileName.
		/// </summary>
		void AddRecentBatch(String batchPath, String batchFile);

		bool CanUndo { get; }
		void Undo();
		bool CanRedo { get; }
		void Redo();

		void NavigateSample(short sampleId);
		void NavigateCompound(short compoundId);

		bool CanEditMethod { get; }
		bool EditingMethod { get; }

		void SaveGraphicsSettingsTo(String file);

		/// <summary>
		/// Begin/End asynchronous pattern: EndRunScript takes the IAsyncResult that BeginRunScript
		/// returned and yields the script's result.
		/// </summary>
		IAsyncResult BeginRunScript(Stream stream, AsyncCallback callback, Object asyncState);
		Object EndRunScript(IAsyncResult result);

		void ShowAboutBox();

		/// <summary>
		/// Factories for the dialog contracts; the two specialised dialogs both extend
		/// ISelectRowsDialog.
		/// </summary>
		ISelectRowsDialog CreateSelectRowsDialog();
		IShiftRetentionTimeDialog CreateShiftRetentionTimeDialog();
		IAverageQualifierRatiosDialog CreateAverageQualifierRatiosDialog();

		/// <summary>
		/// ISynchronizeInvoke lets callers on other threads check InvokeRequired and marshal calls
		/// with Invoke or BeginInvoke.
		/// </summary>
		ISynchronizeInvoke SynchronizeInvoke { get; }

		/// <summary>
		/// Returns a bool for the named command and action, taking a parent window for any UI it
		/// shows.
		/// </summary>
		bool PerformCompliancePreCommand(IWin32Window parent, String commandName, String action);
		bool IsAuditTrailing { get; }
		void ShowAuditTrailView();
		/// <summary>
		/// Exposed as a Begin and End pair.
		/// </summary>
		void BeginCommandGroup();
		void EndCommandGroup();

		/// <summary>
		/// String-to-string dictionary of named constants.
		/// </summary>
		IDictionary<string, string> Constants { get; }
		}
	}

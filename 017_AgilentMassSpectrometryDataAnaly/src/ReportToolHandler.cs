/*
 * Handles the report toolbar commands, enabling each one from the UI state and running it when
 * chosen. Execute dispatches on the tool id to open the queue viewer, export graphics settings
 * through a save dialog, or generate a report. Report generation first checks the batch state and
 * the compliance permission, then shows a simple dialog. From there it either queues a report task
 * directly or opens the advanced wizard, prefilled with the template and folder picked in the
 * dialog. Both paths build a PushReportTask from the batch location and instrument type, and in
 * single-sample mode they add samples taken from the worktable selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportWizard;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;


// This class definition provides some other tools in report toolbar group.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions {
	public sealed class ReportToolHandler : IToolHandler {
		/// <summary>
		/// Category string attached to every error written to the trace.
		/// </summary>
		private const string CatError = "[ERROR] ReportToolHandler";

		#region IToolHandler Members

		/// <summary>
		/// Report, ExportGraphicsSettings and QueueViewer are always enabled. Generate needs a
		/// loaded batch and no method being edited. Any other id is left as it was.
		/// </summary>
		void IToolHandler.SetState(IToolState toolState, object uiStateObj) {
			IUIState uiState = (IUIState)uiStateObj;
			switch (toolState.Id) {
			case "Report":
			case "Report.ExportGraphicsSettings":
			case "Report.QueueViewer":
				toolState.Enabled = true;
				break;
			case "Report.Generate":
				toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
				break;
			default:
				break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj) {
			IUIState uiState = (IUIState)uiStateObj;
			switch (toolState.Id) {
			case "Report.QueueViewer":
				try {
					MainForm.OpenViewer();
				} catch (Exception exc) {
					// Logs the failure and rethrows it, so the caller still sees the exception.
					Trace.WriteLineIf(ts.TraceError, exc, CatError);
					throw;
				}
				break;
			case "Report.Generate":
				ReportGenerate(uiState);
				break;
			case "Report.ExportGraphicsSettings":
				using (SaveFileDialog dlg = new SaveFileDialog()) {
					dlg.Filter = FileUtilities.GraphicsSettingsFileFilter;
					dlg.DefaultExt = FileUtilities.GraphicsSettingsFileExtension;
					string folder = Configuration.UIConfiguration.LastReportGraphicsSettingsFolder;
					// The remembered folder is used only if it still exists; otherwise the dialog
					// opens in its own default location.
					if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
						dlg.InitialDirectory = folder;
					// Cancelling leaves both the remembered folder and the settings file
					// untouched.
					if (DialogResult.OK != dlg.ShowDialog(uiState.MainFrame))
						return;
					// The folder is stored before saving, so it is remembered even if saving the
					// settings throws.
					Configuration.UIConfiguration.LastReportGraphicsSettingsFolder = Path.GetDirectoryName(dlg.FileName);
					uiState.SaveGraphicsSettingsTo(dlg.FileName);
				}
				break;
			default:
				break;
			}
		}
		#endregion

		private void ReportGenerate(IUIState uiState) {
			// The batch state is compared against the name of BatchState.Dirty. It is checked
			// before IsBatchDirty, so a batch that is both unanalyzed and unsaved gets the analyze
			// message.
			if (BatchState.Dirty.ToString() == uiState.BatchDataSet.BatchState) {
				uiState.ShowMessage(Resources.Msg_AnalyzeBeforeGenerateReport,
					null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			} else if (uiState.IsBatchDirty) {
				uiState.ShowMessage(Resources.Msg_SaveBatchBeforeReport,
					null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The permission check applies only when the compliance component is installed.
			if (uiState.ScriptInterface.Compliance.IsInstalled
				&& !uiState.ScriptInterface.Compliance.HasPermission("GenerateReport")) {
				uiState.ShowMessage(Resources.ErrMsg_NoPermissionToGenerateReport,
					null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			bool pushTask = false;
			bool showAdvanced = false;
			string template = null;
			string reportFolder = null;
			bool singleSample = false;
			bool showQueueViewer = false;

			using (SimpleReportDialog srd = new SimpleReportDialog()) {
				srd.ReportFolder = GenerateReportDialog.GenerateDefaultOutputDirectory(
					uiState.BatchDirectory, uiState.BatchFileName);
				// OK queues the task. Cancel with ShowAdvanced set opens the wizard instead. Any
				// other close does nothing.
				if (DialogResult.OK == srd.ShowDialog(uiState.MainFrame)) {
					pushTask = true;
					template = srd.Template;
					reportFolder = srd.ReportFolder;
					singleSample = srd.SingleSampleMode;
					showQueueViewer = srd.ShowQueueViewer;
				} else if (srd.ShowAdvanced) {
					template = srd.Template;
					reportFolder = srd.ReportFolder;
					showAdvanced = true;
				}
			}

			if (pushTask) {
				if (PushTask(uiState, template, reportFolder, singleSample)) {
					// The viewer opens only when the push succeeded.
					if (showQueueViewer)
						MainForm.OpenViewer();
				}
			} else if (showAdvanced) {
				ShowAdvancedDialog(uiState, template, reportFolder, singleSample);
			}
		}

		private static void GetSelectedSamples(IUIState uiState, List<ReportFilterItem> samples) {
			// Used as a set, so an ID selected in several rows is added only once.
			Dictionary<short, short> sampleIds = new Dictionary<short, short>();
			// Gets the selected rows in the worktable pane.
			IGridRow[] selectedRows = uiState.WorktablePane.GetSelectedRows();

			if (null != selectedRows && 0 < selectedRows.Length) {
				for (int i = 0; i < selectedRows.Length; i++) {
					// The cast requires the SampleID cell to hold a boxed short.
					short sampleId = (short)selectedRows[i]["SampleID"];
					sampleIds[sampleId] = sampleId;
				}
			} else {
				// For no selections, use the current SampleID.
				sampleIds[uiState.CurrentSampleId] = uiState.CurrentSampleId;
			}

			IDataTable batchTable = uiState.BatchDataSet.BatchTable;

			foreach (short sampleId in sampleIds.Keys) {
				IDataRow[] batchRows = batchTable.Select(
					string.Format(CultureInfo.InvariantCulture, "SampleID={0}", sampleId));
				// An ID that matches no row, or more than one row, in the batch table is skipped
				// silently.
				if (null != batchRows && 1 == batchRows.Length) {
					samples.Add(new ReportFilterItem(sampleId, (string)batchRows[0]["SampleName"]));
				}
			}
		}

		/// <summary>
		/// Returns false only after an IOException has been shown to the user. Any other exception
		/// is logged and rethrown.
		/// </summary>
		private static bool PushTask(IUIState uiState, string template, string reportFolder, bool singleSample) {
			string user = uiState.ScriptInterface.Compliance.User;
			// When compliance supplies no user name, the operating-system login name is used
			// instead.
			if (string.IsNullOrEmpty(user))
				user = Environment.UserName;

			PushReportTask pushTask = new PushReportTask();
			pushTask.OutputPath = reportFolder;
			pushTask.ReporterName = user;
			pushTask.GenerateReportResults = true;
			pushTask.BatchFolder = uiState.BatchDirectory;
			pushTask.BatchFile = uiState.BatchFileName;
			pushTask.GenerateGraphicsFiles = true;
			pushTask.LoadGraphicsSettings = false;
			pushTask.InstrumentType = uiState.InstrumentType;

			if (singleSample) {
				List<ReportFilterItem> samples = new List<ReportFilterItem>();
				GetSelectedSamples(uiState, samples);
				pushTask.SingleSampleReport = true;
				pushTask.Samples = samples;
			} else {
				pushTask.SingleSampleReport = false;
			}

			// Set destination
			ReportDestination destination = new ReportDestination();
			try {
				destination.Template = template;
				// For a template "Summary.docx", this gives the report file name "Summary.xlsx".
				string reportFileName = Path.GetFileNameWithoutExtension(template);
				reportFileName += ".xlsx";
				destination.ReportFileName = reportFileName;
				List<ReportDestination> destinations = new List<ReportDestination>();
				destinations.Add(destination);
				pushTask.Destinations = destinations;

				// The wait cursor is disposed when the block exits, even if PushTask throws.
				using (ShowWaitCursor cursor = new ShowWaitCursor()) {
					pushTask.PushTask();
				}
			} catch (IOException e) {
				Trace.WriteLineIf(ts.TraceError, e, CatError);
				uiState.ShowExceptionMessage(e);
				return false;
			} catch (Exception e) {
				Trace.WriteLineIf(ts.TraceError, e, CatError);
				throw;
			}
			return true;
		}

		private static void ShowAdvancedDialog(IUIState uiState, string template, string reportFolder, bool singleSampleReport) {
			using (GenerateReportWizard wizard = new GenerateReportWizard()) {
				PushReportTask pushTask = wizard.PushTask;
				pushTask.BatchFolder = uiState.BatchDirectory;
				pushTask.BatchFile = uiState.BatchFileName;
				pushTask.InstrumentType = uiState.InstrumentType;
				pushTask.GenerateReportResults = true;
				pushTask.OutputPath = reportFolder;
				// With no template chosen, the wizard keeps its own default destinations.
				if (!string.IsNullOrEmpty(template)) {
					try {
						ReportDestination destination = new ReportDestination();
						destination.Template = template;
						destination.ReportFileName = Path.GetFileNameWithoutExtension(template) + ".xlsx";
						pushTask.Destinations = new ReportDestination[] { destination };
					} catch { }
				}
				pushTask.SingleSampleReport = singleSampleReport;
				if (singleSampleReport) {
					List<ReportFilterItem> samples = new List<ReportFilterItem>();
					GetSelectedSamples(uiState, samples);
					pushTask.Samples = samples;
				}
				wizard.UIState = uiState;
				// The batch is fixed to the one currently open in the UI.
				wizard.EnableChoosingBatch = false;
				wizard.StartPosition = FormStartPosition.CenterParent;
				wizard.MinimizeBox = false;
				wizard.MaximizeBox = false;
				wizard.ShowInTaskbar = false;
				wizard.ShowIcon = false;
				wizard.QueueViewerButtonVisible = true;
				// The handler is static, so subscribing it keeps no reference to this handler
				// instance.
				wizard.QueueViewerButtonClick += QueueViewerButton_Click;
				wizard.ShowDialog(uiState.MainFrame);
			}
		}

		private static void QueueViewerButton_Click(object sender, EventArgs e) {
			MainForm.OpenViewer();
		}
	}
}

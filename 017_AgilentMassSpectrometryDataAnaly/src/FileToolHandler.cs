/*
 * Drives the File menu: enables or disables each File command from the current UI state, runs the
 * chosen command, and rebuilds the recent-batch entries each time the File menu drops down. Batch
 * commands go to helper classes and share one error pattern: IO and access errors are shown as
 * messages, and other errors go to ToolUtils.CheckException, which decides whether to rethrow.
 * Table export picks a file through a dialog and saves the choices to UIConfiguration. It then
 * writes the file under a progress dialog and can open the result. Graphics export, print and page
 * setup are handed to the active pane.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Utilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	sealed public class FileToolHandler : IToolHandler, IToolBeforeDropdownHandler
	{
		private const string CatVerbose = "[VERBOSE] FileToolHandler";
		private const string CatError = "[ERROR] FileToolHandler";
		/// <summary>
		/// Used twice: in the export dialog filter and as the extension added when an
		/// Excel-filtered name has none.
		/// </summary>
		private const string ExcelExt = "xlsx";
		#region IToolHandler Members

		/// <summary>
		/// Set once the File popup has this handler registered for its before-dropdown event, so
		/// repeated SetState calls do not register it again.
		/// </summary>
		private bool m_registerFilePopup = false;

		void IToolHandler.SetState(IToolState toolState, object uiStateObj)
		{
			var uiState = uiStateObj as IUIState;
			switch (toolState.Id)
			{
				case "File":
					toolState.Enabled = true;
					// Registration happens lazily on the first SetState for "File". If the tool
					// state is not a popup, the flag stays false and the next call tries again.
					if (!m_registerFilePopup)
					{
						var ps = toolState as IPopupMenuToolState;
						if (ps != null)
						{
							ps.BeforeToolDropdown(this, true);
							m_registerFilePopup = true;
						}
					}
					break;
				case "File.NewBatch":
				case "File.OpenBatch":
					toolState.Enabled = !uiState.EditingMethod;
					break;
				case "File.SaveBatch":
				case "File.SaveBatchAs":
				case "File.CloseBatch":
					// Batch-level commands need a loaded batch and are blocked while a method is
					// being edited.
					toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
					break;
				case "File.AddSamples":
					toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
					break;
				case "File.Exit":
					toolState.Enabled = true;
					break;
				case "File.Export":
					toolState.Enabled = true;
					break;
				case "File.Export.Table":
					// Table export is enabled only when a grid is active, the same lookup
					// ExportTable repeats at run time.
					toolState.Enabled = null != ToolUtils.GetActiveGrid(uiState);
					break;
				case "File.Export.Graphics":
					{
						var ppane = uiState.ActivePane as IPlotControlPane;
						toolState.Enabled = ppane != null && ppane.CanExport;
					}
					break;
				case "File.Print":
				case "File.PrintPreview":
				case "File.PageSetup":
					{
						var ppane = uiState.ActivePane;
						toolState.Enabled = ppane != null && ppane.CanPrint;
					}
					break;
				case "File.Properties":
					toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
					break;
				default:
					// Recent-batch tools are created dynamically with ids of the form
					// "File.RecentBatches.<path>", so they are matched by ordinal prefix rather
					// than by a fixed case.
					if (toolState.Id.IndexOf("File.RecentBatches", StringComparison.Ordinal) == 0)
					{
						toolState.Enabled = !uiState.EditingMethod;
					}
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			var uiState = uiStateObj as IUIState;
			switch (toolState.Id)
			{
				case "File.NewBatch":
					try { NewBatchHelper.Do(uiState); }
					catch (Exception ex)
					{
						// IO and access failures become a message box. Anything else is offered to
						// ToolUtils.CheckException and rethrown only if that returns false.
						if (Utilities.IsKnownException(ex, typeof(IOException), typeof(UnauthorizedAccessException)))
							uiState.ShowExceptionMessage(ex);
						else if(!ToolUtils.CheckException(uiState, ex)) throw;
					}
					break;
				case "File.OpenBatch":
					try { OpenBatchHelper.Do(uiState); }
					catch (Exception ex)
					{
						if (Utilities.IsKnownException(ex, typeof(IOException), typeof(UnauthorizedAccessException)))
							uiState.ShowExceptionMessage(ex);
						else if(!ToolUtils.CheckException(uiState, ex)) throw;
					}
					break;
				case "File.SaveBatch":
					try { SaveCloseBatchHelper.Save(uiState); }
					catch (Exception ex)
					{
						if (Utilities.IsKnownException(ex, typeof(IOException), typeof(UnauthorizedAccessException)))
							uiState.ShowExceptionMessage(ex);
						else if(!ToolUtils.CheckException(uiState, ex)) throw;
					}
					break;
				case "File.SaveBatchAs":
					try { SaveBatchAsHelper.Do(uiState); }
					catch (Exception ex)
					{
						if (Utilities.IsKnownException(ex, typeof(IOException), typeof(UnauthorizedAccessException)))
							uiState.ShowExceptionMessage(ex);
						else if(!ToolUtils.CheckException(uiState, ex)) throw;
					}
					break;
				case "File.CloseBatch":
					try { SaveCloseBatchHelper.AskSaveClose(uiState); }
					catch (Exception ex)
					{
						if (Utilities.IsKnownException(ex, typeof(IOException), typeof(UnauthorizedAccessException)))
							uiState.ShowExceptionMessage(ex);
						else if(!ToolUtils.CheckException(uiState, ex)) throw;
					}
					break;
				case "File.AddSamples":
					try { AddSamplesHelper.Do(uiState); }
					catch (Exception ex)
					{
						if (Utilities.IsKnownException(ex, typeof(IOException), typeof(UnauthorizedAccessException)))
							uiState.ShowExceptionMessage(ex);
						else if(!ToolUtils.CheckException(uiState, ex)) throw;
					}
					break;
				case "File.Exit":
					uiState.CloseMainForm();
					break;
				case "File.Export.Table":
					ExportTable(uiState);
					break;
				case "File.Export.Graphics":
					ExportGraphics(uiState);
					break;
				case "File.Print":
					Print(uiState);
					break;
				case "File.PrintPreview":
					{
						var ppane = uiState.ActivePane;
						if(ppane!=null) ppane.PrintPreview();
					}
					break;
				case "File.PageSetup":
					PageSetup(uiState);
					break;
				case "File.Properties":
					uiState.MainFrame.ShowBatchPropertiesDialog();
					break;
				default:
					// The full id is passed on because it carries the batch path after the prefix.
					if (toolState.Id.IndexOf("File.RecentBatches", StringComparison.Ordinal) == 0)
					{
						OpenRecentBatch(uiState, toolState.Id);
					}
					break;
			}
		}

		/// <summary>
		/// Printer-configuration and Win32 errors are logged and shown to the user. Any other
		/// exception is logged and rethrown unchanged.
		/// </summary>
		private static void Print(IUIState uiState)
		{
			var ppane = uiState.ActivePane;
			if (ppane == null) return;
			try
			{
				ppane.Print(true);
			}
			catch (System.Drawing.Printing.InvalidPrinterException pex)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, pex, CatError);
				uiState.ShowExceptionMessage(pex);
			}
			catch (Win32Exception wex)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceError, wex, CatError);
				uiState.ShowExceptionMessage(wex);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
				throw;
			}
		}

		/// <summary>
		/// Same error handling as Print, applied to the pane's page-setup dialog.
		/// </summary>
		private static void PageSetup(IUIState uiState)
		{
			var ppane = uiState.ActivePane;
			if (ppane == null) return;
			try
			{
				ppane.PageSetup();
			}
			catch (System.Drawing.Printing.InvalidPrinterException pex)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, pex, CatError);
				uiState.ShowExceptionMessage(pex);
			}
			catch (Win32Exception wex)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceError, wex, CatError);
				uiState.ShowExceptionMessage(wex);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
				throw;
			}
		}

		/// <summary>
		/// Called before the File popup opens. It removes the old recent-batch entries, then
		/// registers and inserts up to nine fresh ones from uiState.GetRecentBatches().
		/// </summary>
		void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
		{
			var popup = toolState as IPopupMenuToolState;
			var uiState = uiStateObj as IUIState;
			int index = popup.Count;
			// Walking backwards keeps the remaining indices valid while items are removed.
			for (int i = index - 1; 0 <= i; i--)
			{
				toolState = popup[i];
				if (toolState.Id.IndexOf("File.RecentBatches", StringComparison.Ordinal) == 0)
					popup.RemoveAt(i);
			}
			IToolbarsManager manager = uiState.ToolbarsManager;
			index = popup.Count;
			string[] recent = uiState.GetRecentBatches();
			int history = null != recent ? recent.Length : 0;
			// Capped at nine so each accelerator digit "&1" to "&9" stays a single character.
			if (9 < history) history = 9;
			for (int i = history - 1; 0 <= i; i--)
			{
				StringBuilder sbId = new StringBuilder();
				sbId.AppendFormat("{0}.{1}", "File.RecentBatches", recent[i]);
				string id = sbId.ToString();
				sbId = new StringBuilder();
				// The caption is "&n: path". Past 60 characters, the chars after the first 7 are
				// cut and "..." inserted. Example: an 80-char caption loses 20 chars at position
				// 7, keeping "&1: " plus three path chars, "...", and the last 53 chars (63 in
				// total).
				sbId.AppendFormat("&{0}: {1}", i + 1, recent[i]);
				int len = sbId.Length;
				if (60 < len)
				{
					sbId.Remove(7, len - 60);
					sbId.Insert(7, "...");
				}
				string caption = sbId.ToString();
				// A tool with the same id may survive from an earlier dropdown, so it is removed
				// before being registered again.
				if (manager.ContainsTool(id))
					manager.RemoveTool(id);
				manager.RegisterButton(id, "File", caption, id);
				// Every entry goes in at index-1, before the popup's last existing item. Because i
				// counts down, each insert pushes the earlier ones down, giving the order 1, 2,
				// ... up to that last item.
				popup.Insert(id, (index - 1));
				// Inserted after entry 1 at the same position, so the separator sits just above
				// the recent-batch block.
				if (0 == i)
					popup.InsertSeparator(index - 1);
			}
		}

		#endregion

		private static void OpenRecentBatch(IUIState uiState, string id)
		{
			// Recovers the path that Dropdown appended to the tool id. A bare prefix leaves an
			// empty string, which is logged and ignored.
			string path = id.Replace("File.RecentBatches.", string.Empty);
			if (null == path || 0 == path.Length)
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "OpenRecentBatch - invalid id: "+id, CatVerbose);
				return;
			}
			try
			{
				string folder = Path.GetDirectoryName(path);
				string name = Path.GetFileName(path);
                // A path with no directory part or no file name cannot be split into the folder
                // and name that OpenBatchHelper expects.
                if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(name))
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "OpenRecentBatch - invalid id: " + id, CatVerbose);
                    return;
                }

				string batchFilePath = FileUtilities.GetBatchFilePath( folder, name );
				// Missing batches get a stop message instead of an open attempt.
				if (!File.Exists(batchFilePath))
				{
                    uiState.ShowMessage(string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                        Properties.Resources.ErrMsg_BatchFileDoesNotExist, batchFilePath),
                        null, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
                OpenBatchHelper.Do( uiState, folder, name );
				// Recorded only after OpenBatchHelper.Do returns without throwing.
				UIConfiguration.LastBatchFolder = folder;
			}
			catch( Exception ex )
			{
				System.Diagnostics.Trace.WriteLineIf( ts.TraceError, ex, CatError );
				if( Utilities.IsKnownException( ex, typeof( IOException ), typeof( UnauthorizedAccessException ) ) )
					uiState.ShowExceptionMessage( ex );
				else if(!ToolUtils.CheckException(uiState, ex)) throw;
			}
		}

		#region ExportTable

		/// <summary>
		/// Collects file name, format and open-after-export choice from the dialog. It then runs
		/// the export under a wait cursor.
		/// </summary>
		private static void ExportTable( IUIState uiState )
		{
			IGrid grid = ToolUtils.GetActiveGrid( uiState );
			if( null == grid ) return;

			string filename;
			int filterIndex;
			bool openFile;
			using( ExportFileDialog dlg = new ExportFileDialog() )
			{
				StringBuilder sb = new StringBuilder();
				// Four filter entries in a fixed order: Excel, CSV, tab-delimited text, XML.
				// Filter indices 1 to 4 follow this order and drive the switches here and in the
				// export overload.
				sb.AppendFormat(System.Globalization.CultureInfo.CurrentUICulture,
					"{0} (*.{1})|*.{1}|{2} (*.csv)|*.csv|{3} (*.txt)|*.txt|{4} (*.xml)|*.xml",
					Properties.Resources.Label_ExcelFiles, ExcelExt,
					Properties.Resources.Label_CSVFiles,
					Properties.Resources.Label_TabDelimitedFiles,
					Properties.Resources.Label_XmlFiles);
				dlg.Title = Properties.Resources.Title_ExportTable;
				dlg.Filter = sb.ToString();
				dlg.FilterIndex = UIConfiguration.ExportFileFilterIndex;
				dlg.OpenFile = UIConfiguration.ExportFileOpenFile;
				string initialDir = UIConfiguration.LastFileFolder;
				// The remembered folder is used only if it still exists.
				if (null != initialDir && Directory.Exists(initialDir))
					dlg.InitialDir = initialDir;
				// On cancel nothing is stored or exported. On OK the folder, filter index and open
				// flag are stored to UIConfiguration before the export runs, so they persist even
				// if the export fails.
				if (!dlg.ShowDialog(uiState.MainFrame)) return;
				UIConfiguration.LastFileFolder = Path.GetDirectoryName(dlg.FileName);
				UIConfiguration.ExportFileFilterIndex = dlg.FilterIndex;
				UIConfiguration.ExportFileOpenFile = dlg.OpenFile;
				filename = dlg.FileName;
				filterIndex = dlg.FilterIndex;
				openFile = dlg.OpenFile;
				// The extension is added only when the name has none. For example, "results" with
				// filter 2 becomes "results.csv", while "results.dat" is kept as typed.
				if (string.IsNullOrEmpty(Path.GetExtension(filename)))
				{
					switch (filterIndex)
					{
						case 1: filename += "." + ExcelExt; break;
						case 2: filename += ".csv"; break;
						case 3: filename += ".txt"; break;
						case 4: filename += ".xml"; break;
					}
				}
			}

			using( ShowWaitCursor psWaitCursorDrivenByThisScope = new ShowWaitCursor() )
			{
				ExportTable(uiState, grid, filename, filterIndex, openFile);
			}
		}

		/// <summary>
		/// Runs the grid export inside a ProgressDialog. Expected failures are reported as
		/// messages. Other failures are rethrown as UIException after the dialog closes, and the
		/// file is opened with its associated program if requested.
		/// </summary>
		private static void ExportTable(IUIState state, IGrid grid, string filename, int filterindex, bool openfile)
		{
			Exception handlable = null;
			DoWorkEventHandler doWork = (sender, e) =>
				{
					try
					{
						// A filter index outside 1 to 4 writes nothing and raises no error.
						switch (filterindex)
						{
							case 1:
								grid.ExportToExcel(filename);
								break;
							case 2:
								grid.ExportToText(filename, ",");
								break;
							case 3:
								grid.ExportToText(filename, "\t");
								break;
							case 4:
								grid.ExportToXml(filename);
								break;
						}
					}
					catch (IOException ex)
					{
						System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
						// Expected errors are stored in the captured local instead of thrown, so
						// they can be shown after the progress dialog has closed.
						handlable = ex;
					}
					catch (UnauthorizedAccessException ex)
					{
						System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
						handlable = ex;
					}
					catch (ArgumentException ex)
					{
						System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
						handlable = ex;
					}
					catch(Win32Exception wex)
					{
						System.Diagnostics.Trace.WriteLineIf(ts.TraceError, wex, CatError);
						handlable = wex;
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
						throw;
					}
				};
			using (ProgressDialog pd = new ProgressDialog())
			{
				pd.UseWaitCursor = true;
				pd.Text = Properties.Resources.Title_ExportTable;
				pd.Message = Properties.Resources.Msg_ExportingTable;
				pd.Marquee = true;
				pd.DoWork += doWork;
				pd.ShowDialog(state.MainFrame);
				// Handled errors are checked first and end the method, so the file is not opened
				// after a failed export.
				if (null != handlable)
				{
					state.ShowExceptionMessage(handlable);
					return;
				}
				if (null != pd.Exception)
				{
					throw new UIException(pd.Exception.Message, pd.Exception);
				}
				if (openfile)
				{
					// Launching a process this way needs unmanaged-code permission. Demand throws
					// a SecurityException if the caller lacks it.
					System.Security.Permissions.SecurityPermission psperm = new System.Security.Permissions.SecurityPermission(
						System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
					psperm.Demand();
					System.Diagnostics.Process psProcess = new System.Diagnostics.Process();
					// The "open" verb makes the shell launch the file with its associated
					// application.
					psProcess.StartInfo.FileName = filename;
					psProcess.StartInfo.Verb = "open";
					try
					{
						psProcess.Start();
					}
					catch (Win32Exception wex)
					{
						System.Diagnostics.Trace.WriteLineIf(ts.TraceError, wex, CatError);
						state.ShowExceptionMessage(wex);
					}
				}
			}
		}

		#endregion
		/// <summary>
		/// Export parameters are loaded from configuration and edited in the pane's dialog. They
		/// are saved back only when the dialog returns OK, and then the export runs.
		/// </summary>
		private static void ExportGraphics(IUIState uiState)
		{
			IPlotControlPane ppane = uiState.ActivePane as IPlotControlPane;
			if (ppane == null) return;
			IExportPlotParameters par = ppane.CreateExportParameters();
			par.ReadFromConfiguration();
			if (DialogResult.OK == ppane.ShowExportDialog(par))
			{
				par.SaveToConfiguration();
				try
				{
					ppane.Export(par);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
					// Export errors are logged and offered to ToolUtils.CheckException, which
					// decides whether to rethrow.
					if (!ToolUtils.CheckException(uiState, ex)) throw;
				}
			}
		}
	}
}

/*
 * Creates a new quantitation method from acquired sample data, or appends to the method being
 * edited. The static Do builds a short-lived helper. Unless appending, the helper first offers to
 * save a method being edited. It then asks for the sample folder, and for library-search scans
 * also a library, using one of three dialogs chosen by the data type. Unless appending, it next
 * clears the current method or starts method editing, then converts the sample to indexed data and
 * runs the matching create or append command. The paths chosen in the dialogs are kept in fields
 * and carried into those later steps.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	/// <summary>
	/// Summary description for NewMethodFromAcquiredDataHelper.
	/// </summary>
	internal sealed class NewMethodFromAcquiredDataHelper : IDisposable
	{
		#region Internal types
		/// <summary>
		/// Chooses both the dialog AskSampleFolder shows and the branch NewMethod takes: MRM uses
		/// the acquisition import or append commands, while both scan kinds use the scan-data
		/// commands.
		/// </summary>
		internal enum DataType
		{
			MRM,
			Scan,
			ScanWithLibrarySearch
		}
		#endregion

		#region Trace Categories
		private const string CatError  = "[ERROR] NewMethodFromAcquiredDataHelper";
		private const string CatEnter  = "[ENTER] NewMethodFromAcquiredDataHelper";
		private const string CatFinish = "[FINISH] NewMethodFromAcquiredDataHelper";
		#endregion

		#region Private vars
		private IUIState m_uiState;
		private DataType m_type;
		/// <summary>
		/// Set from the dialog result, then passed to the converter and to every create or append
		/// command.
		/// </summary>
		private string m_sampleFolder;
		/// <summary>
		/// Only assigned in the library-search dialog branch; the plain Scan branch passes null in
		/// its place.
		/// </summary>
		private string m_libraryFile;
		/// <summary>
		/// When true, the save prompt and the clear/start-editing step are skipped, and the append
		/// titles and commands are used.
		/// </summary>
		private bool m_append;
		#endregion

		#region Interface
		/// <summary>
		/// Returns false if the user declines the save prompt or cancels the folder dialog, and
		/// true once the method commands have run; exceptions from NewMethod still propagate, after
		/// the using block disposes the helper.
		/// </summary>
		internal static bool Do(IUIState uiState, DataType type, bool append)
		{
			using (NewMethodFromAcquiredDataHelper helper = new NewMethodFromAcquiredDataHelper(uiState, type, append))
			{
				return helper.Do();
			}
		}
		#endregion

		#region Construction
		private NewMethodFromAcquiredDataHelper(IUIState uiState, DataType type, bool append)
		{
			m_uiState = uiState;
			m_type = type;
			m_append = append; 
		}

		~NewMethodFromAcquiredDataHelper()
		{
		}
		#endregion

		#region IDisposable implementation
		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
		}
		#endregion

		#region Work methods
		/// <summary>
		/// The save prompt comes before the folder dialog, and clearing comes only after a folder
		/// is chosen, so cancelling at either step leaves the current method untouched.
		/// </summary>
		private bool Do()
		{
			if (m_append == false)
			{
				if (m_uiState.EditingMethod)
				{
					if (false == SaveExitMethodHelper.AskSave(m_uiState))
					{
						return false;
					}
				}
			}

			// ask for folder/search library
			m_sampleFolder = this.AskSampleFolder();
			// Null means a dialog was cancelled; nothing has changed yet, so returning false needs
			// no undo.
			if (string.IsNullOrEmpty(m_sampleFolder))
				return false;

			if (m_append == false)
			{
				// new method requested: if we are editing a method, clear it; otherwise create a new one.
				if (m_uiState.EditingMethod)
				{
					// An editing session already exists, so it is cleared rather than started
					// again.
					m_uiState.ExecuteCommand(null, typeof(CmdMethodClear));
				}
				else
				{
					m_uiState.ExecuteCommand(null, typeof(CmdStartMethodEditing));
				}
			}

			// define new method
			NewMethod();
			return true;
		}

		/// <summary>
		/// Returns the chosen sample path, or null on cancel. The unmanaged-code permission demand
		/// comes before any dialog, so a caller without that permission gets a security exception
		/// before any UI appears.
		/// </summary>
		private string AskSampleFolder()
		{
			System.Security.Permissions.SecurityPermission sec = new System.Security.Permissions.SecurityPermission(
				System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

			sec.Demand();

			if (DataType.ScanWithLibrarySearch == m_type)
			{
				using (MethodFromScanWithLibSrchDialog newMethodDialog = new MethodFromScanWithLibSrchDialog())
				{
					newMethodDialog.Text = m_append ? ToolDefinitions.Properties.Resources.Title_AppendMethodFromAcquiredScanDataWithLibrarySearch : ToolDefinitions.Properties.Resources.Title_NewMethodFromAcquiredScanDataWithLibrarySearch;
					// The field is pre-filled with the last library used; on OK the chosen library
					// is stored back as the new default.
					newMethodDialog.LibraryPath = Configuration.UIConfiguration.LastLibraryPath;

					if (DialogResult.OK == newMethodDialog.ShowDialog(m_uiState.MainFrame))
					{
						Configuration.UIConfiguration.LastLibraryPath = newMethodDialog.LibraryPath;
						m_libraryFile = newMethodDialog.LibraryPath;

						return newMethodDialog.SamplePath;
					}
				}
			}
			else if (DataType.Scan == m_type)
			{
				using (MethodFromScanDialog newMethodFromScanDlg = new MethodFromScanDialog())
				{
					newMethodFromScanDlg.Text = m_append ? ToolDefinitions.Properties.Resources.Title_AppendMethodFromAcquiredScanData : ToolDefinitions.Properties.Resources.Title_NewMethodFromAcquiredScanData;
					if (DialogResult.OK == newMethodFromScanDlg.ShowDialog(m_uiState.MainFrame))
					{
						return newMethodFromScanDlg.SamplePath;
					}
				}
			}
			else
			{
				// The MRM case uses the generic directory picker, limited to one folder that must
				// already exist.
				using (SampleDirectoriesDialog folderDlg = new SampleDirectoriesDialog())
				{
					folderDlg.AllowMultiSelect = false;
					folderDlg.DirectoryMustExist = true;
					folderDlg.HelpFile = Utilities.HelpFilePath;
					folderDlg.HelpTopicId = (int)HelpId.GettingStartedUsingNet;
					folderDlg.Title = m_append ? ToolDefinitions.Properties.Resources.Title_AppendMethodFromAcquiredData :ToolDefinitions.Properties.Resources.Title_NewMethodFromAcquiredData;

					string lastFolder = Configuration.UIConfiguration.LastSampleFolder;
					if (lastFolder != null && Directory.Exists(lastFolder))
					{
						// The dialog opens at the parent of the last folder; for example, a last
						// folder of Data\Run1.d opens at Data.
						folderDlg.InitialDir = Path.GetDirectoryName(lastFolder);
					}
					if (folderDlg.ShowDialog(m_uiState.MainFrame))
					{
						// Because multiselect is off, Directories holds the single chosen folder,
						// which is remembered for next time.
						Configuration.UIConfiguration.LastSampleFolder = folderDlg.Directories;
						return folderDlg.Directories;
					}
				}
			}
			return null;
		}

		private void NewMethod()
		{
			switch (m_type)
			{
				case DataType.MRM:
				{
					// For MRM, _NewMethodFromMRM runs as the marquee progress dialog's DoWork
					// handler while the dialog is shown modally. Any exception the dialog captured
					// is rethrown as a UIException after it closes.
					using (Dialogs2.ProgressDialog progressDlg = new Dialogs2.ProgressDialog())
					{
						progressDlg.Marquee = true;
						progressDlg.Text = m_append ? ToolDefinitions.Properties.Resources.AppendMethod_Title 
							: ToolDefinitions.Properties.Resources.NewMethod_Title;
						progressDlg.Message  = m_append ? ToolDefinitions.Properties.Resources.AppendMethod_Label 
							: ToolDefinitions.Properties.Resources.NewMethod_Label;
						progressDlg.DoWork += 
							new DoWorkEventHandler(_NewMethodFromMRM);
						progressDlg.ShowDialog(m_uiState.MainFrame);						
						if (progressDlg.Exception != null)
						{
							throw new UIUtils.UIException(progressDlg.Exception.Message, progressDlg.Exception);
						}
					}
				}
				break;

				case DataType.Scan:
				{
					// For scan data, conversion runs on the UI thread under a wait cursor, before
					// the command runs under its own progress dialog.
					using (new UIUtils.ShowWaitCursor())
					{
						this.ConvertSample();
					}
					if (m_append)
					{
						// The append command takes a folder and a library slot, given null here;
						// the create command below takes only the folder.
						ToolUtils.ExecuteCommandWithProgressDialog(
							m_uiState, typeof(CmdAppendMethodFromScanData), new object[] { m_sampleFolder, null });
					}
					else
					{
						ToolUtils.ExecuteCommandWithProgressDialog(
							m_uiState, typeof(CmdCreateMethodFromScanData), new object[] { m_sampleFolder });
					}
						
				}
				break;

				case DataType.ScanWithLibrarySearch:
				{
					using (new UIUtils.ShowWaitCursor())
					{
						this.ConvertSample();
					}
					if (m_append)
					{
						ToolUtils.ExecuteCommandWithProgressDialog(
							m_uiState, typeof(CmdAppendMethodFromScanData), new object[] { m_sampleFolder, m_libraryFile });
					}
					else
					{
						ToolUtils.ExecuteCommandWithProgressDialog(
							m_uiState, typeof(CmdCreateMethodFromScanData), new object[] { m_sampleFolder, m_libraryFile });
					}
					
					// After a library-search method is built, the method table is switched to the
					// curve-fit task mode.
					m_uiState.MethodTablePane.TaskMode = MethodEditTaskMode.CurveFit;
				}
				break;
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Converts the acquired data in the chosen folder to indexed data before any method
		/// command reads it.
		/// </summary>
		private void ConvertSample()
		{
			IndexedDataConverter converter = new IndexedDataConverter(m_sampleFolder, false);
			converter.Convert();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Both conversion and the import or append command run here, with the progress dialog
		/// passed as owner window when it is an IWin32Window. Errors are traced and rethrown so the
		/// progress dialog can report them back to NewMethod.
		/// </summary>
		private void _NewMethodFromMRM(object sender, DoWorkEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceEnterFinish, "_NewMethod", CatEnter);
			try
			{
				ConvertSample();
				if (m_append)
				{
					m_uiState.ExecuteCommand(sender as IWin32Window, typeof(CmdAppendMethodFromAcquisition), new object[]{ m_sampleFolder});
				}
				else
				{
					m_uiState.ExecuteCommand(sender as IWin32Window, typeof(CmdImportMethodFromAcquisition), new object[]{ m_sampleFolder});
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				throw;
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceEnterFinish, "_NewMethod", CatFinish);
			}
		}

		#endregion
	}
}

/*
 * Opens an existing method, either from a method file or from a batch, in place of any method
 * being edited. The static Do creates a short-lived helper. The helper offers to save a method
 * that has unsaved changes, then shows a batch dialog or a file dialog depending on fromBatch.
 * Open then clears the current method or starts editing, and runs the import command through
 * _OpenMethod inside a marquee progress dialog; an exception raised there is rethrown as a
 * UIException. The chosen paths are kept in fields for the worker handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Properties =Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	/// <summary>
	/// Summary description for OpenMethodHelper.
	/// </summary>
	internal class OpenMethodHelper : IDisposable
	{
		// Trace strings
		private const string CatError = "[ERROR] OpenMethodHelper";
		private const string CatEnter = "[ENTER] OpenMethodHelper";
		private const string CatFinish= "[FINISH] OpenMethodHelper";

		private IUIState m_uiState;
		/// <summary>
		/// Fixed at construction. It selects both the dialog and the import command, so the batch
		/// fields are only set when it is true and m_methodFile only when it is false.
		/// </summary>
		private bool m_fromBatch;
		private string m_batchFolder;
		private string m_batchFile;
		private string m_methodFile;	

		#region Interface
		/// <summary>
		/// Returns false if the save prompt is declined or the dialog is cancelled, and true after
		/// the import has run.
		/// </summary>
		internal static bool Do(IUIState uiState, bool fromBatch)
		{
			using (OpenMethodHelper helper = new OpenMethodHelper(uiState, fromBatch))
			{
				return helper.Do();
			}
		}
		#endregion

		#region Construction
		private OpenMethodHelper(IUIState uiState, bool fromBatch)
		{
			m_uiState = uiState;
			m_fromBatch = fromBatch;
		}

		~OpenMethodHelper()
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
		private bool Do()
		{
			// The save prompt appears only when the edited method has unsaved changes.
			if (m_uiState.EditingMethod)
			{
				if (m_uiState.EditMethodState.IsDirty)
				{
					if (false == SaveExitMethodHelper.AskSave(m_uiState))
					{
						return false;
					}
				}
			}

			return m_fromBatch ? OpenFromBatch() : OpenFromFile();
		}

		private bool OpenFromBatch()
		{
			System.Security.Permissions.SecurityPermission sec = new System.Security.Permissions.SecurityPermission(
				System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

			// The unmanaged-code permission is demanded before the batch dialog is shown.
			sec.Demand();

			using (BatchFileDialog newMethodDialog = new BatchFileDialog(BatchFileDialogMode.Open))
			{
				newMethodDialog.Title = Properties.Resources.Title_OpenMethodFromExistingBatch;
				newMethodDialog.HelpId = (int)HelpId.LoadingExistingBatch;
				if (false == newMethodDialog.ShowDialog(m_uiState.MainFrame))
					return false;

				m_batchFolder = newMethodDialog.BatchFolder;
				m_batchFile = newMethodDialog.BatchFile;
			}

			this.Open();
			return true;
		}

		/// <summary>
		/// A shared method-file picker that returns the chosen path, or null on cancel. It starts
		/// in the last method folder if that folder still exists, and on OK it records the chosen
		/// file's directory as the new last folder. ControlHelpMap ties the help topic to the
		/// dialog while it is open.
		/// </summary>
		internal static string OpenHelpFileDialog(IWin32Window parent)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				using (new UIUtils.ControlHelpMap(dlg, (int)HelpId.LoadingExistingMethod))
				{
					dlg.Filter = UIUtils.FileUtilities.MethodFileFilter;
					dlg.DefaultExt = UIUtils.FileUtilities.MethodFileExtension;
					dlg.Title = Properties.Resources.Title_OpenMethod;
					dlg.ShowHelp = true;
					string methodFolder = Configuration.UIConfiguration.LastMethodFolder;
					if (false == string.IsNullOrEmpty(methodFolder) && Directory.Exists(methodFolder))
					{
						dlg.InitialDirectory = methodFolder;
					}

					if (DialogResult.OK != dlg.ShowDialog(parent))
						return null;

					Configuration.UIConfiguration.LastMethodFolder = Path.GetDirectoryName(dlg.FileName);

					return dlg.FileName;
				}
			}
		}

		private bool OpenFromFile()
		{
			string methodFile = OpenHelpFileDialog(m_uiState.MainFrame);
			if (methodFile == null)
				return false;
			m_methodFile = methodFile;

			this.Open();
			return true;
		}

		/// <summary>
		/// Clearing or starting edit mode happens before the import, so the imported method fills
		/// an empty editing session.
		/// </summary>
		private void Open()
		{
			if (m_uiState.EditingMethod)
			{
				m_uiState.ExecuteCommand(null, typeof(CmdMethodClear));
			}
			else
			{
				m_uiState.ExecuteCommand(null, typeof(CmdStartMethodEditing));
			}

			using (Dialogs2.ProgressDialog progressDlg = new Dialogs2.ProgressDialog())
			{
				progressDlg.Marquee = true;
				progressDlg.Text = Properties.Resources.OpenMethod_Title;
				progressDlg.Message  = Properties.Resources.OpenMethod_Label ;
				progressDlg.DoWork += new DoWorkEventHandler(this._OpenMethod);
				progressDlg.ShowDialog(m_uiState.MainFrame);
				if (progressDlg.Exception != null)
				{
					throw new UIException(progressDlg.Exception.Message, progressDlg.Exception);
				}
			}
		}


		/// <summary>
		/// Worker handler for the progress dialog. The sender is used as the parent window, and
		/// errors are traced and rethrown so Open can wrap them in a UIException.
		/// </summary>
		private void _OpenMethod(object sender, DoWorkEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceEnterFinish, "OpenMethod", CatEnter);
			try
			{
				IWin32Window parent = sender as IWin32Window;
				if (m_fromBatch)
				{
					m_uiState.ExecuteCommand(parent, typeof(CmdImportMethodFromBatch), new object[]{ m_batchFolder, m_batchFile});
				}
				else
				{
					m_uiState.ExecuteCommand(parent, typeof(CmdImportMethodFromFile), new object[]{ m_methodFile});
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				throw;
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceEnterFinish, "OpenMethod", CatFinish);
			}
		}
		#endregion
	}
}

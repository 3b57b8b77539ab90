/*
 * Shows the signal types dialog centred beneath a toolbar combo box. Show records the combo's
 * bounds, closes its dropdown, and posts _Show through SynchronizeInvoke. _Show builds the dialog
 * from the UI state, keeps it within the screen horizontally, shows it modally and finally
 * disposes the helper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    #region class ShowSignalTypesDialogHelper
    /// <summary>
	/// Summary description for ShowSignalTypesDialogHelper.
	/// </summary>
	internal sealed class ShowSignalTypesDialogHelper : IDisposable
	{
		#region interface
		internal static void Show(IUIState uiState, IComboBoxToolState comboBox)
		{
			ShowSignalTypesDialogHelper helper = new ShowSignalTypesDialogHelper(uiState, comboBox);
			comboBox.CloseDropdown();
			helper.Show();
		}
		#endregion

		#region Construction
		private ShowSignalTypesDialogHelper(IUIState uiState, IComboBoxToolState comboBox)
		{
			m_uiState = uiState;
			// Only the bounds are kept; the combo itself is not referenced after construction.
			m_bounds = comboBox.Bounds;

		}

		~ShowSignalTypesDialogHelper()
		{
			Dispose(false);
		}
		#endregion

		#region IDisposable implementation
		public void Dispose()
		{
			Dispose(true); 
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The UI state reference is cleared only on the Dispose path; the finalizer path does
		/// nothing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_uiState = null;
			}
		}
		#endregion


		#region Private methods
		private void Show()
		{
			m_uiState.SynchronizeInvoke.BeginInvoke(new EventHandler(_Show), new object[2]);
		}

		private void _Show(object sender, System.EventArgs e)
		{
			using (SignalTypesDialog dlg = new SignalTypesDialog(m_uiState))
			{
				// Uses the same placement as the sample filter helper, Left + Width/2 -
				// dlg.Width/2 with integer division, with the top edge at the combo's bottom.
				dlg.Location = new Point(m_bounds.Left + m_bounds.Width/2 - dlg.Width/2,
					m_bounds.Bottom);
				Screen screen = Screen.FromRectangle(m_bounds);
				if (screen != null)
				{
					if (dlg.Left < screen.Bounds.Left)
					{
						dlg.Left = screen.Bounds.Left;
					}
					if (dlg.Right > screen.Bounds.Right)
					{
						dlg.Left = screen.Bounds.Right - dlg.Width;
					}
				}
			
				dlg.ShowDialog(m_uiState.MainFrame);
			}
            // Runs after the using block has disposed the dialog, and leaves m_uiState null.
            Dispose();
		}
		#endregion

		#region Private vars
		private IUIState m_uiState;
		private Rectangle m_bounds;
		#endregion
	}
    #endregion
}

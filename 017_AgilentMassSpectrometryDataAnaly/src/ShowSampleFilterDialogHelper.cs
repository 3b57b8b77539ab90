/*
 * Shows a sample-type or sample-group filter dialog beneath a toolbar combo box. Each entry point
 * empties and closes the combo's dropdown, prepares the dialog, and hands it to a helper. The
 * helper posts _Show through the UI state's SynchronizeInvoke, so the modal dialog opens after the
 * current toolbar event returns. _Show positions the dialog, shows it, then disposes the helper,
 * which also disposes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    #region class ShowSampleFilterDialogHelper
    /// <summary>
	/// Summary description for ShowSampleFilterDialogHelper.
	/// </summary>
	internal sealed class ShowSampleFilterDialogHelper: IDisposable
	{
		#region interface
		internal static void ShowSampleType(IUIState uiState, IToolState toolState)
		{
			IComboBoxToolState ddbt = toolState as IComboBoxToolState;
			// Tool states that are not combo boxes are ignored.
			if (null == ddbt)
				return;

			// The dropdown is emptied and closed so the filter dialog appears in its place.
			ddbt.ClearItems();
			ddbt.CloseDropdown();

			SampleTypeFilterDialog dlg = new SampleTypeFilterDialog();
			dlg.InitializeItems(uiState.WorktablePane);

			// No variable keeps the helper after Show; it owns the dialog until _Show disposes
			// both.
			ShowSampleFilterDialogHelper helper = new ShowSampleFilterDialogHelper(uiState, ddbt.Bounds, dlg);

			helper.Show();
		}

		internal static void ShowSampleGroup(IUIState uiState, IToolState toolState)
		{
			IComboBoxToolState ddbt = toolState as IComboBoxToolState;
			if (null== ddbt)
				return;

			ddbt.ClearItems();
			ddbt.CloseDropdown();

			SampleGroupFilterDialog dlg = new SampleGroupFilterDialog();
			dlg.InitializeItems(uiState);

			ShowSampleFilterDialogHelper helper = new ShowSampleFilterDialogHelper(uiState, ddbt.Bounds, dlg);

			helper.Show();
		}
		#endregion

		#region Construction
		private ShowSampleFilterDialogHelper(IUIState uiState, Rectangle bounds, Form dialog)
		{
			m_uiState = uiState;
			m_bounds = bounds;
			m_dialog = dialog;
		}

		~ShowSampleFilterDialogHelper()
		{
		}
		#endregion

		#region IDisposable implementation
		public void Dispose()
		{
			if (null != m_dialog)
			{
				m_dialog.Dispose();
				m_dialog = null;
			}
			System.GC.SuppressFinalize(this);
		}
		#endregion

		#region Private methods

		private void Show()
		{
			// The two null array entries supply the sender and e arguments of the EventHandler.
			m_uiState.SynchronizeInvoke.BeginInvoke(new EventHandler(_Show), new object[2]);
		}

		private void _Show(object sender, System.EventArgs e)
		{
			// Centres the dialog under the combo and places it just below. For example, Left 100,
			// Width 80 and a dialog width of 200 give x = 100 + 40 - 100 = 40.
			m_dialog.Location = new Point(m_bounds.Left + m_bounds.Width/2 - m_dialog.Width/2,
				m_bounds.Bottom);
			Screen screen = Screen.FromRectangle(m_bounds);
			if (screen != null)
			{
				// Keeps the dialog within the screen horizontally; if the dialog is wider than the
				// screen, the right-edge check runs last and wins.
				if (m_dialog.Left < screen.Bounds.Left)
				{
					m_dialog.Left = screen.Bounds.Left;
				}
				if (m_dialog.Right > screen.Bounds.Right)
				{
					m_dialog.Left = screen.Bounds.Right - m_dialog.Width;
				}
			}
			
			m_dialog.ShowDialog(m_uiState.MainFrame);
            // Runs after the modal dialog closes and disposes the dialog along with the helper.
            Dispose();
		}
		#endregion

		#region Private vars
		private IUIState m_uiState;
		private Rectangle m_bounds;
		private Form m_dialog;
		#endregion
	}
    #endregion
}

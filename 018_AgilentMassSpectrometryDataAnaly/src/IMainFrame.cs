/*
 * Main window contract: toolbars by id, layouts saved to and loaded from streams, reset or set by
 * an int pattern, a pane maximized by key, and help, properties, options and outlier navigator
 * dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMainFrame : IWin32Window
		{
		String[] GetToolbarIds();
		IToolbar GetToolbar(String id);

		/// <summary>
		/// Layouts travel through a caller-supplied Stream, so the caller chooses the storage.
		/// </summary>
		void LoadLayout(Stream stream);
		void SaveLayout(Stream stream);
		void ResetLayout();
		void Layout(int pattern);
		/// <summary>
		/// Panes are named by a string key here.
		/// </summary>
		void MaximizePane(String paneKey);

		void ShowHelpContents();
		void ShowHelpIndex();
		void ShowHelpSearch();

		void ShowHelpQuantitationDataSet();
		void ShowBatchPropertiesDialog();
		void ShowOptionsDialog();

		void ShowOutlierNavigator();
		}
	}

/*
 * Base for the pane interfaces in this namespace, directly or through IPlotControlPane:
 * visibility, activation, toolbars by id, and clipboard and print actions.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IPane
		{
		bool Visible { get; set; }
		void Activate();

		String[] GetToolbarIds();
		IToolbar GetToolbar(String id);

		bool CanCopy { get; }
		void Copy();

		bool CanDelete { get; }
		void Delete();

		bool CanPaste { get; }
		void Paste();

		/// <summary>
		/// CanPrint is the only flag given for the three print methods.
		/// </summary>
		bool CanPrint { get; }
		void PageSetup();
		void PrintPreview();
		void Print(bool displayDialog);
		}
	}

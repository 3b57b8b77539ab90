/*
 * Window contract for a view that lays out many plot panes in rows and columns per page. It covers
 * toolbars, clipboard, printing, axis linking, freezing panes, fitting and auto-scaling,
 * review-item navigation, manual integration and peak zeroing. SetupGraphics sets the layout and
 * display options in one call, and the read-only properties after it report the values currently
 * in effect.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ICompoundsAtAGlance : IWin32Window
		{
		/// <summary>
		/// Raised when the view's window is created; the view is also an IWin32Window, so it can
		/// serve as a dialog owner.
		/// </summary>
		event EventHandler WindowCreated;
		IToolbarsManager ToolbarsManager { get; }
		/// <summary>
		/// Toolbars are looked up by pane id and toolbar id, unlike the single-id lookup on panes.
		/// </summary>
		IToolbar GetToolbar(string paneId, string id);

		void Show();
		void Close();

		bool HasData { get; }

		bool CanCopy { get; }
		bool CanCopyPage { get; }
		void Copy();
		void CopyPage();

		void ShowSetupGraphicsDialog();

		/// <summary>
		/// Page dimensions are read-only here; rows and columns change together through
		/// SetPaneDimension.
		/// </summary>
		int NumPaneRowsPerPage { get; }
		int NumPaneColumnsPerPage { get; }
		void SetPaneDimension(int rows, int columns);

		/// <summary>
		/// Nullable, so it can report that there is no current item, unlike the plain int
		/// ReviewItemCount.
		/// </summary>
		Nullable<int> CurrentReviewItemIndex { get; }
		int ReviewItemCount { get; }
		bool HasPreviousReviewItem { get; }
		bool HasNextReviewItem { get; }
		/// <summary>
		/// Returns review items as strings; MoveReviewItem takes an int index into the same
		/// sequence.
		/// </summary>
		String[] GetReviewItems();
		void MovePreviousReviewItem();
		void MoveNextReviewItem();
		void MoveReviewItem(int index);

		bool LinkXAxes { get; set; }
		bool LinkYAxes { get; set; }
		/// <summary>
		/// Link flags come in per-axis pairs, with separate settings for linking all axes.
		/// </summary>
		bool LinkAllXAxes { get; set; }
		bool LinkAllYAxes { get; set; }

		/// <summary>
		/// Each freeze action has its own Can flag, while UnfreezePanes undoes the freeze.
		/// </summary>
		bool CanFreezePanes { get; }
		void FreezePanes();
		bool CanUnfreezePanes { get; }
		void UnfreezePanes();
		bool CanFreezeRows { get; }
		void FreezeRows();
		bool CanFreezeColumns { get; }
		void FreezeColumns();

		bool CanFitToCalibrationLevel { get; }
		void FitToPeak();
		/// <summary>
		/// A single bool argument chooses the level; there is no separate method per level.
		/// </summary>
		void FitToCalibrationLevel(bool lowest);

		bool CanAutoScale { get; }
		void AutoScale();
		void AutoScaleAllPanes();

		bool ShowBaselines { get; set; }
		bool FillPeaks { get; set; }
		bool Normalize { get; set; }

		void PrintPreview();
		void Print();
		void PageSetup();

		bool CanManualIntegrate { get; }
		bool CanNavigateBag { get; }
		void NavigateBag();
		void ManualIntegrate();

		/// <summary>
		/// The four Nullable&lt;bool&gt; arguments can each be passed as null, unlike wrapRows,
		/// which must be true or false.
		/// </summary>
		void SetupGraphics(string samplesFilter, string samplesOrder, string compoundsFilter, string compoundsOrder, String organizeRows, String overlay, String reviewMode, bool wrapRows, Nullable<bool> baselines, Nullable<bool> fillPeaks, Nullable<bool> normalize, Nullable<bool> uncertainty);
		/// <summary>
		/// These read-only properties mirror the string and flag arguments of SetupGraphics.
		/// </summary>
		string OrganizeRows { get; }
		string Overlay { get; }
		string ReviewMode { get; }
		bool WrapRows { get; }
		bool Uncertainty { get; }

		void ShowExceptionMessage(Exception ex);
		/// <summary>
		/// Returns the DialogResult of the button the user chose, as selected by the buttons
		/// argument.
		/// </summary>
		DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

		bool CanZeroPeakSelectedPanes { get; }
		/// <summary>
		/// Acts on the selected panes, with availability given by CanZeroPeakSelectedPanes.
		/// </summary>
		void ZeroPeakSelectedPanes();

		void ShowPropertiesDialog();

		void ShowHelpContents();
		void ShowHelpIndex();
		void ShowHelpSearch();
		}
	}

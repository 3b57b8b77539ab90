/*
 * Sample data plot pane: row count, chromatogram anchoring, spectrum panes, target creation and
 * library search, normalization and per-signal display. Signals go through ISignalInfo objects
 * obtained from this pane.
 */
using System.Drawing;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ISampleDataPane : IPlotControlPane
		{
		/// <summary>
		/// Row limit held as a short.
		/// </summary>
		short MaxNumVisibleRows { get; set; }

		bool AnchorChromatogram { get; set; }

		bool HasSpectrumPanes { get; }
		void ClearSpectrumPanes();

		bool CanCreateNewTargetCompound { get; }
		void CreateNewTargetCompound();
		bool CanCreateNewTargetQualifier { get; }
		void CreateNewTargetQualifier();
		bool CanSearchLibrary { get; }
		void SearchLibrary();
		bool CanFindCompounds { get; }
		void FindCompounds();
		bool CanExtractSpectrum { get; }
		void ExtractSpectrum();

		NormalizeType NormalizeType { get; set; }
		/// <summary>
		/// Read-only capability that goes with the settable NormalizeType.
		/// </summary>
		bool CanNormalizeEachX { get; }

		/// <summary>
		/// Available and displayed signals are separate lists; DisplaySignal and HideSignal move a
		/// signal between them.
		/// </summary>
		ISignalInfo[] GetAvailableSignals();
		ISignalInfo[] GetDisplayedSignals();
		/// <summary>
		/// Gives the plot color for one signal.
		/// </summary>
		Color GetSignalColor(ISignalInfo signal);
		void DisplaySignal(ISignalInfo signal);
		void HideSignal(ISignalInfo signal);

		bool ShowTic { get; set; }
		bool ShowCurrentCompound { get; set; }
		bool OverlayTargetCompounds { get; set; }
		bool OverlayIstdCompounds { get; set; }

		void ShowPropertiesDialog();
		}
	}

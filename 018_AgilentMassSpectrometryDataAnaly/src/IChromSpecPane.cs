/*
 * Chromatogram and spectrum plot pane built on IPlotControlPane: a settable X-axis unit, many
 * display toggles, manual integration and peak zeroing, fitting to a peak or a calibration level,
 * and integration setup dialogs. Most actions sit beside a read-only Can flag that reports whether
 * they are available.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IChromSpecPane : IPlotControlPane
		{
		/// <summary>
		/// X-axis unit of the chromatogram, typed by the shared DataUnit enumeration.
		/// </summary>
		DataUnit ChromatogramXUnit { get; set; }

		bool CanManualIntegrate { get; }
		bool CanZeroPeak { get; }
		/// <summary>
		/// Read-only, so in this contract the mode changes only through EnterManualIntegrationMode
		/// and ExitManualIntegrationMode.
		/// </summary>
		bool ManualIntegrateMode { get; }

		bool ShowChromatogram { get; set; }
		bool ShowIstd { get; set; }
		bool ShowSpectrum { get; set; }
		bool ShowQualifiers { get; set; }
		bool ShowBaselines { get; set; }
		/// <summary>
		/// Capability flag for the settable ShowDeconvolutedComponents toggle that follows.
		/// </summary>
		bool CanShowDeconvolutedComponents { get; }
		bool ShowDeconvolutedComponents { get; set; }
		bool FillPeaks { get; set; }
		bool ShowBaselineCalculationPoints { get; set; }
		bool ShowQualifierAnnotations { get; set; }
		bool NormalizeQualifiers { get; set; }
		bool ShowUncertaintyBand { get; set; }

		void EnterManualIntegrationMode();
		void ExitManualIntegrationMode();
		bool CanClearManualIntegration { get; }
		void ClearManualIntegration();

		void ShowPeakLabelsDialog();

		/// <summary>
		/// Unlike the compounds-at-a-glance view, fitting here is held as settable flags rather
		/// than one-shot calls.
		/// </summary>
		bool CanFitToPeak { get; }
		bool FitToPeak { get; set; }
		/// <summary>
		/// One availability flag covers both the lowest-level and highest-level fit flags.
		/// </summary>
		bool CanFitToCalibrationLevel { get; }
		bool FitToLowestLevel { get; set; }
		bool FitToHighestLevel { get; set; }

		void ZeroPeak();

		void ShowPropertiesDialog();

		bool CanShowIntegrationSetupDialog { get; }
		void ShowIntegrationSetupDialog();

		/// <summary>
		/// Paired with RestoreIntegrationSetup in the same query-then-act form as the other Can
		/// members.
		/// </summary>
		bool CanRestoreIntegrationSetup { get; }
		void RestoreIntegrationSetup();
		}
	}

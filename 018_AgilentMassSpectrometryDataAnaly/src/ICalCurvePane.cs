/*
 * Calibration-curve plot pane built on IPlotControlPane, adding a curve-fit assistant table,
 * display toggles, log-scale axes and fitting to named levels.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ICalCurvePane : IPlotControlPane
		{
		ICurveFitAssistantTable CurveFitAssistantTable { get; }

		bool AssistantConfidenceBandVisible { get; set; }

		bool ShowIstdResponses { get; set; }
		bool ShowQC { get; set; }
		bool ShowCC { get; set; }
		bool ShowRelativeConcentration { get; set; }
		bool ShowStandardDeviationBars { get; set; }

		/// <summary>
		/// Read-only flag exposed beside AcceptAssistantCurve so a caller can query availability
		/// before calling it.
		/// </summary>
		bool CanAcceptAssistantCurve { get; }
		void AcceptAssistantCurve();
		bool CalibrationPointExists(short sampleId);
		/// <summary>
		/// levelNames accepts any enumerable of level names; whether the origin is included is
		/// passed as a separate flag.
		/// </summary>
		void FitToLevels(IEnumerable<string> levelNames, bool includesOrigin);

		bool IsLogScaleX { get; set; }
		bool IsLogScaleY { get; set; }

		void ShowPropertiesDialog();
		}
	}

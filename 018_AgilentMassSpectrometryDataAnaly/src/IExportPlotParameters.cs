/*
 * Mutable plot-export settings: file path, pane scope, fit type, zoom, page size and
 * System.Drawing image format.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IExportPlotParameters
		{
		string FilePath { get; set; }
		bool AllPanes { get; set; }
		PrintPlotFitType FitType { get; set; }
		float Zoom { get; set; }
		SizeF PageSize { get; set; }
		ImageFormat ImageFormat { get; set; }

		/// <summary>
		/// Load and save counterparts that move these settings to and from configuration.
		/// </summary>
		void ReadFromConfiguration();
		void SaveToConfiguration();
		}
	}

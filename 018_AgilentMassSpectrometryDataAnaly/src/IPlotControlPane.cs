/*
 * Plot pane base: CreateExportParameters makes the object that both ShowExportDialog and Export
 * take, and auto-scaling is offered as a flag plus per-axis calls.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IPlotControlPane : IPane
		{
		IExportPlotParameters CreateExportParameters();

		bool CanExport { get; }
		DialogResult ShowExportDialog(IExportPlotParameters parameters);
		void Export(IExportPlotParameters parameters);

		bool CanAutoScale { get; }
		bool AutoScale { get; set; }
		void AutoScaleX();
		void AutoScaleY();
		}
	}

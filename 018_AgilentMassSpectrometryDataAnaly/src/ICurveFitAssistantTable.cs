/*
 * IGrid column, sort and export operations plus a settable Visible flag for the assistant table.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ICurveFitAssistantTable : IGrid
		{
		bool Visible { get; set; }
		}
	}

/*
 * Status bar contract exposing only a settable visibility flag.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IStatusBar
		{
		bool Visible { get; set; }
		}
	}

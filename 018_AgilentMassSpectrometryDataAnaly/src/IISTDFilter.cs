/*
 * Read-only filter kind plus the internal standard given both as a short compound id and as a
 * string.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IISTDFilter
		{
		CompoundFilterType FilterType { get; }
		short ISTDCompoundId { get; }
		string ISTD { get; }
		}
	}

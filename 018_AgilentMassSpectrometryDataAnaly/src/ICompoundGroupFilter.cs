/*
 * Read-only pair of a filter kind and the compound group it names.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ICompoundGroupFilter
		{
		CompoundFilterType FilterType { get; }
		string CompoundGroup { get; }
		}
	}

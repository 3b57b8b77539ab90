/*
 * Read-only filter kind paired with an int time segment number.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ITimeSegmentFilter
		{
		CompoundFilterType FilterType { get; }
		int TimeSegment { get; }
		}
	}

/*
 * Exposes a batch as six read-only IDataTable views plus a state string; nothing here writes back
 * to the tables.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IBatchDataSet
		{
		IDataTable BatchTable { get; }
		IDataTable TargetCompoundTable { get; }
		IDataTable CalibrationTable { get; }
		IDataTable TargetQualifierTable { get; }
		IDataTable PeakTable { get; }
		IDataTable PeakQualifierTable { get; }
		string BatchState { get; }
		}
	}

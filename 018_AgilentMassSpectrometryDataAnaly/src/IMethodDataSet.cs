/*
 * Three read-only method tables; the batch data set exposes tables of the same names.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMethodDataSet
		{
		IDataTable TargetCompoundTable { get; }
		IDataTable TargetQualifierTable { get; }
		IDataTable CalibrationTable { get; }
		}
	}

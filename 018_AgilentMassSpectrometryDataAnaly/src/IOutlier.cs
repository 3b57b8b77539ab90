/*
 * A detector maps an OutlierColumns value to an IOutlier. The IOutlier names its flag, value and
 * prerequisite columns and turns a data row into an IOutlierInfo with value, limit type and
 * limits.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IOutlier
		{
		OutlierCategories Category { get; }
		OutlierColumns Column { get; }
		OutlierTables Table { get; }

		string FlagColumn { get; }
		string ValueColumn { get; }

		string[] GetPrerequisiteColumns();

		/// <summary>
		/// Evaluates one IDataRow, so rows from IDataTable can be passed directly.
		/// </summary>
		IOutlierInfo GetOutlierInfo(IDataRow row);
		}

	public interface IOutlierDetector
		{
		IOutlier GetOutlier(OutlierColumns outlierType);
		}

	public interface IOutlierInfo
		{
		string Name { get; }
		string Message { get; }
		string Deteil { get; }
		object Value { get; }
		OutlierLimitType LimitType { get; }
		/// <summary>
		/// Limits are typed by the shared MinMaxRange.
		/// </summary>
		MinMaxRange Limits { get; }
		}
	}

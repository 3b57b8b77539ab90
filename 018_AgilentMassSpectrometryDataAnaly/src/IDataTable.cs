/*
 * Read-only table access: rows by index or by filter expression with an optional sort string, and
 * cell values by column name.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IDataRow
		{
		/// <summary>
		/// Lets a caller test for a null cell before reading the object value through the indexer.
		/// </summary>
		bool IsNull(string column);
		object this[string column] { get; }
		}

	public interface IDataTable
		{
		string Name { get; }
		int Count { get; }
		string[] GetColumnNames();
		IDataRow this[int index] { get; }
		IDataRow[] Select(string filterExpression);
		IDataRow[] Select(string filterExpression, string sort);
		}
	}

/*
 * One validation result: three severity flags, the table, column and row ids it refers to, and
 * message text.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMethodValidationMessage
		{
		bool IsError { get; }
		bool IsWarning { get; }
		bool IsInfo { get; }

		/// <summary>
		/// Row ids come back as a short array.
		/// </summary>
		short[] GetRowId();
		string TableName { get; }
		string ColumnName { get; }
		string Message { get; }
		}
	}

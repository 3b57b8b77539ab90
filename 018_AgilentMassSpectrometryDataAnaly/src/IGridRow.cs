/*
 * One grid row: its band name and values looked up by column name.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IGridRow
		{
		string BandName { get; }
		object this[string columnName] { get; }
		}
	}

/*
 * Configurable row-picking dialog: a caller sets texts, table, filter, initial selection and
 * columns, calls ShowDialog, then reads the chosen rows by index.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ISelectRowsDialog
		{
		string LabelText { get; set; }
		string Title { get; set; }
		int HelpId { get; set; }
		/// <summary>
		/// Set together with Table, which names the table the rows come from.
		/// </summary>
		bool MethodTable { get; set; }
		string Table { get; set; }
		string RowFilter { get; set; }
		string InitialSelectionCondition { get; set; }
		bool MultipleSelection { get; set; }

		void ClearColumns();
		void AddColumn(string columnName, string caption);
		void AddColumn(string columnName, string caption, string format);
		DialogResult ShowDialog();
		int SelectionCount { get; }
		/// <summary>
		/// Valid indexes run from 0 to SelectionCount minus 1.
		/// </summary>
		IDataRow GetSelectedRow(int index);
		}
	}

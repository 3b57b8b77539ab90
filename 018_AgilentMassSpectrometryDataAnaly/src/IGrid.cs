/*
 * Grid contract shared by the table panes. Columns are named by raw band and column names, as used
 * by Sort and ColumnExists, or by logical names, as used by the visibility and caption calls. The
 * GetLogical methods translate one form to the other. It also covers column settings files,
 * expanding, export to files and the selected rows.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IGrid
		{
		/// <summary>
		/// Raw and logical names of the last band and column, kept in both forms.
		/// </summary>
		string LastRawBandName { get; }
		string LastRawColumnName { get; }
		string LastLogicalBandName { get; }
		string LastLogicalColumnName { get; }

		/// <summary>
		/// Maps a raw band and column pair to logical names for use with the logical-name methods.
		/// </summary>
		string GetLogicalBandName(string rawBandName, string rawColumnName);
		string GetLogicalColumnName(string rawBandName, string rawColumnName);
		string[] GetColumnNames(string logicalBandName);
		string GetColumnCaption(string logicalBandName, string logicalColumnName);
		bool IsColumnVisible(string logicalBandName, string logicalColumnName);

		void ShowColumnsDialog();
		void HideColumn(string logicalBandName, string logicalColumnName);
		/// <summary>
		/// columnNameAfter gives the column the shown column is placed after.
		/// </summary>
		void ShowColumn(string logicalBandName, string logicalColumnName, string columnNameAfter);
		void ResetColumns();

		/// <summary>
		/// A method rather than a property; it reports whether the load and save calls below are
		/// supported.
		/// </summary>
		bool SupportsSaveLoadColumnSettings();
		void LoadColumnSettings(String file);
		void SaveColumnSettings(String file);

		/// <summary>
		/// Sorting uses raw names, unlike showing and hiding columns.
		/// </summary>
		void Sort(string rawBandName, string rawColumnName, bool ascending);
		void ResetSort();

		bool CanExpandAll { get; }
		void ExpandAll();
		void CollapseAll();

		void ExportToExcel(string file);
		/// <summary>
		/// The delimiter is a string, so it may be longer than one character.
		/// </summary>
		void ExportToText(string file, string delimiter);
		void ExportToXml(string file);

		string ActiveBandName { get; }
		string ActiveColumnName { get; }
		bool ColumnExists(string rawBandName, string rawColumnName);
		/// <summary>
		/// Selected rows come back as IGridRow, each carrying its band name.
		/// </summary>
		IGridRow[] GetSelectedRows();

		void AutoFitColumns();
		}
	}

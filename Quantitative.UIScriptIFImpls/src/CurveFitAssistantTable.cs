/*
 * Shows calibration points in a read-only DataGridView with six fixed columns, and presents it to
 * scripts as a grid with one band, "Calibration", whose logical names equal the raw ones. Column
 * visibility, sorting, current-column queries and text export all work directly on the grid's
 * columns. Saving and loading settings, expand and collapse, and row selection do nothing or
 * return fixed values, while Excel and XML export throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The fit assistant table of the calibration curve: one row a calibration point (level, concentration,
    /// response, the concentration the curve gives back for the response, its accuracy, enabled); one band,
    /// "Calibration", whose logical names are the raw ones.
    /// </summary>
    public sealed class CurveFitAssistantTable : DataGridView, ICurveFitAssistantTable
    {
        /// <summary>
        /// The single band name returned for every band query; ColumnExists requires it.
        /// </summary>
        private const string Band = "Calibration";

        public CurveFitAssistantTable()
        {
            Name = "CurveFitAssistantTable";
            ReadOnly = true;
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            foreach (string column in new string[] { "Level", "Concentration", "Response", "Calculated", "Accuracy", "Enabled" })
                Columns.Add(column, column);
            foreach (string column in new string[] { "Concentration", "Response", "Calculated", "Accuracy" })
                Columns[column].DefaultCellStyle.Format = "0.###";
        }

        #region IGrid

        public string LastRawBandName { get { return Band; } }
        /// <summary>
        /// The "last" names follow the current cell and are null when there is none.
        /// </summary>
        public string LastRawColumnName { get { return ActiveColumnName; } }
        public string LastLogicalBandName { get { return Band; } }
        public string LastLogicalColumnName { get { return ActiveColumnName; } }
        public string GetLogicalBandName(string rawBandName, string rawColumnName) { return rawBandName; }
        public string GetLogicalColumnName(string rawBandName, string rawColumnName) { return rawColumnName; }

        /// <summary>
        /// Every column is returned, hidden ones included, in collection order, whatever band is
        /// passed.
        /// </summary>
        public string[] GetColumnNames(string logicalBandName)
        {
            List<string> names = new List<string>();
            foreach (DataGridViewColumn column in Columns)
                names.Add(column.Name);
            return names.ToArray();
        }

        /// <summary>
        /// An unknown column name makes the indexer return null, so this and HideColumn and
        /// ShowColumn then throw.
        /// </summary>
        public string GetColumnCaption(string logicalBandName, string logicalColumnName) { return Columns[logicalColumnName].HeaderText; }
        /// <summary>
        /// Existence is checked first, so an unknown band or column gives false rather than an
        /// exception.
        /// </summary>
        public bool IsColumnVisible(string logicalBandName, string logicalColumnName) { return ColumnExists(logicalBandName, logicalColumnName) && Columns[logicalColumnName].Visible; }
        public void ShowColumnsDialog() { }
        public void HideColumn(string logicalBandName, string logicalColumnName) { Columns[logicalColumnName].Visible = false; }
        /// <summary>
        /// Only visibility changes; the column keeps its place.
        /// </summary>
        public void ShowColumn(string logicalBandName, string logicalColumnName, string columnNameAfter) { Columns[logicalColumnName].Visible = true; }

        public void ResetColumns()
        {
            foreach (DataGridViewColumn column in Columns)
                column.Visible = true;
        }

        public bool SupportsSaveLoadColumnSettings() { return false; }
        public void LoadColumnSettings(string file) { }
        public void SaveColumnSettings(string file) { }
        public void Sort(string rawBandName, string rawColumnName, bool ascending) { Sort(Columns[rawColumnName], ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending); }
        public void ResetSort() { }
        public bool CanExpandAll { get { return false; } }
        public void ExpandAll() { }
        public void CollapseAll() { }
        public void ExportToExcel(string file) { throw new NotSupportedException("The fit assistant table is not exported to Excel."); }

        /// <summary>Writes the caption line, then each row's formatted values, separated by the delimiter.</summary>
        public void ExportToText(string file, string delimiter)
        {
            StringBuilder text = new StringBuilder();
            List<string> values = new List<string>();
            // Hidden columns are exported too, because every column and cell is visited.
            foreach (DataGridViewColumn column in Columns)
                values.Add(column.HeaderText);
            text.AppendLine(String.Join(delimiter, values.ToArray()));
            // With AllowUserToAddRows false there is no empty new row to write.
            foreach (DataGridViewRow row in Rows)
            {
                values.Clear();
                foreach (DataGridViewCell cell in row.Cells)
                    values.Add(Convert.ToString(cell.FormattedValue, CultureInfo.CurrentCulture));
                text.AppendLine(String.Join(delimiter, values.ToArray()));
            }
            // Any existing file is overwritten.
            File.WriteAllText(file, text.ToString());
        }

        public void ExportToXml(string file) { throw new NotSupportedException("The fit assistant table is not exported to XML."); }
        public string ActiveBandName { get { return Band; } }
        /// <summary>
        /// Null when no cell is current.
        /// </summary>
        public string ActiveColumnName { get { return null == CurrentCell ? null : Columns[CurrentCell.ColumnIndex].Name; } }
        public bool ColumnExists(string rawBandName, string rawColumnName) { return Band == rawBandName && Columns.Contains(rawColumnName); }
        public IGridRow[] GetSelectedRows() { return new IGridRow[0]; }
        public void AutoFitColumns() { AutoResizeColumns(); }

        #endregion
    }
}

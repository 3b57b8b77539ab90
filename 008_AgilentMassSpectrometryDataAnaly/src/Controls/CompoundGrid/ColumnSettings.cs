using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid {

    /// <summary>
    /// Class to manage the visible columns and the column widths
    ///  for the CompoundGridView(the DataGridView)
    /// </summary>
    /// <remarks>
    /// - Column header text settings
    /// -> update header text of the grid columns 
    /// -> from the UISettings.HeaderTexts
    /// 
    /// - Column Format settings
    /// -> update the cell style format of the grid columns
    /// -> from the UISettings.Formats
    /// 
    /// - Column Width settings
    /// -> update the column width from the configuration save
    /// -> "ColumnWidths" section
    /// -> save the column width to the configuration save
    /// 
    /// - Default Column Visiblity
    /// -> this is application default - the UI settings
    /// -> "UISettings" section, "DefaultVisibleColumns"
    /// 
    /// - Column Visiblity Configuration
    /// -> update the column visibility  from the configuration save
    /// -> applied for the session basis the visiblity data should be saved
    /// -> "VisibleColumns" key at the user settings section
    /// -> save the visible columns to the configuration save
    /// </remarks>
    internal sealed class ColumnSettings {
        // tracing category
        private const string CatError = "[ERROR] ColumnSettings";
        private const string CatDebug = "[DEBUG] ColumnSettings";

        // internal constant
        private const string DefaultVisibleColumns
            = "CompoundID,CompoundName,CASNumber,Formula,MolecularWeight";

        // private constructor - no instance required
        private ColumnSettings() { }




        #region Public methods - must be called once at the beginning


        /// <summary>
        /// Update configuration saved column header text to the grid
        /// </summary>
        /// <param name="grid">the target data grid view</param>
        /// <remarks>
        /// each grid column can have their own text specification
        /// </remarks>
        internal static void UpdateHeaderTexts( DataGridView grid) {
            foreach (DataGridViewColumn column in grid.Columns) {
                // Every column's header text is overwritten with the value returned by
                // Utilities.GetColumnHeaderText.
                column.HeaderText = Utilities.GetColumnHeaderText( column.Name);
            }
            return;
        }

        /// <summary>
        /// Update configuration saved column format to the grid
        /// </summary>
        /// <param name="grid">grid view</param>
        internal static void UpdateFormats( DataGridView grid){
            UISettings settings2 = UISettings.Instance;
            KeyValueCollection formats = settings2.Formats;

            string colName;
            // settings from the UISettings
            foreach (DataGridViewColumn column in grid.Columns) {
                // now cell value correpond to column name...
                colName = column.Name;
                if (formats.Contains(colName)) {
                    // Only columns with a configured format are changed. The others keep their
                    // existing cell style format.
                    column.DefaultCellStyle.Format = formats[colName].Value;
                }
            }
            return;
        }

        /// <summary>
        /// Initialize column width from the configuration save
        /// </summary>
        /// <param name="grid">the target data grid view</param>
        internal static void InitColumnWidths( DataGridView grid){
            UserSettings settings = UserSettings.Instance;
            KeyValueCollection widths = settings.ColumnWidths;

            string colName,     // convert to column name
                    widthText;  // String representing width in pixel units

            foreach (DataGridViewColumn column in grid.Columns) {
                // now cell value correpond to column name...
                colName = column.Name;
                // A column with no saved width keeps the width it was created with.
                widthText = widths.GetValue(colName, null);
                if (!string.IsNullOrEmpty(widthText)) {
                    try {
                        // Invariant culture matches the format written by SaveColumnWidths.
                        int width = Int32.Parse(widthText, CultureInfo.InvariantCulture);
                        // Saved widths below 20 pixels are raised to 20, so a saved width of 5
                        // restores as 20.
                        if (20 > width) { width = 20; }
                        column.Width = width;
                    } catch (ArgumentException) {
                        // ignore - bypass invalid data
                    } catch (FormatException) {
                        // ignore - bypass invalid data
                    } catch (OverflowException) {
                        // ignore - bypass invalid data
                    } catch( Exception x) {
                        Trace.WriteLineIf( ts.TraceError, x, CatError);
                        // Only parse failures are skipped for a single column. Any other exception
                        // is logged and propagated.
                        throw;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Initialize column visibility from configuration save
        /// </summary>
        /// <param name="grid">the target data grid view</param>
        /// <remarks>
        /// See the section "Column" and "Visible Columns"
        /// in the app.config configuration XML
        /// </remarks>
        internal static void InitVisibleColumns(DataGridView grid) {

            UISettings settings = UISettings.Instance;
            UserSettings userSettings = UserSettings.Instance;

            //
            // Load the setting saved at the last time
            //
            string allVisibleColumns = userSettings.VisibleColumns;
            if (string.IsNullOrEmpty(allVisibleColumns)) {
                // application default - should be present always
                allVisibleColumns = settings.DefaultVisibleColumns;
            }

            // comma separated - 
            // default  (from configuration.xml)
            //      CompoundID,CompoundName,CASNumber,Formula,MolecularWeight
            string[] visibleColumns = ((null == allVisibleColumns)
                ? new string[0] : allVisibleColumns.Split(','));

            // if all names are not valid any more, use default (to be safe)
            bool all_invalid = false;   // true if any column is resolved
            // The saved list is kept if at least one entry matches a grid column name. Otherwise
            // the built-in constant is used instead of the configured default.
            for (int i = 0; i < visibleColumns.Length; i++) {
                if (grid.Columns.Contains(visibleColumns[i])) {
                    all_invalid = true;
                    break;
                }
            }

            // due to the grid change - use default
            if (!all_invalid) {
                //  about array - ',' delimited!
                string comma = DefaultVisibleColumns;
                // The built-in list is used here, so this fallback does not depend on the
                // configuration file.
                visibleColumns = comma.Split(',');
            }

            // apply to grid visible columns; hidden and display index
            SetVisibleColumns( grid, visibleColumns);
            return;
        }


        #endregion // Public methods - must be called once at the beginning




        #region Public methods - save the column setting at the end
        
        
        /// <summary>
        /// Save column width settings to the configuration save
        /// </summary>
        /// <param name="grid">the target data grid view</param>
        internal static void SaveColumnWidths( DataGridView grid){
            UserSettings settings = UserSettings.Instance;
            KeyValueCollection widths = (null == settings) ? null : settings.ColumnWidths;

            foreach (DataGridViewColumn column in grid.Columns) {
                // Every column is written, hidden ones included, so their widths survive across
                // sessions.
                widths.SetValue( column.Name,
                    column.Width.ToString( CultureInfo.InvariantCulture));
            }
            return;
        }


        /// <summary>
        /// Save visible columns to the configuration save
        /// </summary>
        /// <param name="grid">the target data grid view</param>
        internal static void SaveVisibleColumns( DataGridView grid) {
            // get all visible columns
            List<DataGridViewColumn> visibleColumns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns) {
                if (column.Visible) {
                    visibleColumns.Add(column);
                }
            }

            // sort by the display index
            visibleColumns.Sort(
                new Comparison<DataGridViewColumn>(CompareColumnByDisplayIndex));

            #region p2:Method process - make comma concatenated string ...

            // update configuration setting
            // comma separator
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < visibleColumns.Count; i++) {
                // The comma goes between names only, giving for example "CompoundID,Formula" with
                // no trailing separator.
                if (0 < names.Length) {
                    names.Append(',');
                }

                // append the valid column name
                names.Append(visibleColumns[i].DataPropertyName);
            }

            // update! to internal parameter

            UserSettings settings = UserSettings.Instance;
            if (null != settings) {
                settings.VisibleColumns = names.ToString();
            }

            #endregion // p2
            // to shutdown!
            return;
        }


        #endregion // Public methods - save the column setting at the end







        #region Methods, reading application setting - used at the UI level





        internal static string[] GetDefaultVisibleColumns() {
            ////
            // load the default setting parameters
            ////
            string allVisibleColumns = UISettings.Instance.DefaultVisibleColumns;
            // If nothing is configured, the built-in list is used, so the result always has at
            // least one entry.
            if (string.IsNullOrEmpty(allVisibleColumns)) {
                // application default - should be present always
                allVisibleColumns = DefaultVisibleColumns;
            }

            // comma separated - 
            // default  (from configuration.xml)
            //      CompoundID,CompoundName,CASNumber,Formula,MolecularWeight
            return allVisibleColumns.Split( ',');
        }


        /// <summary>
        /// Set the column visibility as specified
        /// </summary>
        /// <param name="visibleColumns">the property names of columns to be visible</param>
        /// <remarks>
        /// this should be used 
        ///     when reporting, and when configuring from the UI
        /// </remarks>
        internal static void SetVisibleColumns(DataGridView grid, string[] visibleColumns) {

            ////
            // get all columns
            ////
            Dictionary<string, DataGridViewColumn> sortable = new Dictionary<string, DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns) {
                // now cell value correpond to column name...
                sortable[column.DataPropertyName] = column;
            }

            ////
            // initialize all  hidden
            ////
            foreach (DataGridViewColumn column in sortable.Values) {
                // Every tracked column is hidden first, so any name not in the list ends up
                // hidden.
                column.Visible = false;
            }


            // A null list is treated as empty, which leaves all tracked columns hidden.
            if (null == visibleColumns) {
                visibleColumns = new string[0];
            }

            ////
            // visible for the specified columns
            ////
            // Reverse set - to preserve the order - MUST reverse
            for (int i = visibleColumns.Length - 1; 0 <= i; --i) {
                string name = visibleColumns[i];
                if (sortable.ContainsKey(name)) {
                    sortable[name].Visible = true;
                    // Each match is moved to display index 0, pushing the earlier ones right. That
                    // is why the loop runs backwards. For example, with {"A","B","C"}: C goes to
                    // 0, then B goes to 0 (C moves to 1), then A goes to 0, giving A,B,C. Walking
                    // forwards would give C,B,A.
                    sortable[name].DisplayIndex = 0;

                    // to simplify the next processing
                    sortable.Remove(name);
                }
            }

            return;
        }


        /// <summary>
        /// A delegate to sort columns regarding to the display index
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        private static int CompareColumnByDisplayIndex( DataGridViewColumn c1, DataGridViewColumn c2) {
            // Display indexes are small non-negative integers, so the subtraction cannot overflow.
            return (c1.DisplayIndex - c2.DisplayIndex);
        }



        #endregion // Methods, reading application setting - used at the UI level

    }
}

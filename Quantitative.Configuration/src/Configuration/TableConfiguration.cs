using System;
using System.Drawing;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    // The grid settings of the main quant window, per instrument type, in the appSettings of the shared
    // configuration (see UIConfiguration):
    //   HiddenColumns.<instrument>.<band>     the columns hidden in the band, comma separated;
    //   NumberFormat.<instrument>.<column>    a .NET number format of the column, e.g. "F2";
    //   Caption.<table>.<column>              the caption of a column; without one the column's name.

    /// <summary>The columns the user hid in the grids, and the colors of highlighted cells.</summary>
    public static class GridConfiguration
    {
        public static bool IsColumnHidden(string band, string column, Enum instrument)
        {
            string hidden = UIConfiguration.GetValue("HiddenColumns." + instrument + "." + band, String.Empty);
            return 0 <= Array.IndexOf(hidden.Split(','), column);
        }

        // The colors of the method table's highlighted cells (the columns of the current task), as
        // they are shown normally and while selected.
        public static Color ActiveCellBackColor { get { return Color.LightYellow; } }
        public static Color ActiveCellForeColor { get { return SystemColors.WindowText; } }
        public static Color ActiveCellHighlightBackColor { get { return Color.DarkGoldenrod; } }
        public static Color ActiveCellHighlightForeColor { get { return SystemColors.HighlightText; } }
    }

    /// <summary>The number formats of the grids' numeric columns.</summary>
    public static class NumberFormats
    {
        public static bool Exists(Enum instrument, string column)
        {
            return null != GetColumnNumberFormat(instrument, column);
        }

        public static string GetColumnNumberFormat(Enum instrument, string column)
        {
            return UIConfiguration.GetValue("NumberFormat." + instrument + "." + column, null);
        }

        /// <summary>The number format of a category of numbers (e.g. percentages), as NumberFormat.&lt;instrument&gt;.&lt;category&gt;.</summary>
        public static string GetCategoryNumberFormat(Enum instrument, Enum category)
        {
            return UIConfiguration.GetValue("NumberFormat." + instrument + "." + category, null);
        }
    }

    /// <summary>The column captions of the batch table.</summary>
    public static class WorktableConfiguration
    {
        public static string GetColumnCaption(string band, string column, Enum instrument)
        {
            return UIConfiguration.GetValue("Caption." + band + "." + column, column);
        }
    }
}

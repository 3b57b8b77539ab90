using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// The colors of the method table's highlighted cells (the columns of the current task), as
    /// they are shown normally and while selected.
    /// </summary>
    public static class GridConfiguration
    {
        public static Color ActiveCellBackColor
        {
            get { return Color.LightYellow; }
        }

        public static Color ActiveCellForeColor
        {
            get { return SystemColors.WindowText; }
        }

        public static Color ActiveCellHighlightBackColor
        {
            get { return Color.DarkGoldenrod; }
        }

        public static Color ActiveCellHighlightForeColor
        {
            get { return SystemColors.HighlightText; }
        }
    }
}

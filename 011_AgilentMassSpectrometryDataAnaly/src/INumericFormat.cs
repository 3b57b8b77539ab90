namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {

    /// <summary>
    /// Categories of numeric columns, each shown with its own number format.
    /// </summary>
    public enum NumericColumnCategory {
        /// <summary>m/z values</summary>
        Mass,
        /// <summary>Percentages in the range 0 to 100</summary>
        PercentRange0To100,
    }

    /// <summary>
    /// Gives the number formats used to present the numbers of a data set.
    /// </summary>
    public interface INumericFormat {
        /// <summary>
        /// Get the format string (as for <c>double.ToString(string)</c>) of a column category.
        /// </summary>
        /// <param name="category">Specifies the column category</param>
        /// <returns>Returns the format string</returns>
        string GetFormat(NumericColumnCategory category);
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
    /// <summary>
    /// Represents the method that will handle the sort process of
    /// a <see cref="LibraryAccess"/>.
    /// </summary>
    public delegate void LibraryAccessReportSort(double percent);
    /// <summary>
    /// Represents the method that will handle the search process of
    /// a <see cref="LibraryAccess"/>.
    /// </summary>
    public delegate void LibraryAccessReportSearch(double percent, bool countChanged);

    /// <summary>
    /// Operator type used when searching in <see cref="LibraryAccess"/>
    /// </summary>
    public enum SearchOperatorType
    {
        /// <summary>
        /// IsNull
        /// </summary>
        IsNull = 0,
        /// <summary>
        /// IsNotNull
        /// </summary>
        NotNull, // 1
        /// <summary>
        /// Equal (for numbers and others)
        /// </summary>
        Equal, // 2
        /// <summary>
        /// NotEqual (for numbers and others)
        /// </summary>
        NotEqual, // 3
        /// <summary>
        /// Contains (for strings)
        /// </summary>
        Contains, // 4
        /// <summary>
        /// NotContains (for strings)
        /// </summary>
        NotContains, // 5
        /// <summary>
        /// Greater (for numbers)
        /// </summary>
        Greater, // 6
        /// <summary>
        /// GreaterEqual (for numbers)
        /// </summary>
        GreaterEqual, // 7
        /// <summary>
        /// Less (for numbers)
        /// </summary>
        Less, // 8
        /// <summary>
        /// LessEqual (for numbers)
        /// </summary>
        LessEqual // 9
    };
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
  /// <summary>
  /// Types of view updates.
  /// </summary>
  public enum DataType
  {
    /// <summary>
    /// Default value of the enum, zero.
    /// </summary>
    Unknown,
    Settings,
    CommandGroup,
    Command
  }
}

using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
  /// <summary>
  /// Trace switch settings for the editor.
  /// </summary>
  internal class EditorTraces
  {
    /// <summary>
    /// Hide default constructor since access to properties with statics only.
    /// </summary>
    private EditorTraces()
    {
    }
    
    #region Attributes
    /// <summary>
    /// Both the switch name and the description are "CommandRoleMapEditor"; the level is read from
    /// the configuration entry of that name.
    /// </summary>
    private static TraceSwitch _ts = 
      new TraceSwitch("CommandRoleMapEditor", "CommandRoleMapEditor");
    #endregion

    #region Properties
    internal static bool TraceError
    {
      // True when the switch level is Error or higher.
      get { return _ts.TraceError; }
    }

    internal static bool TraceVerbose
    {
      // True only when the switch level is Verbose.
      get { return _ts.TraceVerbose; }
    }
    #endregion
  }
}

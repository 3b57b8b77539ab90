/*
 * Reads the FileMessagingPrc trace switch once and exposes its levels as static flags, which gate
 * trace calls such as the queue viewer's error traces.
 */
using System.Diagnostics;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
  internal sealed class ts
  {
    // prevent instantiation
    private ts ()
    {
    }

    //
    // Name of switch attribute in config file
    //
    private const string TraceSwitchName = "FileMessagingPrc";

    // Define switch (Name, Description)
    //
    private static TraceSwitch _ts = new TraceSwitch ( TraceSwitchName, TraceSwitchName);

    /// <summary>
    /// These are copied when the type initializes, so later changes to the switch level are not
    /// seen.
    /// </summary>
    internal static readonly bool TraceError   = _ts.TraceError;
    internal static readonly bool TraceInfo    = _ts.TraceInfo;
    internal static readonly bool TraceVerbose = _ts.TraceVerbose;
  }
}

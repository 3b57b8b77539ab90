/*
 * Exposes the levels of one TraceSwitch named "ReportFixedGraphics" as read-only flags, which
 * callers such as ToolHandler pass to Trace.WriteLineIf.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    internal sealed class TraceSwitches
    {
        private TraceSwitches() { }

        /// <summary>
        /// The level is read from the configuration entry for that switch name. Without such an
        /// entry the level is Off and all four flags are false.
        /// </summary>
        private static TraceSwitch _ts =
            new TraceSwitch("ReportFixedGraphics", "ReportFixedGraphics");

        internal static bool TraceError { get { return _ts.TraceError; } }
        internal static bool TraceWarning { get { return _ts.TraceWarning; } }
        internal static bool TraceInfo { get { return _ts.TraceInfo; } }
        internal static bool TraceVerbose { get { return _ts.TraceVerbose; } }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    /// <summary>
    /// Short name of the "ReportFixedGraphics" trace switch levels for the trace calls of the
    /// context, the grid and the commands.
    /// </summary>
    internal sealed class ts
    {
        private ts() { }

        internal static bool TraceError { get { return TraceSwitches.TraceError; } }
        internal static bool TraceVerbose { get { return TraceSwitches.TraceVerbose; } }
    }
}

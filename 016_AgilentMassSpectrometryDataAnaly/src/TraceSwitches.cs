/*
 * Wraps one TraceSwitch named QuantReportGraphicsGenerator in static level checks, so callers test
 * TraceError, TraceInfo or TraceVerbose before writing trace output; the private constructor
 * prevents instances.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Diagnostics;

    /// <summary>
    /// Application level switch for trace tracing.
    /// </summary>
    internal sealed class TraceSwitches
    {
        static TraceSwitch _ts = new TraceSwitch("QuantReportGraphicsGenerator", "QuantReportGraphicsGenerator");

        private TraceSwitches()
        {
        }

        internal static bool TraceError { get { return _ts.TraceError; } }
        internal static bool TraceInfo { get { return _ts.TraceInfo; } }
        internal static bool TraceVerbose { get { return _ts.TraceVerbose; } }
    }
}

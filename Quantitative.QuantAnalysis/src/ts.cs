/*
 * Exposes the error and info levels of the trace switch named QuantAnalysis, whose level the
 * framework reads from the program's configuration; Program checks TraceError before tracing.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    internal class ts
    {
        private ts() { }

        private const string TraceSwitchName = "QuantAnalysis";
        private static TraceSwitch _ts = new TraceSwitch(TraceSwitchName, "QuantAnalysis trace switch");
        internal static bool TraceError { get { return _ts.TraceError; } }
        internal static bool TraceInfo { get { return _ts.TraceInfo; } }
    }
}

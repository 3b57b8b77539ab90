/*
 * Exposes the error level of a TraceSwitch named QuantReport, which gates error tracing.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Diagnostics;

    internal sealed class TraceSettings
    {
        private TraceSettings() { }
        internal static bool TraceError { get { return _ts.TraceError; } }
        static TraceSwitch _ts = new TraceSwitch("QuantReport", "QuantReport");
    }

}

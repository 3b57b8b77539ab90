/*
 * Reads the "QuantAppCmdContext" trace switch once, when the type is first used, and keeps its
 * levels in static flags. A level changed on the switch later is not picked up. Enter and Finish
 * write tagged trace lines only when the Info level is on.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Diagnostics;

    internal class ts
    {
        private static TraceSwitch traceSwitch = new TraceSwitch("QuantAppCmdContext", "QuantAppCmdContext trace switch");

        /// <summary>
        /// Static initializers run in the order they are written, so traceSwitch must be declared
        /// above these flags.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;

        private const string TraceSwitchName = "QuantAppCmdContext";

        internal static bool TraceError { get { return traceError; } }

        internal static bool TraceWarning { get { return traceWarning; } }

        internal static bool TraceInfo { get { return traceInfo; } }

        internal static bool TraceVerbose { get { return traceVerbose; } }

        /// <summary>
        /// Enter and Finish tracing follows the Info level, so it is also on at Verbose.
        /// </summary>
        internal static bool TraceEnterFinish { get { return traceInfo; } }

        internal static void Enter(string additionalInfo, string category)
        {
            if (!TraceEnterFinish) return;

            Trace.WriteLine("Enter " + additionalInfo, category);
        }

        internal static void Finish(string additionalInfo, string category)
        {
            if (!TraceEnterFinish) return;

            Trace.WriteLine("Finish " + additionalInfo, category);
        }
    }
}

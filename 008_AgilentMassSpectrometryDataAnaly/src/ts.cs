using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit
{
    /// <summary>
    /// Trace Switchess
    /// ts.TraceError, ts.TraceInfo.... etc
    /// </summary>
    internal sealed class ts
    {
        /// <summary>
        /// Constructor, must be private to prevent instantiation (Code Analysis)
        /// </summary>
        private ts()
        {
        }

        /// <summary>
        /// TraceLevel == TraceError...
        /// </summary>
        internal static bool TraceError
        {
            // Each property is true when the LibraryEdit switch level is at or above the named
            // level. For example, at level Warning, TraceError and TraceWarning are true while
            // TraceInfo is false.
            get { return _ts.TraceError; }
        }

        /// <summary>
        /// TraceLevel == TraceWarning
        /// </summary>
        internal static bool TraceWarning
        {
            get { return _ts.TraceWarning; }
        }

        /// <summary>
        /// TraceLevel == TraceInfo
        /// </summary>
        internal static bool TraceInfo
        {
            get { return _ts.TraceInfo; }
        }

        /// <summary>
        /// TraceLevel == TraceVerbose
        /// </summary>
        internal static bool TraceVerbose
        {
            get { return _ts.TraceVerbose; }
        }

        /// <summary>
        /// TraceLevel == TraceVerbose
        /// </summary>
        internal static bool TraceEnterFinish
        {
            // Enter and finish tracing shares the Verbose level, so it appears only when the
            // switch is set to Verbose.
            get { return _ts.TraceVerbose; }
        }

        /// <summary>
        /// Trace Switch
        /// </summary>
        private static TraceSwitch _ts = new TraceSwitch("LibraryEdit", "LibraryEdit");
    }
}

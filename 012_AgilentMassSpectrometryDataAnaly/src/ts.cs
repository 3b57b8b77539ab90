/*
 * Holds one process-wide trace switch named "QuantMethod" and exposes its levels as static flags,
 * so trace calls such as those in QuantMethodCtrl can test a level before writing.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Diagnostics;

    internal sealed class ts
    {
        #region Properties

        internal static bool TraceError { get { return _ts.TraceError; } }
        
        internal static bool TraceInfo { get { return _ts.TraceInfo; } }
        
        internal static bool TraceVerbose { get { return _ts.TraceVerbose; } }
        
        /// <summary>
        /// Entry and exit tracing uses the same level as informational tracing.
        /// </summary>
        internal static bool TraceEnterFinish { get { return _ts.TraceInfo; } }
        
        #endregion
        
        #region Fields

        private static TraceSwitch _ts = new TraceSwitch(TraceSwitchName, "QuantMethod trace switch");
        /// <summary>
        /// As a const, this name is ready for the field initializer above even though it is
        /// declared after it.
        /// </summary>
        private const string TraceSwitchName = "QuantMethod";

        #endregion

        #region Constructor

        private ts()
        {
        }

        #endregion
    }
}

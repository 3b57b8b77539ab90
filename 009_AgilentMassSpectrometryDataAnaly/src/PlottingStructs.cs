/*
 * Reads a trace switch once, when the class is first loaded, and exposes its error, info and
 * verbose levels as cached read-only flags. Also defines the autoscale choices for chromatogram
 * and spectrum plots.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    using System.Diagnostics;

    internal sealed class ts {
        
        private const string TraceSwitchName = "QuantChromSpec";
        
        private ts() {
        }
        
        /// <summary>
        /// Static initializers run in declaration order, so this must stay above the flags that
        /// read it.
        /// </summary>
        private static System.Diagnostics.TraceSwitch traceSwitch = new System.Diagnostics.TraceSwitch("QuantChromSpec", "QuantChromSpec trace switch");
        
        /// <summary>
        /// Copied once, so later changes to the switch level go unseen.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        
        private static bool traceInfo = traceSwitch.TraceInfo;
        
        private static bool traceVerbose = traceSwitch.TraceVerbose;
        
        internal static bool TraceError {
            get {
                return traceError;
            }
        }
        
        internal static bool TraceInfo {
            get {
                return traceInfo;
            }
        }
        
        internal static bool TraceVerbose {
            get {
                return traceVerbose;
            }
        }
    }

    /// <summary>
    /// Unassigned members follow on from 0, so None is 4.
    /// </summary>
    public enum ChromSpecAutoScaleType
    {
        AutoScale = 0,
        FitToPeak,       
        FitToLowestLevel,
        FitToHighestLevel,
        None      
    }
}

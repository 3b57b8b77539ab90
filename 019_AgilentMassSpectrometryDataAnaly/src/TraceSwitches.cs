/*
 * Reports whether error-level tracing is on, using a TraceSwitch whose level is read from the
 * application configuration; Program checks it before tracing culture errors.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis
{
        /// <summary>
        /// This class is for tracing in Unknowns Analysis
        /// </summary>
        internal sealed class TraceSwitches
        {
            /// <summary>
            /// Private constructor; only the static property is meant to be used.
            /// </summary>
            private TraceSwitches() { }

            internal static bool TraceError
            {
                get
                {
                    return _ts.TraceError;
                }
            }

            /// <summary>
            /// Created once when the class is first used, so every read of TraceError checks the
            /// same switch.
            /// </summary>
            static TraceSwitch _ts = new TraceSwitch("QuantUnknownsAnalysis", "QuantUnknownsAnalysis");
       }
}

/*
 * Caches the levels of a trace switch as flags and writes "Enter"/"Finish" trace lines under a
 * caller's category when the info level is on.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	internal class ts
	{

		private const string TraceSwitchName = "DataAccessWrapper";

		private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName,
																 "DataAccessWrapper trace switch"
			);

		/// <summary>
		/// Read once at type initialization; later switch level changes never reach these flags.
		/// </summary>
		private static bool traceError = traceSwitch.TraceError;
		internal static bool TraceError
		{
			get
			{
				return traceError;
			}
		}
		private static bool traceWarning = traceSwitch.TraceWarning;
		internal static bool TraceWarning
		{
			get
			{
				return traceWarning;
			}
		}
		private static bool traceInfo = traceSwitch.TraceInfo;
		internal static bool TraceInfo
		{
			get
			{
				return traceInfo;
			}
		}
		private static bool traceVerbose = traceSwitch.TraceVerbose;
		internal static bool TraceVerbose
		{
			get
			{
				return traceVerbose;
			}
		}

		/// <summary>
		/// Follows the info level, so a verbose setting also enables Enter/Finish lines.
		/// </summary>
		internal static bool TraceEnterFinish
		{
			get
			{
				return traceInfo;
			}
		}

		internal static void Enter(string additionalInfo, string category)
		{
			if (TraceEnterFinish)
			{
				Trace.WriteLine("Enter " + additionalInfo, category);
			}
		}

		/// <summary>
		/// Pairs with Enter; both test the same cached flag.
		/// </summary>
		internal static void Finish(string additionalInfo, string category)
		{
			if (TraceEnterFinish)
			{
				Trace.WriteLine("Finish " + additionalInfo, category);
			}
		}
	}
}

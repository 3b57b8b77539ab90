/*
 * Exposes the levels of one shared TraceSwitch as static flags, so calls such as Trace.WriteLineIf
 * can test a level before writing.
 */
using System.Diagnostics;

using UIUtils = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	internal class ts
	{
		private ts() { }

		private const string TraceSwitchName = "QuantToolDefinitions";
		private static TraceSwitch _ts = new TraceSwitch(TraceSwitchName, "QuantToolDefinitions trace switch");
		internal static bool TraceError { get { return _ts.TraceError; } }
		internal static bool TraceInfo { get { return _ts.TraceInfo; } }
		internal static bool TraceVerbose { get { return _ts.TraceVerbose; } }
		/// <summary>
		/// Has no level of its own and reports the Info level.
		/// </summary>
		internal static bool TraceEnterFinish { get { return _ts.TraceInfo; } }
	}
}

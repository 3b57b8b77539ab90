namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Trace category prefix of the application commands.
	/// </summary>
	public static class CommandDefinitions
	{
		public const string LogCategory = "AppCommand.";
	}

	/// <summary>
	/// Trace category prefixes by level, as the trace listeners filter them.
	/// </summary>
	public static class CategoryFilter
	{
		public const string TraceVerbose = "[VERBOSE] ";
	}
}

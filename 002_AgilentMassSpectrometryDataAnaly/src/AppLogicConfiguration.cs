using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// What kind of instrument and application the program serves: tandem (QQQ) or single MS,
	/// high mass accuracy (TOF), GC or LC flavor. The defaults are a tandem instrument of no
	/// particular flavor.
	/// </summary>
	public static class AppLogicConfiguration
	{
		private static bool s_tandemMassSpec = true;
		private static bool s_highMassAccuracy = false;
		private static bool s_isGCFlavor = false;
		private static bool s_isLCFlavor = false;

		public static bool TandemMassSpec
		{
			get { return s_tandemMassSpec; }
			set { s_tandemMassSpec = value; }
		}

		public static bool HighMassAccuracy
		{
			get { return s_highMassAccuracy; }
			set { s_highMassAccuracy = value; }
		}

		public static bool IsGCFlavor
		{
			get { return s_isGCFlavor; }
			set { s_isGCFlavor = value; }
		}

		public static bool IsLCFlavor
		{
			get { return s_isLCFlavor; }
			set { s_isLCFlavor = value; }
		}
	}
}

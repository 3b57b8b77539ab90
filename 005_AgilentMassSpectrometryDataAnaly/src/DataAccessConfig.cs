using System;
using System.Configuration;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Data access switches. Each can be set in the application configuration file (appSettings key
	/// "DataAccess.&lt;name&gt;"); the defaults below apply otherwise.
	/// </summary>
	public static class DataAccessConfig
	{
		private const string KeyPrefix = "DataAccess.";

		/// <summary>Managed memory above which all open samples are closed, and batches are written
		/// through a temporary file.</summary>
		public static long MaxQuantMemoryBytes
		{
			get { return long.Parse(GetString("MaxQuantMemoryBytes", "1500000000"), CultureInfo.InvariantCulture); }
		}

		/// <summary>Read every sample with the plain data access, never with the quant or indexed one.</summary>
		public static bool UseOldDataAccess
		{
			get { return bool.Parse(GetString("UseOldDataAccess", bool.FalseString)); }
		}

		/// <summary>Read samples converted to indexed data with the indexed data access.</summary>
		public static bool UseIndexedDataAccess
		{
			get { return bool.Parse(GetString("UseIndexedDataAccess", bool.TrueString)); }
		}

		/// <summary>Extract from profile data where the sample has it (AcqData/MSProfile.bin).</summary>
		public static bool UseProfileData
		{
			get { return bool.Parse(GetString("UseProfileData", bool.FalseString)); }
		}

		private static string GetString(string name, string defaultValue)
		{
			string value = ConfigurationManager.AppSettings[KeyPrefix + name];
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}
	}
}

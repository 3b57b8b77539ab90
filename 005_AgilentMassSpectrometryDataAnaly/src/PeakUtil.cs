using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Keeps the time segments of the sample last opened, for peak handling at segment borders.
	/// </summary>
	public static class PeakUtil
	{
		private static RangeCollection s_timeSegments = new RangeCollection();
		private static object s_lock = new object();

		/// <summary>The cached time segment ranges (minutes).</summary>
		public static RangeCollection TimeSegments
		{
			get
			{
				lock (s_lock)
				{
					return s_timeSegments;
				}
			}
		}

		public static void CacheTimeSegments(RangeCollection timeSegments)
		{
			lock (s_lock)
			{
				s_timeSegments = (null == timeSegments) ? new RangeCollection() : timeSegments;
			}
		}

		/// <summary>
		/// Reads the time segments of the sample with the plain data access and caches them.
		/// </summary>
		public static void CacheTimeSegments(string sampleDataPath)
		{
			using (DataAccess dataAccess = new DataAccess())
			{
				dataAccess.OpenDataFile(sampleDataPath);
				CacheTimeSegments(dataAccess.GetTimeSegmentRanges());
			}
		}
	}
}

using System;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Facts about a sample read from its folder as the plain ("Archer") data access lays it out:
	/// AcqData/Contents.xml holds the instrument, operator and chromatography of the run.
	/// </summary>
	public static class ArcherUtil
	{
		private const string ContentsFile = "AcqData/Contents.xml";

		/// <summary>
		/// The run's whole retention time range: from the start of the first time segment to the
		/// end of the last. An empty range when there are no segments.
		/// </summary>
		public static IRange GetFullChromatographicRange(RangeCollection timeSegmentRanges)
		{
			IRange fullRange = new MinMaxRange();
			if (null != timeSegmentRanges && timeSegmentRanges.Count > 0)
			{
				double start = double.MaxValue;
				double end = double.MinValue;
				foreach (IRange range in timeSegmentRanges)
				{
					start = Math.Min(start, range.Start);
					end = Math.Max(end, range.End);
				}
				fullRange = new MinMaxRange(start, end);
			}
			fullRange.DataUnit = DataUnit.Minutes;
			fullRange.DataValueType = DataValueType.Float64;
			return fullRange;
		}

		/// <summary>
		/// GC or LC, from the ChromatographyType element of Contents.xml; Unknown when it is not
		/// given.
		/// </summary>
		public static ChromatographyType GetChromatographyType(string sampleDataPath)
		{
			string type = ReadContentsElement(sampleDataPath, "ChromatographyType");
			if (null != type)
			{
				if (string.Equals(type, ChromatographyType.GC.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					return ChromatographyType.GC;
				}
				if (string.Equals(type, ChromatographyType.LC.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					return ChromatographyType.LC;
				}
			}
			return ChromatographyType.Unknown;
		}

		/// <summary>Instrument name of the sample; null when not given.</summary>
		public static string ReadInstrumentName(string sampleDir)
		{
			return ReadContentsElement(sampleDir, "InstrumentName");
		}

		/// <summary>Instrument type of the sample (e.g. QQQ, TimeOfFlight); null when not given.</summary>
		public static string ReadInstrumentType(string sampleDir)
		{
			return ReadContentsElement(sampleDir, "InstrumentType");
		}

		/// <summary>Operator of the acquisition; null when not given.</summary>
		public static string ReadOperatorName(string sampleDir)
		{
			return ReadContentsElement(sampleDir, "OperatorName");
		}

		private static string ReadContentsElement(string sampleDir, string name)
		{
			string contentsFile = Path.Combine(sampleDir, ContentsFile);
			if (!File.Exists(contentsFile))
			{
				return null;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(contentsFile);
			XmlNode node = doc.SelectSingleNode("/Contents/" + name);
			return (null == node || 0 == node.InnerText.Trim().Length) ? null : node.InnerText.Trim();
		}
	}
}

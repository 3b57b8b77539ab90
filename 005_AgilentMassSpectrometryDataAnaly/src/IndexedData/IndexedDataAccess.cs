using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
	/// <summary>
	/// Reads a sample converted to indexed data: AcqData/MSTree2.bin holds its scans sorted by
	/// retention time, with their points, and the list of its non-MS signals. The device signals
	/// themselves are read from the sample folder.
	/// </summary>
	public class IndexedDataAccess : DataAccess
	{
		public const string IndexFileName = "MSTree2.bin";

		// "QIX2"
		private const int IndexMagic = 0x32584951;

		private List<NonMSDataPoint> m_signals = new List<NonMSDataPoint>();

		/// <param name="numberFormat">Number formats of the data set; not used by this reader.</param>
		public IndexedDataAccess(INumericFormat numberFormat)
		{
		}

		/// <summary>
		/// True when the sample has an index file. An empty one (left by a failed conversion) does
		/// not open: OpenDataFile returns false.
		/// </summary>
		public static bool GotIndexedData(string sampleDataPath)
		{
			return File.Exists(Path.Combine(Path.Combine(sampleDataPath, AcqDataFolder), IndexFileName));
		}

		/// <summary>
		/// The scans of the index; null when the index is missing, empty or not an index.
		/// </summary>
		protected override List<MSScanRecord> ReadScans(string acqDataPath)
		{
			string indexPath = Path.Combine(acqDataPath, IndexFileName);
			if (!File.Exists(indexPath) || new FileInfo(indexPath).Length < 8)
			{
				return null;
			}
			List<MSScanRecord> scans = new List<MSScanRecord>();
			using (BinaryReader reader = new BinaryReader(File.OpenRead(indexPath)))
			{
				if (IndexMagic != reader.ReadInt32())
				{
					return null;
				}
				int scanCount = reader.ReadInt32();
				for (int i = 0; i < scanCount; i++)
				{
					MSScanRecord scan = new MSScanRecord();
					scan.RetentionTime = reader.ReadDouble();
					scan.ScanType = (MSScanType)reader.ReadInt32();
					scan.IonPolarity = (IonPolarity)reader.ReadInt32();
					scan.SelectedMZ = reader.ReadDouble();
					scan.CollisionEnergy = reader.ReadDouble();
					scan.FragmentorVoltage = reader.ReadDouble();
					scan.TimeSegment = reader.ReadInt32();
					int pointCount = reader.ReadInt32();
					scan.MZ = new double[pointCount];
					scan.Abundance = new float[pointCount];
					for (int j = 0; j < pointCount; j++)
					{
						scan.MZ[j] = reader.ReadDouble();
						scan.Abundance[j] = reader.ReadSingle();
					}
					scans.Add(scan);
				}
				List<NonMSDataPoint> signals = new List<NonMSDataPoint>();
				int signalCount = reader.ReadInt32();
				for (int i = 0; i < signalCount; i++)
				{
					string deviceName = reader.ReadString();
					int ordinalNumber = reader.ReadInt32();
					signals.Add(new NonMSDataPoint(deviceName, ordinalNumber, reader.ReadString()));
				}
				m_signals = signals;
			}
			return scans;
		}

		/// <summary>
		/// Writes the index of a sample: its scans sorted by retention time and its non-MS signals.
		/// </summary>
		internal static void WriteIndex(string indexPath, List<MSScanRecord> scans, IBDAFileInformation fileInformation)
		{
			// OrderBy is stable: the scans of one cycle keep their acquisition order.
			List<MSScanRecord> sorted = new List<MSScanRecord>(scans.OrderBy(scan => scan.RetentionTime));
			using (BinaryWriter writer = new BinaryWriter(File.Create(indexPath)))
			{
				writer.Write(IndexMagic);
				writer.Write(sorted.Count);
				foreach (MSScanRecord scan in sorted)
				{
					writer.Write(scan.RetentionTime);
					writer.Write((int)scan.ScanType);
					writer.Write((int)scan.IonPolarity);
					writer.Write(scan.SelectedMZ);
					writer.Write(scan.CollisionEnergy);
					writer.Write(scan.FragmentorVoltage);
					writer.Write(scan.TimeSegment);
					writer.Write(scan.MZ.Length);
					for (int j = 0; j < scan.MZ.Length; j++)
					{
						writer.Write(scan.MZ[j]);
						writer.Write(scan.Abundance[j]);
					}
				}
				List<NonMSDataPoint> signals = new List<NonMSDataPoint>();
				foreach (DataRow device in fileInformation.GetDeviceTable(StoredDataType.RawData).Rows)
				{
					DataTable signalTable = fileInformation.GetSignalTable((string)device["DisplayName"], StoredDataType.RawData);
					foreach (DataRow signal in signalTable.Rows)
					{
						signals.Add(new NonMSDataPoint((string)device["Name"], (int)device["OrdinalNumber"], (string)signal["SignalName"]));
					}
				}
				writer.Write(signals.Count);
				foreach (NonMSDataPoint signal in signals)
				{
					writer.Write(signal.DeviceName);
					writer.Write(signal.OrdinalNumber);
					writer.Write(signal.SignalName);
				}
			}
		}

		/// <summary>The non-MS signals listed in the index.</summary>
		public List<NonMSDataPoint> GetDeviceSignalInfo()
		{
			return new List<NonMSDataPoint>(m_signals);
		}

		/// <summary>Names of the signals of a device (any ordinal number) listed in the index.</summary>
		public List<string> GetSignals(string deviceName)
		{
			List<string> names = new List<string>();
			foreach (NonMSDataPoint signal in m_signals)
			{
				if (signal.DeviceName == deviceName)
				{
					names.Add(signal.SignalName);
				}
			}
			return names;
		}

		/// <summary>
		/// Subtracts the background: among the scans of one kind (scan type, polarity, selected m/z,
		/// collision energy, fragmentor voltage), the smallest abundance of each m/z is taken off
		/// every scan. An m/z missing from a scan has no background.
		/// </summary>
		public void SubtractBackground()
		{
			Dictionary<string, List<MSScanRecord>> groups = new Dictionary<string, List<MSScanRecord>>();
			foreach (MSScanRecord scan in Scans)
			{
				string key = string.Join("|", (int)scan.ScanType, (int)scan.IonPolarity, scan.SelectedMZ, scan.CollisionEnergy, scan.FragmentorVoltage);
				List<MSScanRecord> group;
				if (!groups.TryGetValue(key, out group))
				{
					group = new List<MSScanRecord>();
					groups.Add(key, group);
				}
				group.Add(scan);
			}
			foreach (List<MSScanRecord> group in groups.Values)
			{
				Dictionary<double, float> minimum = null;
				foreach (MSScanRecord scan in group)
				{
					Dictionary<double, float> present = new Dictionary<double, float>();
					for (int i = 0; i < scan.MZ.Length; i++)
					{
						double mz = Math.Round(scan.MZ[i], 4);
						float abundance;
						present[mz] = present.TryGetValue(mz, out abundance) ? Math.Min(abundance, scan.Abundance[i]) : scan.Abundance[i];
					}
					if (null == minimum)
					{
						minimum = present;
					}
					else
					{
						foreach (double mz in new List<double>(minimum.Keys))
						{
							float abundance;
							if (present.TryGetValue(mz, out abundance))
							{
								minimum[mz] = Math.Min(minimum[mz], abundance);
							}
							else
							{
								minimum.Remove(mz);
							}
						}
					}
				}
				foreach (MSScanRecord scan in group)
				{
					for (int i = 0; i < scan.MZ.Length; i++)
					{
						float background;
						if (minimum.TryGetValue(Math.Round(scan.MZ[i], 4), out background))
						{
							scan.Abundance[i] = Math.Max(0f, scan.Abundance[i] - background);
						}
					}
				}
			}
		}

		public override IChromatogram[] ReadChromatogram(IPSetExtractChrom paramSet)
		{
			QuantPSetExtractChrom quantParamSet = paramSet as QuantPSetExtractChrom;
			bool needTitle = (null == quantParamSet) || quantParamSet.NeedTitle;
			return ToQuantXYData(base.ReadChromatogram(paramSet), needTitle);
		}

		internal static IChromatogram[] ToQuantXYData(IChromatogram[] chromatograms, bool needTitle)
		{
			IChromatogram[] quantChromatograms = new IChromatogram[chromatograms.Length];
			for (int i = 0; i < chromatograms.Length; i++)
			{
				quantChromatograms[i] = new QuantXYData(chromatograms[i], needTitle);
			}
			return quantChromatograms;
		}
	}
}

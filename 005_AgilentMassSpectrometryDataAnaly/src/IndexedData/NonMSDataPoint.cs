using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData
{
	/// <summary>
	/// A non-MS signal of indexed data: the device, its ordinal number and the signal's name.
	/// </summary>
	public class NonMSDataPoint
	{
		private string m_deviceName;
		private int m_ordinalNumber;
		private string m_signalName;

		public NonMSDataPoint(string deviceName, int ordinalNumber, string signalName)
		{
			m_deviceName = deviceName;
			m_ordinalNumber = ordinalNumber;
			m_signalName = signalName;
		}

		public string DeviceName
		{
			get { return m_deviceName; }
		}

		public int OrdinalNumber
		{
			get { return m_ordinalNumber; }
		}

		public string SignalName
		{
			get { return m_signalName; }
		}
	}
}

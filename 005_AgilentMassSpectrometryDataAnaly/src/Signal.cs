using System;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// To identify a Target for specification and extraction, the Signal parameters can be used to identify
    /// the signal (device in the data file) and also IonPara to identify the ion and adduct characteristics of the target in the targets table.
    ///    Specify which signal in the data acquisition file the target has originated from via Signals table.
    ///    DeviceName = [MS | DAD | Channel | FC | UV ...]; The name of a signal column in the signals table
    ///    OrdinalNumber = 1..n, the instance Id of the DeviceName in the signals table - e.g. MS1, MS2 ..DAD1, DAD2.
    ///    SignalName = string name of the acquired signal.
    ///    All signals from the MS device are in fact identified as a MS1..n (including TIC), throughout the page, MS devices should be assumed to include all of these signals. 
    /// </summary>
    public class Signal
    {
        public const string MS_DEVICE = "MS";
        public const string DAD_DEVICE = "DAD";
        private string m_deviceName;
        private int m_ordinalNumber;
        private string m_signalName;
        private bool m_isMS;

        /// <summary>
        /// Defaults to the first MS device with no signal name, so an unconfigured target is
        /// treated as MS.
        /// </summary>
        public Signal() : this(MS_DEVICE, 1, string.Empty)
        {
        }

        /// <summary>
        /// Null columns fall back to the same defaults as the parameterless constructor, so a row
        /// with no signal data yields "MS", 1 and an empty name.
        /// </summary>
        public Signal(QuantitationDataSet.TargetCompoundRow compoundRow)
            :
            this(
                 (compoundRow.IsSignalTypeNull() ? MS_DEVICE : compoundRow.SignalType),
                 (compoundRow.IsSignalInstanceNull() ? 1 : compoundRow.SignalInstance),
                 (compoundRow.IsSignalNameNull() ? string.Empty : compoundRow.SignalName))
        {
        }

        public Signal(string deviceName, int ordinalNumber, string signalName)
        {
            // An empty signal name is allowed; only a null name or a null or empty device name is
            // rejected.
            if ((deviceName == null) || (string.Empty == deviceName) || (signalName == null))
            {
                throw new ArgumentException();
            }
            m_deviceName = deviceName;
            m_ordinalNumber = ordinalNumber;
            m_signalName = signalName;
            // The comparison is ordinal and case-sensitive, so "ms" is not treated as an MS
            // device.
            m_isMS = (m_deviceName == MS_DEVICE);
        }

        public string DeviceName
        {
            get { return m_deviceName; }
        }
        
        public string SignalName
        {
            get { return m_signalName; }
        }

        public int OrdinalNumber
        {
            get { return m_ordinalNumber; }
        }

        public bool IsMS
        {
            get { return m_isMS; }
        }

        public override string ToString()
        {
            // All MS signals print as plain "MS" and drop the ordinal and name, so two MS signals
            // give the same string.
            if (IsMS)
            {
                return MS_DEVICE;
            }
            // Example: device "DAD", ordinal 2 and name "Sig" give "DAD2 Sig".
            StringBuilder sb = new StringBuilder(16);
            sb.Append(m_deviceName);
            sb.Append(m_ordinalNumber);
            sb.Append(' ');
            sb.Append(m_signalName);
            return sb.ToString();
        }

        public string GetDeviceNameOrdinalNumberString()
        {
            // Example: "DAD" and 1 give "DAD1", with no separator between name and number.
            return string.Concat(m_deviceName, m_ordinalNumber);
        }
    }
}

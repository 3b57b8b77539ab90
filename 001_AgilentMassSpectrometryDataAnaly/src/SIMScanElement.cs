using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Keep a SIM scan description. Either MS1 SIM or MS2 SIM
    /// </summary>
    public class SIMScanElement : SingleCompoundScanElement
    {
        private double mz;
        private bool ms1Active;

        /// <summary>
        /// Initializes a new instance of the SIMScanElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        /// <param name="ms1Active">true if it is MS1 SIM - this scan starts at quad1</param>
        public SIMScanElement(XmlNode scanElementNode, bool ms1Active) :
            base(MSScanType.SelectedIon, scanElementNode)
        {
            this.ms1Active = ms1Active;

            // MS1 SIM takes its m/z from the MS1 low bound and MS2 SIM from the MS2 low bound. The
            // high bounds are not read.
            this.mz = ms1Active ? 
                ScanElement.ParseElementAsDouble(scanElementNode, "ms1LowMz") :
                ScanElement.ParseElementAsDouble(scanElementNode, "ms2LowMz");
        }

        /// <summary>
        /// m/z
        /// </summary>
        public double MZ
        {
            get { return this.mz; }
        }

        /// <summary>
        /// Determine whether the scan is a ms1 SIM
        /// </summary>
        public bool IsMs1Scan
        {
            get { return this.ms1Active; }
        }
    }
}

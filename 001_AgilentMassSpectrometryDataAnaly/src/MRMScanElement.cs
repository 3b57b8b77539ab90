using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Keep a MRM scan description
    /// </summary>
    public class MRMScanElement :
        SingleCompoundScanElement
    {
        private double ms1mz;
        private double ms2mz;
        private bool primaryMRMTransition;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the MRMScanElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        public MRMScanElement(XmlNode scanElementNode) : base(MSScanType.MRM, scanElementNode)
        {
            // Only the low bounds are read; for a transition they are the precursor and product
            // m/z.
            this.ms1mz = ScanElement.ParseElementAsDouble(scanElementNode, "ms1LowMz");
            this.ms2mz = ScanElement.ParseElementAsDouble(scanElementNode, "ms2LowMz");

            this.primaryMRMTransition = false;
            string primaryMRM = ScanElement.GetElementText(scanElementNode, "isPrimaryMRM");
            // A missing flag counts as primary, and "true" matches in any case. Any other value
            // marks the transition as a qualifier.
            if (primaryMRM == null || primaryMRM.ToLower() == "true")
            {
                this.primaryMRMTransition = true;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Precursor ion m/z
        /// </summary>
        public double Ms1mz
        {
            get { return this.ms1mz; }
        }

        /// <summary>
        /// Product ion m/z
        /// </summary>
        public double Ms2mz
        {
            get { return this.ms2mz; }
        }

        /// <summary>
        /// Check whether it is a primary MRM transition or qualifier (secondary MRM transition)
        /// </summary>
        public bool IsPrimaryMRMTransition
        {
            get { return this.primaryMRMTransition; }
        }

        #endregion
    }
}

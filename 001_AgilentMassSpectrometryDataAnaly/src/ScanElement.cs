/*
 * Parses the parameters shared by every scan element from its XML node, tolerating most missing
 * elements, and adds a compound name and internal standard flag for single-compound scans. The
 * constructor reads index, voltages, dwell, gain, deltaEMV and resolutions from the element's own
 * children, and reads ionPolarity and ionMode from the node two levels up. Subclasses call
 * ParseElementAsDouble for their m/z values, and AcquisitionMethod later calls
 * SetDefaultIonPolarity to resolve Mixed polarity.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Base class for all scan element
    /// </summary>
    public abstract class ScanElement :
        IScanElement
    {
        private MSScanType scanType;
        
        /// <summary>
        /// Parsed from the required index element. short.Parse throws on a missing (null) value and
        /// on numbers outside the Int16 range.
        /// </summary>
        private short index;
        private IonPolarity ionPolarity;
        private string ionSource;

        private double fragmentorVoltage;
        private double collisionEnergy;

        /// <summary>
        /// These three stay null when their element is absent, while fragmentor and collision
        /// energy fall back to 0.
        /// </summary>
        private Nullable<double> dwellTime;
        private Nullable<double> gain;
        private Nullable<double> deltaEMV;

        private string ms1Res;
        private string ms2Res;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the ScanElement class.
        /// </summary>
        /// <param name="scanType">Scan type</param>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        protected ScanElement(MSScanType scanType, XmlNode scanElementNode)
        {
            this.scanType = scanType;
            
            // Scan element basic
            this.index = short.Parse(ScanElement.GetElementText(scanElementNode, "index"), CultureInfo.InvariantCulture);
            
            // Parent node
            var scanSegmentNode = scanElementNode.ParentNode;
            // For a node selected through scanSegments/scanSegment/scanElements/scanElement, as
            // the reader does, this grandparent is the scanSegment element, so polarity and ion
            // mode are read from there.
            var timeSegmentNode = scanSegmentNode.ParentNode;
            
            var polarity = ScanElement.GetElementText(timeSegmentNode, "ionPolarity");
            // A missing polarity becomes Mixed, which SetDefaultIonPolarity may replace later. A
            // present value must match an IonPolarity name exactly, including letter case, or
            // Enum.Parse throws.
            this.ionPolarity = (null == polarity) ? IonPolarity.Mixed : (IonPolarity)Enum.Parse(typeof(IonPolarity), polarity);
            this.ionSource = ScanElement.GetElementText(timeSegmentNode, "ionMode");
            
            // Scan properties
            var fragmentorStr = ScanElement.GetElementText(scanElementNode, "fragmentor");
            // Text that is present but not numeric throws a FormatException, here and in the
            // parses below.
            this.fragmentorVoltage = (fragmentorStr != null) ? double.Parse(fragmentorStr, CultureInfo.InvariantCulture) : 0;

            var collisionEStr = ScanElement.GetElementText(scanElementNode, "collisionEnergy");
            this.collisionEnergy = (collisionEStr != null) ? double.Parse(collisionEStr, CultureInfo.InvariantCulture) : 0;

            var dwellStr = ScanElement.GetElementText(scanElementNode, "dwell");
            if (dwellStr != null)
            {
               this.dwellTime = double.Parse(dwellStr, CultureInfo.InvariantCulture);
            }

            var gainStr = ScanElement.GetElementText(scanElementNode, "gain");
            if (gainStr != null)
            {
               this.gain = double.Parse(gainStr, CultureInfo.InvariantCulture);
            }

            var deltaEmvStr = ScanElement.GetElementText(scanElementNode, "deltaEMV");
            if (deltaEmvStr != null)
            {
               this.deltaEMV = double.Parse(deltaEmvStr, CultureInfo.InvariantCulture);
            }

            // The resolutions are kept as raw text, and are null when absent.
            this.ms1Res = ScanElement.GetElementText(scanElementNode, "ms1Res");
            this.ms2Res = ScanElement.GetElementText(scanElementNode, "ms2Res");
        }

        #endregion

        #region interface methods

        public short Index
        {
            get { return this.index; }
        }

        public MSScanType ScanType
        {
            get { return this.scanType; }
        }

        public IonPolarity IonPolarity
        {
            get { return this.ionPolarity; }
        }

        public string IonSource
        {
            get { return this.ionSource; }
        }

        public double FragmentorVoltage
        {
            get { return this.fragmentorVoltage; }
        }

        public double CollisionEnergy
        {
            get { return this.collisionEnergy; }
        }

        public double? DwellTime
        {
            get { return this.dwellTime; }
        }

        public double? Gain
        {
            get { return this.gain; }
        }

        public double? DeltaEMV
        {
            get { return this.deltaEMV; }
        }

        public string Ms1Res
        {
            get { return this.ms1Res; }
        }

        public string Ms2Res
        {
            get { return this.ms2Res; }
        }

        #endregion

        #region internal methods

        internal void SetDefaultIonPolarity(IonPolarity defaultPolarity)
        {
            // Only Mixed is replaced, so a polarity read from the XML is never overridden.
            // AcquisitionMethod passes only Positive or Negative here.
            if (ionPolarity == IonPolarity.Mixed)
            {
                this.ionPolarity = defaultPolarity;
            }
        }

        #endregion

        /// <summary>
        /// Parses the "scanElement" element as double.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="elementName">Name of the "scanElement" element.</param>
        internal static double ParseElementAsDouble(XmlNode parentNode, string elementName)
        {
            // Used for required numeric values: a missing element passes null to double.Parse,
            // which throws an ArgumentNullException.
            return double.Parse(ScanElement.GetElementText(parentNode, elementName), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A helper function to search for specified node and return node's text value.
        /// </summary>
        protected static string GetElementText(XmlNode parentNode, string elementName)
        {
            // SelectSingleNode with a plain name matches direct children only.
            XmlNode node = parentNode.SelectSingleNode(elementName);
            if (node == null)
            {
                // Should not throw - in case of missing element
                return null;
            }

            return node.InnerText;
        }
    }

    /// <summary>
    /// Base class for a single compound based scans, e.g. SIM, MRM, 
    /// </summary>
    public abstract class SingleCompoundScanElement :
        ScanElement,
        ISingleCompoundScanElement        
    {
        private string compoundName;
        private bool isISTD;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the SingleCompoundScanElement class.
        /// </summary>
        /// <param name="scanType">Scan type</param>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        protected SingleCompoundScanElement(MSScanType scanType, XmlNode scanElementNode) :
            base(scanType, scanElementNode)
        {
            // Null when there is no compoundName element. Compound takes its name from this, and
            // CompoundMap builds its keys from that name.
            this.compoundName = ScanElement.GetElementText(scanElementNode, "compoundName");

            var isISTD = ScanElement.GetElementText(scanElementNode, "isISTD");
            // A missing isISTD counts as false. Present text must be "true" or "false", in any
            // letter case, or bool.Parse throws.
            this.isISTD = (isISTD != null) ? bool.Parse(isISTD) : false;
        }
        
        #endregion
        #region interface methods

        public string CompoundName
        {
            get { return this.compoundName; }
        }

        public bool IsISTD
        {
            get { return this.isISTD; }
        }

        #endregion
    }
}

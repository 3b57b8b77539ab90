/*
 * Builds a single-quad scan element from an XML node, passing the node and the SingleQuad type to
 * the base class and reading its own m/z range from the node.
 */
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SingleQuadScanElement : ScanBaseElement
    {
        private double lowMz;
        private double highMz;

        public SingleQuadScanElement(XmlNode scanElementNode, bool ms1Scan)
            : base(MSScanType.SingleQuad, scanElementNode)
        {
            // Both bounds come from the same stage, so LowMz and HighMz never mix MS1 and MS2
            // values; a false flag selects the MS2 elements.
            if (ms1Scan)
            {
                this.lowMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms1LowMz");
                this.highMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms1HighMz");
            }
            else
            {
                this.lowMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms2LowMz");
                this.highMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms2HighMz");
            }
        }

        public override double LowMz
        {
            get { return this.lowMz; }
        }

        public override double HighMz
        {
            get { return this.highMz; }
        }
    }
}

using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region scan decorators
    
    /// <summary>
    /// Keep scan base (full) scan description 
    /// Both product and precursor scans belong to this scan category
    /// </summary>
    public abstract class ScanBaseElement : ScanElement
    {
        /// <summary>
        /// Initializes a new instance of the ScanBaseElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        protected ScanBaseElement(MSScanType scanType, XmlNode scanElementNode) :
            base (scanType, scanElementNode)
        {
        }

        /// <summary>
        /// Low m/z
        /// </summary>
        public abstract double LowMz { get; }

        /// <summary>
        /// High m/z
        /// </summary>
        public abstract double HighMz { get; }
    }

    /// <summary>
    /// Keep neutral gain scan element
    /// </summary>
    public class NeutralGainScanElement : ScanBaseElement
    {
        private double ms1LowMz;
        private double ms1HighMz;
        /// <summary>
        /// The Gain property below hides the nullable detector Gain from ScanElement. Which value a
        /// caller gets depends on the reference type used.
        /// </summary>
        private double gain;

        /// <summary>
        /// Initializes a new instance of the NeutralGainScanElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        public NeutralGainScanElement(XmlNode scanElementNode) :
            base(MSScanType.NeutralGain, scanElementNode)
        {
            this.ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            this.ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            double ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            // The gain is the MS2 offset above MS1. Example: ms1LowMz 100 and ms2LowMz 118 give
            // 18.
            this.gain = ms2LowMz - this.ms1LowMz;
        }

        /// <summary>
        /// Low m/z
        /// </summary>
        public override double LowMz
        {
            get { return this.ms1LowMz; }
        }

        /// <summary>
        /// High m/z
        /// </summary>
        public override double HighMz
        {
            get { return this.ms1HighMz; }
        }

        /// <summary>
        /// Neutral gain
        /// </summary>
        public new double Gain
        {
            get { return this.gain; }
        }
    }

    /// <summary>
    /// Keep neutral loss scan element
    /// </summary>
    public class NeutralLossScanElement : ScanBaseElement
    {
        private double ms1LowMz;
        private double ms1HighMz;
        private double loss;

        /// <summary>
        /// Initializes a new instance of the NeutralLossScanElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        public NeutralLossScanElement(XmlNode scanElementNode) :
            base(MSScanType.NeutralLoss, scanElementNode)
        {
            this.ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            this.ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            double ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            // The loss is the MS2 offset below MS1. Example: ms1LowMz 300 and ms2LowMz 282 give
            // 18.
            this.loss = this.ms1LowMz - ms2LowMz;
        }

        /// <summary>
        /// Low m/z
        /// </summary>
        public override double LowMz
        {
            get { return this.ms1LowMz; }
        }

        /// <summary>
        /// High m/z
        /// </summary>
        public override double HighMz
        {
            get { return this.ms1HighMz; }
        }

        /// <summary>
        /// Neutral loss
        /// </summary>
        public double Loss
        {
            get { return this.loss; }
        }
    }

    /// <summary>
    /// Keep precursor ion scan element
    /// </summary>
    public class PrecursorIonScanElement : ScanBaseElement
    {
        private double ms1LowMz;
        private double ms1HighMz;
        private double productIonMz;

        /// <summary>
        /// Initializes a new instance of the PrecursorIonScanElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        public PrecursorIonScanElement(XmlNode scanElementNode) :
            base(MSScanType.PrecursorIon, scanElementNode)
        {
            // MS1 is scanned over this range while MS2 stays fixed at the product ion.
            this.ms1LowMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms1LowMz");
            this.ms1HighMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms1HighMz");
            this.productIonMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms2LowMz");
        }

        /// <summary>
        /// Low m/z
        /// </summary>
        public override double LowMz
        {
            get { return this.ms1LowMz; }
        }

        /// <summary>
        /// High m/z
        /// </summary>
        public override double HighMz
        {
            get { return this.ms1HighMz; }
        }

        /// <summary>
        /// Product ion m/z
        /// </summary>
        public double ProductIonMz
        {
            get { return this.productIonMz; }
        }
    }

    /// <summary>
    /// Keep product ion scan element
    /// </summary>
    public class ProductIonScanElement : ScanBaseElement
    {
        private double ms2LowMz;
        private double ms2HighMz;
        private double precursorIonMz;

        /// <summary>
        /// Initializes a new instance of the ProductIonScanElement class.
        /// </summary>
        /// <param name="scanElementNode">XML node containing scan parameters</param>
        public ProductIonScanElement(XmlNode scanElementNode) :
            base(MSScanType.ProductIon, scanElementNode)
        {
            // MS2 is scanned over this range while MS1 stays fixed at the precursor.
            this.ms2LowMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms2LowMz");
            this.ms2HighMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms2HighMz");
            this.precursorIonMz = ScanElement.ParseElementAsDouble(scanElementNode, "ms1LowMz");
        }

        /// <summary>
        /// Low m/z
        /// </summary>
        public override double LowMz
        {
            get { return this.ms2LowMz; }
        }

        /// <summary>
        /// High m/z
        /// </summary>
        public override double HighMz
        {
            get { return this.ms2HighMz;}
        }

        /// <summary>
        /// precursor ion m/z
        /// </summary>
        public double PrecursorIonMz
        {
            get { return this.precursorIonMz; }
        }
    }

    #endregion
}

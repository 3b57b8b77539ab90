/*
 * Groups the scan elements of one acquired compound in one time segment, keyed by m/z, starting
 * from either a single MRM transition or a single SIM ion. An MRM compound keys its element by
 * product ion m/z and lists that ion. A SIM compound keys its element by its SIM m/z and starts
 * with no product ions. MergeScanElements folds in another compound's elements.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    class Compound : IAcquisitionCompound
    {
        #region private variables

        private string name;
        private bool isISTD;
        private double precursorIon;
        private List<double> productIons;
        private Dictionary<double, IScanElement> scanElements;

        private MSScanType scanType;

        private ITimeSegment timeSegment;

        #endregion

        #region constructors

        internal Compound(MRMScanElement mrmScan, ITimeSegment timeSegment)
        {
            this.name = mrmScan.CompoundName;
            this.isISTD = mrmScan.IsISTD;
            this.precursorIon = mrmScan.Ms1mz;
            this.productIons = new List<double> { mrmScan.Ms2mz };
            // Keyed by product ion m/z, so GetScanElement finds a transition by its Ms2mz.
            this.scanElements = new Dictionary<double, IScanElement> { { mrmScan.Ms2mz, mrmScan } };


            this.scanType = MSScanType.MRM;

            this.timeSegment = timeSegment;
        }

        internal Compound(SIMScanElement simScan, ITimeSegment timeSegment)
        {
            this.name = simScan.CompoundName;
            this.isISTD = simScan.IsISTD;
            this.precursorIon = simScan.MZ;
            this.productIons = new List<double>();
            // Keyed by the SIM m/z, which is the same value exposed as PrecursorIonMZ.
            this.scanElements = new Dictionary<double, IScanElement> { { this.precursorIon, simScan } };

            this.scanType = MSScanType.SelectedIon;

            this.timeSegment = timeSegment;
        }

        #endregion

        #region IAcquisitionCompound Members

        public string Name
        {
            get { return this.name; }
        }

        public ITimeSegment TimeSegment
        {
            get { return this.timeSegment; }
        }

        public MSScanType ScanType
        {
            get { return this.scanType; }
        }

        public bool IsISTD
        {
            get { return this.isISTD; }
        }

        public double PrecursorIonMZ
        {
            get { return this.precursorIon; }
        }

        /// <summary>
        /// Returns the list held by the compound, so a caller's changes and later merges show
        /// through it.
        /// </summary>
        public List<double> ProductIonMZs
        {
            get { return this.productIons; }
        }

        public IScanElement GetScanElement(double mz)
        {
            // The lookup needs an exact double key match; a value rounded differently returns
            // null.
            if (!scanElements.ContainsKey(mz))
            {
                return null;
            }
            return scanElements[mz];
        }

        #endregion

        #region methods

        // Merge scan elements from another compound that has the same name, precusor, and type
        internal void MergeScanElements(Compound otherCompound)
        {
            // Every key of the other compound is appended to productIons, even one already
            // present, while the dictionary keeps the existing element for a repeated m/z.
            // Example: merging a transition with product 91.1 into one with 65.0 gives product
            // ions 65.0 and 91.1 and two elements.
            foreach (var scanElem in otherCompound.scanElements)
            {
                var productIon = scanElem.Key;
                this.productIons.Add(productIon);
                if (!this.scanElements.ContainsKey(productIon))
                {
                    this.scanElements.Add(productIon, scanElem.Value);
                }
            }
        }

        #endregion
    }
}

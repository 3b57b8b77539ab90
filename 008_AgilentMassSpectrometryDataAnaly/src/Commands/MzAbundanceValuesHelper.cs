/*
 * Holds a spectrum's m/z and abundance arrays, decoded from base64 strings. Normalize scales the
 * abundances so the largest is 9999 and computes the base peak, the m/z range and a signature. The
 * derived properties are valid only after Normalize and are null before it; the bin width stays
 * 1.0 because nothing in this class changes it.
 */
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// MzAbundanceValues Helper.
    /// </summary>
    internal sealed class MzAbundanceValuesHelper
    {
        #region Member Variables

        double[] m_mzValues;
        double[] m_abundanceValues;
        double? m_basePeakAbundance;
        double? m_basePeakMz;
        double? m_lowestMz;
        double? m_highestMz;
        string m_signature;
        //Bins for mass spec spectra...
        private double m_mzSignatureBinWidth = 1.0;

        #endregion


        #region Constructors

        /// <summary>
        /// MzAbundanceValuesHelper.
        /// </summary>
        internal MzAbundanceValuesHelper()
        {
        }

        /// <summary>
        /// MzAbundanceValuesHelper.
        /// </summary>
        /// <param name="mz">mz values</param>
        /// <param name="ab">abundance</param>
        internal MzAbundanceValuesHelper(string mz, string ab)
        {
            // A null or empty string leaves the array null, which Normalize treats as no peaks.
            if (!string.IsNullOrEmpty(mz))
            {
                m_mzValues = SpectrumUtils.Base64ToDoubleArray(mz);
            }
            if (!string.IsNullOrEmpty(ab))
            {
                m_abundanceValues = SpectrumUtils.Base64ToDoubleArray(ab);
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// MzValues
        /// </summary>
        internal double[] MzValues
        {
            get { return m_mzValues; }
            set { m_mzValues = value; }
        }

        /// <summary>
        /// AbundanceValues.
        /// </summary>
        internal double[] AbundanceValues
        {
            get { return m_abundanceValues; }
            set { m_abundanceValues = value; }
        }

        /// <summary>
        /// NumberOfPeaks.
        /// </summary>
        internal int NumberOfPeaks
        {
            // Counts m/z entries only; after Normalize clears mismatched arrays this is 0.
            get
            {
                if (m_mzValues == null)
                {
                    return 0;
                }
                return m_mzValues.Length;
            }
        }

        /// <summary>
        /// BasePeakAbundance.
        /// </summary>
        internal double? BasePeakAbundance
        {
            get { return m_basePeakAbundance; }
        }

        /// <summary>
        /// BasePeakMz.
        /// </summary>
        internal double? BasePeakMz
        {
            get { return m_basePeakMz; }
        }

        /// <summary>
        /// LowestMz.
        /// </summary>
        internal double? LowestMz
        {
            get { return m_lowestMz; }
        }

        /// <summary>
        /// HighestMz.
        /// </summary>
        internal double? HighestMz
        {
            get { return m_highestMz; }
        }

        /// <summary>
        /// BinWidth.
        /// </summary>
        internal double MzSignatureBinWidth
        {
            get
            {
                return m_mzSignatureBinWidth;
            }
        }

        /// <summary>
        /// Signature.
        /// </summary>
        internal string MzSignature
        {
            get { return m_signature; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Normalize.
        /// </summary>
        internal void Normalize()
        {
            // Derived values are cleared first so that a second call, or an early return, never
            // leaves stale results.
            m_basePeakAbundance = null;
            m_basePeakMz = null;
            m_lowestMz = null;
            m_highestMz = null;
            m_signature = null;
            // If either array is missing, both are dropped, so callers get no peaks rather than
            // half a spectrum.
            if ((m_mzValues == null) || (m_abundanceValues == null))
            {
                m_mzValues = null;
                m_abundanceValues = null;
                return;
            }

            Debug.Assert(m_mzValues.Length == m_abundanceValues.Length);

            if (m_mzValues.Length != m_abundanceValues.Length)
            {
                m_mzValues = null;
                m_abundanceValues = null;
                return;
            }

            // NormalizeValues is called with 9999 before the base peak scan; the explicit rescale
            // below then sets the base peak to 9999 whatever that call produced.
            Utilities.NormalizeValues(m_abundanceValues, 9999.0);

            for (int i = 0; i < m_abundanceValues.Length; i++)
            {
                double value = m_abundanceValues[i];
                double mz = m_mzValues[i];

                // Strict comparisons keep the first occurrence on ties. For example, abundances
                // 50, 80, 80 at m/z 10, 20, 30 give a base peak m/z of 20.
                if (m_basePeakAbundance == null || m_basePeakAbundance.Value < value)
                {
                    m_basePeakAbundance = value;
                    m_basePeakMz = mz;
                }

                // The m/z range is found by scanning, so unsorted m/z arrays still give the right
                // lowest and highest values.
                if (m_lowestMz == null || mz < m_lowestMz.Value)
                {
                    m_lowestMz = mz;
                }

                if (m_highestMz == null || m_highestMz.Value < mz)
                {
                    m_highestMz = mz;
                }
            }

            // Non-null whenever there was at least one peak; with two empty arrays the loop never
            // runs and the signature stays null.
            if (m_basePeakAbundance != null)
            {
                for (int i = 0; i < m_abundanceValues.Length; i++)
                {
                    // Example: if the values here are 200, 500 and 1000, each is divided by 1000
                    // and multiplied by 9999, giving 1999.8, 4999.5 and 9999.
                    m_abundanceValues[i] = m_abundanceValues[i] / m_basePeakAbundance.Value * 9999.0;
                }

                m_basePeakAbundance = 9999.0;

                // The signature is computed from the rescaled abundances, so it must come after
                // this loop.
                m_signature = SpectrumIndex.GetSpectrumSignature(m_mzValues, m_abundanceValues);
            }
        }

        #endregion
    }
}

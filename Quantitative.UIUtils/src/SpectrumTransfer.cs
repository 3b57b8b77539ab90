/*
 * Holds a spectrum's x and y values, its name and optional acquisition details in a serializable
 * object, so that it can go on the clipboard and be read back by another program. When it is built
 * from an ISpectrum, it clones the x array and widens each float abundance to a double. The
 * optional details are set afterwards through the properties. GetBasePeak scans the stored points
 * for the highest abundance.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// A spectrum with its acquisition details, as it is put on the clipboard to move it between
    /// the programs of the suite.
    /// </summary>
    [Serializable]
    public class SpectrumTransfer
    {
        private double[] m_xValues;
        private double[] m_yValues;
        private string m_name;
        private double? m_ionizationEnergy;

        /// <summary>
        /// The arrays are kept as given, not copied, so later changes the caller makes to them show
        /// through XValues and YValues.
        /// </summary>
        public SpectrumTransfer(double[] x, double[] y, string name)
        {
            m_xValues = x;
            m_yValues = y;
            m_name = name;
        }

        /// <summary>The points and title of a spectrum.</summary>
        public SpectrumTransfer(Agilent.MassSpectrometry.DataAnalysis.ISpectrum spectrum)
            : this((double[])spectrum.XArray.Clone(), Array.ConvertAll(spectrum.YArray, delegate(float y) { return (double)y; }), spectrum.Title)
        {
        }

        public double[] XValues
        {
            get { return m_xValues; }
        }

        public double[] YValues
        {
            get { return m_yValues; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public double? RetentionTime { get; set; }

        public double? CollisionEnergy { get; set; }

        public double? SelectedMz { get; set; }

        public double? IonizationEnergy
        {
            get { return m_ionizationEnergy; }
        }

        public string InstrumentType { get; set; }

        public string Owner { get; set; }

        public string SampleId { get; set; }

        public IonPolarity? IonPolarity { get; set; }

        public IonizationMode? IonizationMode { get; set; }

        public MSScanType? ScanType { get; set; }

        public ChromatographyType? ChromatographyType { get; set; }

        /// <summary>The point of greatest abundance; both null when there are no points.</summary>
        public void GetBasePeak(out double? x, out double? y)
        {
            x = null;
            y = null;
            if (m_xValues == null || m_yValues == null)
                return;
            // Only indexes present in both arrays count: with 5 x values and 3 y values, only the
            // first 3 points are scanned.
            for (int i = 0; i < m_xValues.Length && i < m_yValues.Length; i++)
            {
                // The strict greater-than keeps the first of equal maxima: y values 2, 7, 7 give
                // the point at index 1.
                if (y == null || m_yValues[i] > y.Value)
                {
                    x = m_xValues[i];
                    y = m_yValues[i];
                }
            }
        }
    }
}

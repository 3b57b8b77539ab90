// Stand-in for the chromatogram, spectrum and peak types of the outside core data access library
// (Agilent.MassSpectrometry.DataAnalysis): x/y point lists with a title.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A chromatogram: retention times (minutes) and responses.</summary>
    public interface IChromatogram
    {
        int Count { get; }
        string Title { get; }
        ChromType ChromatogramType { get; }
        /// <summary>The retention times; the stored array itself.</summary>
        double[] XArray { get; }
        /// <summary>The responses; the stored array itself, so smoothing can work in place.</summary>
        float[] YArray { get; }
    }

    /// <summary>A spectrum: m/z values (or wavelengths) and abundances.</summary>
    public interface ISpectrum
    {
        int Count { get; }
        string Title { get; }
        SpecType SpectrumType { get; }
        /// <summary>The retention time range the spectrum was taken over.</summary>
        IRange ScanRange { get; }
        double[] XArray { get; }
        float[] YArray { get; }
    }

    /// <summary>An integrated chromatographic peak.</summary>
    public interface IChromPeak
    {
        /// <summary>Peak start (minutes).</summary>
        double StartX { get; }
        /// <summary>Peak end (minutes).</summary>
        double EndX { get; }
    }

    /// <summary>Points of a chromatogram or spectrum.</summary>
    [Serializable]
    public abstract class XYData
    {
        private double[] m_x;
        private float[] m_y;
        private string m_title;

        protected XYData(double[] x, float[] y, string title)
        {
            if (x == null || y == null || x.Length != y.Length)
            {
                throw new ArgumentException("x and y must have the same length");
            }
            m_x = x;
            m_y = y;
            m_title = title;
        }

        public int Count { get { return m_x.Length; } }
        public string Title { get { return m_title; } }
        public double[] XArray { get { return m_x; } }
        public float[] YArray { get { return m_y; } }
    }

    [Serializable]
    public class Chromatogram : XYData, IChromatogram
    {
        private ChromType m_chromType;

        public Chromatogram(double[] x, float[] y, string title, ChromType chromType)
            : base(x, y, title)
        {
            m_chromType = chromType;
        }

        public ChromType ChromatogramType { get { return m_chromType; } }
    }

    [Serializable]
    public class Spectrum : XYData, ISpectrum
    {
        private SpecType m_specType;
        private IRange m_scanRange;

        public Spectrum(double[] x, float[] y, string title, SpecType specType, IRange scanRange)
            : base(x, y, title)
        {
            m_specType = specType;
            m_scanRange = scanRange;
        }

        public SpecType SpectrumType { get { return m_specType; } }
        public IRange ScanRange { get { return m_scanRange; } }
    }
}

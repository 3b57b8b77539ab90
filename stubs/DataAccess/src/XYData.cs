// Stand-in for the chromatogram, spectrum and peak types of the outside core data access library
// (Agilent.MassSpectrometry.DataAnalysis): x/y point lists with a title.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A chromatogram: retention times (minutes) and responses.</summary>
    public interface IChromatogram : IFXData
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
    public interface ISpectrum : IFXData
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
    public interface IChromPeak : IPeak
    {
        /// <summary>Peak start (minutes).</summary>
        double StartX { get; }
        /// <summary>Peak end (minutes).</summary>
        double EndX { get; }
        /// <summary>Baseline response at the start and end.</summary>
        double StartY { get; }
        double EndY { get; }
        /// <summary>Apex time (minutes).</summary>
        double CenterX { get; }
        double Area { get; }
    }

    /// <summary>Points of a chromatogram or spectrum.</summary>
    [Serializable]
    public abstract class XYData : IFXData, IFXStore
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

        /// <summary>No description of the acquisition is kept with the points in this layout.</summary>
        public object Description { get { return null; } }
        public IFXLimits Limits { get { return new FXLimits(m_x.Length); } }
        public IFXStore XYStore { get { return this; } }

        public void GetPoint(int index, out double x, out double y)
        {
            x = m_x[index];
            y = m_y[index];
        }

        public double GetX(int index)
        {
            return m_x[index];
        }

        /// <summary>Converts a value between minutes and seconds; other units stay as they are.</summary>
        public double Convert(DataUnit from, DataUnit to, double value)
        {
            if (DataUnit.Minute == from && DataUnit.Second == to) return value * 60;
            if (DataUnit.Second == from && DataUnit.Minute == to) return value / 60;
            return value;
        }

        public abstract void InitializePlotPreferences(IPlotPreferences preferences);

        [Serializable]
        private sealed class FXLimits : IFXLimits
        {
            private int m_count;
            internal FXLimits(int count) { m_count = count; }
            public int Count { get { return m_count; } }
        }
    }

    [Serializable]
    public class Chromatogram : XYData, IMSChromatogram
    {
        private ChromType m_chromType;

        public Chromatogram(double[] x, float[] y, string title, ChromType chromType)
            : base(x, y, title)
        {
            m_chromType = chromType;
        }

        public ChromType ChromatogramType { get { return m_chromType; } }
        /// <summary>The time segments of the run an MS chromatogram was read from; null for other signals.</summary>
        public RangeCollection TimeSegments { get; set; }

        /// <summary>Lines over acquisition time (minutes) against counts.</summary>
        public override void InitializePlotPreferences(IPlotPreferences preferences)
        {
            preferences.DrawingMode = DrawingMode.Lines;
            preferences.XAxisLabel = "Acquisition Time";
            preferences.XAxisUnitLabel = "min";
            preferences.YAxisLabel = "Counts";
            preferences.YAxisUnitLabel = string.Empty;
        }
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

        /// <summary>Sticks over m/z (lines for a UV spectrum over wavelength) against counts.</summary>
        public override void InitializePlotPreferences(IPlotPreferences preferences)
        {
            bool uv = SpecType.UVSpectrum == m_specType;
            preferences.DrawingMode = uv ? DrawingMode.Lines : DrawingMode.Spikes;
            preferences.XAxisLabel = uv ? "Wavelength" : "Mass-to-Charge";
            preferences.XAxisUnitLabel = uv ? "nm" : "m/z";
            preferences.YAxisLabel = "Counts";
            preferences.YAxisUnitLabel = string.Empty;
        }
    }
}

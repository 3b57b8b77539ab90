// Stand-in for the chromatogram integration of the outside core data access library
// (Agilent.MassSpectrometry.DataAnalysis): integrator and peak-filter parameter sets with their limits,
// peak detection on a chromatogram (threshold runs above the lowest point), a drawn baseline, area
// (response x minutes) and height, and peak filters by area, height and count.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum LimitType
    {
        Inclusive,
        Exclusive,
    }

    /// <summary>One named value of a parameter set.</summary>
    public interface IParameter
    {
        string Name { get; }
        object Value { get; set; }
    }

    [Serializable]
    public class LongParameterLimit
    {
        public long Minimum;
        public long Maximum;
        public LimitType MinimumLimitType;
        public LimitType MaximumLimitType;
    }

    [Serializable]
    public class DoubleParameterLimit
    {
        public double Minimum;
        public double Maximum;
        public LimitType MinimumLimitType;
        public LimitType MaximumLimitType;
    }

    [Serializable]
    public class LongParameter : IParameter
    {
        private readonly string m_name;
        private readonly LongParameterLimit m_limits;
        private long m_value;

        public LongParameter(string name, long value, long minimum, long maximum)
        {
            m_name = name;
            m_value = value;
            m_limits = new LongParameterLimit { Minimum = minimum, Maximum = maximum };
        }

        public string Name { get { return m_name; } }
        public object Value { get { return m_value; } set { m_value = Convert.ToInt64(value); } }
        public long LongValue { get { return m_value; } }
        public LongParameterLimit Limits { get { return m_limits; } }
    }

    [Serializable]
    public class DoubleParameter : IParameter
    {
        private readonly string m_name;
        private readonly DoubleParameterLimit m_limits;
        private double m_value;

        public DoubleParameter(string name, double value, double minimum, double maximum)
        {
            m_name = name;
            m_value = value;
            m_limits = new DoubleParameterLimit { Minimum = minimum, Maximum = maximum };
        }

        public string Name { get { return m_name; } }
        public object Value { get { return m_value; } set { m_value = Convert.ToDouble(value); } }
        public double DoubleValue { get { return m_value; } }
        public DoubleParameterLimit Limits { get { return m_limits; } }
    }

    /// <summary>A parameter whose value is a choice or a switch (an enum or a bool); its Value is the
    /// value's invariant text, and text set to it is parsed.</summary>
    [Serializable]
    public class TextParameter : IParameter
    {
        private readonly string m_name;
        private readonly Type m_type;
        private object m_value;

        public TextParameter(string name, object value)
        {
            m_name = name;
            m_type = value.GetType();
            m_value = value;
        }

        public string Name { get { return m_name; } }

        public object Value
        {
            get { return Convert.ToString(m_value, System.Globalization.CultureInfo.InvariantCulture); }
            set
            {
                string text = value as string;
                m_value = null == text ? value
                    : m_type.IsEnum ? Enum.Parse(m_type, text)
                    : Convert.ChangeType(text, m_type, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public object TypedValue { get { return m_value; } }
    }

    /// <summary>Where a peak's retention time is taken: at its top, or at its area's centroid.</summary>
    public enum PeakLocationType
    {
        Top,
        Centroid,
    }

    /// <summary>What the detection is run on: the data as acquired, or smoothed first.</summary>
    public enum DetectionFilteringType
    {
        None,
        Smoothed,
    }

    /// <summary>How the baseline under overlapping peaks is drawn.</summary>
    public enum BaselinePreferenceType
    {
        Baseline,
        DropLine,
        Tangent,
    }

    /// <summary>Parameters of the general (RTE) integrator. Thresholds are in percent of the
    /// chromatogram's highest point; peaks are found on the means of DataPointSampling points in a row.</summary>
    public interface IPSetRTEIntegrator
    {
        string DisplayName { get; set; }
        IParameter this[string name] { get; }
        double StartThreshold { get; set; }
        double StopThreshold { get; set; }
        long DataPointSampling { get; set; }
        PeakLocationType PeakLocation { get; set; }
        DetectionFilteringType DetectionFiltering { get; set; }
        bool Smoothing { get; set; }
        BaselinePreferenceType BaselinePreference { get; set; }
        /// <summary>Percent of the peak height at which the baseline is reset.</summary>
        double BaselineReset { get; set; }
        /// <summary>Percent of the peak height a valley must fall below to split two peaks.</summary>
        double BaselineValley { get; set; }
        IPSetRTEIntegrator Clone();
    }

    [Serializable]
    public class PSetRTEIntegrator : IPSetRTEIntegrator
    {
        private string m_displayName = "RTE";
        private DoubleParameter m_start = new DoubleParameter("StartThreshold", 0.2, 0, 100);
        private DoubleParameter m_stop = new DoubleParameter("StopThreshold", 0.1, 0, 100);
        private LongParameter m_sampling = new LongParameter("DataPointSampling", 1, 1, 1000);
        private DoubleParameter m_baselineReset = new DoubleParameter("BaselineReset", 5, 0, 100);
        private DoubleParameter m_baselineValley = new DoubleParameter("BaselineValley", 10, 0, 100);
        private TextParameter m_peakLocation = new TextParameter("PeakLocation", PeakLocationType.Top);
        private TextParameter m_detectionFiltering = new TextParameter("DetectionFiltering", DetectionFilteringType.None);
        private TextParameter m_smoothing = new TextParameter("Smoothing", false);
        private TextParameter m_baselinePreference = new TextParameter("BaselinePreference", BaselinePreferenceType.Baseline);

        public string DisplayName { get { return m_displayName; } set { m_displayName = value; } }

        /// <summary>The parameter of that name; null for an unknown name.</summary>
        public IParameter this[string name]
        {
            get
            {
                foreach (IParameter parameter in new IParameter[] { m_start, m_stop, m_sampling, m_baselineReset, m_baselineValley,
                    m_peakLocation, m_detectionFiltering, m_smoothing, m_baselinePreference })
                {
                    if (parameter.Name == name)
                        return parameter;
                }
                return null;
            }
        }

        public double StartThreshold { get { return m_start.DoubleValue; } set { m_start.Value = value; } }
        public double StopThreshold { get { return m_stop.DoubleValue; } set { m_stop.Value = value; } }
        public long DataPointSampling { get { return m_sampling.LongValue; } set { m_sampling.Value = value; } }
        public PeakLocationType PeakLocation { get { return (PeakLocationType)m_peakLocation.TypedValue; } set { m_peakLocation.Value = value; } }
        public DetectionFilteringType DetectionFiltering { get { return (DetectionFilteringType)m_detectionFiltering.TypedValue; } set { m_detectionFiltering.Value = value; } }
        public bool Smoothing { get { return (bool)m_smoothing.TypedValue; } set { m_smoothing.Value = value; } }
        public BaselinePreferenceType BaselinePreference { get { return (BaselinePreferenceType)m_baselinePreference.TypedValue; } set { m_baselinePreference.Value = value; } }
        public double BaselineReset { get { return m_baselineReset.DoubleValue; } set { m_baselineReset.Value = value; } }
        public double BaselineValley { get { return m_baselineValley.DoubleValue; } set { m_baselineValley.Value = value; } }

        public IPSetRTEIntegrator Clone()
        {
            PSetRTEIntegrator copy = new PSetRTEIntegrator();
            copy.m_displayName = m_displayName;
            copy.StartThreshold = StartThreshold;
            copy.StopThreshold = StopThreshold;
            copy.DataPointSampling = DataPointSampling;
            copy.PeakLocation = PeakLocation;
            copy.DetectionFiltering = DetectionFiltering;
            copy.Smoothing = Smoothing;
            copy.BaselinePreference = BaselinePreference;
            copy.BaselineReset = BaselineReset;
            copy.BaselineValley = BaselineValley;
            return copy;
        }
    }

    /// <summary>Parameters of the Genie integrator: an absolute threshold above the lowest point, the
    /// narrowest peak (minutes) and the smallest area kept.</summary>
    public interface IPSetGenieIntegrator
    {
        double InitialThreshold { get; set; }
        double InitialPeakWidth { get; set; }
        double InitialAreaReject { get; set; }
        bool InitialEnableShoulders { get; set; }
        bool UseDataScaleFactor { get; set; }
        IPSetGenieIntegrator Clone();
    }

    [Serializable]
    public class PSetGenieIntegrator : IPSetGenieIntegrator
    {
        public double InitialThreshold { get; set; } = 10;
        public double InitialPeakWidth { get; set; } = 0.05;
        public double InitialAreaReject { get; set; }
        public bool InitialEnableShoulders { get; set; }
        public bool UseDataScaleFactor { get; set; }

        public IPSetGenieIntegrator Clone()
        {
            return (IPSetGenieIntegrator)MemberwiseClone();
        }
    }

    [Flags]
    public enum PeakFilterType
    {
        PeakFilter_None = 0,
        PeakFilter_AreaAbs = 0x1,
        PeakFilter_AreaPct = 0x2,
        PeakFilter_HeightAbs = 0x4,
        PeakFilter_HeightPct = 0x8,
        PeakFilter_MaxNum = 0x10,
    }

    /// <summary>Which peaks are kept: the percent thresholds are of the largest peak's area or height.</summary>
    public interface IPSetPeakFilter
    {
        PeakFilterType PeakFilter { get; set; }
        double PeakAreaAbsThreshold { get; set; }
        double PeakAreaPctThreshold { get; set; }
        double PeakHeightAbsThreshold { get; set; }
        double PeakHeightPctThreshold { get; set; }
        long MaximumPeakCount { get; set; }
        IPSetPeakFilter Clone();
    }

    [Serializable]
    public class PSetChromPeakFilter : IPSetPeakFilter
    {
        public PeakFilterType PeakFilter { get; set; }
        public double PeakAreaAbsThreshold { get; set; }
        public double PeakAreaPctThreshold { get; set; }
        public double PeakHeightAbsThreshold { get; set; }
        public double PeakHeightPctThreshold { get; set; }
        public long MaximumPeakCount { get; set; } = 100;

        public IPSetPeakFilter Clone()
        {
            return (IPSetPeakFilter)MemberwiseClone();
        }
    }

    /// <summary>An integrated peak: start and end of its drawn baseline, apex time, height and area
    /// above that baseline.</summary>
    [Serializable]
    public class ChromPeak : IChromPeak
    {
        public double StartX { get; set; }
        public double EndX { get; set; }
        public double StartY { get; set; }
        public double EndY { get; set; }
        public double CenterX { get; set; }
        public double Height { get; set; }
        public double Area { get; set; }

        /// <summary>The baseline's response at the apex time.</summary>
        public double BaselineAtCenterX
        {
            get { return (EndX != StartX) ? StartY + (EndY - StartY) * (CenterX - StartX) / (EndX - StartX) : StartY; }
        }
    }

    /// <summary>Peak detection and integration on a chromatogram.</summary>
    public static class ChromPeakDetector
    {
        /// <summary>Runs of points rising above start (response over the chromatogram's lowest point),
        /// each from the point before the rise to the first point back at or below stop, integrated
        /// over the baseline drawn between those two points.</summary>
        public static List<ChromPeak> FindPeaks(IChromatogram chrom, double start, double stop, int minimumPointCount)
        {
            List<ChromPeak> peaks = new List<ChromPeak>();
            int n = chrom.Count;
            if (n == 0)
                return peaks;
            double[] x = chrom.XArray;
            float[] y = chrom.YArray;
            double lowest = Lowest(chrom);
            int i = 0;
            while (i < n)
            {
                if (y[i] - lowest <= start)
                {
                    i++;
                    continue;
                }
                int first = Math.Max(i - 1, 0);
                int last = i;
                while (last < n - 1 && y[last + 1] - lowest > stop)
                    last++;
                last = Math.Min(last + 1, n - 1);
                if (last - first + 1 >= minimumPointCount)
                    peaks.Add(Integrate(chrom, x[first], y[first], x[last], y[last]));
                i = last + 1;
            }
            return peaks;
        }

        /// <summary>The peak above the baseline drawn from (startX, startY) to (endX, endY); the
        /// chromatogram is taken as linear between its points.</summary>
        public static ChromPeak Integrate(IChromatogram chrom, double startX, double startY, double endX, double endY)
        {
            ChromPeak peak = new ChromPeak { StartX = startX, StartY = startY, EndX = endX, EndY = endY, CenterX = startX };
            List<double> px = new List<double>();
            List<double> py = new List<double>();
            px.Add(startX);
            py.Add(At(chrom, startX));
            for (int i = 0; i < chrom.Count; i++)
            {
                if (chrom.XArray[i] > startX && chrom.XArray[i] < endX)
                {
                    px.Add(chrom.XArray[i]);
                    py.Add(chrom.YArray[i]);
                }
            }
            px.Add(endX);
            py.Add(At(chrom, endX));
            double slope = endX > startX ? (endY - startY) / (endX - startX) : 0;
            int apex = 0;
            for (int i = 0; i < px.Count; i++)
            {
                py[i] -= startY + slope * (px[i] - startX);
                if (py[i] > py[apex])
                    apex = i;
                if (i > 0)
                    peak.Area += 0.5 * (py[i] + py[i - 1]) * (px[i] - px[i - 1]);
            }
            peak.Height = py[apex];
            peak.CenterX = px[apex];
            if (apex > 0 && apex < px.Count - 1)
            {
                // Parabola through the apex and its neighbours (evenly spaced points).
                double curve = py[apex - 1] - 2 * py[apex] + py[apex + 1];
                if (curve < 0)
                    peak.CenterX += 0.5 * (py[apex - 1] - py[apex + 1]) / curve * (px[apex + 1] - px[apex]);
            }
            return peak;
        }

        /// <summary>The peaks the filter keeps, largest area first when a count is set.</summary>
        public static List<ChromPeak> Filter(List<ChromPeak> peaks, IPSetPeakFilter filter)
        {
            if (filter == null || peaks.Count == 0)
                return peaks;
            double maxArea = 0, maxHeight = 0;
            foreach (ChromPeak peak in peaks)
            {
                maxArea = Math.Max(maxArea, peak.Area);
                maxHeight = Math.Max(maxHeight, peak.Height);
            }
            PeakFilterType type = filter.PeakFilter;
            List<ChromPeak> kept = peaks.FindAll(peak =>
                !((0 != (type & PeakFilterType.PeakFilter_AreaAbs) && peak.Area < filter.PeakAreaAbsThreshold)
                || (0 != (type & PeakFilterType.PeakFilter_AreaPct) && peak.Area < maxArea * filter.PeakAreaPctThreshold / 100)
                || (0 != (type & PeakFilterType.PeakFilter_HeightAbs) && peak.Height < filter.PeakHeightAbsThreshold)
                || (0 != (type & PeakFilterType.PeakFilter_HeightPct) && peak.Height < maxHeight * filter.PeakHeightPctThreshold / 100)));
            if (0 != (type & PeakFilterType.PeakFilter_MaxNum) && kept.Count > filter.MaximumPeakCount)
            {
                kept.Sort((a, b) => b.Area.CompareTo(a.Area));
                kept.RemoveRange((int)Math.Max(filter.MaximumPeakCount, 0), kept.Count - (int)Math.Max(filter.MaximumPeakCount, 0));
                kept.Sort((a, b) => a.StartX.CompareTo(b.StartX));
            }
            return kept;
        }

        public static double Lowest(IChromatogram chrom)
        {
            double lowest = double.MaxValue;
            foreach (float value in chrom.YArray)
                lowest = Math.Min(lowest, value);
            return chrom.Count == 0 ? 0 : lowest;
        }

        public static double Highest(IChromatogram chrom)
        {
            double highest = double.MinValue;
            foreach (float value in chrom.YArray)
                highest = Math.Max(highest, value);
            return chrom.Count == 0 ? 0 : highest;
        }

        /// <summary>The response at x, linear between points, the end points' outside.</summary>
        public static double At(IChromatogram chrom, double x)
        {
            double[] xs = chrom.XArray;
            float[] ys = chrom.YArray;
            if (chrom.Count == 0)
                return 0;
            if (x <= xs[0])
                return ys[0];
            for (int i = 1; i < chrom.Count; i++)
            {
                if (x <= xs[i])
                    return ys[i - 1] + (ys[i] - ys[i - 1]) * (x - xs[i - 1]) / (xs[i] - xs[i - 1]);
            }
            return ys[chrom.Count - 1];
        }
    }
}

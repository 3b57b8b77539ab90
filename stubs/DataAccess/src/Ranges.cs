// Stand-in for the range types of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis):
// retention time, m/z, wavelength, collision energy and fragmentor voltage ranges of the extraction parameter sets.
using System;
using System.Collections.ObjectModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitation.Definitions
{
    /// <summary>The number of decimals a value is shown and compared with (0: not given).</summary>
    public interface IUnitsAndPrecision
    {
        int PrecisionDigits { get; set; }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis
{
    using Agilent.MassSpectrometry.DataAnalysis.Quantitation.Definitions;

    /// <summary>A closed range [Start, End]. An empty range (Start = End = 0) sets no limit.</summary>
    public interface IRange : IUnitsAndPrecision
    {
        double Start { get; }
        double End { get; }
        DataUnit DataUnit { get; set; }
        DataValueType DataValueType { get; set; }
        bool IsEmpty { get; }
        bool Contains(double value);
    }

    /// <summary>Base of the ranges: the bounds and their unit.</summary>
    [Serializable]
    public abstract class RangeBase : IRange
    {
        private DataUnit m_dataUnit = DataUnit.Unspecified;
        private DataValueType m_dataValueType = DataValueType.Unspecified;

        public abstract double Start { get; }
        public abstract double End { get; }

        public DataUnit DataUnit
        {
            get { return m_dataUnit; }
            set { m_dataUnit = value; }
        }

        public DataValueType DataValueType
        {
            get { return m_dataValueType; }
            set { m_dataValueType = value; }
        }

        public int PrecisionDigits { get; set; }

        public bool IsEmpty
        {
            get { return Start == 0.0 && End == 0.0; }
        }

        public bool Contains(double value)
        {
            return value >= Math.Min(Start, End) && value <= Math.Max(Start, End);
        }

        public override string ToString()
        {
            return Start.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture) + "-"
                + End.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A range given by its bounds; new MinMaxRange() is the empty range (no limit).</summary>
    [Serializable]
    public class MinMaxRange : RangeBase
    {
        private double m_min;
        private double m_max;

        public MinMaxRange()
        {
        }

        public MinMaxRange(double min, double max)
        {
            m_min = min;
            m_max = max;
        }

        public override double Start { get { return m_min; } }
        public override double End { get { return m_max; } }
    }

    /// <summary>A range around a centre, with separate widths to the left and to the right.</summary>
    [Serializable]
    public class AsymmetricRange : RangeBase
    {
        private double m_center;
        private double m_left;
        private double m_right;

        public AsymmetricRange(double center, double leftDelta, double rightDelta)
        {
            m_center = center;
            m_left = leftDelta;
            m_right = rightDelta;
        }

        public double Center { get { return m_center; } }
        public override double Start { get { return m_center - m_left; } }
        public override double End { get { return m_center + m_right; } }
    }

    /// <summary>A range given by its centre and full width.</summary>
    [Serializable]
    public class CenterWidthRange : RangeBase
    {
        private double m_center;
        private double m_width;

        public CenterWidthRange(double center, double width)
        {
            m_center = center;
            m_width = width;
        }

        public double Center { get { return m_center; } }
        public double Width { get { return m_width; } }
        public override double Start { get { return m_center - m_width / 2; } }
        public override double End { get { return m_center + m_width / 2; } }
    }

    /// <summary>A list of ranges sharing one unit; an empty collection sets no limit.</summary>
    [Serializable]
    public class RangeCollection : Collection<IRange>
    {
        private DataUnit m_dataUnit = DataUnit.Unspecified;
        private DataValueType m_dataValueType = DataValueType.Unspecified;

        public DataUnit DataUnit
        {
            get { return m_dataUnit; }
            set { m_dataUnit = value; }
        }

        public DataValueType DataValueType
        {
            get { return m_dataValueType; }
            set { m_dataValueType = value; }
        }

        /// <summary>True when the collection is empty or one of its ranges holds the value.</summary>
        public bool Accepts(double value)
        {
            if (Count == 0)
            {
                return true;
            }
            foreach (IRange range in this)
            {
                if (range != null && range.Contains(value))
                {
                    return true;
                }
            }
            return false;
        }

        public RangeCollection Clone()
        {
            RangeCollection copy = new RangeCollection();
            copy.m_dataUnit = m_dataUnit;
            copy.m_dataValueType = m_dataValueType;
            foreach (IRange range in this)
            {
                copy.Add(range);
            }
            return copy;
        }
    }
}

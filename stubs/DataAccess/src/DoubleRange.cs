// Stand-in for the range type of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A closed range [Start, End] of doubles.</summary>
    [Serializable]
    public class DoubleRange
    {
        private double m_start;
        private double m_end;

        public DoubleRange(double start, double end)
        {
            m_start = Math.Min(start, end);
            m_end = Math.Max(start, end);
        }

        public double Start { get { return m_start; } set { m_start = value; } }
        public double End { get { return m_end; } set { m_end = value; } }

        public bool Contains(double value)
        {
            return value >= m_start && value <= m_end;
        }

        public bool Overlaps(DoubleRange other)
        {
            return other != null && m_start <= other.m_end && other.m_start <= m_end;
        }
    }
}

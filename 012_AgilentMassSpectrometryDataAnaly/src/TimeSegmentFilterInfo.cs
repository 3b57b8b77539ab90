using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A time-segment filter of the method table: the target compounds of one time segment
    /// (TimeSegmentTarget), or no segment filter (the segment is then -1). Equal when type and
    /// segment are.
    /// </summary>
    [Serializable]
    public sealed class TimeSegmentFilterInfo
    {
        private readonly CompoundFilterType m_type;
        private readonly int m_timeSegment;

        public TimeSegmentFilterInfo(CompoundFilterType type, int timeSegment)
        {
            m_type = type;
            m_timeSegment = timeSegment;
        }

        public CompoundFilterType Type
        {
            get { return m_type; }
        }

        public int TimeSegment
        {
            get { return m_timeSegment; }
        }

        /// <summary>True when a compound of the time segment passes the filter.</summary>
        public bool Accepts(int timeSegment)
        {
            return m_type != CompoundFilterType.TimeSegmentTarget || timeSegment == m_timeSegment;
        }

        public override bool Equals(object obj)
        {
            TimeSegmentFilterInfo other = obj as TimeSegmentFilterInfo;
            return other != null && other.m_type == m_type && other.m_timeSegment == m_timeSegment;
        }

        public override int GetHashCode()
        {
            return ((int)m_type << 16) ^ m_timeSegment;
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case CompoundFilterType.TimeSegmentTarget:
                    return string.Format(CultureInfo.CurrentCulture, "Time Segment {0}", m_timeSegment);
                case CompoundFilterType.TimeSegment:
                    return "All Time Segments";
                default:
                    return "All Compounds";
            }
        }
    }
}

/*
 * Two immutable, serializable descriptions of a compound filter, each a filter kind plus one
 * argument that only counts for one kind (the segment for TimeSegmentTarget, the group name for
 * SampleGroup). Equals and GetHashCode ignore the argument for every other kind, so a TimeSegment
 * filter built with segment 3 equals one built with segment 5 and both hash alike. That lets the
 * infos work as dictionary keys or list items whose identity follows what they filter, while
 * ToString supplies the text a list shows.
 */
using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A time-segment filter of the compounds: the kind of filter and, for TimeSegmentTarget, the
    /// segment. Two infos are equal when they filter alike; ToString is the text a list shows.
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
            // Every kind but TimeSegmentTarget passes all segments; a TimeSegmentTarget filter for
            // segment 2 accepts 2 and rejects 3.
            return m_type != CompoundFilterType.TimeSegmentTarget || timeSegment == m_timeSegment;
        }

        public override bool Equals(object obj)
        {
            TimeSegmentFilterInfo other = obj as TimeSegmentFilterInfo;
            // The segment is compared only for TimeSegmentTarget, the same case where Accepts
            // reads it, so two infos are equal exactly when they accept the same segments.
            return null != other && other.m_type == m_type
                && (m_type != CompoundFilterType.TimeSegmentTarget || other.m_timeSegment == m_timeSegment);
        }

        public override int GetHashCode()
        {
            // The kind sits in the upper bits and the segment is XORed in only for
            // TimeSegmentTarget; for other kinds the segment term is 0, which keeps equal infos
            // hashing equal.
            return ((int)m_type << 16) ^ (m_type == CompoundFilterType.TimeSegmentTarget ? m_timeSegment : 0);
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case CompoundFilterType.TimeSegmentTarget:
                    return String.Format(CultureInfo.CurrentCulture, "Time segment {0}", m_timeSegment);
                case CompoundFilterType.TimeSegment:
                    return "Grouped by time segment";
                default:
                    // Every kind other than the two above, including unexpected values, shows as
                    // all segments.
                    return "All time segments";
            }
        }
    }

    /// <summary>
    /// A compound-group filter: the kind of filter and, for SampleGroup, the group's name.
    /// </summary>
    [Serializable]
    public sealed class CompoundGroupFilterInfo
    {
        private readonly CompoundFilterType m_type;
        private readonly string m_compoundGroup;

        public CompoundGroupFilterInfo(CompoundFilterType type, string compoundGroup)
        {
            m_type = type;
            m_compoundGroup = compoundGroup;
        }

        public CompoundFilterType Type
        {
            get { return m_type; }
        }

        public string CompoundGroup
        {
            get { return m_compoundGroup; }
        }

        public override bool Equals(object obj)
        {
            CompoundGroupFilterInfo other = obj as CompoundGroupFilterInfo;
            // Group names are compared with string ==, which is ordinal and case-sensitive, and
            // only for SampleGroup.
            return null != other && other.m_type == m_type
                && (m_type != CompoundFilterType.SampleGroup || other.m_compoundGroup == m_compoundGroup);
        }

        public override int GetHashCode()
        {
            // A null group name hashes to 0, matching Equals, where two null names compare equal.
            return ((int)m_type << 16) ^ (m_type == CompoundFilterType.SampleGroup && null != m_compoundGroup ? m_compoundGroup.GetHashCode() : 0);
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case CompoundFilterType.SampleGroup:
                    // The group name itself is the text, so it can be null when the info was built
                    // with a null name.
                    return m_compoundGroup;
                case CompoundFilterType.CompoundGroupNone:
                    return "(none)";
                default:
                    return "(all)";
            }
        }
    }
}

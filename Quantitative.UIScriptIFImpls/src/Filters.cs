/*
 * Wraps the batch table's filter descriptions and compound keys in the script interfaces. The two
 * filter types hand equality, hashing and text to the info object they hold, so two wrappers over
 * equal infos compare and hash alike. CompoundKey orders compounds by time segment, then group,
 * then name, and bases its equality on that ordering.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>A compound-group filter of the batch table; equal filters filter alike.</summary>
    public sealed class CompoundGroupFilter : ICompoundGroupFilter
    {
        /// <summary>
        /// The info decides equality, hash and text; the wrapper adds only the type check.
        /// </summary>
        private readonly CompoundGroupFilterInfo m_info;

        public CompoundGroupFilter(CompoundGroupFilterInfo info)
        {
            m_info = info;
        }

        public CompoundFilterType FilterType { get { return m_info.Type; } }
        public string CompoundGroup { get { return m_info.CompoundGroup; } }

        public override bool Equals(object obj)
        {
            // Only another CompoundGroupFilter can be equal, so a compound-group filter never
            // equals a time-segment filter even when their infos would.
            CompoundGroupFilter other = obj as CompoundGroupFilter;
            return null != other && m_info.Equals(other.m_info);
        }

        public override int GetHashCode()
        {
            return m_info.GetHashCode();
        }

        public override string ToString()
        {
            return m_info.ToString();
        }
    }

    /// <summary>A time-segment filter of the batch table.</summary>
    public sealed class TimeSegmentFilter : ITimeSegmentFilter
    {
        private readonly TimeSegmentFilterInfo m_info;

        public TimeSegmentFilter(TimeSegmentFilterInfo info)
        {
            m_info = info;
        }

        public CompoundFilterType FilterType { get { return m_info.Type; } }
        public int TimeSegment { get { return m_info.TimeSegment; } }

        public override bool Equals(object obj)
        {
            TimeSegmentFilter other = obj as TimeSegmentFilter;
            return null != other && m_info.Equals(other.m_info);
        }

        public override int GetHashCode()
        {
            return m_info.GetHashCode();
        }

        public override string ToString()
        {
            return m_info.ToString();
        }
    }

    /// <summary>A compound of the batch table by its name, time segment and group.</summary>
    public sealed class CompoundKey : ICompoundKey
    {
        private readonly string m_name;
        /// <summary>
        /// A negative segment means none: 0 or more makes HasTimeSegment true, while -1 makes it
        /// false.
        /// </summary>
        private readonly int m_timeSegment;
        private readonly string m_group;

        public CompoundKey(string name, int timeSegment, string group)
        {
            m_name = name;
            m_timeSegment = timeSegment;
            m_group = group;
        }

        public bool HasTimeSegment { get { return 0 <= m_timeSegment; } }
        public int TimeSegment { get { return m_timeSegment; } }
        /// <summary>
        /// Both a null group and an empty group count as no group.
        /// </summary>
        public bool HasCompoundGroup { get { return !String.IsNullOrEmpty(m_group); } }
        public string CompoundGroup { get { return m_group; } }
        public string CompoundName { get { return m_name; } }

        /// <summary>
        /// Time segment ranks first, so (name "B", segment 1) sorts before (name "A", segment 2).
        /// Ties then fall to group and name under the current culture, with a null string sorting
        /// before any string. A null other throws.
        /// </summary>
        public int CompareTo(ICompoundKey other)
        {
            int result = m_timeSegment.CompareTo(other.TimeSegment);
            if (0 == result)
                result = String.Compare(m_group, other.CompoundGroup, StringComparison.CurrentCulture);
            if (0 == result)
                result = String.Compare(m_name, other.CompoundName, StringComparison.CurrentCulture);
            return result;
        }

        public override bool Equals(object obj)
        {
            CompoundKey other = obj as CompoundKey;
            // Equal only to another CompoundKey whose segment, group and name all compare as zero.
            return null != other && 0 == CompareTo(other);
        }

        public override int GetHashCode()
        {
            // The group is left out, so keys that differ only by group share a hash but are still
            // unequal.
            return (m_name ?? String.Empty).GetHashCode() ^ m_timeSegment;
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}

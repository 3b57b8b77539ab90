using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region ITimeSegment interface

    /// <summary>
    /// A retention-time segment of the acquisition method, with its compounds looked up by name and
    /// precursor ion.
    /// </summary>
    public interface ITimeSegment
    {
        int Index { get; }

        double StartTime { get; }

        double EndTime { get; }

        bool Contains(double rt);

        double[] GetPrecursorIons();

        IAcquisitionCompound[] GetCompounds();

        IAcquisitionCompound GetCompound(string compoundName, double precursorIon);
    }

    #endregion ITimeSegment interface

    #region TimeSegment class
    /// <summary>
    /// The container of atquisition method info in a segment which has
    /// following scan element types ( see <see cref="MSScanType"/>).
    /// </summary>
    public class TimeSegment : DataAnalysis.Quantitative.ITimeSegment
    {
        private int index;
        private double startTime;
        private double endTime;
        /// <summary>
        /// Only scan types that received at least one element have an entry here.
        /// </summary>
        private Dictionary<MSScanType, List<IScanElement>> scans; // a collection of scan elments per scan type
        /// <summary>
        /// Keyed by GetKey, so compounds enumerate in ordinal-free string order of name plus
        /// precursor text, not by m/z.
        /// </summary>
        private SortedList<string, Compound> compounds;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="index">the index of this time segment</param>
        /// <param name="startTime">the start time of this time segment</param>
        internal TimeSegment(int index, double startTime) : this(index, startTime, Double.MaxValue) { }

        /// <summary>
        /// Creates a new instance of TimeSegment.
        /// </summary>
        /// <param name="index">the index of this TimeSegment</param>
        /// <param name="startTime">the start time of this TimeSegment</param>
        /// <param name="endTime">the end time of this TimeSegment</param>
        public TimeSegment(int index, double startTime, double endTime)
        {
            this.index = index;
            this.startTime = startTime;
            this.endTime = endTime;

            scans = new Dictionary<MSScanType, List<IScanElement>>();
            compounds = new SortedList<string, Compound>();
        }

        #region ITimeSegment Members

        /// <summary>
        /// The index of current segment in segment list.
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
        }

        /// <summary>
        /// The start time of curren segment.
        /// </summary>
        public double StartTime
        {
            get
            {
                return this.startTime;
            }
        }

        /// <summary>
        /// The end time of current segment.
        /// </summary>
        public double EndTime
        {
            get
            {
                return this.endTime;
            }
        }

        /// <summary>
        /// set end time for time segment
        /// </summary>
        internal void SetEndTime(double endTime)
        {
            // An end time at or before the start is ignored, keeping StartTime < EndTime once set.
            if (endTime > this.startTime)
            {
                this.endTime = endTime;
            }
        }

        /// <summary>
        /// add the scan element in 
        /// </summary>
        /// <param name="scan">new scan element</param>
        internal void AddScanElement(IScanElement scan)
        {
            // Only non-primary MRM transitions become special; they are kept out of the scan lists
            // and make no compound.
            bool isSpecial = false;
            if (scan.ScanType == MSScanType.MRM)
            {
                MRMScanElement mrm = (MRMScanElement)scan;
                if (mrm.IsPrimaryMRMTransition)
                {
                    // Each primary MRM transition and each SIM element yields a compound
                    // candidate, which AddCompound may merge into an existing one.
                    this.AddCompound(new Compound(mrm, this));
                }
                else
                {
                    isSpecial = true;
                }
            }
            else if (scan.ScanType == MSScanType.SelectedIon)
            {
                this.AddCompound(new Compound((SIMScanElement)scan, this));
            }

            if (!isSpecial)
            {
                // a special MRM transition for simulating selected ion record for
                // peak confirmation, it is not a primary product of scanning and
                // should not be counted as a MRM transition which can be distinguished
                // from others. Hence, no MRM transitioni element are created.

                if (!scans.ContainsKey(scan.ScanType))
                {
                    scans.Add(scan.ScanType, new List<IScanElement>());
                }

                scans[scan.ScanType].Add(scan);
            }
        }

        /// <summary>
        /// Candidates with the same key and equal precursor m/z are merged into the first compound;
        /// otherwise the candidate is added.
        /// </summary>
        internal void AddCompound(Compound compoundCandidate)
        {
            bool isMergeCandidate = false;

            string key = GetKey(compoundCandidate);
            if (compounds.ContainsKey(key))
            {
                Compound existing = compounds[key];
                // The key already encodes the precursor, so this match normally holds; if it
                // fails, Add below throws on the duplicate key.
                if (existing.PrecursorIonMZ == compoundCandidate.PrecursorIonMZ)
                {
                    existing.MergeScanElements(compoundCandidate);
                    isMergeCandidate = true;
                }
            }

            if (!isMergeCandidate)
            {
                compounds.Add(key, compoundCandidate);
            }
        }

        internal static string GetKey(Compound compound)
        {
            return GetKey(compound.Name, compound.PrecursorIonMZ);
        }

        /// <summary>
        /// Name and m/z are concatenated with the current culture's number format, e.g. "Caffeine"
        /// and 195.1 give "Caffeine195.1"; lookups must pass the same double to match.
        /// </summary>
        internal static string GetKey(string name, double precursorIon)
        {
            return name + precursorIon;
        }

        /// <summary>
        /// Determines whether the specified retention time locates in this TimeSegment.
        ///  StartTime &lt;= rt and rt &lt;= EndTime
        /// </summary>
        /// <param name="rt">the retention time, in minutes</param>
        /// <returns>true if it locates in current TimeSegment; otherwise false</returns>
        public bool Contains(double rt)
        {
            // Both bounds are inclusive, so a time on a shared boundary is contained by two
            // adjacent segments.
            return ((this.StartTime <= rt) && (rt <= this.EndTime));
        }

        public IAcquisitionCompound[] GetCompounds()
        {
            List<IAcquisitionCompound> list = new List<IAcquisitionCompound>();
            foreach (Compound compound in compounds.Values)
            {
                list.Add(compound);
            }
            return list.ToArray();
        }

        public IScanElement[] GetScanElements()
        {
            List<IScanElement> list = new List<IScanElement>();
            // Results are grouped in enum declaration order of MSScanType; absent types add
            // nothing.
            foreach (MSScanType scanType in Enum.GetValues(typeof(MSScanType)))
            {
                list.AddRange(this.GetScanElements(scanType));
            }
            return list.ToArray();
        }

        public IScanElement[] GetScanElements(MSScanType scanType)
        {
            // Returns a copy, so callers cannot change the segment's lists; an unknown type gives
            // an empty array.
            List<IScanElement> list = scans.ContainsKey(scanType) ? scans[scanType] : new List<IScanElement>();
            return list.ToArray();
        }

        /// <summary>
        /// the precursor ion m/z of a collection of compounds
        /// </summary>
        public double[] GetPrecursorIons()
        {
            List<double> list = new List<double>();
            foreach (Compound compound in compounds.Values)
            {
                list.Add(compound.PrecursorIonMZ);
            }
            // Sorted ascending; duplicates stay when several compounds share a precursor m/z.
            list.Sort();
            return list.ToArray();
        }

        public IAcquisitionCompound GetCompound(string compoundName, double precursorIon)
        {
            string key = GetKey(compoundName, precursorIon);
            // Returns null, not an exception, when no compound matches the exact name and
            // precursor value.
            if (!compounds.ContainsKey(key)) { return null; }
            return compounds[key];
        }
        #endregion ITimeSegment Members
    }
    #endregion TimeSegment class
}

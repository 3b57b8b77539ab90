using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Keep a list of all compounds
    /// </summary>
    public class CompoundMap
    {
        #region private variables

        private AcquisitionMethod m_acqMethod;

        // All compounds. Since a compound may "reside" in multiple time segments, m_cpdKeys might be longer than m_compounds.
        private List<IAcquisitionCompound> m_compounds;

        /// <summary>
        /// Appended together with m_compounds, so index i refers to the same compound in both. The
        /// by-index lookup relies on this.
        /// </summary>
        private List<string> m_cpdKeys;

        // Time segments for a compound - dictionary key: compound ID string; dictionary value: list of time segment index
        private Dictionary<string, List<int>> m_tsMap;

        private bool m_overlappedTimeSegments;

        #endregion

        #region constructors

        /// <summary>
        /// initialize compouond map from acq method
        /// </summary>
        /// <param name="method">Acquisition method</param>
        internal CompoundMap(AcquisitionMethod method)
        {
            this.m_acqMethod = method;
            this.Init();
        }

        /// <summary>
        /// Compounds are deduplicated by key. The first instance seen, in segment order, is the one
        /// kept.
        /// </summary>
        private void Init()
        {
            this.m_compounds = new List<IAcquisitionCompound>();
            this.m_cpdKeys = new List<string>();
            this.m_tsMap = new Dictionary<string, List<int>>();

            ITimeSegment[] timeSegments = this.m_acqMethod.GetTimeSegments();
            foreach (ITimeSegment timeSegment in timeSegments)
            {
                var timeSegmentIndex = timeSegment.Index;
                var compounds = timeSegment.GetCompounds();
                foreach (var compound in compounds)
                {
                    // Two compounds share a key when name, precursor m/z to four decimals and scan
                    // type all match.
                    var cpdKey = this.GetCompoundKey(compound);
                    List<int> timeSegmentList = null;
                    // Each segment index is recorded once per compound, in the order the segments
                    // were met.
                    if (this.m_tsMap.TryGetValue(cpdKey, out timeSegmentList))
                    {
                        if (!timeSegmentList.Contains(timeSegmentIndex))
                        {
                            this.m_tsMap[cpdKey].Add(timeSegmentIndex);
                        }
                    }
                    else
                    {
                        timeSegmentList = new List<int>();
                        timeSegmentList.Add(timeSegmentIndex);
                        this.m_tsMap.Add(cpdKey, timeSegmentList);

                        this.m_cpdKeys.Add(cpdKey);
                        this.m_compounds.Add(compound);
                    }
                }
            }

            // Check if there are time segments overlapped
            this.CheckForOverlapedTimeSegments(timeSegments);
        }

        private void CheckForOverlapedTimeSegments(ITimeSegment[] timeSegments)
        {
            if (timeSegments.Length > 0)
            {
                var pervTS = timeSegments[0]; // initially, it is the first time segment
                for (int i = 1; i < timeSegments.Length; i++)
                {
                    var curTS = timeSegments[i];
                    if (curTS.StartTime < pervTS.EndTime)
                    {
                        this.m_overlappedTimeSegments = true;
                        break;
                    }

                    pervTS = curTS;
                }
            }
        }
        #endregion

        #region helper methods

        private string GetCompoundKey(IAcquisitionCompound cpd)
        {
            // Example: "Atrazine", 216.1 and MRM give "Atrazine216.1000MRM". No format provider is
            // passed, so the decimal separator follows the current culture.
            return cpd.Name + string.Format("{0:F4}", cpd.PrecursorIonMZ) + cpd.ScanType.ToString();
        }

        #endregion

        #region properties

        /// <summary>
        /// Get compound count
        /// </summary>
        public int Count
        {
            get
            {
                // This is the number of distinct compound keys, not the number of segment entries.
                return this.m_cpdKeys.Count;
            }
        }

        /// <summary>
        /// Gets a compound by index.
        /// </summary>
        /// <param name="index">Index of the compound</param>
        /// <returns>Compound by input index</returns>
        public IAcquisitionCompound this[int index]
        {
            get
            {
                return this.m_compounds[index];
            }
        }

        /// <summary>
        /// Gets a value indicating whether time segments are overlapped
        /// </summary>
        public bool OverlappedTimeSegments
        {
            get
            {
                return this.m_overlappedTimeSegments;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Gets all time segments containing the specified compound.
        /// </summary>
        /// <param name="compound">Compound</param>
        /// <returns>All time segments containing the specified compound as int array.</returns>
        public int[] GetTimeSegmentsForCompound(IAcquisitionCompound compound)
        {
            // This matches by key, so any compound with the same name, precursor and scan type
            // gets these segments.
            var cpdKey = this.GetCompoundKey(compound);
            List<int> timeSegmentIndexList = null;
            if (this.m_tsMap.TryGetValue(cpdKey, out timeSegmentIndexList))
            {
                return timeSegmentIndexList.ToArray();
            }

            // An unknown compound gets an empty array, not null.
            return new int[0];
        }

        /// <summary>
        /// Gets all time segments containing the specified compound.
        /// </summary>
        /// <param name="cpdIndex">index of the compound</param>
        /// <returns>All time segments containing the specified compound as int array.</returns>
        public int[] GetTimeSegmentsForCompoundByIndex(int cpdIndex)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
            var cpdKey = this.m_cpdKeys[cpdIndex];
            List<int> timeSegmentIndexList = null;
            if (this.m_tsMap.TryGetValue(cpdKey, out timeSegmentIndexList))
            {
                return timeSegmentIndexList.ToArray();
            }

            return new int[0];
        }

        #endregion
    }
}

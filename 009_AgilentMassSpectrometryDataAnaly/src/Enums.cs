using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>What a label of a chromatogram peak shows.</summary>
    public enum ChromatogramPeakLabelType
    {
        RetentionTime,
        Area,
        Height,
        CompoundName,
        SampleConcentration,
    }

    /// <summary>The review status of a peak, which its fill colour shows.</summary>
    public enum PeakStatus
    {
        Accepted,
        Inspect,
        Rejected,
    }
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    /// <summary>
    /// A peak of a compound (or of a qualifier) that can be picked in the plot. Peaks of method editing have
    /// no batch or sample (-1).
    /// </summary>
    public class PeakId
    {
        private short m_batchId;
        private short m_sampleId;
        private short m_compoundId;
        private short m_qualifierId = -1;
        private short m_peakId;

        internal PeakId(short batchId, short sampleId, short compoundId, short peakId)
        {
            m_batchId = batchId;
            m_sampleId = sampleId;
            m_compoundId = compoundId;
            m_peakId = peakId;
        }

        internal PeakId(short batchId, short sampleId, short compoundId, short qualifierId, short peakId)
            : this(batchId, sampleId, compoundId, peakId)
        {
            m_qualifierId = qualifierId;
        }

        /// <summary>
        /// The command making this peak the compound's primary hit; null for a qualifier's peak or a peak of
        /// method editing, which have no such command.
        /// </summary>
        internal AppCommandBase CreateSelectPeakCmd(PresentationState state)
        {
            if (0 > m_batchId || 0 > m_sampleId || 0 <= m_qualifierId) return null;
            return new CmdSelectPeak(state.Context, m_batchId, m_sampleId, m_compoundId, m_peakId);
        }
    }
}

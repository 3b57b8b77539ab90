using System;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The current batch, sample and compound of the main window over its presentation state. Every move
    /// raises NavigateChange, on which the panes and tools follow.
    /// </summary>
    public sealed class DataNavigator : IDisposable
    {
        private const string CatInfo = "[INFO] DataNavigator";

        private readonly PresentationState m_presentationState;
        private DataItemNavigator m_navigator;

        public DataNavigator(PresentationState presentationState)
        {
            m_presentationState = presentationState;
            m_navigator = presentationState.Context.CreateDataItemNavigator();
        }

        public event EventHandler NavigateChange;

        /// <summary>Raised when the keys of the current compound change.</summary>
        public event EventHandler CompoundKeyChange;

        public PresentationState PresentationState
        {
            get { return m_presentationState; }
        }

        /// <summary>The navigator of the context, for the sample's data (chromatograms, spectra).</summary>
        public DataItemNavigator DataItemNavigator
        {
            get { return m_navigator; }
        }

        public short BatchId { get { return m_navigator.BatchId; } }
        public short SampleId { get { return m_navigator.SampleId; } }
        public short CompoundId { get { return m_navigator.CompoundId; } }
        public short QualifierId { get { return m_navigator.QualifierId; } }
        public bool HasIstd { get { return m_navigator.HasIstd; } }

        /// <summary>The row of the current compound, or null.</summary>
        public QuantitationDataSet.TargetCompoundRow CurrentCompoundRow
        {
            get { return m_presentationState.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, CompoundId); }
        }

        public bool IsCompoundValid { get { return null != CurrentCompoundRow; } }

        /// <summary>The ISTD compound of the current compound, or -1.</summary>
        public short IstdId { get { return HasIstd ? CurrentCompoundRow.ISTDCompoundID : (short)-1; } }

        /// <summary>The row of the ISTD of the current compound, or null.</summary>
        public QuantitationDataSet.TargetCompoundRow CurrentIstdRow
        {
            get { return HasIstd ? m_presentationState.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, IstdId) : null; }
        }

        /// <summary>The file information of the current sample's data.</summary>
        public IBDAFileInformation SampleFileInformation { get { return m_navigator.FileInformation; } }

        public IChromatogram GetCompoundChromatogram() { return m_navigator.GetTargetCompoundChromatogram(); }
        public IChromatogram GetIstdChromatogram() { return m_navigator.GetIstdCompoundChromatogram(); }
        public IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId) { return m_navigator.GetTargetQualifierChromatogram(compoundId, qualifierId); }
        public ISpectrum GetCompoundSpectrum() { return m_navigator.GetTargetCompoundSpectrum(); }
        public ISpectrum GetIstdSpectrum() { return m_navigator.GetIstdCompoundSpectrum(); }

        /// <summary>Moves to a batch (-1: none) with no sample chosen.</summary>
        public void NavigateBatch(short batchId)
        {
            NavigateSample(batchId, -1);
        }

        /// <summary>Moves to a sample of a batch (sample -1: the batch only); the compound is kept when the sample has it.</summary>
        public void NavigateSample(short batchId, short sampleId)
        {
            Trace.WriteLineIf(UIScriptIFImpls.ts.TraceInfo, "NavigateSample " + batchId + ", " + sampleId, CatInfo);
            short compoundId = m_navigator.CompoundId;
            m_navigator.MoveSample(batchId, sampleId);
            if (-1 != sampleId && -1 != compoundId
                && null != m_presentationState.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId))
                m_navigator.MoveCompound(compoundId);
            OnNavigated();
        }

        /// <summary>Moves to a compound of the current sample.</summary>
        public void NavigateCompound(short compoundId)
        {
            Trace.WriteLineIf(UIScriptIFImpls.ts.TraceInfo, "NavigateCompound " + compoundId, CatInfo);
            m_navigator.MoveCompound(compoundId);
            OnNavigated();
        }

        private void OnNavigated()
        {
            EventHandler handler = NavigateChange;
            if (null != handler)
                handler(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (null != m_navigator)
            {
                m_navigator.Dispose();
                m_navigator = null;
            }
        }
    }
}

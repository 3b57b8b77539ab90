using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Agts.CompoundSetup;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A method-setup session of a command context: the method's compounds are being set up from
    /// one acquired sample. A context has at most one session; Dispose ends it.
    /// </summary>
    public sealed class MethodSetupSession : IDisposable
    {
        private static readonly Dictionary<AppCommandContext, MethodSetupSession> s_sessions = new Dictionary<AppCommandContext, MethodSetupSession>();

        private readonly AppCommandContext m_context;
        private readonly string m_samplePath;
        private readonly CompoundSetup m_compoundSetup;
        private AcquisitionMethod m_acquisitionMethod;

        private MethodSetupSession(AppCommandContext context, string samplePath)
        {
            m_context = context;
            m_samplePath = samplePath;
            m_compoundSetup = new CompoundSetup(context, samplePath);
        }

        /// <summary>
        /// Starts the context's session on the sample, ending the one before.
        /// </summary>
        public static MethodSetupSession Start(AppCommandContext context, string samplePath)
        {
            MethodSetupSession session = new MethodSetupSession(context, samplePath);
            lock (s_sessions)
            {
                s_sessions[context] = session;
            }
            return session;
        }

        public static bool IsActive(AppCommandContext context)
        {
            lock (s_sessions)
            {
                return s_sessions.ContainsKey(context);
            }
        }

        /// <summary>
        /// The context's session, or null when none is active.
        /// </summary>
        public static MethodSetupSession GetInstance(AppCommandContext context)
        {
            MethodSetupSession session;
            lock (s_sessions)
            {
                s_sessions.TryGetValue(context, out session);
            }
            return session;
        }

        /// <summary>The acquired sample (.d folder) the method is set up from; null or empty when none.</summary>
        public string AcquisitionSamplePath
        {
            get { return m_samplePath; }
        }

        /// <summary>The sample's acquisition method, read when first asked for; null without a sample.</summary>
        public AcquisitionMethod AcquisitionMethod
        {
            get
            {
                if (null == m_acquisitionMethod && !String.IsNullOrEmpty(m_samplePath))
                {
                    AcquisitionMethod method = new AcquisitionMethod();
                    using (AcquisitionMethodReader reader = new AcquisitionMethodReader(method))
                    {
                        reader.ReadFromSample(m_samplePath);
                    }
                    m_acquisitionMethod = method;
                }
                return m_acquisitionMethod;
            }
        }

        public ICompoundSetup CompoundSetup
        {
            get { return m_compoundSetup; }
        }

        public void Dispose()
        {
            lock (s_sessions)
            {
                MethodSetupSession session;
                if (s_sessions.TryGetValue(m_context, out session) && session == this)
                {
                    s_sessions.Remove(m_context);
                }
            }
        }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Agts.CompoundSetup
{
    /// <summary>
    /// The compounds' setup of a method-setup session: the acquired sample's data file and the
    /// signals it holds.
    /// </summary>
    public interface ICompoundSetup
    {
        /// <summary>The sample's data file; null when the session has no sample.</summary>
        SetupFileInformation FileInformation { get; }

        /// <summary>The MS and non-MS signals the sample holds.</summary>
        Signal[] GetAcquiredSignals();

        /// <summary>The method compound's chromatogram, peaks and spectrum in the sample; null without a sample or compound.</summary>
        CompoundData GetCompoundData(short compoundId);

        /// <summary>The method qualifier's chromatogram and peaks in the sample; null without a sample or qualifier.</summary>
        QualifierData GetQualifierData(short compoundId, short qualifierId);
    }

    internal sealed class CompoundSetup : ICompoundSetup
    {
        private readonly AppCommandContext m_context;
        private readonly SetupFileInformation m_fileInformation;

        internal CompoundSetup(AppCommandContext context, string samplePath)
        {
            m_context = context;
            m_fileInformation = String.IsNullOrEmpty(samplePath) ? null : new SetupFileInformation(this, samplePath);
        }

        public SetupFileInformation FileInformation
        {
            get { return m_fileInformation; }
        }

        public Signal[] GetAcquiredSignals()
        {
            return null == m_fileInformation ? new Signal[0] : Open().GetAcquiredSignals();
        }

        public CompoundData GetCompoundData(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = m_context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            if (null == m_fileInformation || null == row)
                return null;
            IMSDataAccess access = Open();
            CompoundData data = new CompoundData();
            IChromatogram chromatogram = access.GetCompoundChromatogram(row);
            data.Chromatogram = chromatogram;
            PeakList peaks = new PeakList(IntegratorFactory.GetIntegrator(row).FindPeaks(chromatogram));
            data.PeakList = peaks;
            data.SelectedPeak = peaks.Nearest(row.IsRetentionTimeNull() ? Double.NaN : row.RetentionTime);
            data.Spectrum = access.GetCompoundSpectrum(row, data.SelectedPeak);
            return data;
        }

        public QualifierData GetQualifierData(short compoundId, short qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow row = m_context.MethodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
            if (null == m_fileInformation || null == row)
                return null;
            QuantitationDataSet.TargetCompoundRow compound = m_context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            QualifierData data = new QualifierData();
            IChromatogram chromatogram = Open().GetQualifierChromatogram(row);
            data.Chromatogram = chromatogram;
            PeakList peaks = new PeakList(IntegratorFactory.GetIntegrator(row).FindPeaks(chromatogram));
            data.PeakList = peaks;
            data.SelectedPeak = peaks.Nearest(null == compound || compound.IsRetentionTimeNull() ? Double.NaN : compound.RetentionTime);
            return data;
        }

        internal IMSDataAccess Open()
        {
            return MSDataAccess.OpenSampleData(m_context.MethodDataSet, MethodDataSet.BatchID, MethodDataSet.SampleID, m_fileInformation.DataFileName);
        }
    }

    /// <summary>The acquired sample's data file: its path and the facts of its MS scans.</summary>
    public sealed class SetupFileInformation
    {
        private readonly CompoundSetup m_setup;
        private readonly string m_dataFileName;

        internal SetupFileInformation(CompoundSetup setup, string dataFileName)
        {
            m_setup = setup;
            m_dataFileName = dataFileName;
        }

        public string DataFileName
        {
            get { return m_dataFileName; }
        }

        /// <summary>The MS scans' facts (polarity, MRM transitions); null when the sample has no MS scans.</summary>
        public IMSScanFileInformation MSScanFileInformation
        {
            get { return m_setup.Open().FileInformation.MSScanFileInformation; }
        }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>A qualifier of the method in the setup sample: its chromatogram, its peaks and the peak chosen.</summary>
    public class QualifierData
    {
        public IFXData Chromatogram { get; set; }
        public IPeakList PeakList { get; set; }
        public IChromPeak SelectedPeak { get; set; }
    }

    /// <summary>A compound of the method in the setup sample; also the spectrum at its chosen peak.</summary>
    public sealed class CompoundData : QualifierData
    {
        public ISpectrum Spectrum { get; set; }
    }

    /// <summary>The peaks an integrator found, in time order.</summary>
    internal sealed class PeakList : IPeakList
    {
        private readonly List<ChromPeak> m_peaks;

        internal PeakList(List<ChromPeak> peaks)
        {
            m_peaks = peaks;
        }

        public int Count { get { return m_peaks.Count; } }
        public IPeak this[int index] { get { return m_peaks[index]; } }
        public int IndexOf(IPeak peak) { return m_peaks.IndexOf(peak as ChromPeak); }
        public System.Collections.IEnumerator GetEnumerator() { return m_peaks.GetEnumerator(); }

        /// <summary>The peak whose apex is nearest the time (the highest when the time is NaN); null without peaks.</summary>
        internal ChromPeak Nearest(double time)
        {
            ChromPeak best = null;
            foreach (ChromPeak peak in m_peaks)
            {
                if (null == best || (Double.IsNaN(time) ? peak.Height > best.Height : Math.Abs(peak.CenterX - time) < Math.Abs(best.CenterX - time)))
                    best = peak;
            }
            return best;
        }
    }
}

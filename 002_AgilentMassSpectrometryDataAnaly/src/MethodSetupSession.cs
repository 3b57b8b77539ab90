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
            m_compoundSetup = new CompoundSetup(this);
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

        /// <summary>
        /// The acquired sample (.d folder) the method is set up from: the one the session started on, else the
        /// method's own sample (MethodDataSet.SampleRow: the sample of a method from acquired data, the batch
        /// sample a method was imported from, or the one a method file names); null or empty when none.
        /// </summary>
        public string AcquisitionSamplePath
        {
            get
            {
                if (!String.IsNullOrEmpty(m_samplePath) || !m_context.EditingMethod)
                    return m_samplePath;
                QuantitationDataSet.BatchRow sample = m_context.MethodDataSet.SampleRow;
                return sample.IsDataPathNameNull() || sample.IsDataFileNameNull() ? null : System.IO.Path.Combine(sample.DataPathName, sample.DataFileName);
            }
        }

        /// <summary>The sample's acquisition method, read when first asked for; null without a sample.</summary>
        public AcquisitionMethod AcquisitionMethod
        {
            get
            {
                string samplePath = AcquisitionSamplePath;
                if (null == m_acquisitionMethod && !String.IsNullOrEmpty(samplePath))
                {
                    AcquisitionMethod method = new AcquisitionMethod();
                    // a sample without an acquisition method gives one that is not present
                    method.SetAcquisitionPath(samplePath);
                    if (method.IsAcquisitionMethodPresent)
                    {
                        using (AcquisitionMethodReader reader = new AcquisitionMethodReader(method))
                        {
                            reader.ReadFromSample(samplePath);
                        }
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

        internal AppCommandContext Context
        {
            get { return m_context; }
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
        private readonly MethodSetupSession m_session;
        private SetupFileInformation m_fileInformation;

        internal CompoundSetup(MethodSetupSession session)
        {
            m_context = session.Context;
            m_session = session;
        }

        /// <summary>The session's sample as it is now (the method's own sample may change while it is edited).</summary>
        public SetupFileInformation FileInformation
        {
            get
            {
                string samplePath = m_session.AcquisitionSamplePath;
                if (String.IsNullOrEmpty(samplePath))
                    return null;
                if (null == m_fileInformation || samplePath != m_fileInformation.DataFileName)
                    m_fileInformation = new SetupFileInformation(this, samplePath);
                return m_fileInformation;
            }
        }

        public Signal[] GetAcquiredSignals()
        {
            return null == FileInformation ? new Signal[0] : Open().GetAcquiredSignals();
        }

        public CompoundData GetCompoundData(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = m_context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            if (null == FileInformation || null == row)
                return null;
            IMSDataAccess access = Open();
            CompoundData data = new CompoundData();
            IChromatogram chromatogram = access.GetCompoundChromatogram(row);
            data.Chromatogram = chromatogram;
            PeakList peaks = new PeakList(IntegratorFactory.GetIntegrator(row).FindPeaks(chromatogram));
            data.PeakList = peaks;
            data.SelectedPeak = peaks.Nearest(row.IsRetentionTimeNull() ? Double.NaN : row.RetentionTime);
            data.Spectrum = null == data.SelectedPeak ? null : access.GetCompoundSpectrum(row, data.SelectedPeak);
            return data;
        }

        public QualifierData GetQualifierData(short compoundId, short qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow row = m_context.MethodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
            if (null == FileInformation || null == row)
                return null;
            QuantitationDataSet.TargetCompoundRow compound = m_context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            // compound data without a spectrum: the method's manual-integration panes read a qualifier's as one
            QualifierData data = new CompoundData();
            IChromatogram chromatogram = Open().GetQualifierChromatogram(row);
            data.Chromatogram = chromatogram;
            PeakList peaks = new PeakList(IntegratorFactory.GetIntegrator(row).FindPeaks(chromatogram));
            data.PeakList = peaks;
            data.SelectedPeak = peaks.Nearest(null == compound || compound.IsRetentionTimeNull() ? Double.NaN : compound.RetentionTime);
            return data;
        }

        internal IMSDataAccess Open()
        {
            return MSDataAccess.OpenSampleData(m_context.MethodDataSet, MethodDataSet.BatchID, MethodDataSet.SampleID, FileInformation.DataFileName);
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

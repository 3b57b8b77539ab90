using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.BaseCommon;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsAnalysis
{
    /// <summary>
    /// Analyzes the unknown samples (type Sample) of an open batch against a spectral library. For
    /// each one, in a method-setup session on its data file:
    /// deconvolution: the peaks of its TIC (<see cref="CmdAppendMethodFromScanData.FindApexes"/>),
    /// each a <see cref="Component"/> (the spectrum at its apex less the spectrum at the lower of
    /// the valleys beside it);
    /// compound identification: each spectrum's best library match
    /// (<see cref="CmdAppendMethodFromScanData.FindLibraryName"/>);
    /// analysis: a batch "&lt;batch&gt;_&lt;sample&gt;" is written beside the input batch, holding the
    /// sample with the identified compounds (quantifier and qualifiers from their spectra), and
    /// analyzed with <see cref="CmdAnalyze"/>.
    /// Progress goes through the context's deconvolution, compound identification and analysis events.
    /// </summary>
    public class UnknownsAnalysis
    {
        private readonly AppCommandContext m_context;
        private readonly List<string> m_batchNames = new List<string>();

        public UnknownsAnalysis(AppCommandContext context)
        {
            m_context = context;
        }

        /// <summary>
        /// The number of unknown samples in the open batches.
        /// </summary>
        public int UnknownsSampleCount
        {
            get { return GetUnknownSamples(-1).Length; }
        }

        /// <summary>
        /// The file names of the batches the last run wrote, in the input batch's folder.
        /// </summary>
        public string[] UnknownsBatchNames
        {
            get { return m_batchNames.ToArray(); }
        }

        /// <summary>
        /// Analyzes the unknown samples of the batch; returns the errors of the samples that could
        /// not be analyzed (the others are analyzed all the same).
        /// </summary>
        public string[] Run(short batchId, string libraryPath)
        {
            m_batchNames.Clear();
            List<string> errors = new List<string>();
            ILibrary library = CmdAppendMethodFromScanData.OpenLibrary(libraryPath);
            try
            {
                foreach (QuantitationDataSet.BatchRow sample in GetUnknownSamples(batchId))
                {
                    try
                    {
                        m_batchNames.Add(AnalyzeSample(sample, library));
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is ApplicationException || ex is IOException))
                        {
                            throw;
                        }
                        errors.Add(sample.DataFileName + ": " + ex.Message);
                    }
                }
            }
            finally
            {
                library.CloseLibrary();
            }
            return errors.ToArray();
        }

        private QuantitationDataSet.BatchRow[] GetUnknownSamples(short batchId)
        {
            string filter = "SampleType = '" + SampleType.Sample + "'" + (batchId < 0 ? "" : " AND " + SchemaConsts.BatchBatchID + " = " + batchId);
            return (QuantitationDataSet.BatchRow[])m_context.BatchDataSet.Batch.Select(filter);
        }

        private string AnalyzeSample(QuantitationDataSet.BatchRow sample, ILibrary library)
        {
            BatchDataSet ds = m_context.BatchDataSet;
            string samplePath = DataItemNavigator.GetFullSampleDataPath(ds, sample);
            using (MethodSetupSession.Start(m_context, samplePath))
            {
                List<double> times = new List<double>();
                List<ISpectrum> spectra = new List<ISpectrum>();
                IMSDataAccess dataAccess = MSDataAccess.OpenSampleData(ds, sample.BatchID, sample.SampleID, samplePath);
                try
                {
                    Deconvolute(dataAccess, times, spectra);
                }
                finally
                {
                    dataAccess.CloseSampleData();
                }

                m_context.OnCompoundIdentificationStart(new AnalysisEventArgs(spectra.Count, 0));
                string[] names = new string[spectra.Count];
                for (int i = 0; i < spectra.Count; i++)
                {
                    names[i] = CmdAppendMethodFromScanData.FindLibraryName(library, spectra[i]);
                    m_context.OnCompoundIdentificationStep(new AnalysisEventArgs(spectra.Count, i, names[i] ?? RetentionTimeText(times[i])));
                }
                m_context.OnCompoundIdentificationEnd(new AnalysisEventArgs(spectra.Count, spectra.Count));

                return WriteAndAnalyzeBatch(sample, times, spectra, names);
            }
        }

        private void Deconvolute(IMSDataAccess dataAccess, List<double> times, List<ISpectrum> spectra)
        {
            IChromatogram tic = dataAccess.GetTIC();
            List<int> apexes = CmdAppendMethodFromScanData.FindApexes(tic);
            m_context.OnDeconvolutionStart(new AnalysisEventArgs(apexes.Count, 0));
            for (int i = 0; i < apexes.Count; i++)
            {
                Component component = Component.FromApex(dataAccess, tic, apexes[i]);
                times.Add(component.RetentionTime);
                spectra.Add(component.Spectrum);
                m_context.OnDeconvolutionStep(new AnalysisEventArgs(apexes.Count, i, RetentionTimeText(component.RetentionTime)));
            }
            m_context.OnDeconvolutionEnd(new AnalysisEventArgs(apexes.Count, apexes.Count));
        }

        /// <summary>
        /// Writes beside the input batch a batch of the sample with the identified compounds (an
        /// earlier one of the same name is replaced), analyzes it and returns its file name.
        /// </summary>
        private string WriteAndAnalyzeBatch(QuantitationDataSet.BatchRow sample, List<double> times, List<ISpectrum> spectra, string[] names)
        {
            BatchDataSet ds = m_context.BatchDataSet;
            BatchFile input = ds.BatchFiles[sample.BatchID];
            string baseName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(input.FileName));
            string batchName = baseName + "_" + Path.GetFileNameWithoutExtension(sample.DataFileName) + input.FileName.Substring(baseName.Length);
            string batchPath = BatchDataSet.GetFullBatchFilePath(input.DataPath, batchName);
            if (File.Exists(batchPath))
            {
                File.Delete(batchPath);
            }

            short batchId = ds.NewBatchTable(input.DataPath, batchName, false);
            try
            {
                m_context.Invoke(new CmdAddSample(m_context, batchId, sample.SampleID, new NameValue[] {
                    new NameValue("DataFileName", sample.DataFileName), new NameValue("SampleName", sample.IsSampleNameNull() ? null : sample.SampleName),
                    new NameValue("SampleType", sample.SampleType) }));
                m_context.StartMethodEditing(true);
                try
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (null != names[i])
                        {
                            CmdAppendMethodFromScanData.AddScanCompound(m_context.MethodDataSet, names[i], times[i], spectra[i]);
                        }
                    }
                    ds.ApplyMethodToAllSamples(m_context, batchId);
                }
                finally
                {
                    m_context.EndMethodEditing(true);
                }
                m_context.Invoke(new CmdAnalyze(m_context, batchId));
                ds.SaveBatchTable(batchId);
            }
            finally
            {
                ds.CloseBatchTable(batchId);
            }
            return batchName;
        }

        private static string RetentionTimeText(double rt)
        {
            return "RT " + rt.ToString("0.000", CultureInfo.CurrentCulture);
        }
    }
}

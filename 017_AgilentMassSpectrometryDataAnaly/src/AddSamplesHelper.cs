/*
 * Lets the user pick sample folders and imports them into the current batch. Do creates a helper,
 * runs _Do and disposes it. _Do reads the batch's existing data file names and shows a folder
 * selection dialog seeded with them. If any pick matches an existing name ignoring case, it asks
 * for confirmation, then turns the picks into full paths and runs the import inside a progress
 * dialog. The path list in m_samplePathesToAdd is shared state: _Do fills it before AddSamples,
 * and the progress dialog's DoWork handler reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    internal sealed class AddSamplesHelper : IDisposable
    {
        /// <summary>
        /// Trace categories that _AddSamples passes to Trace.WriteLineIf to tag its error, entry
        /// and exit messages.
        /// </summary>
        const string CatError = "[ERROR] AddSamplesHelper";
        const string CatEnter = "[ENTER] AddSamplesHelper";
        const string CatFinish = "[FINISH] AddSamplesHelper";

        IUIState m_uiState;
        /// <summary>
        /// Full paths of the selected samples. It stays null until _Do builds it just before
        /// AddSamples, and it is read by _AddSamples while the progress dialog runs.
        /// </summary>
        List<string> m_samplePathesToAdd;

        /// <summary>
        /// The using block makes Dispose run even when _Do throws, for example the UIException
        /// raised by AddSamples.
        /// </summary>
        internal static void Do(IUIState uiState)
        {
            using (var helper = new AddSamplesHelper(uiState))
            {
                helper._Do();
            }
        }

        private AddSamplesHelper(IUIState uiState)
        {
            m_uiState = uiState;
        }

        ~AddSamplesHelper()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // do nothing now
        }

        private void _Do()
        {
            //Get samples in current batch
            string[] samplesInBatch = GetSamplesInBatch();

            //Show "add samples" dialog and get the selection
            string[] samplesToAdd = ShowAddSamplesDialog(samplesInBatch);
            // An empty result comes from a dialog closed without OK or with nothing selected;
            // nothing is imported and no batch state is touched.
            if (samplesToAdd.Length == 0)
            {
                return;
            }

            //Check for conflict. If some samples already exist, ask for overwrite confirm.
            if (!CheckDuplicate(samplesInBatch, samplesToAdd))
            {
                return;
            }

            //Prepare arguments and add samples
            m_samplePathesToAdd = new List<string>();
            foreach (string sample in samplesToAdd)
            {
                // Path.Combine returns an already rooted selection unchanged. A relative name such
                // as "S1.d" becomes BatchDirectory\S1.d, and GetFullPath then resolves any "." or
                // ".." segments.
                string path = Path.Combine(m_uiState.BatchDirectory, sample);
                path = Path.GetFullPath(path); // full path
                m_samplePathesToAdd.Add(path);
            }

            // Reached only after the user has confirmed, so cancelling at either earlier step
            // leaves sample navigation as it was.
            m_uiState.NavigateSample((short)-1);

            AddSamples();
        }

        /// <summary>
        /// Get samples in current batch
        /// </summary>
        private string[] GetSamplesInBatch()
        {
            List<string> samples = new List<string>();

            // The filter is formatted with the invariant culture so the batch ID's digits do not
            // depend on the user's locale; an ID of 3 yields "<column>=3".
            IDataRow[] rows = m_uiState.BatchDataSet.BatchTable.Select(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}={1}",
                    SchemaConsts.BatchBatchID,
                    m_uiState.CurrentBatchId));

            // A null result from Select is treated as no rows, giving an empty array.
            int rowCount = rows != null ? rows.Length : 0;

            for (int i = 0; i < rowCount; i++)
            {
                IDataRow row = rows[i];
                // Rows with no data file name are skipped, so the result can be shorter than the
                // row count.
                if (row.IsNull("DataFileName"))
                {
                    continue;
                }

                string sampleName = (string)row["DataFileName"];

                samples.Add(sampleName);
            }

            return samples.ToArray();
        }

        /// <summary>
        /// show "add samples" dialog and get the selection
        /// </summary>
        private string[] ShowAddSamplesDialog(string[] samplesInBatch)
        {
            List<string> samplesToAdd = new List<string>();
            using (SelectSampleFoldersDialog dlgSelSamples = new SelectSampleFoldersDialog())
            {
                using (new ControlHelpMap(dlgSelSamples, 5106))
                {
                    dlgSelSamples.BatchFolder = m_uiState.BatchDirectory;
                    dlgSelSamples.MultipleSelection = true;
                    dlgSelSamples.Text = Resources.AddSamples_Title;
                    dlgSelSamples.InitSamplesInBatch(samplesInBatch);

                    // Any result other than OK leaves the list empty, which _Do treats as a
                    // cancel.
                    if (DialogResult.OK == dlgSelSamples.ShowDialog(m_uiState.MainFrame))
                    {
                        samplesToAdd.AddRange(dlgSelSamples.GetSelectedSampleFolders());
                    }
                }
            }

            return samplesToAdd.ToArray();
        }

        /// <summary>
        /// Checks if there's any duplicated sample names.
        /// If yes, show prompt for confirmation to overwirte.
        /// </summary>
        private bool CheckDuplicate(string[] samplesInBatch, string[] samplesToAdd)
        {
            CultureInfo culture = CultureInfo.InvariantCulture;

            // Keys are the invariant lower-case names and values the original spelling. The
            // ContainsKey check avoids an ArgumentException when the batch holds names differing
            // only in case, such as "A.d" and "a.d".
            Dictionary<string, string> set = new Dictionary<string, string>();
            foreach (string sample in samplesInBatch)
            {
                if (!set.ContainsKey(sample.ToLower(culture)))
                {
                    set.Add(sample.ToLower(culture), sample);
                }
            }

            //If any sample already exists, prompt user for confirmation.
            {
                bool hasDuplicate = false;
                // The scan stops at the first match. For a batch of {"S1.d"} and picks {"s1.D",
                // "S2.d"} it matches on the first pick, and one prompt covers the whole selection.
                foreach (string sample in samplesToAdd)
                {
                    if (set.ContainsKey(sample.ToLower(culture)))
                    {
                        hasDuplicate = true;
                        break;
                    }
                }

                if (!hasDuplicate)
                {
                    return true;
                }

                DialogResult result = m_uiState.ShowMessage(
                    Resources.Prompt_SamplesAlreadyExistsContinue,
                    null,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                // Yes goes on with every selected sample, duplicates included; No cancels the
                // whole add.
                return (result == DialogResult.Yes);
            }
        }

        /// <summary>
        /// Add new samples to worklist
        /// </summary>
        private void AddSamples()
        {
            using (ProgressDialog dlgProgress = new ProgressDialog())
            {
                dlgProgress.Marquee = true;
                dlgProgress.Text = Resources.AddSamples_Title;
                dlgProgress.Message = Resources.AddSamples_Label;
                // The handler is attached before ShowDialog so the import is wired up when the
                // dialog opens.
                dlgProgress.DoWork += new DoWorkEventHandler(_AddSamples);
                dlgProgress.ShowDialog(m_uiState.MainFrame);

                // The exception the dialog captured is wrapped so its message surfaces and the
                // original is kept as the inner exception.
                if (dlgProgress.Exception != null)
                {
                    throw new UIException(dlgProgress.Exception.Message, dlgProgress.Exception);
                }
            }
        }

        private void _AddSamples(object sender, DoWorkEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceEnterFinish, "_AddSamples", CatEnter);
            try
            {
                // sender is passed as the owner window when it implements IWin32Window, otherwise
                // null; the command also gets the path array and the current batch ID.
                m_uiState.ExecuteCommand(
                    sender as IWin32Window,
                    typeof(CmdImportSamplesFromWorklist),
                    m_samplePathesToAdd.ToArray(),
                    m_uiState.CurrentBatchId);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // The bare throw keeps the original exception and its stack trace as it leaves the
                // DoWork handler.
                throw;
            }
            finally
            {
                // The finish trace is written whether the import succeeded or failed.
                Trace.WriteLineIf(ts.TraceEnterFinish, "_AddSamples", CatFinish);
            }
        }
    }
}

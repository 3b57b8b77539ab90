using System;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// File > New batch: asks to save the open batch, then for the new batch file (in the QuantResults folder
    /// of the batch folder chosen) and creates it.
    /// </summary>
    public static class NewBatchHelper
    {
        public static void Do(IUIState uiState)
        {
            if (!SaveCloseBatchHelper.AskSaveClose(uiState))
                return;
            string folder, name;
            if (!BatchFileNames.Ask(uiState, "New Batch", out folder, out name))
                return;
            ((UIState)uiState).NewBatch(folder, name);
            UIConfiguration.LastBatchFolder = folder;
        }
    }

    /// <summary>File > Open batch and the recent batches: asks to save the open batch, then opens one.</summary>
    public static class OpenBatchHelper
    {
        public static void Do(IUIState uiState)
        {
            using (BatchFileDialog dialog = new BatchFileDialog(BatchFileDialogMode.Open))
            {
                dialog.BatchFolder = UIConfiguration.LastBatchFolder;
                if (!dialog.ShowDialog(uiState.MainFrame))
                    return;
                Do(uiState, dialog.BatchFolder, dialog.BatchFile);
                UIConfiguration.LastBatchFolder = dialog.BatchFolder;
            }
        }

        public static void Do(IUIState uiState, string folder, string file)
        {
            if (!SaveCloseBatchHelper.AskSaveClose(uiState))
                return;
            using (new ShowWaitCursor())
            {
                ((UIState)uiState).OpenBatch(folder, file);
            }
        }
    }

    /// <summary>File > Save batch as: asks for the batch folder and file name, then saves there.</summary>
    public static class SaveBatchAsHelper
    {
        public static bool Do(IUIState uiState)
        {
            string folder, name;
            if (!BatchFileNames.Ask(uiState, "Save Batch As", out folder, out name))
                return false;
            using (new ShowWaitCursor())
            {
                ((UIState)uiState).SaveBatchAs(folder, name);
            }
            UIConfiguration.LastBatchFolder = folder;
            return true;
        }
    }

    /// <summary>File > Save batch and File > Close batch (which asks first when the batch has changed).</summary>
    public static class SaveCloseBatchHelper
    {
        public static void Save(IUIState uiState)
        {
            using (new ShowWaitCursor())
            {
                ((UIState)uiState).SaveBatch();
            }
        }

        /// <summary>Asks whether to save a changed batch, then closes it; false when the user cancels.</summary>
        public static bool AskSaveClose(IUIState uiState)
        {
            if (!AskSave(uiState))
                return false;
            ((UIState)uiState).CloseBatch();
            return true;
        }

        /// <summary>Asks whether to save a changed batch and saves it; false when the user cancels.</summary>
        public static bool AskSave(IUIState uiState)
        {
            if (!uiState.HasBatch || !uiState.IsBatchDirty)
                return true;
            DialogResult result = uiState.ShowMessage(
                String.Format(System.Globalization.CultureInfo.CurrentCulture, "Save the changes of the batch {0}?", uiState.BatchFileName),
                null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (DialogResult.Cancel == result)
                return false;
            if (DialogResult.Yes == result)
                Save(uiState);
            return true;
        }
    }

    /// <summary>Asks for the folder and file name of a batch file to write.</summary>
    internal static class BatchFileNames
    {
        internal static bool Ask(IUIState uiState, string title, out string folder, out string name)
        {
            folder = name = null;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = title;
                dialog.Filter = String.Format(System.Globalization.CultureInfo.InvariantCulture, "Batch files (*.{0})|*.{0}", FileUtilities.BinBatchFileExtension);
                dialog.AddExtension = false;
                dialog.OverwritePrompt = true;
                string lastFolder = uiState.HasBatch ? uiState.BatchDirectory : UIConfiguration.LastBatchFolder;
                if (!String.IsNullOrEmpty(lastFolder))
                    dialog.InitialDirectory = lastFolder;
                if (DialogResult.OK != dialog.ShowDialog(uiState.MainFrame))
                    return false;
                Split(dialog.FileName, out folder, out name);
                return true;
            }
        }

        /// <summary>
        /// The batch folder and file name of a batch file path: a file in a QuantResults folder belongs to
        /// that folder's parent; the name ends in .batch.bin.
        /// </summary>
        internal static void Split(string path, out string folder, out string name)
        {
            folder = Path.GetDirectoryName(path);
            if (String.Equals(Path.GetFileName(folder), "QuantResults", StringComparison.OrdinalIgnoreCase))
                folder = Path.GetDirectoryName(folder);
            name = Path.GetFileName(path);
            if (!name.EndsWith("." + FileUtilities.BinBatchFileExtension, StringComparison.OrdinalIgnoreCase))
                name += "." + FileUtilities.BinBatchFileExtension;
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    public enum BatchFileDialogMode
    {
        Open,
    }

    /// <summary>
    /// Lets the user choose a batch file. A batch file lies in the QuantResults folder of its batch
    /// folder; BatchFolder is the batch folder and BatchFile the file's name.
    /// </summary>
    public class BatchFileDialog : IDisposable
    {
        private const string QuantResultsFolder = "QuantResults";
        private string m_title;
        private int m_helpId;
        private string m_batchFolder;
        private string m_batchFile;

        public BatchFileDialog(BatchFileDialogMode mode)
        {
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>The help topic of the dialog's Help button; 0 for none.</summary>
        public int HelpId
        {
            get { return m_helpId; }
            set { m_helpId = value; }
        }

        public string BatchFolder
        {
            get { return m_batchFolder; }
            set { m_batchFolder = value; }
        }

        public string BatchFile
        {
            get { return m_batchFile; }
            set { m_batchFile = value; }
        }

        /// <summary>Shows the dialog; returns true when the user chose a batch file.</summary>
        public bool ShowDialog(IWin32Window owner)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            using (new ControlHelpMap(dialog, m_helpId))
            {
                dialog.Title = m_title;
                dialog.Filter = String.Format(System.Globalization.CultureInfo.InvariantCulture, "Batch files (*.{0})|*.{0}|All files (*.*)|*.*", FileUtilities.BinBatchFileExtension);
                dialog.ShowHelp = 0 != m_helpId;
                if (!String.IsNullOrEmpty(m_batchFolder))
                    dialog.InitialDirectory = Path.Combine(m_batchFolder, QuantResultsFolder);
                if (DialogResult.OK != dialog.ShowDialog(owner))
                    return false;
                string folder = Path.GetDirectoryName(dialog.FileName);
                if (String.Equals(Path.GetFileName(folder), QuantResultsFolder, StringComparison.OrdinalIgnoreCase))
                    folder = Path.GetDirectoryName(folder);
                m_batchFolder = folder;
                m_batchFile = Path.GetFileName(dialog.FileName);
                return true;
            }
        }

        public void Dispose()
        {
        }
    }
}

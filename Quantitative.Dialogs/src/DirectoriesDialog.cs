using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>Lets the user choose a folder (one at a time: the folder browser picks one).</summary>
    public class DirectoriesDialog : IDisposable
    {
        private string m_initialDir;
        private string m_directories;
        private string m_title;
        private bool m_allowMultiSelect;
        private bool m_directoryMustExist = true;

        /// <summary>The folder the dialog starts in.</summary>
        public string InitialDir
        {
            get { return m_initialDir; }
            set { m_initialDir = value; }
        }

        public bool AllowMultiSelect
        {
            get { return m_allowMultiSelect; }
            set { m_allowMultiSelect = value; }
        }

        /// <summary>Whether the folder must exist; when not, the user may make a new one.</summary>
        public bool DirectoryMustExist
        {
            get { return m_directoryMustExist; }
            set { m_directoryMustExist = value; }
        }

        /// <summary>The chosen folder.</summary>
        public string Directories
        {
            get { return m_directories; }
            set { m_directories = value; }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>Shows the dialog; returns true when the user chose a folder.</summary>
        public bool ShowDialog(IWin32Window owner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = m_title ?? String.Empty;
                dialog.SelectedPath = m_initialDir ?? String.Empty;
                dialog.ShowNewFolderButton = !m_directoryMustExist;
                if (DialogResult.OK != dialog.ShowDialog(owner))
                    return false;
                m_directories = dialog.SelectedPath;
                return true;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Lets the user choose a sample folder (&lt;name&gt;.d); HelpFile and HelpTopicId name its help
    /// topic.
    /// </summary>
    public class SampleDirectoriesDialog : DirectoriesDialog
    {
        private string m_helpFile;
        private int m_helpTopicId;

        public string HelpFile
        {
            get { return m_helpFile; }
            set { m_helpFile = value; }
        }

        public int HelpTopicId
        {
            get { return m_helpTopicId; }
            set { m_helpTopicId = value; }
        }
    }
}

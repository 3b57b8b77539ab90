/*
 * Asks for an export file and whether to open it afterwards, using a small form that each
 * ShowDialog call builds anew. The form has a path box, a Browse button that opens a
 * SaveFileDialog, an "open when done" check box, and OK and Cancel. The properties serve as inputs
 * when the form is built and as outputs that are written back only on OK. FilterIndex is the
 * exception: it updates as soon as Browse succeeds, even if the form is then cancelled. A relative
 * path typed by hand is resolved against InitialDir.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Asks for the file to export to, of one of the types of <see cref="Filter"/>, and whether to
    /// open it when the export is done.
    /// </summary>
    public class ExportFileDialog : IDisposable
    {
        private string m_title;
        private string m_filter;
        /// <summary>
        /// The index is one-based, as file dialog filters are, so the default 1 selects the first
        /// file type.
        /// </summary>
        private int m_filterIndex = 1;
        private bool m_openFile;
        private string m_initialDir;
        private string m_fileName;

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>The file types, as the filter of a file dialog.</summary>
        public string Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        /// <summary>The chosen file type (1 is the first).</summary>
        public int FilterIndex
        {
            get { return m_filterIndex; }
            set { m_filterIndex = value; }
        }

        /// <summary>Whether the file is to be opened after the export.</summary>
        public bool OpenFile
        {
            get { return m_openFile; }
            set { m_openFile = value; }
        }

        public string InitialDir
        {
            get { return m_initialDir; }
            set { m_initialDir = value; }
        }

        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        /// <summary>Shows the dialog; returns true when the user chose a file.</summary>
        public bool ShowDialog(IWin32Window owner)
        {
            // Disposing the form also disposes the controls added to it.
            using (Form form = new Form())
            {
                TextBox path = new TextBox();
                Button browse = new Button();
                CheckBox open = new CheckBox();
                Button ok = new Button();
                Button cancel = new Button();

                form.Text = m_title;
                path.SetBounds(12, 12, 279, 23);
                path.Text = m_fileName;
                browse.SetBounds(297, 11, 75, 25);
                browse.Text = "Browse...";
                open.SetBounds(12, 44, 360, 24);
                open.Text = "Open the file when the export is done";
                open.Checked = m_openFile;
                ok.SetBounds(216, 80, 75, 25);
                ok.Text = "OK";
                cancel.SetBounds(297, 80, 75, 25);
                cancel.Text = "Cancel";
                // Only Cancel carries a DialogResult. OK closes the form through its Click handler
                // instead, so the form can stay open.
                cancel.DialogResult = DialogResult.Cancel;

                browse.Click += delegate(object sender, EventArgs e)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.Filter = m_filter;
                        dialog.FilterIndex = m_filterIndex;
                        dialog.InitialDirectory = m_initialDir;
                        // Only the name part of the typed text is handed over; the starting folder
                        // comes from InitialDir.
                        dialog.FileName = Path.GetFileName(path.Text);
                        if (DialogResult.OK == dialog.ShowDialog(form))
                        {
                            path.Text = dialog.FileName;
                            // The chosen type is kept at once, before the form itself is
                            // confirmed.
                            m_filterIndex = dialog.FilterIndex;
                        }
                    }
                };
                ok.Click += delegate(object sender, EventArgs e)
                {
                    // A blank or whitespace-only path leaves the form open, because no
                    // DialogResult is set.
                    if (0 != path.Text.Trim().Length)
                        form.DialogResult = DialogResult.OK;
                };

                form.Controls.AddRange(new Control[] { path, browse, open, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.ClientSize = new Size(384, 117);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;

                // Cancel, Esc or the close box all leave FileName and OpenFile as they were.
                if (DialogResult.OK != form.ShowDialog(owner))
                    return false;
                string fileName = path.Text.Trim();
                // A rooted path is kept as typed. For example, "data.csv" with InitialDir
                // "C:\Exports" becomes "C:\Exports\data.csv", and with no InitialDir it stays
                // "data.csv".
                m_fileName = Path.IsPathRooted(fileName) || String.IsNullOrEmpty(m_initialDir) ? fileName : Path.Combine(m_initialDir, fileName);
                m_openFile = open.Checked;
                return true;
            }
        }

        public void Dispose()
        {
        }
    }
}

/*
 * Collects a spectral library path from the user in a small form built anew on every ShowDialog
 * call, and hands the result back through the same properties that seeded it. The caller sets
 * Directories, InitialDir, DirectoryMustExist, ReadonlyCheckbox and Readonly, calls ShowDialog,
 * and on true reads Directories and Readonly again. Each browse button opens a system picker that
 * starts in the folder StartFolder derives from the text box, and writes the pick back into the
 * box. The OK handler checks the box before it lets the form close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Lets the user choose a spectral library: a library file or a library folder, and optionally whether to
    /// open it read-only.
    /// </summary>
    public sealed class LibraryDialog : IDisposable
    {
        private string m_initialDir;
        private string m_directories;
        private bool m_directoryMustExist;
        private bool m_readonlyCheckbox;
        private bool m_readonly;

        /// <summary>The folder the browse dialogs start in.</summary>
        public string InitialDir
        {
            get { return m_initialDir; }
            set { m_initialDir = value; }
        }

        /// <summary>The chosen library path.</summary>
        public string Directories
        {
            get { return m_directories; }
            set { m_directories = value; }
        }

        /// <summary>Whether the folder of the chosen path must exist.</summary>
        public bool DirectoryMustExist
        {
            get { return m_directoryMustExist; }
            set { m_directoryMustExist = value; }
        }

        /// <summary>Whether the read-only check box is offered.</summary>
        public bool ReadonlyCheckbox
        {
            get { return m_readonlyCheckbox; }
            set { m_readonlyCheckbox = value; }
        }

        /// <summary>Whether the user asked to open the library read-only.</summary>
        public bool Readonly
        {
            get { return m_readonly; }
            set { m_readonly = value; }
        }

        /// <summary>
        /// Shows the dialog; returns true when the user chose a library.
        /// </summary>
        public bool ShowDialog(IWin32Window owner)
        {
            // The form and its controls are created and disposed within this call, so the dialog
            // holds nothing between calls and Dispose has nothing to release.
            using (Form form = new Form())
            {
                TextBox path = new TextBox();
                Button file = new Button();
                Button folder = new Button();
                CheckBox readOnly = new CheckBox();
                Button ok = new Button();
                Button cancel = new Button();

                form.Text = "Library";
                path.SetBounds(12, 12, 360, 23);
                path.Text = m_directories;
                file.SetBounds(12, 44, 90, 25);
                file.Text = "File...";
                folder.SetBounds(108, 44, 90, 25);
                folder.Text = "Folder...";
                readOnly.SetBounds(12, 80, 200, 24);
                readOnly.Text = "Open read-only";
                // A hidden check box still takes Readonly and is read back on OK, so Readonly
                // passes through unchanged when the box is not offered.
                readOnly.Visible = m_readonlyCheckbox;
                readOnly.Checked = m_readonly;
                ok.SetBounds(216, 112, 75, 25);
                ok.Text = "OK";
                cancel.SetBounds(297, 112, 75, 25);
                cancel.Text = "Cancel";
                // OK has no DialogResult of its own, so only its Click handler can close the form
                // with OK, while Cancel and Esc close it directly.
                cancel.DialogResult = DialogResult.Cancel;

                file.Click += delegate(object sender, EventArgs e)
                {
                    using (OpenFileDialog ofd = new OpenFileDialog())
                    {
                        ofd.InitialDirectory = StartFolder(path.Text);
                        if (DialogResult.OK == ofd.ShowDialog(form)) path.Text = ofd.FileName;
                    }
                };
                folder.Click += delegate(object sender, EventArgs e)
                {
                    using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                    {
                        fbd.SelectedPath = StartFolder(path.Text);
                        if (DialogResult.OK == fbd.ShowDialog(form)) path.Text = fbd.SelectedPath;
                    }
                };
                ok.Click += delegate(object sender, EventArgs e)
                {
                    string p = path.Text.Trim();
                    // A blank or all-space path leaves the dialog open without a message.
                    if (0 == p.Length) return;
                    // With DirectoryMustExist set, the path passes if it is itself a folder or if
                    // its parent folder exists, so a file not yet created in an existing folder is
                    // accepted; for example C:\Libs\new.lib passes when C:\Libs exists.
                    if (m_directoryMustExist && !Directory.Exists(p) && !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(p))))
                    {
                        MessageBox.Show(form, "The folder does not exist: " + p, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    form.DialogResult = DialogResult.OK;
                };

                form.Controls.AddRange(new Control[] { path, file, folder, readOnly, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.ClientSize = new Size(384, 149);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;

                // Any result but OK, such as Cancel, Esc or the close box, returns false and
                // leaves Directories and Readonly as they were.
                if (DialogResult.OK != form.ShowDialog(owner))
                {
                    return false;
                }
                // The stored path is trimmed, the same text the OK check tested.
                m_directories = path.Text.Trim();
                m_readonly = readOnly.Checked;
                return true;
            }
        }

        /// <summary>
        /// Returns current when it is a folder, else its parent folder when that exists, else
        /// InitialDir; C:\Libs\a.lib, not a folder, gives C:\Libs when that folder exists. Empty
        /// text, and paths that make the Path calls throw ArgumentException, also fall back to
        /// InitialDir.
        /// </summary>
        private string StartFolder(string current)
        {
            try
            {
                if (!String.IsNullOrEmpty(current))
                {
                    string dir = Directory.Exists(current) ? current : Path.GetDirectoryName(current);
                    if (Directory.Exists(dir)) return dir;
                }
            }
            catch (ArgumentException) { }
            return m_initialDir;
        }

        public void Dispose()
        {
        }
    }
}

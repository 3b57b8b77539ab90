/*
 * Lists the subfolders of BatchFolder that match "*.d" and lets the user pick among them, marking
 * with " *" those the batch already holds. The caller sets BatchFolder and calls
 * InitSamplesInBatch before showing the dialog, because OnLoad reads both once to fill the list.
 * After OK, GetSelectedSampleFolders gives the bare folder names of the selection. Selection is
 * single unless MultipleSelection is set true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Lists the sample folders (&lt;name&gt;.d) of the batch folder for the user to choose from;
    /// those already in the batch are marked.
    /// </summary>
    public class SelectSampleFoldersDialog : Form
    {
        /// <summary>A sample folder of the list.</summary>
        private sealed class SampleItem
        {
            internal string Name;
            internal bool InBatch;

            public override string ToString()
            {
                // The list box shows this text, so a folder "S1.d" in the batch reads "S1.d *";
                // callers get Name without the marker.
                return InBatch ? Name + " *" : Name;
            }
        }

        private ListBox m_list;
        private string m_batchFolder;
        private List<string> m_samplesInBatch = new List<string>();

        public SelectSampleFoldersDialog()
        {
            Label label = new Label();
            Button ok = new Button();
            Button cancel = new Button();
            m_list = new ListBox();

            label.SetBounds(12, 9, 360, 20);
            label.Text = "Sample folders (* already in the batch):";
            m_list.SetBounds(12, 32, 360, 240);
            m_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ok.SetBounds(216, 282, 75, 25);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.SetBounds(297, 282, 75, 25);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // The size first, so that the anchors keep the controls where they are put.
            this.ClientSize = new Size(384, 319);
            this.Controls.AddRange(new Control[] { label, m_list, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Starts in single selection (SelectionMode.One); a caller can switch it on before
            // showing the dialog.
            this.MultipleSelection = false;
        }

        /// <summary>The folder whose sample folders are listed.</summary>
        public string BatchFolder
        {
            get { return m_batchFolder; }
            set { m_batchFolder = value; }
        }

        public bool MultipleSelection
        {
            get { return m_list.SelectionMode == SelectionMode.MultiExtended; }
            set { m_list.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; }
        }

        /// <summary>The sample folders (names within the batch folder) the batch holds already.</summary>
        public void InitSamplesInBatch(string[] samples)
        {
            // Each call replaces the earlier names; null leaves the list empty, so no folder is
            // marked.
            m_samplesInBatch.Clear();
            if (null != samples)
                m_samplesInBatch.AddRange(samples);
        }

        /// <summary>The names, within the batch folder, of the chosen sample folders.</summary>
        public string[] GetSelectedSampleFolders()
        {
            List<string> names = new List<string>();
            // OnLoad adds only SampleItem objects, so every selected item casts to it.
            foreach (SampleItem item in m_list.SelectedItems)
                names.Add(item.Name);
            return names.ToArray();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_list.Items.Clear();
            // An empty or absent folder leaves the list empty, and the selection then yields an
            // empty array.
            if (String.IsNullOrEmpty(m_batchFolder) || !Directory.Exists(m_batchFolder))
                return;
            string[] folders = Directory.GetDirectories(m_batchFolder, "*.d");
            // Sorted by the current culture ignoring case, so "a.d" and "B.d" appear in that
            // order.
            Array.Sort(folders, StringComparer.CurrentCultureIgnoreCase);
            foreach (string folder in folders)
            {
                SampleItem item = new SampleItem();
                // GetDirectories returns full paths; only the last segment is kept, matching the
                // names given to InitSamplesInBatch.
                item.Name = Path.GetFileName(folder);
                // The match ignores case: a batch entry "s1.d" marks folder "S1.D".
                item.InBatch = m_samplesInBatch.Exists(delegate(string s) { return String.Equals(s, item.Name, StringComparison.OrdinalIgnoreCase); });
                m_list.Items.Add(item);
            }
        }
    }
}

/*
 * A modal dialog that asks the user to pick one chromatogram from a list of titles. The caller
 * fills it with Add, can check Count before showing it, shows it, and on OK reads SelectedRowId.
 * The list of row ids and the items of the list box grow together, index for index, so the list
 * box's selected index picks the matching row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Asks which of a pane's chromatograms (e.g. the qualifiers of an overlay) an action is for.
    /// </summary>
    internal class ChooseChromatogram : Form
    {
        private ListBox m_list;
        /// <summary>
        /// One row per list box item, at the same index; Add is the only place that grows either
        /// list, which keeps them aligned.
        /// </summary>
        private List<RowIdBase> m_rowIds = new List<RowIdBase>();

        internal ChooseChromatogram()
        {
            m_list = new ListBox();
            Button ok = new Button();
            Button cancel = new Button();
            m_list.SetBounds(8, 8, 264, 150);
            // The dialog closes with OK only when an item is selected, so SelectedRowId is not
            // null after a double click.
            m_list.DoubleClick += delegate { if (0 <= m_list.SelectedIndex) DialogResult = DialogResult.OK; };
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(116, 166, 75, 24);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(197, 166, 75, 24);
            Controls.AddRange(new Control[] { m_list, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(280, 198);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Chromatogram";
        }

        /// <summary>Adds a chromatogram to choose from; the first is selected.</summary>
        internal void Add(RowIdBase rowId, string title)
        {
            m_rowIds.Add(rowId);
            // A null or empty title shows the row id's own text instead.
            m_list.Items.Add(string.IsNullOrEmpty(title) ? rowId.ToString() : title);
            if (1 == m_list.Items.Count) m_list.SelectedIndex = 0;
        }

        internal int Count
        {
            get { return m_rowIds.Count; }
        }

        /// <summary>The row of the chromatogram chosen, or null.</summary>
        internal RowIdBase SelectedRowId
        {
            // SelectedIndex is -1 when nothing is selected, which gives null.
            get { return (0 <= m_list.SelectedIndex) ? m_rowIds[m_list.SelectedIndex] : null; }
        }
    }
}

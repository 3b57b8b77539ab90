/*
 * Builds, for each band of the grid that is not hidden, a list of column keys in display order,
 * each with a flag saying whether it is shown. The list box shows one band at a time, and the
 * combo box picks which band. Before the band changes, the list box's current order and checks are
 * stored back, so edits to every band survive switching. OK stores the current band once more,
 * writes each band's checked keys in order into the config, applies the config to the grid and
 * saves it. Cancel closes the dialog without calling any of this.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    /// <summary>
    /// Lets the user choose the columns a band of the method table shows and their order: the
    /// checked columns are shown from top to bottom; OK applies them to the grid and keeps them in
    /// the user's settings.
    /// </summary>
    public class ColumnsDialog : Form
    {
        private readonly GridControlBase m_grid;
        private readonly MethodTableConfig m_config;
        private readonly ComboBox m_bands = new ComboBox();
        private readonly CheckedListBox m_columns = new CheckedListBox();
        /// <summary>
        /// Holds, per band key, the column keys in display order, each with its checked state. The
        /// list box holds only the selected band's list, so this is the only copy for the other
        /// bands.
        /// </summary>
        private readonly Dictionary<string, List<KeyValuePair<string, bool>>> m_choices = new Dictionary<string, List<KeyValuePair<string, bool>>>();
        /// <summary>
        /// Key of the band now in the list box. It stays null until the first ShowBand, which tells
        /// KeepBand there is nothing to store yet.
        /// </summary>
        private string m_band;

        public ColumnsDialog(GridControlBase grid, MethodTableConfig config, string band)
        {
            m_grid = grid;
            m_config = config;
            // The config is loaded from the grid's current layout before the band lists below are
            // built from it.
            m_config.ReadFromGrid(grid);

            Text = "Columns";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 400);

            m_bands.DropDownStyle = ComboBoxStyle.DropDownList;
            m_bands.SetBounds(10, 10, 250, 24);
            m_columns.SetBounds(10, 40, 250, 350);
            m_columns.CheckOnClick = true;
            Controls.Add(m_bands);
            Controls.Add(m_columns);
            AddButton("Up", 40, (s, e) => Move(-1));
            AddButton("Down", 70, (s, e) => Move(1));
            // OK's DialogResult closes the dialog after OnOk has run. Cancel gets no click
            // handler, so it only closes.
            Button ok = AddButton("OK", 300, OnOk);
            Button cancel = AddButton("Cancel", 330, null);
            ok.DialogResult = DialogResult.OK;
            cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = ok;
            CancelButton = cancel;

            foreach (UltraGridBand gridBand in grid.DisplayLayout.Bands)
            {
                if (gridBand.Hidden)
                    continue;
                List<KeyValuePair<string, bool>> choices = new List<KeyValuePair<string, bool>>();
                // The config's visible columns come first, in the config's order, all checked.
                string[] visible = config[gridBand.Key].GetVisibleColumnNames();
                foreach (string key in visible)
                    choices.Add(new KeyValuePair<string, bool>(key, true));
                foreach (UltraGridColumn column in gridBand.Columns)
                {
                    // A column not already listed is offered unchecked only when the grid lets it
                    // be shown and the config does not hide it. For example, with columns A, B, C
                    // and D, visible [C, A] and D not showable, the list is C checked, A checked,
                    // B unchecked.
                    if (Array.IndexOf(visible, column.Key) < 0 && grid.IsColumnShowable(column) && !config[gridBand.Key].IsColumnHidden(column.Key))
                        choices.Add(new KeyValuePair<string, bool>(column.Key, false));
                }
                m_choices[gridBand.Key] = choices;
                m_bands.Items.Add(gridBand.Key);
            }
            // The handler is attached after the lists are filled, so setting SelectedItem below
            // raises the first ShowBand.
            m_bands.SelectedIndexChanged += (s, e) => ShowBand((string)m_bands.SelectedItem);
            if (m_bands.Items.Count > 0)
                m_bands.SelectedItem = band != null && m_choices.ContainsKey(band) ? band : m_bands.Items[0];
        }

        private Button AddButton(string text, int top, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(270, top, 80, 24);
            if (click != null)
                button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Copies the list box's current order and check states back into m_choices under the band
        /// being shown.
        /// </summary>
        private void KeepBand()
        {
            if (m_band == null)
                return;
            List<KeyValuePair<string, bool>> choices = new List<KeyValuePair<string, bool>>();
            for (int i = 0; i < m_columns.Items.Count; i++)
                choices.Add(new KeyValuePair<string, bool>(((ColumnItem)m_columns.Items[i]).Key, m_columns.GetItemChecked(i)));
            m_choices[m_band] = choices;
        }

        private void ShowBand(string band)
        {
            // This must run before m_band changes, so the edits are stored under the band they
            // belong to.
            KeepBand();
            m_band = band;
            m_columns.Items.Clear();
            foreach (KeyValuePair<string, bool> choice in m_choices[band])
                m_columns.Items.Add(new ColumnItem(choice.Key, m_config[band].GetColumnCaption(choice.Key)), choice.Value);
        }

        /// <summary>
        /// Moves the selected item by step places and keeps its check and selection. For example,
        /// with [A, B, C], B selected and step -1, the target is 0 and the result is [B, A, C].
        /// Moving the first item up, moving the last item down, or having nothing selected changes
        /// nothing.
        /// </summary>
        private void Move(int step)
        {
            int index = m_columns.SelectedIndex;
            int target = index + step;
            if (index < 0 || target < 0 || target >= m_columns.Items.Count)
                return;
            object item = m_columns.Items[index];
            // The check state is read before removal and set again after insertion, so it follows
            // the item.
            bool isChecked = m_columns.GetItemChecked(index);
            m_columns.Items.RemoveAt(index);
            m_columns.Items.Insert(target, item);
            m_columns.SetItemChecked(target, isChecked);
            m_columns.SelectedIndex = target;
        }

        private void OnOk(object sender, EventArgs e)
        {
            // The current band's edits live only in the list box until they are stored here.
            KeepBand();
            foreach (KeyValuePair<string, List<KeyValuePair<string, bool>>> band in m_choices)
            {
                // Checked keys, in list order, become the band's visible columns. Unchecked keys
                // are left out.
                List<string> visible = band.Value.FindAll(c => c.Value).ConvertAll(c => c.Key);
                m_config[band.Key].SetVisibleColumnNames(visible);
            }
            m_config.ApplyTo(m_grid);
            m_config.SaveToConfigFile();
        }

        /// <summary>
        /// A list item that carries the column key. ToString returns the caption, so the list box
        /// shows captions while KeepBand reads keys.
        /// </summary>
        private sealed class ColumnItem
        {
            internal readonly string Key;
            private readonly string m_caption;

            internal ColumnItem(string key, string caption)
            {
                Key = key;
                m_caption = caption;
            }

            public override string ToString()
            {
                return m_caption;
            }
        }
    }
}

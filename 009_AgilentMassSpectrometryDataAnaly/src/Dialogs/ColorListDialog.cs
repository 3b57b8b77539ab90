/*
 * Implements a fixed-size modal dialog for editing an ordered list of colours. The list box holds
 * Color values directly and draws each one as a numbered swatch with the colour's name. Change or
 * a double-click opens the standard colour picker for the selected entry and replaces that entry
 * in place when the picker returns OK. Initialize sets both the shown list and the default list
 * that Default restores, and GetColors reads the list back in order after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Edits a list of colours (one per qualifier or component): a colour is changed by double-click or
    /// Change; Default puts back the default list.
    /// </summary>
    internal class ColorListDialog : Form
    {
        private ListBox m_list;
        private Button m_change;
        private Button m_default;
        private Button m_ok;
        private Button m_cancel;
        /// <summary>
        /// Empty rather than null, so Default on a dialog that was never initialised just clears
        /// the list.
        /// </summary>
        private Color[] m_defaults = new Color[0];

        internal ColorListDialog()
        {
            m_list = new ListBox();
            m_change = new Button();
            m_default = new Button();
            m_ok = new Button();
            m_cancel = new Button();
            m_list.DrawMode = DrawMode.OwnerDrawFixed;
            m_list.SetBounds(8, 8, 180, 200);
            m_list.DrawItem += List_DrawItem;
            m_list.DoubleClick += delegate { ChangeColor(); };
            m_change.Text = "&Change...";
            m_change.SetBounds(196, 8, 80, 24);
            m_change.Click += delegate { ChangeColor(); };
            m_default.Text = "&Default";
            m_default.SetBounds(196, 40, 80, 24);
            m_default.Click += delegate { SetColors(m_defaults); };
            m_ok.Text = "OK";
            m_ok.DialogResult = DialogResult.OK;
            m_ok.SetBounds(116, 216, 75, 24);
            m_cancel.Text = "Cancel";
            m_cancel.DialogResult = DialogResult.Cancel;
            m_cancel.SetBounds(200, 216, 75, 24);
            Controls.AddRange(new Control[] { m_list, m_change, m_default, m_ok, m_cancel });
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            ClientSize = new Size(284, 248);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Shows the colours (the defaults when there are none).</summary>
        internal void Initialize(Color[] defaults, Color[] colors)
        {
            // A null default list becomes empty, and colours that are null or empty fall back to
            // the defaults, so Initialize(d, new Color[0]) shows d.
            m_defaults = defaults ?? new Color[0];
            SetColors((null != colors && 0 < colors.Length) ? colors : m_defaults);
        }

        internal Color[] GetColors()
        {
            Color[] colors = new Color[m_list.Items.Count];
            // Each item is a boxed Color, so the cast recovers it, and the count and order match
            // what is shown.
            for (int i = 0; i < colors.Length; i++) colors[i] = (Color)m_list.Items[i];
            return colors;
        }

        private void SetColors(Color[] colors)
        {
            m_list.Items.Clear();
            foreach (Color color in colors) m_list.Items.Add(color);
            // Selecting the first entry lets Change work at once without a click.
            if (0 < m_list.Items.Count) m_list.SelectedIndex = 0;
        }

        private void ChangeColor()
        {
            int index = m_list.SelectedIndex;
            // With no selection, for example when the list is empty, there is nothing to change.
            if (0 > index) return;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = (Color)m_list.Items[index];
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    // Assigning into Items replaces the entry at the same position, which keeps
                    // the numbering of the rows.
                    m_list.Items[index] = dialog.Color;
                }
            }
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index is -1 when the list has no item to draw, and then only the background is
            // painted.
            if (0 > e.Index) return;
            Color color = (Color)m_list.Items[e.Index];
            // The swatch is three row-heights wide, so a 16-pixel row gives a 48x13 swatch at
            // (Left+2, Top+1).
            Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 1, 3 * e.Bounds.Height, e.Bounds.Height - 3);
            using (Brush brush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(brush, swatch);
            }
            e.Graphics.DrawRectangle(SystemPens.WindowText, swatch);
            // Numbers count from 1. Name gives a known colour's name and, for any other colour,
            // its ARGB value in hexadecimal.
            TextRenderer.DrawText(e.Graphics, (e.Index + 1).ToString(System.Globalization.CultureInfo.CurrentCulture) + "  " + color.Name,
                e.Font, new Point(swatch.Right + 4, e.Bounds.Top), e.ForeColor);
        }
    }
}

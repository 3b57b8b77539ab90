/*
 * Builds a small fixed-border modal form that edits a marker's colour, size and fill. Each is
 * exposed as a property that reads or writes its control directly, so callers set the properties
 * before showing the dialog and read them back after it returns OK. The OK and Cancel buttons
 * carry their DialogResult and are also the form's Accept and Cancel buttons, so Enter and Esc
 * close it the same way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// The marker of the selected (precursor) m/z in spectra: its colour, size in pixels and whether it is filled.
    /// </summary>
    internal class SelectedMzMarkerDialog : Form
    {
        private ColorComboBox m_color;
        private NumericUpDown m_size;
        private CheckBox m_fill;

        internal SelectedMzMarkerDialog()
        {
            Label colorLabel = new Label();
            Label sizeLabel = new Label();
            m_color = new ColorComboBox();
            m_size = new NumericUpDown();
            m_fill = new CheckBox();
            Button ok = new Button();
            Button cancel = new Button();
            colorLabel.Text = "&Color:";
            colorLabel.SetBounds(8, 11, 60, 16);
            m_color.SetBounds(72, 8, 160, 21);
            m_color.Initialize(ColorComboBoxItem.GetStandardColorItems());
            sizeLabel.Text = "&Size:";
            sizeLabel.SetBounds(8, 41, 60, 16);
            m_size.SetBounds(72, 38, 60, 21);
            // The size spinner accepts only 1 to 20, and the Size setter clamps to these same
            // bounds.
            m_size.Minimum = 1;
            m_size.Maximum = 20;
            m_fill.Text = "&Fill";
            m_fill.SetBounds(72, 66, 100, 20);
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(76, 96, 75, 24);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(157, 96, 75, 24);
            Controls.AddRange(new Control[] { colorLabel, m_color, sizeLabel, m_size, m_fill, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(240, 128);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The marker colour; null when none is chosen.</summary>
        internal Color? Color
        {
            get { return m_color.SelectedColor; }
            // A null colour sets SelectedIndex to -1, which leaves no item selected.
            set { if (value.HasValue) m_color.SetSelectedColor(value.Value); else m_color.SelectedIndex = -1; }
        }

        /// <summary>The marker size in pixels.</summary>
        internal new int? Size
        {
            // Always returns the spinner's value, so a caller never gets null here.
            get { return (int)m_size.Value; }
            // Clamping keeps NumericUpDown from throwing on an out-of-range value: 25 becomes 20
            // and 0 becomes 1, while a null leaves the current size unchanged.
            set { if (value.HasValue) m_size.Value = Math.Max(m_size.Minimum, Math.Min(m_size.Maximum, value.Value)); }
        }

        internal bool Fill
        {
            get { return m_fill.Checked; }
            set { m_fill.Checked = value; }
        }
    }
}

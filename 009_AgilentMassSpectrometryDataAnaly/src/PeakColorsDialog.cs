using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Dialog for changing the chromatogram peak colors.
    /// </summary>
    public partial class PeakColorsDialog : Form
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PeakColorsDialog()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                Initialize();
            }
        }

        internal void Initialize()
        {
            // The list is built once and handed to all five combo boxes, so every state offers the
            // same choices.
            List<ColorComboBoxItem> items = new List<ColorComboBoxItem>();
            ColorComboBoxItem[] standardColorItems = ColorComboBoxItem.GetStandardColorItems();

            // Add the transparent color item as first 
            items.Add(new ColorComboBoxItem(Color.Transparent,
                Properties.Resources.Label_NoFill));
            items.AddRange(standardColorItems);

            // Init the color comboboxes
            m_comboBoxAccepted.Initialize(items.ToArray());
            // ToArray makes a new array on each call, so the combo boxes do not share one array.
            m_comboBoxInspected.Initialize(items.ToArray());
            m_comboBoxRejected.Initialize(items.ToArray());
            m_comboBoxManualIntegrated.Initialize(items.ToArray());
            m_comboBoxAlternatePeak.Initialize(items.ToArray());
        }

        /// <summary>
        /// Gets or sets the accepted color.
        /// </summary>
        public Color Accepted
        {
            // An empty selection reads as Transparent, the same value as "No fill", so callers
            // never get null.
            get { return m_comboBoxAccepted.SelectedColor ?? Color.Transparent; }
            set { m_comboBoxAccepted.SetSelectedColor(value); }
        }

        /// <summary>
        /// Gets or sets the inspected color.
        /// </summary>
        public Color Inspected
        {
            get { return m_comboBoxInspected.SelectedColor ?? Color.Transparent; }
            set { m_comboBoxInspected.SetSelectedColor(value); }
        }

        /// <summary>
        /// Gets or sets the rejected color.
        /// </summary>
        public Color Rejected
        {
            get { return m_comboBoxRejected.SelectedColor ?? Color.Transparent; }
            set { m_comboBoxRejected.SetSelectedColor(value); }
        }

        /// <summary>
        /// Gets or sets the ManualIntegrated color.
        /// </summary>
        public Color ManualIntegrated
        {
            get { return m_comboBoxManualIntegrated.SelectedColor ?? Color.Transparent; }
            set { m_comboBoxManualIntegrated.SetSelectedColor(value); }
        }

        /// <summary>
        /// Gets or sets the Alternate color.
        /// </summary>
        public Color Alternate
        {
            get { return m_comboBoxAlternatePeak.SelectedColor ?? Color.Transparent; }
            set { m_comboBoxAlternatePeak.SetSelectedColor(value); }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes the modal dialog. The OK button has no DialogResult of
            // its own, so this handler is what returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}

/*
 * Wraps a PeakLabelsControl with OK and Cancel buttons; callers set it up and read the results
 * through the PeakLabelsControl property, and each button handler sets DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Dialog inclusing PeakLabelsControl.
    /// </summary>
    public partial class PeakLabelsDialog : Form
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PeakLabelsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the PeakLabelsControl.
        /// </summary>
        public PeakLabelsControl PeakLabelsControl { get { return m_peakLabelsControl; } }
            
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}

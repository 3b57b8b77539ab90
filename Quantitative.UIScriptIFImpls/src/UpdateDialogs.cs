/*
 * Adds option controls to two dialogs built on the row-choosing dialog they extend. Each
 * constructor lets the base dialog build itself first. It then puts a flow panel of its own
 * controls, docked at the top, on the form. The script interface reads and sets the choices
 * through properties that go straight to those controls: the retention time dialog converts
 * between the spin boxes' decimals and floats, and the qualifier ratio dialog maps two check boxes
 * to booleans.
 */
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// Update > Shift Retention Time: the method compounds to shift, and the shift, absolute (minutes)
    /// and relative (percent of each compound's retention time).
    /// </summary>
    public class ShiftRetentionTimeDialog : SelectRowsDialog, IShiftRetentionTimeDialog
    {
        /// <summary>
        /// Both boxes get three decimal places and a range of -1000 to 1000 in the constructor
        /// loop, so a value outside that range given to the setters below makes the spin box throw
        /// instead of clamping.
        /// </summary>
        private readonly NumericUpDown m_absolute = new NumericUpDown();
        private readonly NumericUpDown m_relative = new NumericUpDown();

        public ShiftRetentionTimeDialog(AppCommandContext context, short batchId, short sampleId)
            : base(context, batchId, sampleId)
        {
            FlowLayoutPanel shifts = new FlowLayoutPanel();
            shifts.Dock = DockStyle.Top;
            shifts.Height = 30;
            foreach (NumericUpDown box in new NumericUpDown[] { m_absolute, m_relative })
            {
                box.DecimalPlaces = 3;
                box.Minimum = -1000;
                box.Maximum = 1000;
                Label label = new Label();
                label.AutoSize = true;
                // The box is compared by reference, so the first pass labels the absolute shift
                // and the second the relative one; each label is added just before its box, which
                // keeps each pair side by side in the flow.
                label.Text = box == m_absolute ? "Absolute shift (min):" : "Relative shift (%):";
                shifts.Controls.Add(label);
                shifts.Controls.Add(box);
            }
            Controls.Add(shifts);
        }

        /// <summary>
        /// Reads and writes go through decimal, the spin box's own type, so each float is converted
        /// on the way in and on the way out.
        /// </summary>
        public float AbsoluteShift { get { return (float)m_absolute.Value; } set { m_absolute.Value = (decimal)value; } }
        public float RelativeShift { get { return (float)m_relative.Value; } set { m_relative.Value = (decimal)value; } }
    }

    /// <summary>Update > Average Qualifier Ratios: the method compounds, and which samples' ratios go into the average.</summary>
    public class AverageQualifierRatiosDialog : SelectRowsDialog, IAverageQualifierRatiosDialog
    {
        private readonly CheckBox m_calibrations = new CheckBox();
        private readonly CheckBox m_qcs = new CheckBox();

        public AverageQualifierRatiosDialog(AppCommandContext context, short batchId, short sampleId)
            : base(context, batchId, sampleId)
        {
            FlowLayoutPanel samples = new FlowLayoutPanel();
            samples.Dock = DockStyle.Top;
            samples.Height = 30;
            m_calibrations.Text = "Include calibrations";
            // Calibrations start included and QCs left out, until a script or the user changes
            // either.
            m_calibrations.Checked = true;
            m_qcs.Text = "Include QCs";
            m_calibrations.AutoSize = m_qcs.AutoSize = true;
            samples.Controls.Add(m_calibrations);
            samples.Controls.Add(m_qcs);
            Controls.Add(samples);
        }

        public bool IncludesCalibrations { get { return m_calibrations.Checked; } set { m_calibrations.Checked = value; } }
        public bool IncludesQCs { get { return m_qcs.Checked; } set { m_qcs.Checked = value; } }
    }
}

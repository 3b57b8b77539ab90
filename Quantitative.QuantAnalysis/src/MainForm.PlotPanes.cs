/*
 * Builds the row of three plot panes below the batch table and hands them to the UI state and the
 * tool manager. AddPlotPanes creates the panes on the shared navigator, lays them out in equal
 * columns, and moves the batch table into the upper half of a horizontal split whose lower half
 * holds the plots. AddPlotPaneControls then adds each pane under its Name to the control map that
 * the tool manager is built from. AddPlotPanes has to run first, since the second method reads the
 * pane fields it sets.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>The plot panes of the main window: calibration curve, sample data and metrics plot, under the batch table.</summary>
    public partial class MainForm
    {
        private CalCurvePane m_calCurvePane;
        private SampleDataPane m_sampleDataPane;
        private MetricsPlot m_metricsPlot;

        public CalCurvePane CalCurvePane { get { return m_calCurvePane; } }
        public SampleDataPane SampleDataPane { get { return m_sampleDataPane; } }
        public MetricsPlot MetricsPlot { get { return m_metricsPlot; } }

        /// <summary>Puts the batch table above a row of the plot panes and joins the panes to the UI state.</summary>
        private void AddPlotPanes()
        {
            // All three panes follow the same navigator as the batch table, and the metrics plot
            // also receives the batch table pane itself.
            m_calCurvePane = new CalCurvePane(m_navigator);
            m_sampleDataPane = new SampleDataPane(m_navigator);
            m_metricsPlot = new MetricsPlot(m_navigator, m_worktablePane);
            // The UI state gets the panes as soon as they exist, before they are placed on the
            // form.
            m_uiState.SetPlotPanes(m_calCurvePane, m_sampleDataPane, m_metricsPlot);

            TableLayoutPanel plots = new TableLayoutPanel();
            plots.Dock = DockStyle.Fill;
            plots.ColumnCount = 3;
            plots.RowCount = 1;
            plots.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            foreach (Control pane in new Control[] { m_calCurvePane, m_sampleDataPane, m_metricsPlot })
            {
                // One column style is added per pane, each a third of the width, so the three
                // columns share the width equally.
                plots.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 3));
                pane.Dock = DockStyle.Fill;
                plots.Controls.Add(pane);
            }
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            // The split has no parent yet; giving it a size first leaves room for the 260 pixel
            // splitter distance set below, before docking resizes it to the form.
            split.Size = new System.Drawing.Size(1000, 600);
            // With Panel1 fixed, resizing the window keeps the batch table at its height and gives
            // all the change to the plots.
            split.FixedPanel = FixedPanel.Panel1;
            split.SplitterDistance = 260;
            // The split takes the exact z-order slot the batch table had, so the docking order of
            // the form's other children stays the same and the split still fills what they leave.
            int index = Controls.GetChildIndex(m_worktablePane);
            Controls.Remove(m_worktablePane);
            split.Panel1.Controls.Add(m_worktablePane);
            split.Panel2.Controls.Add(plots);
            Controls.Add(split);
            Controls.SetChildIndex(split, index);
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each pane's Name has to differ from every
        /// other key already in the map.
        /// </summary>
        private void AddPlotPaneControls(Dictionary<string, Control> controls)
        {
            foreach (Control pane in new Control[] { m_calCurvePane, m_sampleDataPane, m_metricsPlot })
                controls.Add(pane.Name, pane);
        }
    }
}

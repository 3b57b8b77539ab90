using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot
{
    /// <summary>
    /// Titled panel hosting a spectrum plot control.
    /// </summary>
    public sealed partial class SpectrumPlotPane : TitledPanel
    {
        /// <summary>
        /// Constructs this pane.
        /// </summary>
        public SpectrumPlotPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the hosted spectrum plot control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SpectrumPlotControl SpectrumPlotControl
        {
            // Hidden from designer serialization because the pane creates and configures the plot
            // in InitializeComponent, so a host form never persists its settings.
            get
            {
                return m_spectrumPlotControl;
            }
        }
    }
}

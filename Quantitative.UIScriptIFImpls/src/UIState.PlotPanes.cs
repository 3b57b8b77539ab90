using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>The plot panes of the window: calibration curve, sample data and metrics plot; and compounds at a glance.</summary>
    public partial class UIState
    {
        private CalCurvePane m_calCurvePane;
        private SampleDataPane m_sampleDataPane;
        private MetricsPlot m_metricsPlot;
        private CompoundsAtAGlance m_compoundsAtAGlance;

        /// <summary>Joins the window's plot panes; the calibration curve quantitates through this state.</summary>
        public void SetPlotPanes(CalCurvePane calCurvePane, SampleDataPane sampleDataPane, MetricsPlot metricsPlot)
        {
            m_calCurvePane = calCurvePane;
            m_sampleDataPane = sampleDataPane;
            m_metricsPlot = metricsPlot;
            calCurvePane.UIState = this;
            sampleDataPane.UIState = this;
        }

        /// <summary>The plot pane that holds the focus; null for none.</summary>
        private IPane FocusedPlotPane
        {
            get
            {
                foreach (PlotPaneBase pane in new PlotPaneBase[] { m_calCurvePane, m_sampleDataPane, m_metricsPlot })
                {
                    if (null != pane && pane.ContainsFocus)
                        return pane;
                }
                return null;
            }
        }

        /// <summary>The plot pane of the id (its name); null for none.</summary>
        private IPane GetPlotPane(string paneId)
        {
            foreach (PlotPaneBase pane in new PlotPaneBase[] { m_calCurvePane, m_sampleDataPane, m_metricsPlot })
            {
                if (null != pane && pane.Name == paneId)
                    return pane;
            }
            return null;
        }

        /// <summary>The compounds-at-a-glance window, made again once it was closed.</summary>
        private CompoundsAtAGlance GetCompoundsAtAGlance()
        {
            if (null == m_compoundsAtAGlance || m_compoundsAtAGlance.IsDisposed)
            {
                m_compoundsAtAGlance = new CompoundsAtAGlance(m_navigator, m_toolbarsManager);
                m_compoundsAtAGlance.Owner = m_mainFrame as System.Windows.Forms.Form;
            }
            return m_compoundsAtAGlance;
        }
    }
}

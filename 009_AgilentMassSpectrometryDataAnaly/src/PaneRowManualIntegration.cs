/*
 * Builds and refreshes one row of plot panes for a compound, either the internal standard or the
 * target. The row holds an optional chromatogram pane, then one pane per qualifier of the current
 * compound, then an optional spectrum pane. UpdatePanes takes each pane's content from the method
 * being edited (through the method setup session) or from the data navigator's current results. It
 * also tags each pane's plot data with a PaneId bit pattern and asks the manager to update the
 * pane's range. Qualifier panes are kept in a list and reused across calls, grown or trimmed to
 * the current qualifier count, and the number displayed feeds PaneCount.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Plot.Events;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A composite pane row for chromatogram and multiple secondary panes
    /// </summary>
    internal class PaneRowManualIntegration : PaneRowCompound
    {
        /// <summary>
        /// Category string passed to the trace output when a qualifier data lookup throws
        /// ApplicationCommandException.
        /// </summary>
        private const string CatError = "[ERROR] PaneRowManualIntegration";

        /// <summary>
        /// Collection of non-null Panes for qualifiers
        /// </summary>
        private List<Pane> m_qualifierPanes;
        /// <summary>
        /// The number of displayed Panes
        /// </summary>
        private short m_displayedQualifierPanes;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="istd">The pane row is for the internal standard if true, the target otherwise</param>
        internal PaneRowManualIntegration(bool istd)
            : base(istd)
        {
            // The list starts empty and UpdatePanes fills it on first use, so it stays non-null
            // until Dispose sets it to null.
            m_qualifierPanes = new List<Pane>();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if called from Dispose; false if called from finalizer</param>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the qualifier panes; nulling the list afterwards
            // makes a repeated call skip this block.
            if (disposing && m_qualifierPanes != null)
            {
                foreach (Pane p in m_qualifierPanes)
                {
                    p.Dispose();
                }
                m_qualifierPanes.Clear();
                m_qualifierPanes = null;
            }
            // The base call runs on both paths, including the finalizer path where the qualifier
            // panes are left alone.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The number of displayed Panes
        /// </summary>
        internal override short PaneCount
        {
            get
            {
                // Counts only panes that exist, e.g. a chromatogram, three displayed qualifiers
                // and no spectrum give 1 + 3 + 0 = 4.
                short paneCount = 0;
                if (m_paneChrom != null) paneCount++;
                // This field is set by UpdatePanes, so the count reflects the most recent update
                // only.
                paneCount += m_displayedQualifierPanes;
                if (m_paneSpec != null) paneCount++;
                return paneCount;
            }
        }

        internal override void UpdatePanes(PaneManager manager, int rowIndex)
        {
            QuantChromSpecControl control = manager.Control;
            ChromSpecProperties properties = control.Properties;
            DataNavigator navigator = control.DataNavigator;
            PresentationState ps = navigator.PresentationState;
            // This flag decides, for every pane below, whether content comes from the method being
            // edited or from the navigator's current results.
            bool editingMethod = ps.EditingMethod;

            // paneIndex is the position of the next pane in the row and advances only when a pane
            // is shown; spectrumOnBottom is passed by reference through every UpdatePane call in
            // the row.
            int paneIndex = 0;
            bool spectrumOnBottom = false;
            if (UpdatePane(manager, properties.ShowChromatogram, false, rowIndex, paneIndex, ref m_paneChrom, ref spectrumOnBottom))
            {
                if (editingMethod)
                {
                    UpdateMethodChromPane(manager, m_paneChrom, m_istd ? IstdChromTitle : TargetChromTitle);
                }
                else
                {
                    UpdateChromPane(manager, m_paneChrom, m_istd ? IstdChromTitle : TargetChromTitle);
                }

                // color the title and make it selectable
                ChromSpecData.PlotData plotData = m_paneChrom.PlotData as ChromSpecData.PlotData;
                // PaneId is a bit pattern: 16 is set for the chromatogram pane and 256 is added on
                // the internal standard row, giving 272 there.
                plotData.PaneId = 16;
                if (m_istd)
                    plotData.PaneId |= 256;

                manager.UpdatePaneRange(m_paneChrom, false);
                paneIndex++;
            }

            if (properties.ShowQualifiers)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = null;
                if (editingMethod)
                {
                    // Either source may give a null row, in which case an empty array produces no
                    // qualifier panes and the loop below disposes all old ones.
                    compoundRow = m_istd ? ps.EditMethodState.GetIstdCompoundRow() : ps.EditMethodState.GetTargetCompoundRow();
                }
                else
                {
                    compoundRow = m_istd ? navigator.CurrentIstdRow : navigator.CurrentCompoundRow;
                }
                int qualeIndex = 0;
                QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow != null ? compoundRow.GetTargetQualifierRows() : new QuantitationDataSet.TargetQualifierRow[0];
                for (int iQuale = 0; iQuale < qualifierRows.Length; ++iQuale)
                {
                    // Get the next available Pane.
                    Pane paneQuale = (qualeIndex < m_qualifierPanes.Count) ? m_qualifierPanes[qualeIndex] : null;
                    // Unlike the chromatogram and spectrum calls, the show flag is always true
                    // here and the return value is ignored, since ShowQualifiers was already
                    // checked.
                    PaneRowCompound.UpdatePane(manager, true, false, rowIndex, paneIndex, ref paneQuale, ref spectrumOnBottom);
                    if (editingMethod)
                    {
                        UpdateMethodQualifierPane(manager, paneQuale, iQuale, qualifierRows[iQuale]);
                    }
                    else
                    {
                        UpdateQualifierPane(manager, paneQuale, iQuale, qualifierRows[iQuale]);
                    }
                    // Store the newly created Pane after the first set of panes has been created.
                    if (qualeIndex < m_qualifierPanes.Count)
                    {
                        m_qualifierPanes[qualeIndex] = paneQuale;
                    }
                    else
                    {
                        m_qualifierPanes.Add(paneQuale);
                    }
                    ++qualeIndex; //added row counter
                    // color the title and make it selectable
                    ChromSpecData.PlotData plotData = paneQuale.PlotData as ChromSpecData.PlotData;
                    plotData.PaneId = 128;
                    // The low four bits hold the qualifier index, e.g. iQuale 3 on the internal
                    // standard row gives 128 | 3 | 256 = 387, while an index of 17 keeps only its
                    // low bits, 1.
                    plotData.PaneId |= (short)(15 & iQuale);
                    if (m_istd)
                        plotData.PaneId |= 256;

                    manager.UpdatePaneRange(paneQuale, false);
                    paneIndex++;
                }
                // Delete the Panes that are no longer needed.
                while (qualeIndex < m_qualifierPanes.Count)
                {
                    m_qualifierPanes[qualeIndex].Dispose();
                    m_qualifierPanes.RemoveAt(qualeIndex);
                }
                // Store the number of displayed Panes.
                m_displayedQualifierPanes = (short)m_qualifierPanes.Count;
            }
            else
            {
                //set this to zero to avoid confusion in PaneCount
                m_displayedQualifierPanes = 0;
            }

            // The spectrum comes after all qualifier panes and passes true for the bottom
            // position, so its paneIndex equals the number of panes shown before it.
            if (PaneRowCompound.UpdatePane(manager, properties.ShowSpectrum, true, rowIndex, paneIndex, ref m_paneSpec, ref spectrumOnBottom))
            {
                if (editingMethod)
                {
                    UpdateMethodSpecPane(manager, m_paneSpec, m_istd ? IstdSpecTitle : TargetSpecTitle);
                }
                else
                {
                    UpdateSpecPane(manager, m_paneSpec, m_istd ? IstdSpecTitle : TargetSpecTitle);
                }

                // color the title and make it selectable
                ChromSpecData.PlotData plotData = m_paneSpec.PlotData as ChromSpecData.PlotData;
                // 64 is set for the spectrum pane, with 256 added again on the internal standard
                // row.
                plotData.PaneId = 64;
                if (m_istd)
                    plotData.PaneId |= 256;

                manager.UpdatePaneRange(m_paneSpec, false);
                paneIndex++;
            }
        }

        /// <summary>
        /// Fills a qualifier pane from the method being set up. It clears the plot data, looks up
        /// the qualifier's data in the method setup session and adds its chromatogram together with
        /// its peaks. If the lookup fails or yields no data or chromatogram, it returns with the
        /// pane cleared but without a title update or redraw.
        /// </summary>
        private static void UpdateMethodQualifierPane(PaneManager manager, Pane pane, int index, QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            ChromSpecData.PlotData plotData = pane.PlotData as ChromSpecData.PlotData;
            plotData.Clear();

            PresentationState ps = manager.Control.DataNavigator.PresentationState;
            MethodSetupSession setupSession = MethodSetupSession.GetInstance(ps.Context);
            QualifierData qualifierData = null;
            IFXData chromatogram = null;

            try
            {
                qualifierData = setupSession.CompoundSetup.GetQualifierData(qualifierRow.CompoundID, qualifierRow.QualifierID);
                chromatogram = (qualifierData != null) ? ((CompoundData)qualifierData).Chromatogram : null;
            }
            catch (ApplicationCommandException ex)
            {
                // The exception is traced and not rethrown; the null checks that follow then end
                // the update.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            }
            if (qualifierData == null) return;
            if (chromatogram == null) return;

            // The color is chosen by qualifier position, the same index whose low bits go into
            // PaneId.
            Color color = manager.Control.Properties.GetQualifierColor(index);
            PeakCachedChromData chrom = new ChromSpecData.PeakCachedChromData(manager.Control, new TargetQualifierRowId(
                qualifierRow.BatchID,
                qualifierRow.SampleID,
                qualifierRow.CompoundID,
                qualifierRow.QualifierID), chromatogram, color);

            if (((CompoundData)qualifierData).PeakList != null)
            {
                foreach (IChromPeak peak in ((CompoundData)qualifierData).PeakList)
                {
                    CachedPeak cachedPeak = new ChromSpecData.CachedPeak();
                    // Peaks whose Initialize returns false are skipped; the reference comparison
                    // flags only the exact object held as the selected peak.
                    if (!cachedPeak.Initialize(chromatogram, peak, object.ReferenceEquals(peak, ((CompoundData)qualifierData).SelectedPeak), false))
                        continue;
                    chrom.AddPeak(cachedPeak);

                }
            }
            plotData.Add(chrom);

            //Set the Pane title
            pane.Title.Color = color;
            SetTitles(pane, plotData, TargetQualifiersTitle);
            //Redraw
            pane.Invalidate();
        }

        /// <summary>
        /// Fills a qualifier pane from the navigator's results. The chromatogram comes from the
        /// navigator and the peaks come from the qualifier row's peak qualifier rows. A failed
        /// lookup leaves the pane cleared without a title update or redraw.
        /// </summary>
        private static void UpdateQualifierPane(PaneManager manager, Pane pane, int index, QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            ChromSpecData.PlotData plotData = pane.PlotData as ChromSpecData.PlotData;
            plotData.Clear();
            DataNavigator navigator = manager.Control.DataNavigator;

            Color color = manager.Control.Properties.GetQualifierColor(index);
            IFXData chromatogram = null;
            PeakCachedChromData chrom = null;
            try
            {
                chromatogram = navigator.GetQualifierChromatogram(qualifierRow.CompoundID, qualifierRow.QualifierID);
                chrom = new PeakCachedChromData(manager.Control, new TargetQualifierRowId(
                    qualifierRow.BatchID,
                    qualifierRow.SampleID,
                    qualifierRow.CompoundID,
                    qualifierRow.QualifierID), chromatogram, color);
            }
            catch (ApplicationCommandException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            }
            if (chromatogram == null) return;
            if (chrom == null) return;

            foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in qualifierRow.GetPeakQualifierRows())
            {
                CachedPeak peak = new ChromSpecData.CachedPeak();
                // Each peak is initialized with the chromatogram's Y value at the peak's retention
                // time, so the peak is placed on the drawn trace.
                if (!peak.Initialize(peakQualifierRow, FXDataSeries.GetYFromX(chromatogram, peakQualifierRow.RetentionTime), true))
                    continue;
                chrom.AddPeak(peak);
            }
            plotData.Add(chrom);

            //Set the Pane title
            pane.Title.Color = color;
            SetTitles(pane, plotData, TargetQualifiersTitle);
            //Redraw
            pane.Invalidate();
        }

        /// <summary>
        /// Handle DrawPane event for compound pane
        /// </summary>
        /// <param name="e">Event argument</param>
        internal override void OnDrawPane(DrawPaneEventArgs e)
        {
            // Every DrawPane event for this row is handed to DrawQualifiersInfo.
            DrawQualifiersInfo(e);
        }
    }
}

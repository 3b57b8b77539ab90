/*
 * Builds and draws one row of plot panes for a single compound, either the target or its ISTD, on
 * a chromatogram and spectrum plot control. UpdatePanes creates, reuses or disposes up to three
 * panes (chromatogram, qualifiers, spectrum) according to the control's show options. It places
 * the shown panes left to right in the row and fills each with series data, taken from the batch
 * results or, while a method is being edited, from the method setup session. OnDrawPane later
 * paints overlays on top: time segment borders, coloured qualifier titles, response-ratio
 * annotations, and reference retention time markers. Static helpers normalize qualifier traces,
 * interpolate peak baselines and derive reference retention windows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
using Agilent.MassSpectrometry.GUI.Plot;
using Agilent.MassSpectrometry.GUI.Plot.Events;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Pane Row for a single compound on the Chromatogram - Spectrum plot
    /// </summary>
    internal class PaneRowCompound : PaneRowBase
    {
        /// <summary>
        /// Trace category for errors in this class.
        /// </summary>
        private const string CatError = "[ERROR] PaneRowCompound";

        /// <summary>
        /// Trace category for verbose information in this class.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] PaneRowCompound";

        #region Default Titles

        /// <summary>
        /// Default target chromatogram pane title. Will be localized.
        /// </summary>
        internal static readonly string TargetChromTitle = Resources.DefaultTitle_Chromatogram;

        /// <summary>
        /// Default target qualifiers pane title. Will be localized
        /// </summary>
        internal static readonly string TargetQualifiersTitle = Resources.DefaultTitle_Qualifiers;

        /// <summary>
        /// Default target spectrum pane title. Will be localized.
        /// </summary>
        internal static readonly string TargetSpecTitle = Resources.DefaultTitle_Spectrum;

        /// <summary>
        /// Default istd chromatogram pane title. Will be localized.
        /// </summary>
        internal static readonly string IstdChromTitle = Resources.DefaultTitle_ISTDChromatogram;

        /// <summary>
        /// Default istd qualifiers plane title. Will be localized.
        /// </summary>
        internal static readonly string IstdQualifiersTitle = Resources.DefaultTitle_ISTDQualifiers;

        /// <summary>
        /// Default istd spectrum plane title. Will be localized.
        /// </summary>
        internal static readonly string IstdSpecTitle = Resources.DefaultTitle_ISTDSpectrum;
        #endregion

        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="istd">If true, this object will contain plots for the ISTD; otherwise the target.</param>
        internal PaneRowCompound(bool istd)
        {
            // Set once here and read by every update, so one instance always serves the same role.
            // It picks ISTD or target titles, rows and chromatograms, and decides whether the ISTD
            // bit is added to each pane id.
            this.m_istd = istd;
        }

        /// <summary>
        /// True if this object represents the ISTD; false otherwise.
        /// </summary>
        protected bool m_istd;

        /// <summary>
        /// The chromatogram pane, or null if not shown.
        /// </summary>
        protected Pane m_paneChrom;

        /// <summary>
        /// The qualifiers pane, or null if not shown.
        /// </summary>
        private Pane m_paneQualifiers;

        /// <summary>
        /// The spectrum pane, or null if not shown.
        /// </summary>
        protected Pane m_paneSpec;

        #region Dispose and dispose helpers

        /// <summary>
        /// Releases allocated resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Each pane is disposed and its field set to null, so PaneCount reports zero
            // afterwards and a repeated Dispose skips it. The base Dispose runs in finally, so it
            // runs even if disposing a pane throws.
            try
            {
                if (disposing)
                {
                    if (null != m_paneChrom)
                    {
                        m_paneChrom.Dispose();
                        m_paneChrom = null;
                    }

                    if (null != m_paneQualifiers)
                    {
                        m_paneQualifiers.Dispose();
                        m_paneQualifiers = null;
                    }

                    if (null != m_paneSpec)
                    {
                        m_paneSpec.Dispose();
                        m_paneSpec = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of panes enabled
        /// for this CompoundPaneRow.
        /// </summary>
        internal override short PaneCount
        {
            get
            {
                // Counts the non-null pane fields, so the result is between 0 and 3 and tracks
                // exactly which panes UpdatePane has kept. For example, with the chromatogram and
                // spectrum shown but the qualifiers hidden, it returns 2.
                short count = 0;
                if (null != m_paneChrom)
                {
                    ++count;
                }
                if (null != m_paneQualifiers)
                {
                    ++count;
                }
                if (null != m_paneSpec)
                {
                    ++count;
                }
                return count;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Manages adding, reusing, or deleting a pane based on whether the chromatogram option is enabled.
        /// </summary>
        /// <param name="manager">Provides the environment to configure and place panes.</param>
        /// <param name="show">If false, any supplied pane will be deleted.</param>
        /// <param name="isSpectrum">True if the pane is a spectrum pane</param>
        /// <param name="row">
        /// The user-coordinate row index of the pane in the plotted grid.
        /// This parameter is used when enabling a new pane.
        /// </param>
        /// <param name="col">
        /// The user-coordinate column index of the pane in the plotted grid.
        /// This parameter is used when enabling a new pane.
        /// </param>
        /// <param name="pane">The 'pane' being managed.</param>
        /// <param name="newPane">Returned true if a new pane was created.</param>
        /// <returns>Returns true if a pane should continue to be shown.</returns>
        protected static bool UpdatePane(PaneManager manager, bool show, bool isSpectrum, int row, int col, ref Pane pane, ref bool newPane)
        {
            // Reset on every call, so the flag only describes the pane handled by this call and
            // never carries over from an earlier pane.
            newPane = false;

            if (show)
            {
                // A pane is created only when missing. An existing pane is reused with its plot
                // data object, so each Update*Pane method must clear the old series itself.
                if (null == pane)
                {
                    // New panes come from the control's pane collection and go through InitPane
                    // before they are placed in the grid.
                    pane = manager.Control.Panes.CreateNew();
                    InitPane(pane);
                    newPane = true;
                }
                
                // Placement is repeated for reused panes too, because the column depends on which
                // panes to the left are shown in this update. For example, hiding the chromatogram
                // moves the qualifiers pane from column 1 to column 0.
                manager.SetPane(pane, row, col);
                
                if (isSpectrum)
                {
                    // Only spectrum panes are switched to full peak labels here; other panes keep
                    // the label mode they already had.
                    pane.PeakLabels.Mode = PeakLabelMode.Full;
                }

                // A single ChromSpecData.PlotData object serves as the pane's plot, peak and
                // marker data, so all three read the same series. It is installed only when the
                // current PlotData is not already of this type. Every Update*Pane method casts
                // PlotData back to this type and relies on this step having run.
                if (!(pane.PlotData is ChromSpecData.PlotData))
                {
                    ChromSpecData.PlotData plotdata = new ChromSpecData.PlotData(manager.Control);
                    pane.PlotData = plotdata;
                    pane.PeakData = plotdata;
                    pane.MarkerData = plotdata;
                }
            }
            else if (null != pane)
            {
                // Hiding a pane disposes it and clears the reference. Showing it again later
                // creates a fresh pane through the branch above.
                pane.Dispose();
                pane = null;
            }
            // The return value mirrors show, so the caller runs its setup block only for panes
            // that exist after this call.
            return show;
        }

        /// <summary>
        /// Recreates the list of panes in this instance.
        /// </summary>
        /// <param name="manager">Provides the environment to configure and place panes.</param>
        /// <param name="rowIndex">The user-coordinate row index of this row.</param>
        internal override void UpdatePanes(PaneManager manager, int rowIndex)
        {
            // The pane order is fixed: chromatogram, then qualifiers, then spectrum. user_col
            // advances only for a shown pane, so shown panes pack to the left without gaps. Each
            // shown pane is filled from the method setup session while a method is being edited,
            // and from the navigator's loaded batch data otherwise.
            QuantChromSpecControl control = manager.Control;
            ChromSpecProperties p = control.Properties;
            PresentationState state = control.DataNavigator.PresentationState;
            int user_col = 0; // next column is placed at this user coordinate.

            bool newPane = false;

            // Create new chromatogram pane if configured
            if (UpdatePane(manager, p.ShowChromatogram, false, rowIndex, user_col, ref m_paneChrom, ref newPane))
            {
                // Setup this pane with plot data.
                if (state.EditingMethod)
                {
                    // While a method is edited, the chromatogram comes from the method setup
                    // session's cached compound data rather than from the current sample's
                    // results.
                    UpdateMethodChromPane(manager, m_paneChrom, m_istd ? IstdChromTitle : TargetChromTitle);
                }
                else
                {
                    UpdateChromPane(manager, m_paneChrom, m_istd ? IstdChromTitle : TargetChromTitle);
                }

                // UpdatePane has just ensured PlotData is a ChromSpecData.PlotData, so this cast
                // cannot produce null here.
                ChromSpecData.PlotData plotdata = m_paneChrom.PlotData as ChromSpecData.PlotData;
                // The pane id is built from bit values. 16 marks the chromatogram pane, and the
                // ISTD row ORs in 256, so a target chromatogram gets 16 and an ISTD chromatogram
                // gets 272.
                plotdata.PaneId = 16;
                if (m_istd)
                {
                    plotdata.PaneId |= 256;
                }

                // Runs after the series have been replaced, so the range update works on the new
                // data rather than the previous compound's.
                manager.UpdatePaneRange(m_paneChrom, false);
                // The column advances only after a pane is actually shown, so the next enabled
                // pane takes the next free slot.
                ++user_col;
            }

            // Create new qualifiers pane if necessary
            if (UpdatePane(manager, p.ShowQualifiers, false, rowIndex, user_col, ref m_paneQualifiers, ref newPane))
            {
                // Setup this pane with plot data.
                if (state.EditingMethod)
                {
                    // The method variant builds the qualifier overlay from session data; the batch
                    // variant reads the navigator's chromatograms.
                    UpdateMethodQualifiersPane(manager, m_paneQualifiers, m_istd ? IstdQualifiersTitle : TargetQualifiersTitle);
                }
                else
                {
                    UpdateQualifiersPane(manager, m_paneQualifiers, m_istd ? IstdQualifiersTitle : TargetQualifiersTitle);
                }

                ChromSpecData.PlotData plotdata = m_paneQualifiers.PlotData as ChromSpecData.PlotData;
                // The qualifiers pane uses 32, which becomes 288 on the ISTD row once 256 is ORed
                // in.
                plotdata.PaneId = 32;
                if (m_istd)
                {
                    plotdata.PaneId |= 256;
                }

                manager.UpdatePaneRange(m_paneQualifiers, false);
                ++user_col;
            }

            // Create new spectrum pane if configured
            if (UpdatePane(manager, p.ShowSpectrum, true, rowIndex, user_col, ref m_paneSpec, ref newPane))
            {
                // Setup this pane with plot data.
                if (state.EditingMethod)
                {
                    UpdateMethodSpecPane(manager, m_paneSpec, m_istd ? IstdSpecTitle : TargetSpecTitle);
                }
                else
                {
                    UpdateSpecPane(manager, m_paneSpec, m_istd ? IstdSpecTitle : TargetSpecTitle);
                }

                ChromSpecData.PlotData plotdata = m_paneSpec.PlotData as ChromSpecData.PlotData;
                // The spectrum pane uses 64, which becomes 320 on the ISTD row.
                plotdata.PaneId = 64;
                if (m_istd)
                {
                    plotdata.PaneId |= 256;
                }

                manager.UpdatePaneRange(m_paneSpec, false);
                ++user_col;
            }
        }

        /// <summary>
        /// Appends one series per spectral component of the current target's quantifier ion to the
        /// chromatogram plot data. It does nothing on the ISTD row, when the sample file lacks mass
        /// spectrum scans, when no batch is current, or when the loaded data belongs to a different
        /// batch. Recoverable quantitation errors are traced and swallowed, leaving the
        /// chromatogram without components. Any other exception is traced and rethrown.
        /// </summary>
        private void UpdateDeconvolutedComponents(PaneManager manager, ChromSpecData.PlotData plotdata)
        {
            if (m_istd)
            {
                return;
            }
            // Components are collected into a local list first and added to the plot only at the
            // end, so an exception while collecting adds none of them.
            List<ChromSpecData.SeriesDataBase> components = new List<ChromSpecData.SeriesDataBase>();
            try
            {
                // Scan types are flags. ANDing them with MassSpectrum and comparing the result to
                // Unspecified tests whether the mass spectrum bit is absent; in that case nothing
                // is added.
                DataNavigator dataNavigator = manager.Control.DataNavigator;
                // Check that scan data is available
                if (null == dataNavigator.SampleFileInformation
                   || null == dataNavigator.SampleFileInformation.MSScanFileInformation
                   || MSScanType.Unspecified ==
                           (dataNavigator.SampleFileInformation.MSScanFileInformation.ScanTypes &
                            MSScanType.MassSpectrum))
                {
                    return;
                }

                // Check that there's batch data
                Batch batch = BatchAnalysisContext.CurrentBatch;
                if (null == batch)
                {
                    return;
                }

                // Check that loaded data is from the batch that is in the workspace
                if (dataNavigator.BatchId != batch.BatchID)
                {
                    return;
                }

                // Get the batch information
                TargetCompoundRowId id = new TargetCompoundRowId(dataNavigator.BatchId, dataNavigator.SampleId,
                                                                 dataNavigator.CompoundId);
                // The compound is found by the batch, sample and compound ids of the navigator's
                // current selection.
                Compound compound = BatchAnalysisContext.GetCompound(id);
                MeasuredIon measuredIon = compound.Quantifier;
                // Component discovery runs before TargetComponent and SpectralComponents are read
                // below, so those properties are read only after it has completed.
                measuredIon.FindSpectralComponents();

                // componentIndex picks each component's colour in order. A target component, when
                // present, takes colour 0 and the rest follow without gaps. For example, a target
                // plus two others use colours 0, 1 and 2; with no target, two components use 0 and
                // 1.
                int componentIndex = 0;

                ChromSpecProperties properties = manager.Control.Properties;

                // Add the target component first
                Component targetComponent = measuredIon.TargetComponent;
                if (null != targetComponent)
                {
                    Color component_color = properties.GetDeconvolutedComponentColor(componentIndex);
                    components.Add(
                        new ChromSpecData.ComponentData(targetComponent,
                                                        component_color));
                    ++componentIndex;
                }

                // Now add the rest of the components not including the target
                Component[] allComponents = measuredIon.SpectralComponents;
                for (int i = 0; i < allComponents.Length; ++i)
                {
                    // The reference comparison skips the target component in the full list, so it
                    // is not plotted a second time with another colour.
                    if (!ReferenceEquals(allComponents[i], targetComponent))
                    {
                        Color component_color =
                            properties.GetDeconvolutedComponentColor(componentIndex);
                        ++componentIndex;
                        components.Add(new ChromSpecData.ComponentData(allComponents[i], component_color));
                    }
                }

                for (int j = 0; j < components.Count; ++j)
                {
                    plotdata.Add(components[j]);
                }
            }
            catch (RecoverableQuantitationException ex)
            {
                // Recoverable errors are only traced, so the chromatogram still shows, just
                // without components.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Any other exception is traced and then propagates to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Update the given pane to the chromatogram plot.
        /// </summary>
        /// <param name="manager">The manager to which this pane belongs.</param>
        /// <param name="pane">The pane to be updated.</param>
        /// <param name="defaultTitle">The default title for this pane.</param>
        protected void UpdateChromPane(PaneManager manager, Pane pane, string defaultTitle)
        {
            // Rebuilds the pane from batch results. The series list is cleared first. When the
            // navigator has a valid compound, the target or ISTD chromatogram is added, followed
            // by deconvoluted components if that option is on. With no valid compound, the pane
            // ends up empty but is still titled and redrawn.
            ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;
            plotdata.Clear();

            DataNavigator n = manager.Control.DataNavigator;
            if (n.IsCompoundValid)
            {
                try
                {
                    IFXData cmpd_chrom = null;
                    if (m_istd)
                    {
                        // An ISTD row whose navigator has no ISTD gets no chromatogram; the
                        // manager is not asked for one.
                        cmpd_chrom = n.HasIstd ? manager.GetIstdCompoundChromatogram() : null;
                    }
                    else
                    {
                        cmpd_chrom = manager.GetTargetCompoundChromatogram();
                    }

                    if (null != cmpd_chrom)
                    {
                        // The row id carries the ISTD's compound id on the ISTD row.
                        // DrawRetentionTimes later reads this id from plot[0] to find the compound
                        // row for the reference markers.
                        ChromSpecData.SeriesDataBase compoundChromData = new CompoundChromData(manager.Control,
                                                                                               new TargetCompoundRowId(
                                                                                                   n.BatchId, n.SampleId,
                                                                                                   m_istd
                                                                                                       ? n.IstdId
                                                                                                       : n.CompoundId),
                                                                                               cmpd_chrom,
                                                                                               QuantChromSpecControl.
                                                                                                  DefaultPrintPlotColor);
                        plotdata.Add(compoundChromData);
                    }

                    // Components are requested even when no chromatogram was found. On the ISTD
                    // row, UpdateDeconvolutedComponents returns at once.
                    if (manager.Control.Properties.ShowDeconvolutedComponents)
                    {
                        UpdateDeconvolutedComponents(manager, plotdata);
                    }
                }
                catch (ApplicationCommandException ex)
                {
                    // On a command error, the pane title becomes the default title followed by ':
                    // ' and the exception message. Any series added before the error stay in the
                    // plot.
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Clear the plot data and set the title to the error message.
                    defaultTitle = defaultTitle + ": " + ex.Message;
                }
            }

            // Set the title of the pane.
            PaneRowBase.SetTitles(pane, plotdata, defaultTitle);
            // Update done
            pane.Invalidate();
        }

        /// <summary>
        /// Update the given method pane to the chromatogram plot.
        /// </summary>
        /// <param name="manager">The manager to which this pane belongs.</param>
        /// <param name="pane">The pane to be updated.</param>
        /// <param name="defaultTitle">The default title for this pane.</param>
        protected void UpdateMethodChromPane(PaneManager manager, Pane pane, string defaultTitle)
        {
            // Rebuilds the chromatogram pane while a method is edited, choosing the series by what
            // the method editor has selected. A sample shows nothing. A target compound, a
            // calibration, or a qualifier on the ISTD row shows the compound chromatogram. A
            // qualifier on the target row shows that qualifier's own chromatogram. Data comes from
            // the session's cached compound and qualifier data, with the peak list and the
            // selected peak's index attached.
            ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;
            // A single existing series is remembered before clearing. If none of the branches
            // below replaces it or sets it to null, it is added back. So a selection outside these
            // cases, missing session data, or a caught error keeps the previously shown
            // chromatogram.
            ChromSpecData.SeriesDataBase oldSeriesData = (1 == plotdata.Count) ? plotdata[0] : null;
            plotdata.Clear();

            PresentationState state = manager.Control.DataNavigator.PresentationState;
            EditMethodState editMethod = state.EditMethodState;
            MethodSetupSession session = MethodSetupSession.GetInstance(state.Context);

            IFXData chrom;
            QuantitationDataSet.TargetCompoundRow row = null;
            if (editMethod.CurrentObjectIsSample)
            {
                // Selecting a sample always empties the pane.
                oldSeriesData = null;
            }
            else if (editMethod.CurrentObjectIsTargetCompound
                || editMethod.CurrentObjectIsCalibration
                || (editMethod.CurrentObjectIsTargetQualifier && m_istd))
            {
                // The ISTD row shows the selected compound's ISTD, and the target row shows the
                // compound itself. A null row means neither applies.
                row = m_istd ? editMethod.GetIstdCompoundRow() : editMethod.GetTargetCompoundRow();
                if (null != row)
                {
                    try
                    {
                        // Compound data is fetched by compound id from the session's compound
                        // setup. Null data or a null chromatogram leaves the remembered series in
                        // place.
                        CompoundData data = session.CompoundSetup.GetCompoundData(row.CompoundID);
                        if (null != data)
                        {
                            chrom = data.Chromatogram;
                            IPeakList peaks = data.PeakList;
                            if (null != chrom)
                            {
                                // The peak index is -1 when there is no peak list; otherwise it is
                                // the selected peak's position from IndexOf. The compound name is
                                // passed only when the row has one.
                                oldSeriesData =
                                    new ChromSpecData.PeakCachedChromData(manager.Control,
                                                                new TargetCompoundRowId(row.BatchID, row.SampleID, row.CompoundID), chrom,
                                                                               QuantChromSpecControl.DefaultPrintPlotColor, peaks, null != peaks ? peaks.IndexOf(data.SelectedPeak) : -1,
                                                                               row.IsCompoundNameNull() ? null : row.CompoundName);
                            }
                        }
                    }
                    catch (ApplicationCommandException ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        // Set the title to the error message.
                        defaultTitle = defaultTitle + ": " + ex.Message;
                    }
                }
                else
                {
                    // Leave the title alone since this could have been a non-target compound.
                    oldSeriesData = null;
                }
            }
            else if (editMethod.CurrentObjectIsTargetQualifier && !m_istd)
            {
                // The qualifier's row id uses -1 for batch and sample, the same values this class
                // uses elsewhere to look up method rows. The owning target row's compound name
                // labels the series when that row has a name.
                try
                {
                    row = m_istd ? editMethod.GetIstdCompoundRow() : editMethod.GetTargetCompoundRow();
                    QualifierData data = session.CompoundSetup.GetQualifierData(editMethod.CurrentCompoundId,
                                                                                 editMethod.CurrentQualifierId);
                    if (null != data)
                    {
                        chrom = data.Chromatogram;
                        if (null != chrom)
                        {
                            oldSeriesData = new ChromSpecData.PeakCachedChromData(manager.Control,
                                new TargetQualifierRowId((short)-1, (short)-1, editMethod.CurrentCompoundId, editMethod.CurrentQualifierId), chrom,
                                                           QuantChromSpecControl.DefaultPrintPlotColor, data.PeakList, null != data.PeakList ? data.PeakList.IndexOf(data.SelectedPeak) : -1, null != row && !row.IsCompoundNameNull() ? row.CompoundName : null);
                        }
                    }
                }
                catch (ApplicationCommandException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Set the title to the error message.
                    defaultTitle = defaultTitle + ": " + ex.Message;
                }
            }

            // Adds whichever series survived the branches: a newly built one, the retained
            // previous one, or none.
            if (null != oldSeriesData)
            {
                plotdata.Add(oldSeriesData);
            }

            // Set the title of the pane.
            if (null != row)
            {
                PaneRowBase.SetTitles(pane, plotdata, defaultTitle);
            }
            else
            {
                PaneRowBase.SetTitles(pane, plotdata, defaultTitle);
            }

            // Update done
            pane.Invalidate();
        }


        /// <summary>
        /// Calculates the y coordinate on a horizontal baseline for a given x coordinate.
        /// </summary>
        /// <param name="x1">The x coordinate of one point on the line.</param>
        /// <param name="y1">The y coordinate of one point on the line.</param>
        /// <param name="x2">The x coordinate of a second point on the line.</param>
        /// <param name="y2">The y coordinate of a second point on the line.</param>
        /// <param name="x">The x coordinate for which to find the y coordinate.</param>
        /// <returns></returns>
        private static double GetPeakCenterBaselineY(double x1, double y1, double x2, double y2, double x)
        {
            // Equal x values would divide by zero, so 0 is returned instead of a baseline height.
            if (x1 == x2)
            {
                // Vertical line; undefined. Just let y=0.
                return 0.0;
            }

            // Straight-line interpolation through the two baseline points. For example, start
            // (1.0, 10), end (3.0, 30) and x = 2.0 give a slope of 10, so 10 * (2.0 - 1.0) + 10 =
            // 20.
            return (y2 - y1) / (x2 - x1) * (x - x1) + y1;
        }

        /// <summary>
        /// Creates a series data for a compound and its qualifiers.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="plotdata"></param>
        /// <param name="compoundChromatogram"></param>
        /// <param name="qualifierChromatograms"></param>
        /// <param name="isMethod"></param>
        /// <returns></returns>
        internal static ChromSpecData.SeriesDataBase CreateQualifiersData(
            QuantChromSpecControl control,
            ChromSpecData.PlotData plotdata, 
            QualifierChromatogram compoundChromatogram,
            IEnumerable<QualifierChromatogram> qualifierChromatograms,
            bool isMethod)
        {
            // Builds the qualifiers overlay. The compound's own trace is added first as a
            // normalizable series with relative response 100. Each qualifier then follows through
            // AddQualifierData, all scaled against the same parent peak height. In method mode the
            // height and baseline come from the session's selected peak; otherwise they come from
            // the compound's primary hit peak row. The row must be a TargetCompoundRow, since the
            // cast throws for any other type. Returns the compound series.
            QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)compoundChromatogram.Row;
            QuantitationDataSet dataset = compoundRow.Table.DataSet as QuantitationDataSet;

            // Without a primary hit peak id there is no peak row. In batch mode this leaves the
            // height at 0 and the integration boundaries hidden.
            QuantitationDataSet.PeakRow peakRow = compoundRow.IsPrimaryHitPeakIDNull() 
                ? null 
                : dataset.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                    compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);

            
            // These defaults apply when no peak is available. A height of 0 makes Normalize return
            // NaN for series built with it, and the boundaries stay hidden.
            double parentPeakHeight = 0;
            double baselineAtPeakCenterX = 0;
            bool showIntegrationBoundaries = false;
            if (isMethod)
            {
                MethodSetupSession session = MethodSetupSession.GetInstance(control.DataNavigator.PresentationState.Context);
                CompoundData compoundData = session.CompoundSetup.GetCompoundData(compoundRow.CompoundID);
                if (null != compoundData && null != compoundData.SelectedPeak)
                {
                    IPeak peak = compoundData.SelectedPeak;
                    parentPeakHeight = peak.Height;
                    baselineAtPeakCenterX = peak.BaselineAtCenterX;
                    showIntegrationBoundaries = true;
                }
            }
            else
            {
                // Batch mode takes the height directly from the peak row, falling back to 0 when
                // the row or its height is missing.
                parentPeakHeight = null != peakRow && !peakRow.IsHeightNull() ? peakRow.Height : 0;
                baselineAtPeakCenterX = 0;
                // Boundaries are shown only when the integration start and end times, both
                // baseline values and the retention time are all present, since all five feed the
                // interpolation below.
                showIntegrationBoundaries = (null != peakRow
                    && !peakRow.IsIntegrationStartTimeNull()
                    && !peakRow.IsBaselineStartNull()
                    && !peakRow.IsIntegrationEndTimeNull()
                    && !peakRow.IsBaselineEndNull()
                    && !peakRow.IsRetentionTimeNull());
                if (showIntegrationBoundaries)
                {
                    showIntegrationBoundaries = true;
                    // The baseline height under the peak apex is interpolated along the
                    // integration baseline at the retention time. For example, start (2.0 min,
                    // 100), end (2.4 min, 140) and RT 2.1 give 100 + 100 * 0.1 = 110.
                    baselineAtPeakCenterX = GetPeakCenterBaselineY(
                        peakRow.IntegrationStartTime,
                        peakRow.BaselineStart,
                        peakRow.IntegrationEndTime,
                        peakRow.BaselineEnd,
                        peakRow.RetentionTime);
                }
            }

            // The compound series passes 100 as relative response and 0 as uncertainty; a missing
            // transition is labelled '???'. Through Normalize, a point whose baseline-corrected
            // height equals the parent height maps to 100, for example (2000 - 0) * 100 / 100 /
            // 2000 * 100 = 100.
            ChromSpecData.NormalizableChromData seriesData = new ChromSpecData.NormalizableChromData(
                control,
                new TargetCompoundRowId(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID),
                compoundChromatogram.FXData,
                QuantChromSpecControl.DefaultPrintPlotColor,
                compoundRow.IsTransitionNull() ? "???" : compoundRow.Transition, 
                100,
                parentPeakHeight,
                baselineAtPeakCenterX,
                0, 
                showIntegrationBoundaries);
            // The peak is attached whenever a peak row exists with both boundaries, both baselines
            // and the height present, and the chromatogram has data. This does not depend on
            // isMethod, and the retention time is not required here.
            if (null != peakRow && null != compoundChromatogram.FXData
                && !peakRow.IsIntegrationStartTimeNull()
                && !peakRow.IsBaselineStartNull()
                && !peakRow.IsIntegrationEndTimeNull()
                && !peakRow.IsBaselineEndNull()
                && !peakRow.IsHeightNull())
            {
                double? baselineDrawStart = null;
                double? baselineDrawEnd = null;
                // BaselineDraw is stored as text. It is used only when it splits into exactly five
                // comma-separated fields. The first field is passed as the draw start and the
                // fourth as the draw end, parsed with the invariant culture so the decimal
                // separator does not depend on the user's locale. Any other field count leaves
                // both null.
                if (!peakRow.IsBaselineDrawNull())
                {
                    try
                    {
                        string s = peakRow.BaselineDraw;
                        string[] parts = s.Split(',');
                        if (5 == parts.Length)
                        {
                            baselineDrawStart = double.Parse(parts[0], CultureInfo.InvariantCulture);
                            baselineDrawEnd = double.Parse(parts[3], CultureInfo.InvariantCulture);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // A field that fails to parse resets both values to null, so the peak is
                        // still set from the stored boundaries alone.
                        baselineDrawStart = null;
                        baselineDrawEnd = null;
                    }
                    catch (FormatException)
                    {
                        baselineDrawStart = null;
                        baselineDrawEnd = null;
                    }
                }

                // Reads the boundary fields, which the condition above requires to be present.
                seriesData.SetPeak(0, peakRow.IntegrationStartTime, peakRow.BaselineStart, peakRow.IntegrationEndTime, peakRow.BaselineEnd, peakRow.Height, baselineDrawStart, baselineDrawEnd);
            }
            // The compound series is added before any qualifier, so it is always plot[0].
            // DrawQualifiersPaneTitle checks plot[0]'s type, and DrawRetentionTimes reads
            // plot[0]'s row id.
            plotdata.Add(seriesData);

            // The qualifiers receive the compound's peak height, so every trace is scaled against
            // the same reference peak.
            AddQualifierData(control, plotdata, parentPeakHeight, qualifierChromatograms, isMethod);

            return seriesData;
        }

        /// <summary>
        /// Adds all the qualifiers for a compound to the plotdata.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="plotdata"></param>
        /// <param name="parentPeakHeight"></param>
        /// <param name="qualifierChromatograms"></param>
        /// <param name="isMethod"></param>
        private static void AddQualifierData(QuantChromSpecControl control,
            ChromSpecData.PlotData plotdata, 
            double parentPeakHeight,
            IEnumerable<QualifierChromatogram> qualifierChromatograms,
            bool isMethod)
        {
            // Adds one normalizable series per qualifier, in enumeration order. In method mode
            // only the baseline comes from the session's selected peak, and no peak is set on the
            // series. In batch mode, the qualifier's first peak qualifier row supplies the
            // boundaries, the baseline and the peak drawn on the series.
            int i = 0;
            foreach (QualifierChromatogram pair in qualifierChromatograms)
            {
                QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)pair.Row;
               
                bool showIntegrationBoundaries = false;
                double baselineAtPeakCenterX = 0;
                QuantitationDataSet.PeakQualifierRow peakQualifierRow = null;
                if (isMethod)
                {
                    MethodSetupSession session = MethodSetupSession.GetInstance(control.DataNavigator.PresentationState.Context);
                    QualifierData data = session.CompoundSetup.GetQualifierData(qualifierRow.CompoundID, qualifierRow.QualifierID);
                    if (null != data && null != data.SelectedPeak)
                    {
                        IPeak peak = data.SelectedPeak;
                        baselineAtPeakCenterX = peak.BaselineAtCenterX;
                        showIntegrationBoundaries = true;
                    }
                }
                else
                {
                    QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = qualifierRow.GetPeakQualifierRows();
                    // Only the first peak qualifier row is used. A null or empty array leaves no
                    // peak, and the boundaries stay hidden.
                    peakQualifierRow = (null != peakQualifierRows) && (0 < peakQualifierRows.Length)
                        ? peakQualifierRows[0]
                        : null;
                    // This follows the same rule as for the compound: all five fields must be
                    // present before the baseline at the peak centre is interpolated.
                    showIntegrationBoundaries = (null != peakQualifierRow
                        && !peakQualifierRow.IsIntegrationStartTimeNull()
                        && !peakQualifierRow.IsBaselineStartNull()
                        && !peakQualifierRow.IsIntegrationEndTimeNull()
                        && !peakQualifierRow.IsBaselineEndNull()
                        && !peakQualifierRow.IsRetentionTimeNull());
                    if (showIntegrationBoundaries)
                    {
                        baselineAtPeakCenterX = GetPeakCenterBaselineY(
                            peakQualifierRow.IntegrationStartTime,
                            peakQualifierRow.BaselineStart,
                            peakQualifierRow.IntegrationEndTime,
                            peakQualifierRow.BaselineEnd,
                            peakQualifierRow.RetentionTime);
                    }
                }
                // The colour comes from the qualifier's position i. A missing relative response
                // becomes 0, which makes Normalize return NaN for this trace. A missing
                // uncertainty becomes 0, and a missing transition shows as '???'.
                ChromSpecData.NormalizableChromData seriesData = new ChromSpecData.NormalizableChromData(
                    control,
                    new TargetQualifierRowId(qualifierRow.BatchID, qualifierRow.SampleID, qualifierRow.CompoundID,
                                             qualifierRow.QualifierID), pair.FXData,
                    control.Properties.GetQualifierColor(i), qualifierRow.IsTransitionNull() ? "???" : qualifierRow.Transition,
                    qualifierRow.IsRelativeResponseNull() ? 0 : qualifierRow.RelativeResponse,
                    parentPeakHeight,
                    baselineAtPeakCenterX,
                    qualifierRow.IsUncertaintyNull() ? 0 : qualifierRow.Uncertainty,
                    showIntegrationBoundaries);
                plotdata.Add(seriesData);
                // The first argument is a transparency. It is 0 when the out-of-limits field is
                // null, and the configured out-of-limits transparency when the field holds any
                // value. No baseline draw points are passed.
                if (null != peakQualifierRow)
                {
                    // Render with alpha if it is not in limits
                    seriesData.SetPeak(peakQualifierRow.IsOutlierQualifierOutOfLimitsNull()
                                                       ? 0
                                                       : control.Properties.OutofLimitQualifiersTransparency,
                        peakQualifierRow.IntegrationStartTime,
                        peakQualifierRow.BaselineStart,
                        peakQualifierRow.IntegrationEndTime,
                        peakQualifierRow.BaselineEnd,
                        peakQualifierRow.Height,
                        null, null);
                }
                // Incremented for every qualifier, so colour i always matches the qualifier's
                // position in the list passed in.
                ++i;
            }
        }

        /// <summary>
        /// Update the given pane to the qualifiers plot.
        /// </summary>
        /// <param name="manager">The manager to which this pane belongs.</param>
        /// <param name="pane">The pane to be updated.</param>
        /// <param name="defaultTitle">The default title for this pane.</param>
        private void UpdateQualifiersPane(PaneManager manager, Pane pane, string defaultTitle)
        {
            // The batch-mode qualifiers pane gathers the current compound's or ISTD's chromatogram
            // and one chromatogram per qualifier row from the navigator. CreateQualifiersData then
            // fills the plot. When any series was added, the pane's own title text is blanked,
            // because DrawQualifiersPaneTitle paints coloured per-series titles during OnDrawPane.
            ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;
            plotdata.Clear();

            DataNavigator n = manager.Control.DataNavigator;
            QuantitationDataSet.TargetCompoundRow compoundRow = m_istd ? n.CurrentIstdRow : n.CurrentCompoundRow;
            if (null != compoundRow)
            {
                try
                {
                    IFXData cmpd_chrom = m_istd ? manager.GetIstdCompoundChromatogram() : manager.GetTargetCompoundChromatogram();

                    // The compound chromatogram is paired with its row, so CreateQualifiersData
                    // can read the row's peak, transition and ids.
                    QualifierChromatogram compoundChromatogram = new QualifierChromatogram(compoundRow,cmpd_chrom);
                    List<QualifierChromatogram> qualifierChromatograms = new List<QualifierChromatogram>();

                    QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
                    for (int i = 0; i < qualifierRows.Length; ++i)
                    {
                        // Each qualifier chromatogram is fetched by compound and qualifier id,
                        // keeping the row order, which later decides the qualifier colours.
                        cmpd_chrom = n.GetQualifierChromatogram(qualifierRows[i].CompoundID, qualifierRows[i].QualifierID);
                        qualifierChromatograms.Add(new QualifierChromatogram(qualifierRows[i],cmpd_chrom));
                    }

                    CreateQualifiersData(manager.Control, plotdata, compoundChromatogram, qualifierChromatograms, false);
                }
                catch (ApplicationCommandException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Clear the plot data and set the title to the error message.
                    defaultTitle = defaultTitle + ": " + ex.Message;
                }
            }
            PaneRowBase.SetTitles(pane, plotdata, defaultTitle);
            if (0 < plotdata.Count)
            {
                // Reached only when something was plotted. An empty plot keeps the default or
                // error title visible instead.
                pane.Title.Text = string.Empty;
            }

            // Update done
            pane.Invalidate();
        }

        /// <summary>
        /// Update the given pane to the method qualifiers plot.
        /// </summary>
        /// <param name="manager">The manager to which this pane belongs.</param>
        /// <param name="pane">The pane to be updated.</param>
        /// <param name="defaultTitle">The default title for this pane.</param>
        private void UpdateMethodQualifiersPane(PaneManager manager, Pane pane, string defaultTitle)
        {
            // The method-mode counterpart of UpdateQualifiersPane takes chromatograms from the
            // method setup session. Qualifiers whose data or chromatogram is missing are left out
            // rather than added empty, so colours are spread only over qualifiers that have
            // traces. Nothing is plotted when the compound has no cached chromatogram.
            ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;
            plotdata.Clear();

            PresentationState state = manager.Control.DataNavigator.PresentationState;
            EditMethodState editMethod = state.EditMethodState;
            MethodSetupSession session = MethodSetupSession.GetInstance(state.Context);
            QuantitationDataSet.TargetCompoundRow compoundRow = m_istd ? editMethod.GetIstdCompoundRow() : editMethod.GetTargetCompoundRow();
            if (null != compoundRow)
            {
                try
                {
                    // Get Compound Chromatogram
                    CompoundData compoundData = session.CompoundSetup.GetCompoundData(compoundRow.CompoundID);
                    if (null != compoundData)
                    {
                        IFXData compound_chromatogram = compoundData.Chromatogram;
                        if (null != compound_chromatogram)
                        {
                            QualifierChromatogram compoundChromatogram = new QualifierChromatogram(
                                compoundRow, compound_chromatogram);

                            List<QualifierChromatogram> qualifierChromatograms = new List<QualifierChromatogram>();
                            QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
                            for (int i = 0; i < qualifierRows.Length; ++i)
                            {
                                QualifierData qualifierData = session.CompoundSetup.GetQualifierData(qualifierRows[i].CompoundID, qualifierRows[i].QualifierID);
                                if (null != qualifierData)
                                {
                                    IFXData qchrom = qualifierData.Chromatogram;
                                    if (null != qchrom)
                                    {
                                        qualifierChromatograms.Add(new QualifierChromatogram(qualifierRows[i], qchrom));
                                    }
                                }
                            }

                            // Passing true makes CreateQualifiersData and AddQualifierData take
                            // heights and baselines from the session's selected peaks instead of
                            // result rows.
                            CreateQualifiersData(manager.Control, plotdata, compoundChromatogram, qualifierChromatograms, true);
                        }
                    }
                }
                catch (ApplicationCommandException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Clear the plot data and set the title to the error message.
                    defaultTitle = defaultTitle + ": " + ex.Message;
                }
            }
            PaneRowBase.SetTitles(pane, plotdata, defaultTitle);
            // As in batch mode, a non-empty plot blanks the title, while an empty plot keeps the
            // default or error title.
            if (0 < plotdata.Count)
            {
                pane.Title.Text = string.Empty;
            }

            // Update done
            pane.Invalidate();
        }

        /// <summary>
        /// Update the given pane to the spectrum plot.
        /// </summary>
        /// <param name="manager">The manager to which this pane belongs.</param>
        /// <param name="pane">The pane to be updated.</param>
        /// <param name="defaultTitle">The default title for this pane.</param>
        protected void UpdateSpecPane(PaneManager manager, Pane pane, string defaultTitle)
        {
            // The batch-mode spectrum pane plots the current compound's or ISTD's spectrum from
            // the navigator. A selected m/z and a fit-to-peak m/z range are taken from the
            // compound row. With no current row, the pane is left empty with its default title.
            ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;
            ChromSpecData.SeriesDataBase oldSeriesData = (1 == plotdata.Count) ? plotdata[0] : null;
            oldSeriesData = null; // Disable spectrum reuse.

            plotdata.Clear();

            DataNavigator n = manager.Control.DataNavigator;
            QuantitationDataSet.TargetCompoundRow row = m_istd ? n.CurrentIstdRow : n.CurrentCompoundRow;
            if (null != row)
            {
                try
                {
                    {
                        InstrumentType instrumentType = n.PresentationState.InstrumentType;

                        ISpectrum spec = m_istd ? n.GetIstdSpectrum() : n.GetCompoundSpectrum();
                        double selectedMZ = 0;
                        // A selected m/z is passed only for the five listed scan types, compared
                        // by enum name against the row's ScanType text. For any other scan type,
                        // or a missing value, 0 is passed.
                        if (!row.IsSelectedMZNull() && !row.IsScanTypeNull())
                        {
                            string scanType = row.ScanType;
                            if ((ScanType.SelectedIon.ToString()) == scanType
                                || (ScanType.MultipleIons.ToString()) == scanType
                                || (ScanType.RetentionMassList.ToString()) == scanType
                                || (ScanType.Precursor.ToString()) == scanType
                                || (ScanType.Fragment.ToString()) == scanType)
                            {
                                selectedMZ = row.SelectedMZ;
                            }
                        }

                        double? fitMin;
                        double? fitMax;
                        // Either bound may come back without a value; each missing bound is passed
                        // to the series as 0.0.
                        ChromSpecData.SpecData.GetFitToPeakMZRange(row, out fitMin, out fitMax);

                        // The row id ties the spectrum series to the compound's batch, sample and
                        // compound ids.
                        oldSeriesData = new ChromSpecData.SpecData(
                                new TargetCompoundRowId(row.BatchID, row.SampleID, row.CompoundID),
                                spec, 
                                QuantChromSpecControl.DefaultPrintPlotColor, 
                                selectedMZ,
                                fitMin.HasValue ? fitMin.Value : 0.0,
                                fitMax.HasValue ? fitMax.Value : 0.0,
                                instrumentType);
                        plotdata.Add(oldSeriesData);
                    }
                }
                catch (ApplicationCommandException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Clear the plot data and set the title to the error message.
                    defaultTitle = defaultTitle + ": " + ex.Message;
                }
            }
            PaneRowBase.SetTitles(pane, plotdata, defaultTitle);

            // Update pane configuration
            pane.Invalidate();
        }


        /// <summary>
        /// Update the given method pane to the spectrum plot.
        /// </summary>
        /// <param name="manager">The manager to which this pane belongs.</param>
        /// <param name="pane">The pane to be updated.</param>
        /// <param name="defaultTitle">The default title for this pane.</param>
        protected void UpdateMethodSpecPane(PaneManager manager, Pane pane, string defaultTitle)
        {
            // The method-mode spectrum uses the spectrum cached in the method setup session for
            // the selected compound or its ISTD. The selected m/z and fit range are derived from
            // the row exactly as in UpdateSpecPane. Previous series are always dropped, so missing
            // compound data or a missing spectrum leaves the pane empty with its default title.
            ChromSpecData.PlotData plotdata = pane.PlotData as ChromSpecData.PlotData;
            ChromSpecData.SeriesDataBase oldSeriesData = (1 == plotdata.Count) ? plotdata[0] : null;
            oldSeriesData = null;
            plotdata.Clear();

            PresentationState state = manager.Control.DataNavigator.PresentationState;
            EditMethodState editMethod = state.EditMethodState;
            QuantitationDataSet.TargetCompoundRow row = m_istd ? editMethod.GetIstdCompoundRow() : editMethod.GetTargetCompoundRow();
            if (null != row)
            {
                try
                {
                    {
                        InstrumentType instrumentType = manager.Control.DataNavigator.PresentationState.InstrumentType;
                        MethodSetupSession session = MethodSetupSession.GetInstance(state.Context);
                        CompoundData data = session.CompoundSetup.GetCompoundData(row.CompoundID);
                        if (null != data)
                        {
                            ISpectrum spec = data.Spectrum;
                            if (null != spec)
                            {
                                double selectedMZ = 0;
                                if (!row.IsSelectedMZNull() && !row.IsScanTypeNull())
                                {
                                    string scanType = row.ScanType;
                                    if ((ScanType.SelectedIon.ToString()) == scanType
                                        || (ScanType.MultipleIons.ToString()) == scanType
                                        || (ScanType.RetentionMassList.ToString()) == scanType
                                        || (ScanType.Precursor.ToString()) == scanType
                                        || (ScanType.Fragment.ToString()) == scanType)
                                    {
                                        selectedMZ = row.SelectedMZ;
                                    }
                                }

                                double? fitMin;
                                double? fitMax;
                                ChromSpecData.SpecData.GetFitToPeakMZRange(row, out fitMin, out fitMax);

                                oldSeriesData = new ChromSpecData.SpecData(
                                    new TargetCompoundRowId(row.BatchID, row.SampleID, row.CompoundID),
                                    spec, QuantChromSpecControl.DefaultPrintPlotColor, selectedMZ,
                                    fitMin.HasValue ? fitMin.Value : 0.0,
                                    fitMax.HasValue ? fitMax.Value : 0.0,
                                    instrumentType);
                                plotdata.Add(oldSeriesData);
                            }
                        }
                    }
                }
                catch (ApplicationCommandException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Clear the plot data and set the title to the error message.
                    defaultTitle = defaultTitle + ": " + ex.Message;
                }
            }
            PaneRowBase.SetTitles(pane, plotdata, defaultTitle);
            
            // Update pane configuration
            pane.Invalidate();
        }

        /// <summary>
        /// Called by PlotPanel when drawing the pane.
        /// </summary>
        /// <param name="e"></param>
        internal override void OnDrawPane(DrawPaneEventArgs e)
        {
            // Clip to the pane rect.
            Region newRegion = new Region(e.PaneRectangle);
            // The previous clip is kept so the finally block can restore it; the new region is
            // disposed there as well, even if a draw step throws. Clipping to the pane rectangle
            // keeps overlays from spilling into neighbouring panes.
            Region oldRegion = e.Graphics.Clip;
            e.Graphics.Clip = newRegion;
            try
            {
                // Time segment borders are attempted on every pane. They appear only where a
                // series holds an MS chromatogram.
                DrawTimeSegments(e);

                // Matched by reference against this row's own qualifiers pane, so the title key
                // and annotations are drawn only there.
                if (ReferenceEquals(m_paneQualifiers, e.Pane))
                {
                    DrawQualifiersPaneTitle(e);
                    DrawQualifiersInfo(e);
                }

                // Reference retention time markers are drawn on every pane of the row except the
                // spectrum pane.
                if (!ReferenceEquals(m_paneSpec, e.Pane))
                {
                    DrawRetentionTimes(e);
                }
            }
            finally
            {
                e.Graphics.Clip = oldRegion;
                newRegion.Dispose();
            }
        }

        /// <summary>
        /// Draws the default line colors leading up to each series title.
        /// This method assumes the font and title location have already been
        /// drawn by the pane.
        /// </summary>
        /// <param name="e">Drawing event args.</param>
        internal static void DrawQualifiersPaneTitle(DrawPaneEventArgs e)
        {
            // Paints each series' partial title in its line colour as a colour key, left to right
            // from 3 pixels inside the pane's top-left corner, separated by ', '. It acts only
            // when the first series is a NormalizableChromData, the layout CreateQualifiersData
            // produces. Drawing stops once x passes the right edge. A snippet that starts before
            // the edge can run past it, where the clip set in OnDrawPane cuts it off.
            ChromSpecData.PlotData plot = e.Pane.PlotData as ChromSpecData.PlotData;
            if (null == plot) return;

            // Show the color of qualifiers for lookup by the user
            if (0 < plot.Count && plot[0] is ChromSpecData.NormalizableChromData)
            {
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;

                    int x = e.PaneRectangle.Left + 3;
                    int y = e.PaneRectangle.Top + 3;

                    for (int i = 0; i < plot.Count; ++i)
                    {
                        if (x > e.PaneRectangle.Right)
                        {
                            break;
                        }

                        ChromSpecData.SeriesDataBase series = plot[i];
                        string qualName = series.PartialTitle;
                        if ((null != qualName) && (0 < qualName.Length))
                        {
                            StringBuilder titleSnippet = new StringBuilder();
                            // The separator depends on the series index, not on what was drawn. If
                            // series 0 has no title, series 1 still starts with ', '.
                            if (0 < i)
                            {
                                titleSnippet.Append(", ");
                            }
                            titleSnippet.Append(qualName);

                            using (Brush brush = new SolidBrush(series.LineColor))
                            {
                                // Uses the pane title's font, so the key matches the title text it
                                // replaces.
                                Font font = e.Pane.Title.Font;
                                e.Graphics.DrawString(titleSnippet.ToString(),
                                                      font,
                                                      brush,
                                                      x,
                                                      y,
                                                      format);
                                // x advances by the measured width of the whole snippet, including
                                // the separator, so the next snippet starts right after it.
                                x += (int)(e.Graphics.MeasureString(titleSnippet.ToString(), font).Width);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the ratio of qualifier to compound for each qualifier.
        /// </summary>
        /// <param name="e">Drawing event args.</param>
        internal static void DrawQualifiersInfo(DrawPaneEventArgs e)
        {
            // Skips the annotations while an application command runs or when they are turned off.
            // Otherwise it draws only if the batch dataset's lock can be taken at once.
            // Monitor.TryEnter does not wait, so a paint that happens while the lock is held
            // simply omits the annotations instead of blocking.
            QuantChromSpecControl control = e.Pane.PlotControl as QuantChromSpecControl;
            if (null == control) return;
            if (control.DataNavigator.PresentationState.Context.IsCommandRunning) return;
            if (!control.Properties.ShowQualifierAnnotations) return;

            object lockObject = control.DataNavigator.PresentationState.Context.BatchDataSet.LockObject;
            if (Monitor.TryEnter(lockObject))
            {
                try
                {
                    // The same lock is held for both the method and the batch variant, and it is
                    // released in finally.
                    if (control.DataNavigator.PresentationState.EditingMethod)
                    {
                        DrawQualifiersInfoMethod(e);
                    }
                    else
                    {
                        DrawQualifiersInfoBatch(e);
                    }
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
            }
            else
            {
                // This is only a verbose trace; the pane is still drawn, just without annotations.
                Trace.WriteLineIf(ts.TraceVerbose, 
                    "DrawQualifiersInfo - cannot lock batch dataset. Skip drawing", CatVerbose);
            }
        }

        /// <summary>
        /// Draws the ratio of qualifier to compound for each qualifier.
        /// </summary>
        /// <param name="e">Drawing event args.</param>
        private static void DrawQualifiersInfoMethod(DrawPaneEventArgs e)
        {
            // Lists one line per qualifier series: the response-ratio caption and a ratio
            // recomputed from the session's selected peaks. Lines stack downward from 3 pixels
            // inside the plot area's top-left corner. The ratio is the qualifier's height or area
            // as a percent of the compound's. For example, a qualifier area of 250 against a
            // compound area of 1000 gives 25, formatted with the column's number format.
            QuantChromSpecControl c = e.Pane.PlotControl as QuantChromSpecControl;
            if (null == c) return;

            ChromSpecData.PlotData plot = e.Pane.PlotData as ChromSpecData.PlotData;
            if (null == plot) return;

            if (null == c.DataNavigator) return;
            PresentationState ps = c.DataNavigator.PresentationState;
            MethodDataSet ds = ps.Context.MethodDataSet;
            EditMethodState editMethod = ps.EditMethodState;

            // The compound row is looked up in the method dataset with batch and sample -1, using
            // the editor's current compound id. Its height-or-area setting applies to every line.
            QuantitationDataSet.TargetCompoundRow compoundRow = ds.TargetCompound.FindByBatchIDSampleIDCompoundID((short)-1, (short)-1, editMethod.CurrentCompoundId);
            if (null == compoundRow) return;
            // A null quantitate-by-height value means areas are compared.
            bool quantByHeight = !compoundRow.IsQuantitateByHeightNull() && compoundRow.QuantitateByHeight;

            MethodSetupSession session = MethodSetupSession.GetInstance(c.DataNavigator.PresentationState.Context);
            if (null == session) return;

            InstrumentType instrumentType = c.DataNavigator.PresentationState.InstrumentType;
            string title = WorktableConfiguration.GetColumnCaption(
                "FK_TargetQualifier_PeakQualifier",
                "QualifierResponseRatio",
                instrumentType);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;

            Rectangle rect = e.PaneRectangle;
            // The pane rectangle is shifted by the plot area's origin, so the text starts 3 pixels
            // inside the plot area rather than the pane.
            rect.X += e.Pane.PlotArea.Bounds.X;
            rect.Y += e.Pane.PlotArea.Bounds.Y;
            int x = rect.Left + 3;
            int y = rect.Top + 3;

            // Ratios are formatted with the number format configured for this column and
            // instrument type, in the current UI culture.
            string ratioNumberFormat = NumberFormats.GetColumnNumberFormat(
                instrumentType,
                "QualifierResponseRatio");
            for (int i = 0; i < plot.Count; ++i)
            {
                ChromSpecData.SeriesDataBase series = plot[i];
                if (null == series) continue;

                TargetQualifierRowId rowid = series.RowId as TargetQualifierRowId;
                // Series whose row id is not a TargetQualifierRowId get no line and take no
                // vertical space.
                if (null == rowid) continue;

                QuantitationDataSet.TargetQualifierRow qrow = ds.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                    rowid.BatchId, rowid.SampleId, rowid.CompoundId, rowid.QualifierId);
                if (null == qrow) continue;

                CompoundData compoundData = session.CompoundSetup.GetCompoundData(rowid.CompoundId);
                IChromPeak compoundPeak = null == compoundData ? null : compoundData.SelectedPeak;

                QualifierData qualifierData = session.CompoundSetup.GetQualifierData(rowid.CompoundId, rowid.QualifierId);
                IChromPeak qualifierPeak = null == qualifierData ? null : qualifierData.SelectedPeak;

                StringBuilder s = new StringBuilder();
                s.Append(title);
                s.Append("=");
                // If either selected peak is missing, the line shows only the caption and '='.
                if (null != compoundPeak && null != qualifierPeak)
                {
                    double? newRatio = null;
                    if (quantByHeight)
                    {
                        // A zero compound height leaves newRatio null, so no number is appended
                        // rather than an infinite or NaN value. Areas follow the same rule below.
                        if (0.0 != compoundPeak.Height)
                        {
                            newRatio = (qualifierPeak.Height/compoundPeak.Height)
                                   * 100.0;
                        }
                    }
                    else
                    {
                        double denominator = compoundPeak.Area;
                        if (0.0 != denominator)
                        {
                            newRatio = (qualifierPeak.Area / denominator)
                                   * 100.0;
                        }
                    }
                    if (newRatio.HasValue)
                    {
                        s.Append(newRatio.Value.ToString(ratioNumberFormat, CultureInfo.CurrentUICulture));
                    }
                }

                using (Brush brush = new SolidBrush(series.LineColor))
                {
                    Font font = e.Pane.Title.Font;
                    e.Graphics.DrawString(s.ToString(),
                                          font,
                                          brush,
                                          x,
                                          y,
                                          format);
                    // y advances by the measured text height, so each qualifier gets its own line
                    // while x stays fixed.
                    y += (int)(e.Graphics.MeasureString(s.ToString(), font).Height);
                }
            }
        }

        /// <summary>
        /// Draws the ratio of qualifier to compound for each qualifier.
        /// </summary>
        /// <param name="e">Drawing event args.</param>
        private static void DrawQualifiersInfoBatch(DrawPaneEventArgs e)
        {
            // The batch-mode annotations look up each qualifier series' row in the batch dataset
            // and format its first peak qualifier row with GetQualifierAnnotation. Without a peak
            // qualifier row, the line shows the not-integrated text, or the not-found text when
            // the batch's state is anything other than Available.
            QuantChromSpecControl c = e.Pane.PlotControl as QuantChromSpecControl;
            if (null == c) return;
            if (c.DataNavigator.PresentationState.Context.IsCommandRunning) return;

            ChromSpecData.PlotData plot = e.Pane.PlotData as ChromSpecData.PlotData;
            if (null == plot) return;

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;

            Rectangle rect = e.PaneRectangle;
            rect.X += e.Pane.PlotArea.Bounds.X;
            rect.Y += e.Pane.PlotArea.Bounds.Y;
            int x = rect.Left + 3;
            int y = rect.Top + 3;

            for (int i = 0; i < plot.Count; ++i)
            {
                ChromSpecData.SeriesDataBase data = plot[i];
                if (null == data) continue;

                TargetQualifierRowId qualifierRowId = data.RowId as TargetQualifierRowId;
                if (null == qualifierRowId) continue;

                QuantitationDataSet.TargetQualifierRow qrow = null;
                // DataException and IndexOutOfRangeException from the lookup are ignored. qrow
                // then stays null and the series is skipped.
                try
                {
                    qrow = (QuantitationDataSet.TargetQualifierRow) 
                            qualifierRowId.FindRow(plot.Control.DataNavigator.PresentationState.Context.BatchDataSet);
                }
                catch (DataException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
                if (null == qrow) continue;

                // Only the first peak qualifier row of the qualifier is annotated.
                QuantitationDataSet.PeakQualifierRow[] qps = qrow.GetPeakQualifierRows();
                QuantitationDataSet.PeakQualifierRow qp = 
                    (null != qps) && (0 < qps.Length)
                    ? qps[0]
                    : null;

                StringBuilder s = new StringBuilder();

                if (null == qp)
                {
                    string notIntegrated = Resources.Annotation_NotIntegrated;
                    // There was no peak found by integration.
                    // Check whether the file was opened.
                    // If so, let the user know that there was no peak found...it was not just forgotten.
                    if (!c.DataNavigator.PresentationState.EditingMethod)
                    {
                        short batchId = c.DataNavigator.BatchId;
                        AppCommandContext context = c.DataNavigator.PresentationState.Context;
                        // The not-found text needs the batch file to be known to the context and
                        // its state to differ from Available. Otherwise the default not-integrated
                        // text stays.
                        if (context.BatchFiles.Contains(batchId)
                            && BatchState.Available != context.BatchFiles[batchId].BatchAttributes.BatchState)
                        {
                            notIntegrated = Resources.Annotation_NotFound;
                        }
                    }
                    s.Append(notIntegrated);
                }
                else
                {
                    InstrumentType instrumentType = null != c.DataNavigator
                        ? c.DataNavigator.PresentationState.InstrumentType
                        : 0;
                    s.Append(GetQualifierAnnotation(qp, instrumentType));
                }

                using (Brush brush = new SolidBrush(data.LineColor))
                {
                    Font font = e.Pane.Title.Font;
                    e.Graphics.DrawString(s.ToString(),
                                          font,
                                          brush,
                                          x,
                                          y,
                                          format);
                    // Each annotation takes its own line, stepping down by the measured text
                    // height.
                    y += (int)(e.Graphics.MeasureString(s.ToString(), font).Height);
                }
            }
        }

        /// <summary>
        /// Takes the given peak qualifier row and generates a string with the
        /// expected info to be displayed in an annotation.
        /// </summary>
        /// <param name="peakQualifier"></param>
        /// <param name="instrumentType"></param>
        /// <returns></returns>
        private static string GetQualifierAnnotation(QuantitationDataSet.PeakQualifierRow peakQualifier, InstrumentType instrumentType)
        {
            // Produces '<caption> = <stored ratio>'. When enough data exists, it appends ' (<n>
            // %)', the qualifier response as a percent of the response expected from the target
            // response and the relative response. A null stored ratio yields just '<caption> = '
            // with nothing after it.
            StringBuilder s = new StringBuilder();

            // Add ratio:
            string title = WorktableConfiguration.GetColumnCaption(
                "FK_TargetQualifier_PeakQualifier",
                "QualifierResponseRatio",
                instrumentType);

            if (peakQualifier.IsQualifierResponseRatioNull())
            {
                s.Append(title);
                s.Append(" = ");
            }
            else
            {
                string ratioNumberFormat = NumberFormats.GetColumnNumberFormat(
                    instrumentType,
                    "QualifierResponseRatio");

                s.Append(title);
                s.Append(" = ");
                s.Append(peakQualifier.QualifierResponseRatio.ToString(ratioNumberFormat, CultureInfo.CurrentUICulture));

                // Recalculate and add ratio:
                QuantitationDataSet.PeakRow peakRow = peakQualifier.PeakRowParent;
                QuantitationDataSet.TargetQualifierRow qualifierRow = peakQualifier.TargetQualifierRowParent;
                QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;

                // Height or area is chosen by the owning compound's quantitate-by-height setting,
                // and a null setting means area. The matching qualifier value must be present for
                // the percent to be added.
                bool quantByHeight = !compoundRow.IsQuantitateByHeightNull() && compoundRow.QuantitateByHeight;
                bool responseOk = quantByHeight ? !peakQualifier.IsHeightNull() : !peakQualifier.IsAreaNull();

                // The percent needs the qualifier response, the parent peak's target response and
                // the qualifier's relative response. If any is missing, the stored ratio stands
                // alone.
                if (responseOk && null != peakRow && !peakRow.IsTargetResponseNull()
                    && null != qualifierRow && !qualifierRow.IsRelativeResponseNull())
                {
                    double qualifierResponse = quantByHeight ? peakQualifier.Height : peakQualifier.Area;
                    double targetResponse = peakRow.TargetResponse;
                    double relativeResponse = qualifierRow.RelativeResponse;
                    if (0.0 != relativeResponse)
                    {
                        ratioNumberFormat = NumberFormats.GetCategoryNumberFormat(instrumentType, NumericColumnCategory.PercentRange0To100);
                        // For example, a qualifier area of 300, a target response of 1000 and a
                        // relative response of 50 give an expected response of 1000 * 50 / 100 =
                        // 500, and 300 / 500 * 100 = 60. The result is formatted with the 0 to 100
                        // percent category format. A relative response of 0 skips this step.
                        double calculatedQualifierRatio = (qualifierResponse / (targetResponse * relativeResponse / 100.0))
                            * 100.0;
                        s.AppendFormat(CultureInfo.CurrentUICulture, " ({0} %)", 
                            calculatedQualifierRatio.ToString(ratioNumberFormat, CultureInfo.CurrentUICulture));
                    }
                }
            }

            return s.ToString();
        }

        /// <summary>
        /// Normalizes the given y-value and NormalizableChromData.
        /// </summary>
        /// <param name="y"></param>
        /// <param name="nd"></param>
        /// <returns></returns>
        internal static double Normalize(double y, ChromSpecData.NormalizableChromData nd)
        {
            // Scales a qualifier trace so its expected peak top maps to 100. The baseline at the
            // peak centre is subtracted, then the result is divided by relativeResponse percent of
            // the parent peak height. For example, parent height 2000, relative response 40,
            // baseline 100 and y = 900 give 800 * 100 / 40 / 2000 * 100 = 100. A zero relative
            // response or zero parent height returns NaN instead of dividing by zero.
            double relativeResponse = nd.RelativeResponse;
            double parentPeakHeight = nd.ParentPeakHeight;

            if ((0 == relativeResponse) || (0 == parentPeakHeight))
            {
                return double.NaN;
            }

            y = (y - nd.PeakCenterBaselineY) * 100 / relativeResponse / parentPeakHeight * 100;

            return y;
        }

        /// <summary>
        /// Get the fixed y scale of the chromatogram for the given target compound.
        /// </summary>
        /// <param name="compound">The compound for which to find the scale.</param>
        /// <param name="useLowestCalLevel">Pass true to find fixed ystart in scale from lowest calibration level; false to use all available data.</param>
        /// <returns>Returns the scale</returns>
        internal static double GetFixedYScaleForChromatogram(QuantitationDataSet.TargetCompoundRow compound, bool useLowestCalLevel)
        {
            // Returns NaN when the compound's table is not in a BatchDataSet, or when the dataset
            // calculation raises an application command error. Otherwise the dataset's scale is
            // passed through unchanged.
            BatchDataSet ds = compound.Table.DataSet as BatchDataSet;
            // A sample without a calibration reference has no levels to fit to.
            if (null == ds || compound.BatchRowParent.IsCalibrationReferenceSampleIDNull())
            {
                return double.NaN;
            }

            try
            {
                double scale = ds.GetFixedYScaleForChromatogram(compound, useLowestCalLevel);
                return scale;
            }
            catch (ApplicationCommandException)
            {
                // Calculation errors become NaN rather than propagating to the caller.
                return double.NaN;
            }
        }

        /// <summary>
        /// Draw the time segment border lines on the given pane.
        /// </summary>
        /// <param name="e"></param>
        private static void DrawTimeSegments(DrawPaneEventArgs e)
        {
            // Draws vertical lines at the time segment boundaries of the first series that holds
            // an MS chromatogram, spanning the plot area's full height. Each segment start inside
            // [plotMin, plotMax) gets a line. Only the last segment's end gets a line of its own,
            // when it lies inside [plotMin, plotMax].
            QuantChromSpecControl control = e.Pane.PlotControl as QuantChromSpecControl;
            if (null == control) return;
            if (!control.Properties.ShowTimeSegmentBorder) return;
            ChromSpecData.PlotData plot = e.Pane.PlotData as ChromSpecData.PlotData;
            if (null == plot) return;

            // The search stops at the first FXDataSeries whose data is an MS chromatogram; later
            // series are ignored for segment borders.
            IMSChromatogram ms = null;
            for (int i = 0; i < plot.Count; ++i)
            {
                ChromSpecData.FXDataSeries series = plot[i] as ChromSpecData.FXDataSeries;
                if (null == series) continue;
                ms = series.FXData as IMSChromatogram;
                if (null != ms) break;
            }

            if (null == ms)
            {
                return;
            }

            Pane pane = e.Pane;
            double plotMin = pane.AxisX.MinValue;
            double plotMax = pane.AxisX.MaxValue;
            // The plot area's top and bottom are shifted by the pane's top edge into drawing
            // coordinates.
            int y1 = pane.PlotArea.Bounds.Top + e.PaneRectangle.Top;
            int y2 = pane.PlotArea.Bounds.Bottom + e.PaneRectangle.Top;
            RangeCollection timeSegs = ms.TimeSegments;
            // Without time segments there is nothing to draw, and no pen is created.
            if (null == timeSegs) return;
            
            using (Pen pen = new Pen(control.Properties.TimeSegmentBorderColor))
            {
                for (int i = 0; i < timeSegs.Count; ++i)
                {
                    IRange r = timeSegs[i];

                    if (r.Start > plotMax)
                    {
                        // These are sorted. Stop when past plotMax.
                        break;
                    }

                    // The last segment's end uses an inclusive test on both limits. Starts use a
                    // half-open test, so a start exactly at plotMax is not drawn.
                    if (i==timeSegs.Count-1 && plotMin <= r.End && r.End <= plotMax)
                    {
                        // DataToCoordinate gives a position relative to the pane, so the pane's
                        // left edge is added and the result rounded to whole pixels. For example,
                        // 120.6 in a pane at x 300 draws at 421.
                        double x = pane.AxisX.DataToCoordinate(r.End);
                        x += e.PaneRectangle.Left;
                        int x_int = (int)Math.Round(x);
                        e.Graphics.DrawLine(pen, x_int, y1, x_int, y2);
                    }

                    if (plotMin <= r.Start && r.Start < plotMax)
                    {
                        double x = pane.AxisX.DataToCoordinate(r.Start);
                        x += e.PaneRectangle.Left;
                        int x_int = (int)Math.Round(x);
                        e.Graphics.DrawLine(pen, x_int, y1, x_int, y2);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the integration boundary for all chromatograms and the reference boundary for the target chromatogram.
        /// </summary>
        internal static void DrawRetentionTimes(DrawPaneEventArgs e)
        {
            // Draws the reference retention time as a full-height line and the reference window as
            // two short lines at the bottom, for the compound of the pane's first series. While a
            // method is edited, the row and batch attributes come from the method dataset with
            // batch and sample -1. Otherwise they come from the batch dataset and the series'
            // batch file. Nothing is drawn while a command runs, when both options are off, or
            // when the first series lacks a TargetCompoundRowId.
            Pane pane = e.Pane;
            QuantChromSpecControl control = pane.PlotControl as QuantChromSpecControl;
            if (null == control) return;
            ChromSpecProperties props = control.Properties;
            if (!props.ShowReferenceRetentionTime && !props.ShowReferenceWindow)
            {
                return;
            }
            PresentationState state = control.DataNavigator.PresentationState;
            if (state.Context.IsCommandRunning) return;

            ChromSpecData.PlotData plot = pane.PlotData as ChromSpecData.PlotData;
            if (null == plot) return;
            if (plot.Count == 0) return;

            // Only the first series decides the compound. In a qualifiers pane that is the
            // compound trace, which CreateQualifiersData adds first.
            ChromSpecData.SeriesDataBase series = plot[0] as ChromSpecData.SeriesDataBase;
            if (null == series) return;

            TargetCompoundRowId target_row_id = series.RowId as TargetCompoundRowId;
            if (null == target_row_id) return;

            QuantitationDataSet.TargetCompoundRow row = null;
            BatchAttributes ba = null;
            if (state.EditingMethod)
            {
                MethodDataSet methodDs = state.Context.MethodDataSet;
                row = methodDs.TargetCompound.FindByBatchIDSampleIDCompoundID(
                    (short)-1, (short)-1, target_row_id.CompoundId);
                ba = methodDs.BatchAttributes;
            }
            else
            {
                BatchDataSet ds = state.Context.BatchDataSet;
                row = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(
                    target_row_id.BatchId, target_row_id.SampleId, target_row_id.CompoundId);
                // A null batch file leaves ba null, and the check below then returns without
                // drawing.
                BatchFile bf = state.Context.BatchFiles[target_row_id.BatchId];
                ba = null != bf ? bf.BatchAttributes : null;
            }
            if (null == row || null == ba) return;

            double? refrt;
            double? refwinmin;
            double? refwinmax;
            GetReferenceRetentionTime(ba, row, out refrt, out refwinmin, out refwinmax);

            if (props.ShowReferenceRetentionTime && refrt.HasValue)
            {
                // The retention time is converted to this series' x units by ConvertX before the
                // visible-range test on axis data values. Only after that test is it turned into a
                // pixel position.
                double x = ChromSpecData.PlotData.ConvertX(control, series, refrt.Value);
                if (pane.AxisX.MinValue <= x && x <= pane.AxisX.MaxValue)
                {
                    x = pane.AxisX.DataToCoordinate(x);
                    x += e.PaneRectangle.Left;

                    using (Pen pen = Configuration.UIConfiguration.CreatePen(props.ReferenceRetentionTimeColor, props.ReferenceRetentionTimeDashStyle))
                    {
                        int top = e.PaneRectangle.Top + pane.PlotArea.Bounds.Top;
                        int bottom = e.PaneRectangle.Top + pane.PlotArea.Bounds.Bottom;
                        e.Graphics.DrawLine(pen, (float)x, top, (float)x, bottom);
                    }
                }
            }

            if (props.ShowReferenceWindow && refwinmin.HasValue && refwinmax.HasValue)
            {
                double x1 = ChromSpecData.PlotData.ConvertX(control, series, refwinmin.Value);
                double x2 = ChromSpecData.PlotData.ConvertX(control, series, refwinmax.Value);
                int bottom = pane.PlotArea.Bounds.Bottom + e.PaneRectangle.Top;
                // Window markers cover the lowest fifth of the plot area. For example, a plot area
                // 250 pixels tall gives markers 50 pixels high that end at its bottom.
                int top = bottom - pane.PlotArea.Bounds.Height / 5;
                using (Pen pen = Configuration.UIConfiguration.CreatePen(props.ReferenceWindowColor, props.ReferenceWindowDashStyle))
                {
                    // Each window edge is tested and drawn on its own, so a window partly outside
                    // the axis range shows only its visible edge.
                    if (pane.AxisX.MinValue <= x1 && x1 <= pane.AxisX.MaxValue)
                    {
                        x1 = pane.AxisX.DataToCoordinate(x1);
                        x1 += e.PaneRectangle.Left;
                        e.Graphics.DrawLine(pen, (float)x1, top, (float)x1, bottom);
                    }

                    if (pane.AxisX.MinValue <= x2 && x2 <= pane.AxisX.MaxValue)
                    {
                        x2 = pane.AxisX.DataToCoordinate(x2);
                        x2 += e.PaneRectangle.Left;
                        e.Graphics.DrawLine(pen, (float)x2, top, (float)x2, bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the reference RT and window as defined by the given BatchAttributes and compound row.
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="row"></param>
        /// <param name="refrt"></param>
        /// <param name="refwinmin"></param>
        /// <param name="refwinmax"></param>
        private static void GetReferenceRetentionTime(BatchAttributes ba, QuantitationDataSet.TargetCompoundRow row, out double? refrt, out double? refwinmin, out double? refwinmax)
        {
            // All outputs start as null. They stay null when the row has no retention time, or
            // when a compound tied to a time-reference ISTD lacks that ISTD's primary hit peak or
            // either retention time. An ISTD uses its own RT, with the reference window if it is a
            // time reference and the non-reference window otherwise. A compound whose ISTD is a
            // time reference has its RT shifted by the ratio of the ISTD's observed to expected
            // RT. Any other compound uses its own RT.
            refrt = refwinmin = refwinmax = null;
            if (row.IsRetentionTimeNull()) return;

            double winSize;
            RTRecognitionWindowUnits winType;
            if (!row.IsISTDFlagNull() && row.ISTDFlag)
            {
                // Derive RT and window from the ISTD compound itself.
                refrt = row.RetentionTime;
                bool doTimeRef = !row.IsTimeReferenceFlagNull() && row.TimeReferenceFlag;
                winSize = doTimeRef ? ba.ReferenceWindow : ba.NonReferenceWindow;
                winType = doTimeRef ? ba.ReferenceWindowPercentOrMinutes : ba.NonReferenceWindowPercentOrMinutes;
            }
            else
            {
                // Get the istd compound
                QuantitationDataSet.TargetCompoundRow istdRow = null;
                if (!row.IsISTDCompoundIDNull())
                {
                    QuantitationDataSet ds = (QuantitationDataSet) row.Table.DataSet;
                    istdRow =
                        ds.TargetCompound.FindByBatchIDSampleIDCompoundID(row.BatchID, row.SampleID, row.ISTDCompoundID);
                }

                if (null != istdRow && !istdRow.IsTimeReferenceFlagNull() && istdRow.TimeReferenceFlag)
                {
                    // Get the peak which will have observed RTs.
                    QuantitationDataSet.PeakRow peakRow = null;
                    if (!istdRow.IsPrimaryHitPeakIDNull())
                    {
                        QuantitationDataSet ds = (QuantitationDataSet) row.Table.DataSet;
                        peakRow = ds.Peak.FindByBatchIDSampleIDCompoundIDPeakID(istdRow.BatchID, istdRow.SampleID,
                                                                                istdRow.CompoundID,
                                                                                istdRow.PrimaryHitPeakID);
                    }
                    // Without the ISTD's peak no reference is produced at all, not even the
                    // compound's own RT.
                    if (null == peakRow) return;
                    if (peakRow.IsRetentionTimeNull() || istdRow.IsRetentionTimeNull()) return;

                    // Derive RT and window from the ISTD compound's primary hit peak.
                    double ratio = peakRow.RetentionTime/istdRow.RetentionTime;
                    // For example, an ISTD expected at 5.0 and observed at 5.2 gives a ratio of
                    // 1.04, so a compound expected at 10.0 is referenced at 10.4.
                    refrt = row.RetentionTime*ratio;
                    winSize = ba.NonReferenceWindow;
                    winType = ba.NonReferenceWindowPercentOrMinutes;
                }
                else
                {
                    // Derive RT and window from the compound itself.
                    refrt = row.RetentionTime;
                    winSize = ba.NonReferenceWindow;
                    winType = ba.NonReferenceWindowPercentOrMinutes;
                }
            }
            // A window in minutes is centred on the RT, so size 1.0 around RT 10.4 gives 9.9 to
            // 10.9. Otherwise the size is a percent split evenly on both sides, so 10 around RT
            // 10.0 gives 10.0 * 0.95 = 9.5 to 10.0 * 1.05 = 10.5.
            if (RTRecognitionWindowUnits.Minutes == winType)
            {
                refwinmin = refrt.Value - (winSize / 2.0);
                refwinmax = refrt.Value + (winSize / 2.0);
            }
            else
            {
                refwinmin = refrt.Value * (1.0 - (winSize / 2.0) * .01);
                refwinmax = refrt.Value * (1.0 + (winSize / 2.0) * .01);
            }
        }
        #endregion
    }
}

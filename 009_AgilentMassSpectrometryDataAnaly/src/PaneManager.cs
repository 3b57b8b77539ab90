/*
 * Manages the grid of plot panes on a QuantChromSpecControl for the current compound and remembers
 * each pane's zoom and auto-scale mode between rebuilds. Panes are identified by a short bit-flag
 * id, and a dictionary keyed by that id stores a ZoomRange per pane kind. PaneManager owns a list
 * of pane rows: row 0 for the target compound and an optional row 1 for the internal standard.
 * They are built as manual-integration or compound rows depending on the control's mode. A typical
 * update snapshots the current axes into the dictionary, lets each row rebuild its panes, and
 * re-applies a stored range or fit mode through UpdatePaneRange. Auto-scale choices for
 * chromatogram and overlay panes are read from ChromSpecConfiguration on construction and written
 * back on dispose.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region imports

    // .NET framework imports
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;

    // Other framework imports
    using Agilent.MassSpectrometry.GUI.Plot;
    using Agilent.MassSpectrometry.GUI.Plot.Events;

    using Agilent.MassSpectrometry.DataAnalysis;

    // QuantUIUtils imports
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
    using Agilent.MassSpectrometry.DataAnalysis.UI;

    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData;

    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

    #endregion imports

    internal partial class PaneManager : IDisposable
    {
        /// <summary>
        /// Trace category written alongside exceptions that FitToCalibrationLevel logs before
        /// rethrowing.
        /// </summary>
        private const string CatError = "[ERROR] PaneManager";

        /// <summary>
        /// Pane-id bit layout: the low four bits hold a qualifier index, and the flags below mark
        /// the pane kind. For example, the internal-standard chromatogram pane id is
        /// _f_chromatogram | _f_istd_flag = 0x0110, which gives it a zoom entry separate from the
        /// target chromatogram (0x0010).
        /// </summary>
        internal const short _f_qual_index_mask  = 0x000F;
        internal const short _f_chromatogram     = 0x0010;
        internal const short _f_chrom_overlay    = 0x0020;
        internal const short _f_spectrum         = 0x0040;
        internal const short _f_qualifier        = 0x0080;
        internal const short _f_istd_flag        = 0x0100;


        /// <summary>
        /// Ranges are loaded before any pane exists, so the first layout already uses the
        /// configured fit modes. The control's panes are cleared so that only rows created by this
        /// manager populate it.
        /// </summary>
        internal PaneManager(QuantChromSpecControl control)
        {
            m_control = control;
            m_paneRows = new List<PaneRowBase>();
            m_ranges = new Dictionary<short, ZoomRange>();
            ReadRangesFromConfiguration();
            m_control.Panes.Clear();
        }
        ~PaneManager()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only explicit disposal does work; the finalizer path touches no managed objects. The
        /// grid is collapsed, the chromatogram and overlay fit modes are persisted, and then every
        /// pane row is disposed and the list is dropped, so the manager is unusable afterwards.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // clear control
                m_control.Panes.SetDimension(0, 0, false, false);

                // save ranges
                StoreRangesToConfiguration();

                if (null != m_paneRows)
                {
                    m_control.Panes.SetDimension(0, 0, false, false);
                    foreach (PaneRowBase row in m_paneRows)
                    {
                        row.Dispose();
                    }
                    m_paneRows.Clear();
                    m_paneRows = null;
                }
            }
        }

        // public properties
        internal QuantChromSpecControl Control
        {
            get
            {
                return m_control;
            }
        }
        internal int Count
        {
            get { return m_paneRows.Count; }
        }
        /// <summary>
        /// Row 0 is the target compound row; row 1, when present, is the internal-standard row.
        /// </summary>
        internal PaneRowBase this[int index]
        {
            get { return m_paneRows[index]; }
        }

        // public methods
        internal void StartManualIntegration()
        {
            StorePaneRanges();
            foreach (PaneRowBase row in m_paneRows)
            {
                row.Dispose();
            }
            m_paneRows.Clear();
            LayoutPanes();
            UpdateData();            
        }
        /// <summary>
        /// Leaves manual integration and rebuilds rows as compound rows, as in
        /// StartManualIntegration.
        /// </summary>
        internal void EndManualIntegration()
        {
            // store ranges
            StorePaneRanges();

            // remove ranges accociated with QUALIFIER panes
            List<short> key_to_be_removed = new List<short>();
            foreach (short key in m_ranges.Keys)
            {
                if (0 != (_f_qualifier & key))
                {
                    key_to_be_removed.Add(key);
                }
            }
            foreach (short key in key_to_be_removed)
            {
                m_ranges.Remove(key);
            }

            foreach (PaneRowBase row in m_paneRows)
            {
                row.Dispose();
            }
            m_paneRows.Clear();
            LayoutPanes();
            UpdateData();
        }

        /// <summary>
        /// Only the auto-scale mode is persisted, never the axis bounds. Chromatogram and overlay
        /// each map their mode onto three exclusive booleans, so a mode of None or AutoScale clears
        /// all three. The ISTD variants persist only FitToPeak.
        /// </summary>
        internal void StoreRangesToConfiguration()
        {
            if (m_ranges.ContainsKey(_f_chromatogram))
            {
                ChromSpecConfiguration.FitToPeakChromatogram = (ChromSpecAutoScaleType.FitToPeak == m_ranges[_f_chromatogram].autoScale);
                ChromSpecConfiguration.FitToLowestLevelChromatogram = (ChromSpecAutoScaleType.FitToLowestLevel == m_ranges[_f_chromatogram].autoScale);
                ChromSpecConfiguration.FitToHighestLevelChromatogram = (ChromSpecAutoScaleType.FitToHighestLevel == m_ranges[_f_chromatogram].autoScale);
            }
            if (m_ranges.ContainsKey(_f_chrom_overlay))
            {
                ChromSpecConfiguration.FitToPeakOverlay = (ChromSpecAutoScaleType.FitToPeak == m_ranges[_f_chrom_overlay].autoScale);
                ChromSpecConfiguration.FitToLowestLevelOverlay = (ChromSpecAutoScaleType.FitToLowestLevel == m_ranges[_f_chrom_overlay].autoScale);
                ChromSpecConfiguration.FitToHighestLevelOverlay = (ChromSpecAutoScaleType.FitToHighestLevel == m_ranges[_f_chrom_overlay].autoScale);
            }
            if (m_ranges.ContainsKey((short)(_f_chromatogram | _f_istd_flag)))
            {
                ChromSpecConfiguration.FitToPeakIstdChromatogram = (ChromSpecAutoScaleType.FitToPeak == m_ranges[(short)(_f_chromatogram | _f_istd_flag)].autoScale);
            }
            if (m_ranges.ContainsKey((short)(_f_chrom_overlay | _f_istd_flag)))
            {
                ChromSpecConfiguration.FitToPeakIstdOverlay = (ChromSpecAutoScaleType.FitToPeak == m_ranges[(short)(_f_chrom_overlay | _f_istd_flag)].autoScale);
            }
        }
        /// <summary>
        /// Each setter replaces any existing entry with a fresh ZoomRange whose bounds are all
        /// zero. If the mode is later switched to None, UpdatePaneRange sees equal min and max and
        /// auto-scales instead.
        /// </summary>
        private void SetFitToPeak(short key)
        {
            ZoomRange range = new ZoomRange();
            range.autoScale = ChromSpecAutoScaleType.FitToPeak;
            m_ranges[key] = range;
        }
        private void SetFitToLowestLevel(short key)
        {
            ZoomRange range = new ZoomRange();
            range.autoScale = ChromSpecAutoScaleType.FitToLowestLevel;
            m_ranges[key] = range;
        }
        private void SetFitToHighestLevel(short key)
        {
            ZoomRange range = new ZoomRange();
            range.autoScale = ChromSpecAutoScaleType.FitToHighestLevel;
            m_ranges[key] = range;
        }

        /// <summary>
        /// Modes are checked in the order peak, lowest level, highest level, so if several flags
        /// are set in the configuration, FitToPeak wins. When no flag is set, nothing is added and
        /// the pane defaults to AutoScale in GetAutoScale and StorePaneRanges.
        /// </summary>
        internal void ReadRangesFromConfiguration()
        {
            if (ChromSpecConfiguration.FitToPeakChromatogram)
            {
                SetFitToPeak(_f_chromatogram);
            }
            else if (ChromSpecConfiguration.FitToLowestLevelChromatogram)
            {
                SetFitToLowestLevel(_f_chromatogram);
            }
            else if (ChromSpecConfiguration.FitToHighestLevelChromatogram)
            {
                SetFitToHighestLevel(_f_chromatogram);
            }

            if (ChromSpecConfiguration.FitToPeakOverlay)
            {
                SetFitToPeak(_f_chrom_overlay);
            }
            else if (ChromSpecConfiguration.FitToLowestLevelOverlay)
            {
                SetFitToLowestLevel(_f_chrom_overlay);
            }
            else if (ChromSpecConfiguration.FitToHighestLevelOverlay)
            {
                SetFitToHighestLevel(_f_chrom_overlay);
            }

            if (ChromSpecConfiguration.FitToPeakIstdChromatogram)
            {
                SetFitToPeak((short)(_f_chromatogram | _f_istd_flag));
            }
            if (ChromSpecConfiguration.FitToPeakIstdOverlay)
            {
                SetFitToPeak((short)(_f_chrom_overlay | _f_istd_flag));
            }
        }
        /// <summary>
        /// Snapshots every pane's current axis bounds under its pane id, keeping the stored
        /// auto-scale mode or defaulting to AutoScale. Panes sharing an id overwrite each other,
        /// with the last one enumerated winning. An empty grid leaves the dictionary unchanged so
        /// that earlier ranges survive.
        /// </summary>
        internal void StorePaneRanges()
        {
            if (0 == m_control.Panes.ColumnCount || 0 == m_control.Panes.RowCount)
            {
                return;
            }
            foreach (Pane pane in m_control.Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                PlotData data = pane.PlotData as PlotData;
                if (null == data)
                {
                    continue;
                }
                short key = data.PaneId;
                ZoomRange range = new ZoomRange();
                if (m_ranges.ContainsKey(key))
                {
                    range.autoScale = m_ranges[key].autoScale;
                }
                else
                {
                    range.autoScale = ChromSpecAutoScaleType.AutoScale;
                }
                range.minX = pane.AxisX.MinValue;
                range.maxX = pane.AxisX.MaxValue;
                range.minY = pane.AxisY.MinValue;
                range.maxY = pane.AxisY.MaxValue;
                m_ranges[key] = range; 
            }
        }

        /// <summary>
        /// ZoomRange is a struct, so the dictionary indexer returns a copy. The modified copy must
        /// be written back or the mode change would be lost. Setting None only records the mode and
        /// leaves the current axes as they are.
        /// </summary>
        internal void SetAutoScale(Pane pane, ChromSpecAutoScaleType ast)
        {
            PlotData data = (null != pane) ? pane.PlotData as PlotData : null;
            if (null != data)
            {
                short key = data.PaneId;
                if (!m_ranges.ContainsKey(key))
                {
                    m_ranges.Add(key, new PaneManager.ZoomRange());
                }
                PaneManager.ZoomRange range = m_ranges[key];
                range.autoScale = ast;
                m_ranges[key] = range;

                // update pane if it's in auto-scale mode
                if (ChromSpecAutoScaleType.None != ast)
                {
                    UpdatePaneRange(pane, false);
                }
            }
        }

        /// <summary>
        /// With no plot data, None is returned. A known pane with no stored entry reports
        /// AutoScale, which matches the mode UpdatePaneRange applies to it.
        /// </summary>
        internal ChromSpecAutoScaleType GetAutoScale(Pane pane)
        {
            PlotData data = (null != pane) ? pane.PlotData as PlotData : null;
            if (null == data)
            {
                return ChromSpecAutoScaleType.None;
            }
            short key = data.PaneId;
            if (!m_ranges.ContainsKey(key))
            {
                return ChromSpecAutoScaleType.AutoScale;
            }
            return m_ranges[key].autoScale;
        }

        /// <summary>
        /// Chooses the range for a pane and applies it. Forcing yields a plain auto-scale.
        /// Otherwise the stored entry for the pane id is used. A qualifier pane without an entry
        /// copies and stores the overlay entry (the ISTD overlay if the qualifier carries the ISTD
        /// flag), so all qualifiers start zoomed like the overlay. Any remaining pane with no entry
        /// auto-scales.
        /// </summary>
        internal void UpdatePaneRange(Pane pane, bool fForceAutoScale)
        {
            if (null == pane)
            {
                return;
            }
            ZoomRange range = new ZoomRange();
            range.autoScale = fForceAutoScale ? ChromSpecAutoScaleType.AutoScale : ChromSpecAutoScaleType.None;
            if (!fForceAutoScale)
            {
                PlotData data = pane.PlotData as PlotData;
                if (null != data)
                {
                    short key = data.PaneId;
                    if (m_ranges.ContainsKey(key))
                    {
                        range = m_ranges[key];
                    }
                    else
                    {
                        range.autoScale = ChromSpecAutoScaleType.AutoScale;
                        // qualifier pane
                        if (_f_qualifier == (_f_qualifier & key))
                        {
                            // copy target chrom overlay
                            short target_overlay_key = _f_chrom_overlay;
                            if (_f_istd_flag == (_f_istd_flag & key))
                            {
                                target_overlay_key = (short)(target_overlay_key | _f_istd_flag);
                            }
                            if (m_ranges.ContainsKey(target_overlay_key))
                            {
                                range = m_ranges[target_overlay_key];
                                m_ranges[key] = range;
                            }
                        }
                    }
                }
            }
            if (ChromSpecAutoScaleType.AutoScale == range.autoScale)
            {
                pane.AxisX.AutoScale();
                pane.AxisY.AutoScale();
            }
            else if (ChromSpecAutoScaleType.FitToPeak == range.autoScale)
            {
                FitToPeak(pane);
            }
            else if (ChromSpecAutoScaleType.FitToLowestLevel == range.autoScale)
            {
                // Fit-to-level needs the compound currently selected in the data navigator; a null
                // compound just auto-scales.
                FitToCalibrationLevel(pane, Control.DataNavigator.CurrentCompoundRow, true);
            }
            else if (ChromSpecAutoScaleType.FitToHighestLevel == range.autoScale)
            {
                FitToCalibrationLevel(pane, Control.DataNavigator.CurrentCompoundRow, false);
            }
            else
            {
                // A degenerate stored range on one axis, such as a zero-bound entry created by
                // SetFitToPeak or SetAutoScale, falls back to auto-scale on that axis only.
                if (range.minX == range.maxX)
                {
                    pane.AxisX.AutoScale();
                }
                else
                {
                    pane.AxisX.MinValue = range.minX;
                    pane.AxisX.MaxValue = range.maxX;
                }
                if (range.minY == range.maxY)
                {
                    pane.AxisY.AutoScale();
                }
                else
                {
                    pane.AxisY.MinValue = range.minY;
                    pane.AxisY.MaxValue = range.maxY;
                }
            }
        }

        /// <summary>
        /// Zooms onto the primary peaks reported by the plot data. If none are reported, both axes
        /// auto-scale.
        /// </summary>
        internal static void FitToPeak(Pane pane)
        {
            PlotData pd = pane.PlotData as PlotData;
            if (null == pd)
            {
                return;
            }

            Double minX = 0, maxX = 0, minY = 0, maxY = 0;
            if (pd.GetPrimaryPeaksRange(ref minX, ref maxX, ref minY, ref maxY))
            {
                QuantChromSpecControl control = pane.PlotControl as QuantChromSpecControl;

                #region CC/MS conversation from sample index to sub-sample index if necessary

                // The peak range is converted through PlotData.ConvertX using the first series, so
                // its X values match the axis units shown in the pane.
                if (null != control && 0 < pd.Count)
                {
                    minX = PlotData.ConvertX(control, pd[0], minX);
                    maxX = PlotData.ConvertX(control, pd[0], maxX);
                }

                #endregion CC/MS conversation form sample index to sub-sample index if necessary
                // X gets a 10% margin on each side. Example: peaks from 2.0 to 4.0 give span 2.0
                // and an axis of 1.8 to 4.2. An empty or inverted range leaves X unchanged.
                if (minX < maxX)
                {
                    Double span = maxX - minX;
                    Double leftBoundary = minX - span * 0.1;
                    Double rightBoundary = maxX + span * 0.1;
                    pane.AxisX.MinValue = leftBoundary;
                    pane.AxisX.MaxValue = rightBoundary;
                }
                // Y gets 10% below and 20% above the peak heights, leaving room for labels above
                // the peaks. Example: 0 to 1000 gives -100 to 1200.
                if (minY < maxY)
                {
                    double span = maxY - minY;
                    double lowerBoundary = minY - span * 0.1;
                    double upperBoundary = maxY + span * 0.2;
                    // The Y bounds are then widened, never narrowed, to the control's auto-scale
                    // range for data inside the new X window, so taller points within view are not
                    // clipped.
                    if (pane.AxisX.MinValue < pane.AxisX.MaxValue)
                    {
                        
                        // Y based on display data in X range.
                        PlotRange yRange = pane.PlotControl.GetAutoScaleRangeY(pane, pane.AxisX.MinValue, pane.AxisX.MaxValue);

                        if (lowerBoundary > yRange.Min)
                        {
                            lowerBoundary = yRange.Min;
                        }
                        if (upperBoundary < yRange.Max)
                        {
                            upperBoundary = yRange.Max;
                        }
                    }
                    // force lowerBoundary to be zero for mass ranges
                    if (QuantChromSpecControl.IsSpectrumPane(pane))
                    {
                        lowerBoundary = 0.0;
                    }
                    pane.AxisY.MinValue = lowerBoundary;
                    pane.AxisY.MaxValue = upperBoundary;
                }
            }
            else
            {
                pane.AxisX.AutoScale();
                pane.AxisY.AutoScale();
            }
        }
        /// <summary>
        /// X always auto-scales. Y spans from the data minimum in the X window up to the compound's
        /// fixed Y scale for its lowest or highest calibration level, plus a margin. A missing
        /// compound, or a non-positive or NaN scale, falls back to Y auto-scale.
        /// </summary>
        public static void FitToCalibrationLevel(Pane pane, QuantitationDataSet.TargetCompoundRow compound, bool useLowest)
        {
            // fit x to data
            pane.AxisX.AutoScale();
            
            if (null == compound)
            {
                pane.AxisY.AutoScale();
                return;
            }
            QuantChromSpecControl control = pane.PlotControl as QuantChromSpecControl;
            try
            {
                bool findPeak = false;
                // GetFixedYScaleValue may throw exception if compound level is not set
                double fixedYScale = Agilent.MassSpectrometry.DataAnalysis.Quantitative.PaneRowCompound.GetFixedYScaleForChromatogram(compound, useLowest);
                if (!Double.IsNaN(fixedYScale) && 0.0 < fixedYScale)
                {
                    PlotData data = pane.PlotData as PlotData;
                    // When the control normalizes qualifiers and the first series is normalizable,
                    // the fixed scale is normalized the same way so that it matches the plotted
                    // heights.
                    if (null != data && 0 < data.Count && (data[0] is NormalizableChromData) && control.Properties.NormalizeQualifiers)
                    {
                        fixedYScale = PaneRowCompound.Normalize(fixedYScale, (NormalizableChromData)data[0]);
                    }

                    PlotRange yrange = data.GetYRange(pane.AxisX.MinValue, pane.AxisX.MaxValue);
                    // The margin is 10% of the distance from the data minimum to the fixed scale.
                    // Example: fixed scale 1000 and data minimum 0 give margin 100 and an axis of
                    // -100 to 1100. If the data minimum already exceeds the fixed scale, the
                    // margin is zero.
                    double yMargin = fixedYScale - yrange.Min;
                    if (0.0 > yMargin)
                    {
                        // actual maximum height is greater than fixed Y scale
                        yMargin = 0.0;
                    }
                    else
                    {
                        yMargin *= 0.1;
                    }
                    pane.AxisY.MinValue = yrange.Min - yMargin;
                    pane.AxisY.MaxValue = fixedYScale + yMargin;
                    findPeak = true;
                }
                if (!findPeak)
                {
                    pane.AxisY.AutoScale();
                }
            }
            catch (ApplicationCommandException)
            {
                pane.AxisY.AutoScale();
            }
            catch (Exception exp)
            {
                Trace.WriteLineIf(ts.TraceError, exp, CatError);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the grid from an empty size. Rows are created only when missing, so an existing
        /// row keeps its type even if the mode has changed; callers switching modes clear
        /// m_paneRows first. The ISTD row at index 1 is created or removed to follow
        /// Properties.ShowIstd, and each row places its panes through SetPane using its row index.
        /// </summary>
        internal void LayoutPanes()
        {
            using (new ShowWaitCursor())
            {
                m_control.Panes.SetDimension(0, 0, false, false);

                // prepare pane rows
                if (m_control.ManualIntegrationMode)
                {
                    // create pane row if necessary
                    if (0 == m_paneRows.Count)
                    {
                        m_paneRows.Add(new PaneRowManualIntegration(false));
                    }
                    // layout panes
                    m_paneRows[0].UpdatePanes(this, 0);
                    // do we need istd pane row?
                    if (m_control.Properties.ShowIstd)
                    {
                        // create pane row if necessary
                        if (2 > m_paneRows.Count)
                        {
                            m_paneRows.Add(new PaneRowManualIntegration(true));
                        }
                        // layout panes
                        m_paneRows[1].UpdatePanes(this, 1);
                    }
                    else if (2 == m_paneRows.Count)
                    {
                        // remove istd pane row
                        m_paneRows[1].Dispose();
                        m_paneRows.RemoveAt(1);
                    }
                }
                else
                {
                    // create pane row if necessary
                    if (0 == m_paneRows.Count)
                    {
                        m_paneRows.Add(new PaneRowCompound(false));
                    }
                    // layout panes
                    m_paneRows[0].UpdatePanes(this, 0);
                    // do we need istd pane row?
                    if (m_control.Properties.ShowIstd)
                    {
                        // create pane row if necessary
                        if (2 > m_paneRows.Count)
                        {
                            m_paneRows.Add(new PaneRowCompound(true));
                        }
                        // layout panes
                        m_paneRows[1].UpdatePanes(this, 1);
                    }
                    else if (2 == m_paneRows.Count)
                    {
                        // remove istd pane row
                        m_paneRows[1].Dispose();
                        m_paneRows.RemoveAt(1);
                    }
                }

                // set control page dimension
                UpdatePageDimension();
            }
            // select first pane, so that its title will not be cut off
            if (null == m_control.ActivePlotPane && 0 < m_control.Panes.ColumnCount && 0 < m_control.Panes.RowCount)
            {
                m_control.Panes[0, 0].Selected = true;
            }
        }
        /// <summary>
        /// The chromatogram caches are cleared on entry so that each update pass fetches the target
        /// and ISTD chromatograms from the data navigator at most once, shared by every row. They
        /// are cleared again on exit so that later calls never see stale data. Ranges are stored
        /// first so that rows can restore them on their rebuilt panes.
        /// </summary>
        internal void UpdateData()
        {
            using (new ShowWaitCursor())
            {
                m_targetCompoundChromatogramCache = null;
                m_istdCompoundChromatogramCache = null;

                StorePaneRanges();

                // Only in manual integration mode is the grid emptied before the rows rebuild it,
                // and the page size is then recomputed. In compound mode the rows update their
                // existing panes in place.
                if (m_control.ManualIntegrationMode)
                {
                    m_control.Panes.SetDimension(0, 0, false, false);
                }

                for (int i = 0; i < m_paneRows.Count; ++i)
                {
                    m_paneRows[i].UpdatePanes(this, i);
                }

                if (m_control.ManualIntegrationMode)
                {
                    UpdatePageDimension();
                }
                m_targetCompoundChromatogramCache = null;
                m_istdCompoundChromatogramCache = null;
            }
        }
        /// <summary>
        /// Lazy per-update cache. Outside UpdateData nothing clears it, so callers elsewhere get
        /// the chromatogram from the first call.
        /// </summary>
        internal IChromatogram GetTargetCompoundChromatogram()
        {
            if (null == m_targetCompoundChromatogramCache)
            {
                m_targetCompoundChromatogramCache = m_control.DataNavigator.GetCompoundChromatogram();
            }
            return m_targetCompoundChromatogramCache;
        }
        internal IChromatogram GetIstdCompoundChromatogram()
        {
            if (null == m_istdCompoundChromatogramCache)
            {
                m_istdCompoundChromatogramCache = m_control.DataNavigator.GetIstdChromatogram();
            }
            return m_istdCompoundChromatogramCache;
        }
        /// <summary>
        /// Update pane titles after changing chromatogram xUnit
        /// </summary>
        internal void UpdateChromatogramXUnit(DataUnit oldUnit, DataUnit newUnit)
        {
            foreach (Pane pane in m_control.Panes)
            {
                if (null == pane)
                {
                    continue;
                }
                PlotData plotData = pane.PlotData as PlotData;
                if (null == plotData || 0 == plotData.Count)
                {
                    continue;
                }
                SeriesDataBase data = plotData[0];
                if (data.IsChromatogram)
                {
                    pane.AxisX.MaxValue = data.ConvertX(oldUnit, newUnit, pane.AxisX.MaxValue);
                    pane.AxisX.MinValue = data.ConvertX(oldUnit, newUnit, pane.AxisX.MinValue);
                    PaneRowBase.SetTitles(pane, plotData, pane.Title.Text, true);
                }
            }
            m_control.Invalidate();
        }
        /// <summary>
        /// Grows the grid one dimension at a time, keeping the other dimension's current size, so
        /// rows can add panes in any order. Example: placing (1, 3) in a 1x2 grid first resizes to
        /// 2x2, then to 2x4.
        /// </summary>
        internal void SetPane(Pane pane, int row, int col)
        {
            if (row >= m_control.Panes.RowCount)
            {
                m_control.Panes.SetDimension(row + 1, m_control.Panes.ColumnCount, false, false);
            }
            if (col >= m_control.Panes.ColumnCount)
            {
                m_control.Panes.SetDimension(m_control.Panes.RowCount, col + 1, false, false);
            }
            m_control.Panes[row, col] = pane;
        }

        // internal types, constants
        internal struct ZoomRange
        {
            internal ChromSpecAutoScaleType autoScale;
            internal double minX;
            internal double maxX;
            internal double minY;
            internal double maxY;
        }

        // private methods
        private void UpdatePageDimension()
        {
            int numRows = m_paneRows.Count;
            if (0 < m_maxRowsPerPage && m_maxRowsPerPage < numRows)
            {
                numRows = m_maxRowsPerPage;
            }
            if (0 == numRows)
            {
                numRows = 1;
            }
            int numColumns = 0;
            for (int i = 0; i < m_paneRows.Count; ++i)
            {
                int count = m_paneRows[i].PaneCount;
                if (count > numColumns)
                {
                    numColumns = count;
                }
            }
            if (0 < m_maxColsPerPage && m_maxColsPerPage < numColumns)
            {
                numColumns = m_maxColsPerPage;
            }
            if (0 == numColumns)
            {
                numColumns = 1;
            }
            m_control.NumRowsPerPage = (short)numRows;
            m_control.NumColumnsPerPage = (short)numColumns;
        }

        // private members
        private QuantChromSpecControl m_control;
        private List<PaneRowBase> m_paneRows;
        private Dictionary<short, ZoomRange> m_ranges;
        private IChromatogram m_targetCompoundChromatogramCache;
        private IChromatogram m_istdCompoundChromatogramCache;
        /// <summary>
        /// Caps used by UpdatePageDimension; zero or less would mean no cap.
        /// </summary>
        private short m_maxRowsPerPage = 2;
        private short m_maxColsPerPage = 3;
    }

    /// <summary>
    /// Base for one row of panes in the grid. Subclasses build or refresh their panes in
    /// UpdatePanes and report PaneCount, which sizes the page. The static helpers give panes a
    /// common look and titles.
    /// </summary>
    internal abstract class PaneRowBase : IDisposable
    {
        /// <summary>
        /// Called on every layout and data update with the row's position. Implementations are
        /// expected to place their panes in that grid row through PaneManager.SetPane.
        /// </summary>
        internal abstract void UpdatePanes(PaneManager manager, int rowIndex);

        internal PaneRowBase()
        {
        }
        ~PaneRowBase()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Subclasses override this to release their panes or data; the base holds nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        
        /// <summary>
        /// Width of the row in panes. UpdatePageDimension uses the largest value across rows as the
        /// column count.
        /// </summary>
        internal virtual short PaneCount
        {
            get
            {
                return 0;
            }
        }
        internal virtual void OnDrawPane(DrawPaneEventArgs e)
        {
        }
        /// <summary>
        /// Resets a pane to the shared style. The Y axis extent is sized for two lines of title
        /// text plus 8 pixels of padding. Gridline visibility and color come from
        /// ChromSpecConfiguration.
        /// </summary>
        internal static void InitPane(Pane pane)
        {
            pane.BackColor = pane.PlotArea.BackColor = Color.Transparent;

            pane.BorderWidth = ChromSpecConfiguration.PaneBorderWidth;

            pane.Title.Visible = true;
            pane.Title.Text = string.Empty;

            pane.AxisX.Visible = true;
            pane.AxisX.Title.Visible = true;
            pane.AxisX.Title.Text = string.Empty;
            pane.AxisX.Title.Alignment = StringAlignment.Far;

            pane.AxisY.Visible = true;
            pane.AxisY.Title.Visible = true;
            pane.AxisY.Title.Text = string.Empty;
            pane.AxisY.Extent = 2 * pane.AxisY.Title.Font.Height + 8;
            pane.AxisY.TickLabelFormat = "SeparateExponentFormat";

            pane.PeakLabels.Visible = true;
            pane.PeakLabels.Mode = PeakLabelMode.Horizontal;

            pane.FillPeaks = true;
            pane.DrawPeakMarkers = true;

            pane.DrawMarkers = true;

            pane.AxisX.MajorGridlines.Visible = pane.AxisY.MajorGridlines.Visible = ChromSpecConfiguration.GridlinesVisible;
            pane.AxisX.MajorGridlines.Color = pane.AxisY.MajorGridlines.Color = ChromSpecConfiguration.GridlinesColor;
        }
        /// <summary>
        /// Produces the enum's title-cased display text followed by the axis unit string in
        /// parentheses.
        /// </summary>
        internal static string GenerateTitle(DataValueType type, DataUnit unit)
        {
            StringBuilder sb = new StringBuilder(BaseUtilities.GetEnumString(type, DataValueType.Unspecified, StringType.Display, StringCasing.TitleCase, true));
            sb.AppendFormat(" ({0})", Utilities.GetUnitStringForAxis(unit));

            return sb.ToString();
        }
        internal static void SetTitles(Pane pane, PlotData plotdata, String defaultTitle)
        {
            SetTitles(pane, plotdata, defaultTitle, false);
        }
        /// <summary>
        /// Axis titles follow the first series. Chromatograms always get a retention-time X title
        /// in the control's current X unit, which requires the pane's plot control to be a
        /// QuantChromSpecControl. With axisTitlesOnly set, the pane title is never touched.
        /// </summary>
        internal static void SetTitles(Pane pane, PlotData plotdata, String defaultTitle, bool axisTitlesOnly)
        {
            // With no data, both axis titles are cleared and the pane shows the default title.
            if (null == plotdata || 0 == plotdata.Count)
            {
                pane.AxisX.Title.Text = string.Empty;
                pane.AxisY.Title.Text = string.Empty;
                if (!axisTitlesOnly)
                {
                    pane.Title.Text = defaultTitle;
                }
                return;
            }
            // plot title
            if (1 == plotdata.Count)
            {
                SeriesDataBase data = plotdata[0];
                string title = data.Title;
                if (!axisTitlesOnly)
                {
                    pane.Title.Text = !string.IsNullOrEmpty(title) ? title : defaultTitle;
                }
                if (data.IsChromatogram)
                {
                    QuantChromSpecControl control = (QuantChromSpecControl)pane.PlotControl;
                    pane.AxisX.Title.Text = PaneRowBase.GenerateTitle(DataValueType.RetentionTime, control.ChromatogramXUnit);
                }
                else
                {
                    pane.AxisX.Title.Text = data.XAxisTitle;
                }
                pane.AxisY.Title.Text = data.YAxisTitle;
            }
            else
            {
                SeriesDataBase data = plotdata[0];
                if (data.IsChromatogram)
                {
                    QuantChromSpecControl control = (QuantChromSpecControl)pane.PlotControl;
                    pane.AxisX.Title.Text = PaneRowBase.GenerateTitle(DataValueType.RetentionTime, control.ChromatogramXUnit);
                    if (!axisTitlesOnly)
                    {
                        pane.Title.Text = data.Title;
                    }
                }
                else
                {
                    pane.AxisX.Title.Text = data.XAxisTitle;
                    if (!axisTitlesOnly)
                    {
                        pane.Title.Text = string.Empty;
                    }
                }
                pane.AxisY.Title.Text = data.YAxisTitle;
            }
        }
    }
}
